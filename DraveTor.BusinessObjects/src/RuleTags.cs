/*
 * Loads the tag rows that belong to one rule, leaving out those flagged IsDeleted = 1, and returns
 * them as an array; Rule.RuleTags calls this on every read.
 */
using DraveTor.BusinessObjects.Base;
using DraveTor.Geometrics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DraveTor.BusinessObjects
{
    [Serializable()]
    public class RuleTags : GeoTagRuleTagsAbstract
    {
        public static RuleTags[] GetRuleTags(int RuleId)
        {
            return DataHandler.LoadCollectionFromSql< List<RuleTags>,RuleTags>("SELECT * FROM RuleTags WHERE RuleId = @RuleId AND IsDeleted <> 1",
                                                                               new Dictionary<string, object>() { { "@RuleId", RuleId } }).ToArray();
        }
    }
}
