/*
 * Loads report definitions from the Report table, either every row or a single row found by Name.
 */
using System.Collections.Generic;
using DraveTor.BusinessObjects.Base;

namespace DraveTor.BusinessObjects
{
    public class Report : ReportAbstract
    {
        public static List<Report> GetReports()
        {
            return DataHandler.LoadCollectionFromSql<List<Report>, Report>("SELECT * FROM Report");
        }

        public static Report GetByName(string text)
        {
            // Name is passed as a parameter, not built into the SQL text.
            return DataHandler.LoadFromSql<Report>("SELECT * FROM Report WHERE Name = @Name",
                                                   new Dictionary<string, object> { { "@Name", text } });
        }
    }
}
