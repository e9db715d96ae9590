/*
 * Represents a rule together with columns read from the trip type and the two geo names it refers
 * to, all loaded in one joined query. The class adds only plain get/set properties on top of Rule,
 * one for each extra column. Its single static method builds the query, binds the device id as a
 * parameter and hands both to DataHandler.LoadCollectionFromSql. Each column alias in the SELECT
 * is spelled exactly like one of these properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data.SqlClient;
using System.ComponentModel;
using NLog;

namespace DraveTor.BusinessObjects {
	/// <summary>
	/// Inherits Rule, so each row carries the Rules.* columns as well as the joined columns below.
	/// </summary>
	public class AutoMarkExtended : Rule {

		#region members
		/// <summary>
		/// Copies of the TripType row that matches the rule's TripTypeId.
		/// </summary>
		private string _tripTypeDescription;
		private Int32 _tripTypeIconIndex;
		private bool _tripTypeIsDeleted;
		/// <summary>
		/// Copies of the GeoName row joined on the rule's StartTagId, so _startGeoNameId always
		/// equals that tag id in loaded rows.
		/// </summary>
		private Int32 _startGeoNameId;
		private string _startGeoNameDescription;
		private string _startGeoNameType;
		private double _startGeoNameLongitude;
		private double _startGeoNameLatitude;
		private double _startGeoNameAltitude;
		private string _startGeoNameBlockName;
		private bool _startGeoNameIsDeleted;
		/// <summary>
		/// Copies of the GeoName row joined on the rule's EndTagId, filled the same way as the
		/// start fields.
		/// </summary>
		private Int32 _endGeoNameId;
		private string _endGeoNameDescription;
		private string _endGeoNameType;
		private double _endGeoNameLongitude;
		private double _endGeoNameLatitude;
		private double _endGeoNameAltitude;
		private string _endGeoNameBlockName;
		private bool _endGeoNameIsDeleted;
		#endregion members
		#region properties
		public string TripTypeDescription {
			get { return _tripTypeDescription; }
			set { _tripTypeDescription = value; }
		}

		public Int32 TripTypeIconIndex {
			get { return _tripTypeIconIndex; }
			set { _tripTypeIconIndex = value; }
		}

		public bool TripTypeIsDeleted {
			get { return _tripTypeIsDeleted; }
			set { _tripTypeIsDeleted = value; }
		}

		public Int32 StartGeoNameId {
			get { return _startGeoNameId; }
			set { _startGeoNameId = value; }
		}

		public string StartGeoNameDescription {
			get { return _startGeoNameDescription; }
			set { _startGeoNameDescription = value; }
		}

		public string StartGeoNameType {
			get { return _startGeoNameType; }
			set { _startGeoNameType = value; }
		}

		public double StartGeoNameLongitude {
			get { return _startGeoNameLongitude; }
			set { _startGeoNameLongitude = value; }
		}

		public double StartGeoNameLatitude {
			get { return _startGeoNameLatitude; }
			set { _startGeoNameLatitude = value; }
		}

		public double StartGeoNameAltitude {
			get { return _startGeoNameAltitude; }
			set { _startGeoNameAltitude = value; }
		}

		public string StartGeoNameBlockName {
			get { return _startGeoNameBlockName; }
			set { _startGeoNameBlockName = value; }
		}

		public bool StartGeoNameIsDeleted {
			get { return _startGeoNameIsDeleted; }
			set { _startGeoNameIsDeleted = value; }
		}

		public Int32 EndGeoNameId {
			get { return _endGeoNameId; }
			set { _endGeoNameId = value; }
		}

		public string EndGeoNameDescription {
			get { return _endGeoNameDescription; }
			set { _endGeoNameDescription = value; }
		}

		public string EndGeoNameType {
			get { return _endGeoNameType; }
			set { _endGeoNameType = value; }
		}

		public double EndGeoNameLongitude {
			get { return _endGeoNameLongitude; }
			set { _endGeoNameLongitude = value; }
		}

		public double EndGeoNameLatitude {
			get { return _endGeoNameLatitude; }
			set { _endGeoNameLatitude = value; }
		}

		public double EndGeoNameAltitude {
			get { return _endGeoNameAltitude; }
			set { _endGeoNameAltitude = value; }
		}
		
		public string EndGeoNameBlockName {
			get { return _endGeoNameBlockName; }
			set { _endGeoNameBlockName = value; }
		}

		public bool EndGeoNameIsDeleted {
			get { return _endGeoNameIsDeleted; }
			set { _endGeoNameIsDeleted = value; }
		}
		#endregion properties
		#region methods
		/// <summary>
		/// Returns the device's rules that are not marked deleted, each extended with its trip type
		/// and its start and end geo names. Because all three joins are INNER JOINs, a rule whose
		/// trip type or either tag has no matching row is left out. The joined rows' own IsDeleted
		/// flags are not filtered. They are returned in TripTypeIsDeleted, StartGeoNameIsDeleted
		/// and EndGeoNameIsDeleted for the caller to check. A rule whose IsDeleted is NULL is also
		/// left out, because NULL != 1 is not true in SQL.
		/// </summary>
		public static List<AutoMarkExtended> GetAllAutoMarks(Int32 DeviceId) {
			//init return value
			List<BusinessObjects.AutoMarkExtended> retVal = null;
			// Two aliases of the same GeoName table keep the start and end columns apart, for
			// example StartGeoName.Description and EndGeoName.Description.
			string selStmnt = @"SELECT
						Rules.*,
						TripType.Description AS TripTypeDescription,
						TripType.IconIndex AS TripTypeIconIndex,
						TripType.IsDeleted AS TripTypeIsDeleted,
						StartGeoName.GeoNameId AS StartGeoNameId,
						StartGeoName.Description AS StartGeoNameDescription,
						StartGeoName.Type AS StartGeoNameType,
						StartGeoName.Longitude AS StartGeoNameLongitude,
						StartGeoName.Latitude AS StartGeoNameLatitude,
						StartGeoName.Altitude AS StartGeoNameAltitude,
						StartGeoName.BlockName AS StartGeoNameBlockName,
						StartGeoName.IsDeleted AS StartGeoNameIsDeleted,
						EndGeoName.GeoNameId AS EndGeoNameId,
						EndGeoName.Description AS EndGeoNameDescription,
						EndGeoName.Type AS EndGeoNameType,
						EndGeoName.Longitude AS EndGeoNameLongitude,
						EndGeoName.Latitude AS EndGeoNameLatitude,
						EndGeoName.Altitude AS EndGeoNameAltitude,
						EndGeoName.BlockName AS EndGeoNameBlockName,
						EndGeoName.IsDeleted AS EndGeoNameIsDeleted
					FROM
						Rules
							INNER JOIN TripType ON TripType.TripTypeId = Rules.TripTypeId
							INNER JOIN GeoName AS StartGeoName ON StartGeoName.GeoNameId = Rules.StartTagId
							INNER JOIN GeoName AS EndGeoName ON EndGeoName.GeoNameId = Rules.EndTagId
					WHERE
						Rules.IsDeleted != 1
						AND
						Rules.DeviceId = @DeviceId";
			//create parameters
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// The key must match the @DeviceId placeholder in the WHERE clause, so the id is sent
			// as a query parameter instead of being pasted into the SQL text.
			parameters.Add("@DeviceId", DeviceId);
			//load return value
			retVal = DataHandler.LoadCollectionFromSql<List<AutoMarkExtended>, AutoMarkExtended>(selStmnt, parameters);
			//return retValue
			return retVal;
		}
		#endregion methods
	}
}
