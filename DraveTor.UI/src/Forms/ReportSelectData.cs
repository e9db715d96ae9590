/*
 * Holds a report choice as plain settable values: the report type, its text, and start and end
 * date-times.
 */
#region Using Directives

using System;

#endregion




namespace DraveTor.UI.Forms
{
	public class ReportSelectData
	{
		#region Properties
		public ReportTypes ReportType { get; set; }

		public String ReportText { get; set; }

		public DateTime Start { get; set; }

		public DateTime End { get; set; }
        #endregion
    }
}
