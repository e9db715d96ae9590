/*
 * Adds display helpers and queries for a device's rules, each linking a start geo tag to an end
 * geo tag. Reads skip rows with IsDeleted set, and RemoveDeletedRules purges those rows for good.
 */
using DraveTor.Geometrics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DraveTor.BusinessObjects.Base;

namespace DraveTor.BusinessObjects
{
    [Serializable()]
    public class Rule : GeoTagRulesAbstract
    {
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string TranslateFromId
        {
            get
            {
                // Any exception from the lookup yields an empty string.
                try { return GeoName.GetById(StartTagId).Description; } catch { return ""; }
            }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public string TranslateToId
        {
            get
            {
                // This works like TranslateFromId but for EndTagId.
                try { return GeoName.GetById(EndTagId).Description; } catch { return ""; }
            }
        }
        [XmlIgnore, JsonIgnore, AutoDataPersistOff]
        public RuleTags[] RuleTags
        {
            get
            {
                // The tags are not cached, so each read queries the database again.
                return BusinessObjects.RuleTags.GetRuleTags(RuleId);
            }
        }

        // NOTE: since rules are bound to devices, if the device changes we need to 
        //       pass the new device id to perform actions on another device correctly
        public static Rule[] GetAllRules(int DeviceId)
        {
            return DataHandler.LoadCollectionFromSql<List<Rule>,Rule>("SELECT * FROM Rules WHERE DeviceId = @DeviceId AND IsDeleted = 0",
                new Dictionary<string, object> { { "@DeviceId", DeviceId } }).ToArray();
        }

        public static bool HasRules(int DeviceId)
        {
            // Returns true when at least one live rule exists; the counting is done in SQL instead
            // of loading rows.
            return 0 < Convert.ToInt32(DataHandler.CallSqlScalar("SELECT COUNT(*) FROM [Rules] WHERE DeviceId = @DeviceId AND IsDeleted = 0",
                new Dictionary<string, object>() { { "@DeviceId", DeviceId } }));
        }

        public static bool CheckDuplicate(int StartTagId, int EndTagId, int DeviceId)
        {
            try
            {
                // A duplicate is a live rule with the same start tag, end tag and device, and a
                // failed query reports false, meaning no duplicate.
                return DataHandler.LoadCollectionFromSql<List<Rule>, Rule>("SELECT * FROM Rules WHERE StartTagId = @StartTagId AND EndTagId = @EndTagId AND DeviceId = @DeviceId AND IsDeleted = 0 ",
                                                                      new Dictionary<string, object> { { "@DeviceId", DeviceId }, { "@StartTagId", StartTagId }, { "@EndTagId", EndTagId } }).Count > 0;
            }
            catch
            {
                return false;
            }
        }

        public static Rule GetByRuleId(int RuleId)
        {
            // Soft-deleted rules are not returned by id.
            return DataHandler.LoadFromSql<Rule>("SELECT * FROM Rules WHERE RuleId = @RuleId AND IsDeleted = 0",
                                                   new Dictionary<string, object> { { "@RuleId", RuleId    } });
        }

        public static void RemoveDeletedRules()
        {
            // Removes every soft-deleted rule across all devices.
            DataHandler.CallSqlText("DELETE FROM Rules WHERE IsDeleted = 1");
        }
    }
}
