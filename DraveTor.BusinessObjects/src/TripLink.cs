/*
 * Adds static lookups and shortcuts for TripLink rows keyed by trip id, parent id and action. The
 * LinkAction enum becomes the upper-case text the table holds. Add relies on the base insert
 * upper-casing Action.ToString(), while the finders map each value to "SPLIT" or "COMBINE" before
 * querying.
 */
using System;
using System.Collections.Generic;
using DraveTor.BusinessObjects.Base;

namespace DraveTor.BusinessObjects
{
    public class TripLink : TripLinkAbstract
    {
        /// <summary>
        /// Only these two actions exist; their names, upper-cased, are the Action values stored and
        /// queried.
        /// </summary>
        public enum LinkAction
        {
            Split,
            Combine
        }

        public static bool Add(int TripId, int ParentId, LinkAction Action)
        {
            // A new object has LinkId 0, so Save inserts here and returns its success. No lookup
            // for an identical existing link is made first.
            var Link = new TripLink { TripId = TripId, ParentId = ParentId, Action = Action.ToString() };
            return Link.Save();
        }

        public static bool Remove(int TripId, int ParentId, LinkAction Action)
        {
            var Link = Find(TripId, ParentId, Action);
            // A null from Find means nothing to delete, and the method then returns false.
            return Link?.Delete() ?? false;
        }

        public static TripLink Find(int TripId, int ParentId, LinkAction Action)
        {
            var ActionDescription = "";

            // Maps the enum to the stored upper-case text; the same mapping is repeated in
            // GetByTripId and GetByParentId.
            switch (Action)
            {
                case LinkAction.Split:
                    ActionDescription = "SPLIT";
                    break;

                case LinkAction.Combine:
                    ActionDescription = "COMBINE";
                    break;
            }

            // All three columns must match, and LoadFromSql yields a single TripLink for the
            // result.
            return DataHandler.LoadFromSql<TripLink>("SELECT * FROM [TripLink] WHERE [TripId] = @TripId AND [ParentId] = @ParentId AND [Action] = @Action",
                                                        new Dictionary<string, object> { { "@TripId", TripId }, { "@ParentId", ParentId }, { "@Action", ActionDescription } });
        }

        public static List<TripLink> GetCombineLinks(int TripId)
        {
            // Combine links are looked up by ParentId, with the given trip as the parent.
            return DataHandler.LoadCollectionFromSql<List<TripLink>, TripLink>("SELECT * FROM [TripLink] WHERE [ParentId] = @ParentId AND [Action] = @Action",
                                                                                        new Dictionary<string, object> { { "@ParentId", TripId }, { "@Action", "COMBINE" } });
        }

        public static List<TripLink> GetSplitLinks(int TripId)
        {
            // Split links are looked up by TripId, the opposite column from GetCombineLinks.
            return DataHandler.LoadCollectionFromSql<List<TripLink>, TripLink>("SELECT * FROM [TripLink] WHERE [TripId] = @TripId AND [Action] = @Action",
                                                                                    new Dictionary<string, object> { { "@TripId", TripId }, { "@Action", "SPLIT" } });
        }

        /// <summary>
        /// General form of GetSplitLinks, for either action.
        /// </summary>
        public static List<TripLink> GetByTripId(int tripId, LinkAction action)
        {
            var ActionDescription = "";

            switch (action)
            {
                case LinkAction.Split:
                    ActionDescription = "SPLIT";
                    break;

                case LinkAction.Combine:
                    ActionDescription = "COMBINE";
                    break;
            }

            return DataHandler.LoadCollectionFromSql<List<TripLink>, TripLink>("SELECT * FROM [TripLink] WHERE [TripId] = @TripId AND [Action] = @Action",
                                                        new Dictionary<string, object> { { "@TripId", tripId }, { "@Action", ActionDescription } });
        }

        /// <summary>
        /// General form of GetCombineLinks, for either action.
        /// </summary>
        public static List<TripLink> GetByParentId(int parentId, LinkAction action)
        {
            var ActionDescription = "";

            switch (action)
            {
                case LinkAction.Split:
                    ActionDescription = "SPLIT";
                    break;

                case LinkAction.Combine:
                    ActionDescription = "COMBINE";
                    break;
            }

            return DataHandler.LoadCollectionFromSql<List<TripLink>, TripLink>("SELECT * FROM [TripLink] WHERE [ParentId] = @ParentId AND [Action] = @Action",
                                                        new Dictionary<string, object> { { "@ParentId", parentId }, { "@Action", ActionDescription } });
        }
    }
}
