using System;
using System.Collections.Generic;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    ///     The descriptive text (SQL) utilized by the SQLite engine at the start of an audit to
    ///     construct the datasource relevant to its target UserGUID.  The SQL is (currently)
    ///     written to the database configuration control table.  Tables are the first entries to be
    ///     written, and all table have primary key (+/- composite) and +/- foreign key placeholders.
    ///     Views follow the tables (2.0.209.datasource/view change).
    /// </summary>
    public class DatabaseObjectDefinition
    {
        #region Private members

        /// <summary>
        /// Lazily built from Sql on first read and never cleared, so changing Sql afterwards does
        /// not refresh ReferenceDefinitions.
        /// </summary>
        private string[] _referenceDefinitions;

        #endregion
        
        #region Properties

        /// <summary>
        ///     Gets/sets the type of SQL.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     Gets/sets the name of the entity to use in the create, insert, and append operations.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets/sets reusable expression that uses identifier for the entity name and identifiers for simple column names.
        ///
        ///     Example: $"SELECT m.`{COL_TRIP_ID}` AS `{COL_VEH_TRIP_ID}`, s.`{COL_REPORT_DT_ID}` AS `{COL_VEH_REPORT_DATE}` FROM `{TABLE_MAINTENANCE}` m JOIN `{TABLE_SERVICE_KIND}` s ON m.`{COL_SRV_KIND_ID}` = s.`{COL_SRV_KIND_ID}` WHERE s.`{COL_SRV_TYPE_ID}` = {(short)EnumPreventativeMaintenanceKind.ReportRequired}",
        ///
        ///     Example: $"INSERT INTO `{TABLE_SATELLITE}` (`{COL_SAT_ID}`, `{COL_SAT_DOP}`, `{COL_SAT_ELEVATION}`, `{COL_SAT_STRENGTH}`, `{COL_SAT_NAME}`) VALUES (@SATELLITE, @DILUTIONOFPRECISION, @ELEVATION, @SIGNALSTRENGTH, @NAME)",
        /// 
        ///     Example: $"CREATE TABLE IF NOT EXISTS `{TABLE_DEVICE}` (`{COL_DEV_ID}` INT  UNIQUE PRIMARY KEY NOT NULL, `{COL_DEV_APP_ID}` TEXT (20) UNIQUE NOT NULL, `{COL_DEV_DATE}` DATETIME NOT NULL, `{COL_DEV_NAME}` TEXT (30) NOT NULL, `{COL_DEV_ACQ_DATE}` DATETIME, `{COL_DEV_FUEL}` TEXT (10), `{COL_DEV_STATUS}` INT  NOT NULL, `{COL_DEV_MODEL}` INT NOT NULL, `{COL_DEV_TYPE}` INT  NOT NULL, `{COL_DEV_MAKE}` INT  NOT NULL, `{COL_DEV_YEAR_ID}` INT  NOT NULL, `{COL_DEV_TANK}` INT, `{COL_DEV_IMAGE}` TEXT NULL, `{COL_DEV_COMMENT}` TEXT (256), `{COL_DEV_ACTIVE}` BOOLEAN  NOT NULL DEFAULT('1'), `{COL_DEV_CREATED}` DATETIME NOT NULL, `{COL_DEV_UPDATED}` DATETIME NOT NULL, FOREIGN KEY(`{COL_DEV_TANK}`) REFERENCES `{TABLE_TANK_TYPE}` (`{COL_TNK_ID}`) ON DELETE NO ACTION ON UPDATE NO ACTION, FOREIGN KEY(`{COL_DEV_STATUS}`) REFERENCES `{TABLE_DEV_STATUS_TYPE}` (`{COL_DST_ID}`) ON DELETE NO ACTION ON UPDATE NO ACTION, FOREIGN KEY(`{COL_DEV_TYPE}`) REFERENCES `{TABLE_MFG_PARENT_TYPE}` (`{COL_MFG_PAR_ID}`) ON DELETE NO ACTION ON UPDATE NO ACTION, FOREIGN KEY(`{COL_DEV_MODEL}`) REFERENCES `{TABLE_MFG_BASE_TYPE}` (`{COL_MFG_BAS_ID}`) ON DELETE NO ACTION ON UPDATE NO ACTION, FOREIGN KEY(`{COL_DEV_APP_ID}`) REFERENCES `{TABLE_APP}` (`{COL_APP_ID}`) ON DELETE NO ACTION ON UPDATE NO ACTION, FOREIGN KEY(`{COL_DEV_MAKE}`) REFERENCES `{TABLE_MFR_TYPE}` (`{COL_MAK_ID}`) ON DELETE NO ACTION ON UPDATE NO ACTION ) WITHOUT ROWID; CREATE UNIQUE INDEX IF NOT EXISTS `{TABLE_DEVICE}.idxAppDevID` ON `{TABLE_DEVICE}`(`{COL_DEV_APP_ID}` ASC) ",
        ///
        ///     Example: "DELETE FROM `{TABLE_TRIP}` WHERE `{COL_DEV_ID}` = @DEVICEID",
        ///
        ///     Example: "DELETE FROM `{TABLE_TRIP_TANK_LEVEL}` WHERE rowid NOT NULL"
        /// </summary>
        public string Sql { get; set; }

        /// <summary>
        ///     Gets the object type described in the current schema by the Type and Sql properties.
        /// </summary>
        public EnumObjectType ObjectType
        {
            get
            {
                EnumObjectType returnValue = EnumObjectType.Unknown;

                // The match ignores case and a null Type yields Unknown; any value other than
                // TABLE or VIEW also yields Unknown.
                switch (Type?.ToUpper())
                {
                    case "TABLE":
                        returnValue = EnumObjectType.Table; break;
                    case "VIEW":
                        returnValue = EnumObjectType.View; break;
                }

                return returnValue;
            }
        }

        /// <summary>
        ///     Gets the table names corresponding to Reference sql fragments.
        /// </summary>
        public string[] ReferenceDefinitions
        {
            get
            {
                if (_referenceDefinitions == null)
                {
                    var referencedTables = new List<string>();

                    // The split is case-sensitive, so only upper-case REFERENCES keywords are
                    // found, and a null Sql throws here.
                    string[] fragments = Sql.Split(new string[] { "REFERENCES" }, StringSplitOptions.RemoveEmptyEntries);

                    // The first fragment is the text before any REFERENCES clause, so it is
                    // skipped; a single fragment means no foreign keys.
                    if (fragments.Length > 1)
                    {
                        for (int i = 1; i < fragments.Length; i++)
                        {
                            // The first back-quoted token after REFERENCES is the referenced table
                            // name, e.g. "`tank` (`id`)" gives "tank". A fragment holding only
                            // back-quotes or nothing after trimming throws on the index.
                            string fragment = fragments[i].Trim().Split(new char[] { '`' }, StringSplitOptions.RemoveEmptyEntries)[0];

                            referencedTables.Add(fragment);
                        }
                    }

                    // Repeated references to the same table stay as duplicates in the order they
                    // appear.
                    _referenceDefinitions = referencedTables.ToArray();
                }

                return _referenceDefinitions;
            }
        }
        #endregion
    }
}
