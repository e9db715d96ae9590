/*
 * Serializable bag of one vehicle, its user and settings, and lists of odometers, trips, trip
 * types, place names, expenses, attachments, reminders, rules and rule tags, with no logic of its
 * own.
 */
using System;
using System.Collections.Generic;

using DraveTor.BusinessObjects;

namespace DraveTor.UI
{
	[Serializable]
	public class ExportFormat
	{
		public BusinessObjects.Device Vehicle { get; set; }
		public User User { get; set; }
		public UserSettings UserSettings { get; set; }
		public List<Odometer> Odos { get; set; }
		public List<Trip> Trips { get; set; }
		public List<TripType> Types { get; set; }
		public List<GeoName> GeoNames { get; set; }
		public List<Expenses> Expenses { get; set; }
		public List<ExpenseAttachment> ExpenseAttachments { get; set; }
		public List<Reminders> Reminders { get; set; }
		public List<Rule> Rules { get; set; }
		public List<RuleTags> RuleTags { get; set; }
	}
}
