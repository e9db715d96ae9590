using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data.SqlClient;
using System.ComponentModel;
using NLog;

namespace DraveTor.BusinessObjects {
	public class AutoMark {

		#region methods
		/// <summary>
		/// Marks a trip only when it has no trip type yet and both tags are negative. An exact
		/// start/end match wins over a reversed match, and the first match in array order is used.
		/// </summary>
		private static bool ApplyAutoMark(Trip Trip, Rule[] Rules) {
			//init return value
			bool retVal = false;

			//apply only if TripTypeId is zero and startTagId and endTagId are negative
			if (Trip.TripTypeId == TripType.IdNew && Trip.StartTagId < 0 && Trip.EndTagId < 0) {
				//declare matching rule
				Rule matchingRule = null;
				//target = start and target = end
				matchingRule = (from c in Rules where c.StartTagId == Trip.StartTagId && c.EndTagId == Trip.EndTagId select c).FirstOrDefault();
				// A reversed match needs the rule's Reverse flag, so A to B rules cover B to A
				// only when they allow it.
				if (matchingRule == null) {
					//target = end and target = start and reverse
					matchingRule = (from c in Rules where c.EndTagId == Trip.StartTagId && c.StartTagId == Trip.EndTagId && c.Reverse == true select c).FirstOrDefault();
				}
				//process if selected
				if (matchingRule != null) {
					//'WORKAROUND': should be handled by the GUI
					//set properties
					Trip.TripTypeId = matchingRule.TripTypeId;
					//if tripType is train (id = 1) add reason
					if (matchingRule.TripTypeId == TripType.IdBusiness) {
						// Only trip type 1 takes a reason, from the rule's default tag. With no
						// default tag, the trip keeps its reason.
						BusinessObjects.RuleTags tempTag = (from c in matchingRule.RuleTags where c.IsDefault == true select c).FirstOrDefault();
						if (tempTag != null) {
							Trip.TripReason = tempTag.Description;
						}
					}
					Trip.IsAutoMarked = true;

					//TRICK: renew tag association
					Trip.StartTagState = 1;
					// Both tag states are set to 1 so the tag association is renewed when the trip
					// is saved.
					Trip.EndTagState = 1;
					//update if already saved
					if (Trip.TripId != 0) {
						// Unsaved trips (id 0) are only changed in memory, and the caller must
						// persist them.
						Trip.Update();
					}

					//update method return value
					retVal = true;
				}
			}

			//return
			return retVal;
		}

		/// <summary>
		/// Loads the device's rules for each call. For many trips, use the list overload, which
		/// loads them once.
		/// </summary>
		public static bool ApplyAutoMark(Trip Trip, Int32 DeviceId) {
			//load the rules
			Rule[] Rules = Rule.GetAllRules(DeviceId);

			return ApplyAutoMark(Trip, Rules);

		}

		public static Trip[] ApplyAutoMark(List<Trip> Trips, Int32 DeviceId) {
			//declare return value
			List<Trip> retVal = new List<Trip>();

			//load the rules
			Rule[] Rules = Rule.GetAllRules(DeviceId);

			foreach (Trip item in Trips) {
				//process the nieuw trip
				if (ApplyAutoMark(item, Rules)) {
					//append result to return value
					retVal.Add(item);
				}
			}

			// Holds only the trips that were marked, in input order. An empty input gives an empty
			// array.
			return retVal.ToArray();
		}
		/// <summary>
		/// Covers every device, unlike the device-filtered rule loading.
		/// </summary>
		public static List<Rule> GetAllAutoMarks() {
			//init return value
			List<Rule> retVal = null;
			//create select statement
			string selStmnt = @"SELECT
						Rules.*
					FROM
						Rules
					WHERE
						Rules.IsDeleted != 1";
			//load return value
			retVal = DataHandler.LoadCollectionFromSql<List<Rule>, Rule>(selStmnt);
			//return retValue
			return retVal;
		}

		public static Rule[] GetAutomarksContainingGeoName(int GeoNameId) {
			//init return value
			Rule[] retVal = null;

			//filter for all rules that contain the geoname
			retVal = (from item in GetAllAutoMarks()
					  where item.StartTagId == GeoNameId || item.EndTagId == GeoNameId
					  select item).ToArray();

			//return retValue
			return retVal;
		}
		#endregion methods
	}
}
