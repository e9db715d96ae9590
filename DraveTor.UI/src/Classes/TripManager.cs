/*
 * Sets up the trip list grid and supplies the icons, row colours, sort comparisons and summary
 * text it shows. It also re-resolves trip start and end place names after personal locations
 * change. BindSmartGrid adds the columns, then calls RefreshColumns and attaches three handlers
 * that run per row or cell. Those handlers turn each Trip into icons through GetIcon and
 * GetOtherInfoIcon, into formatted times, row styles and a sort order. UpdateGeoNames first
 * applies deletes, updates and inserts to the shared Proximity.GeoNames cache; then it and
 * RecodeTrips rewrite tag ids and descriptions through Proximity.GetClosestGeoName and report
 * which trips became dirty. The class's only state is a lazily filled list of three built-in
 * trip-type images.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Sentry;
using DraveTor.Geometrics;
using DraveTor.BusinessObjects.Base;
using DraveTor.DeviceManagement.Decoder;
using DraveTor.Windows.Forms;
using DraveTor.UI.Classes;
using DraveTor.UI.Resources.Properties;

namespace DraveTor.UI.Classes
{
    /// <summary>
    /// Stateless apart from _images, so every grid bound through BindSmartGrid shares the same
    /// handlers and icon list.
    /// </summary>
    public static class TripManager
    {
        /// <summary>
        /// Filled on the first GetIcon(long) call and never replaced. GetIcon reads it by position,
        /// so the order of the three Add calls (business, home, unknown) must match indices 0, 1
        /// and 2 there.
        /// </summary>
        private static List<Image> _images;

        /// <summary>
        /// Call once per grid. Each call adds the thirteen columns again and subscribes the three
        /// handlers again, so a second call would make every handler run twice. IncludeTimeZones
        /// picks the time field names and widths through RefreshColumns. ShowExtendedData only
        /// controls whether the deleted flag and the three id columns start visible.
        /// </summary>
        public static void BindSmartGrid(SmartGrid SmartGrid, bool IncludeTimeZones, bool ShowExtendedData)
        {
            // Add These Columns...
            SmartGrid.Columns.Add(
                new SmartColumn("TRIP_TYPE_ICON", " ", "TripTypeIcon")
                    { ColumnType = Windows.Forms.ColumnType.Image, SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom, UnboundType = DevExpress.Data.UnboundColumnType.Object }
            );

            SmartGrid.Columns.Add(
                new SmartColumn("OTHER_INFO_ICON", " ", "OtherInfoIcon")
                    { ColumnType = Windows.Forms.ColumnType.Image, SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom, UnboundType = DevExpress.Data.UnboundColumnType.Object }
            );

            // The column key given first (for example START_LOCATION) is what RefreshColumns and
            // the three handlers look columns up by, so renaming a key means changing every string
            // that refers to it.
            SmartGrid.Columns.Add(
                new SmartColumn("START_LOCATION", "Start Location", "StartDescription")
            );

            SmartGrid.Columns.Add(
                new SmartColumn("END_LOCATION", "End Location", "EndDescription")
            );

            SmartGrid.Columns.Add(
                new SmartColumn("TRIP_TYPE", "Trip Type", "TypeText")
            );
            
            // The field starts as the plain local-time text. RefreshColumns may swap it for the
            // UTC-offset text, but the START_TIME key stays, so sorting by StartDate still
            // applies. This is the only column given an initial descending sort order.
            SmartGrid.Columns.Add(
                new SmartColumn("START_TIME", "Start Time", "StartDateTimeLocalText", EnumDateTimeFormat.CustomDateTime)
                    { SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom, UnboundType = DevExpress.Data.UnboundColumnType.DateTime, SortOrder = DevExpress.Data.ColumnSortOrder.Descending, HeaderAlignment = DevExpress.Utils.HorzAlignment.Far, CellAlignment = DevExpress.Utils.HorzAlignment.Far }
            );

            SmartGrid.Columns.Add(
                new SmartColumn("END_TIME", "End Time", "EndDateTimeLocalText", EnumDateTimeFormat.CustomDateTime)
                    { SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom, UnboundType = DevExpress.Data.UnboundColumnType.DateTime, HeaderAlignment = DevExpress.Utils.HorzAlignment.Far, CellAlignment = DevExpress.Utils.HorzAlignment.Far }
            );

            SmartGrid.Columns.Add(
                new SmartColumn("DURATION", "Duration", "DurationText")
                    { HeaderAlignment = DevExpress.Utils.HorzAlignment.Far, CellAlignment = DevExpress.Utils.HorzAlignment.Far }
            );

            // The header falls back to an empty string if Geometry has no plural distance name.
            // RefreshColumns sets the header again from the same property.
            SmartGrid.Columns.Add(
                new SmartColumn("DISTANCE", Geometry.DistanceSymbolNamePlural ?? string.Empty, "DistanceText")
                    { SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom, HeaderAlignment = DevExpress.Utils.HorzAlignment.Far, CellAlignment = DevExpress.Utils.HorzAlignment.Far }
            );
            
            // The extended columns keep their width settings in RefreshColumns even when hidden.
            // Visible here only sets the starting state.
            SmartGrid.Columns.Add(
                new SmartColumn("IS_DELETED", "Deleted", "IsDeleted")
                    { Visible = ShowExtendedData }
            );

            SmartGrid.Columns.Add(
                new SmartColumn("TRIP_ID", "Trip ID", "TripId")
                    { Visible = ShowExtendedData }
            );
            
            SmartGrid.Columns.Add(
                new SmartColumn("USER_ID", "User ID", "UserId")
                    { Visible = ShowExtendedData }
            );

            SmartGrid.Columns.Add(
                new SmartColumn("DEVICE_ID", "Vehicle ID", "DeviceId")
                    { Visible = ShowExtendedData }
            );

            // Create columns...
            SmartGrid.CreateColumns();

            // Set column widths...
            RefreshColumns(SmartGrid, IncludeTimeZones, ShowExtendedData);

            // Custom binding...
            SmartGrid.CellDataBinding += new CellDataBindingHandler(SmartGrid_CellDataBinding);
            // Row styling runs per row and reads only the Trip, so it applies whatever columns are
            // visible.
            SmartGrid.RowBinding += new RowBindingHandler(SmartGrid_RowBinding);

            // Custom sorting...
            SmartGrid.CustomSort += new CustomSortHandler(SmartGrid_CustomSort);
        }

        /// <summary>
        /// Can be called again after binding to switch time-zone display. It changes which field
        /// the two time columns read and sets every column width. It does not change the Visible
        /// flags set in BindSmartGrid, so its ShowExtendedData argument has no effect here.
        /// </summary>
        public static void RefreshColumns(SmartGrid SmartGrid, bool IncludeTimeZones, bool ShowExtendedData)
        {
            // Changing the field name also changes which branch SmartGrid_CellDataBinding takes,
            // because that handler matches date columns by FieldName rather than by key.
            if (IncludeTimeZones)
            {
                SmartGrid.SetColumnFieldName("START_TIME", "StartDateTimeLocalWithUtcOffsetText");
                SmartGrid.SetColumnFieldName("END_TIME", "EndDateTimeLocalWithUtcOffsetText");
            }
            else
            {
                SmartGrid.SetColumnFieldName("START_TIME", "StartDateTimeLocalText");
                SmartGrid.SetColumnFieldName("END_TIME", "EndDateTimeLocalText");
            }

            // The two branches differ only in the time columns, 200 versus 150. That widening
            // gives room for the longer text with a UTC offset; every other width is the same
            // either way.
            if (IncludeTimeZones)
            {
                SmartGrid.SetColumnWidth("TRIP_TYPE_ICON", 35);
                SmartGrid.SetColumnWidth("OTHER_INFO_ICON", 35);
                // The two location columns get 0.50 each, while every other column gets a whole
                // number.
                SmartGrid.SetColumnWidth("START_LOCATION", 0.50);
                SmartGrid.SetColumnWidth("END_LOCATION", 0.50);
                SmartGrid.SetColumnWidth("TRIP_TYPE", 120);
                SmartGrid.SetColumnWidth("START_TIME", 200);
                SmartGrid.SetColumnWidth("END_TIME", 200);
                SmartGrid.SetColumnWidth("DURATION", 80);
                SmartGrid.SetColumnWidth("DISTANCE", 60);
                SmartGrid.SetColumnWidth("IS_DELETED", 60);
                SmartGrid.SetColumnWidth("TRIP_ID", 60);
                SmartGrid.SetColumnWidth("USER_ID", 60);
                SmartGrid.SetColumnWidth("DEVICE_ID", 60);
            }
            else
            {
                SmartGrid.SetColumnWidth("TRIP_TYPE_ICON", 35);
                SmartGrid.SetColumnWidth("OTHER_INFO_ICON", 35);
                SmartGrid.SetColumnWidth("START_LOCATION", 0.50);
                SmartGrid.SetColumnWidth("END_LOCATION", 0.50);
                SmartGrid.SetColumnWidth("TRIP_TYPE", 120);
                SmartGrid.SetColumnWidth("START_TIME", 150);
                SmartGrid.SetColumnWidth("END_TIME", 150);
                SmartGrid.SetColumnWidth("DURATION", 80);
                SmartGrid.SetColumnWidth("DISTANCE", 60);
                SmartGrid.SetColumnWidth("IS_DELETED", 60);
                SmartGrid.SetColumnWidth("TRIP_ID", 60);
                SmartGrid.SetColumnWidth("USER_ID", 60);
                SmartGrid.SetColumnWidth("DEVICE_ID", 60);
            }

            // Setting the header again here lets a change of distance unit show up without
            // rebinding the grid.
            SmartGrid.SetColumnHeaderText("DISTANCE", Geometry.DistanceSymbolNamePlural);
        }

        /// <summary>
        /// Handles only the five keys tested below; any other column leaves e.Handled unset, so the
        /// grid uses its own comparison. Every branch casts both row objects with as and reads them
        /// at once, so both must be Trip instances. The comparisons use the raw values behind the
        /// text, so "Start Time" orders chronologically and "Distance" numerically, not as strings.
        /// </summary>
        private static void SmartGrid_CustomSort(object Sender, CustomSortEventArgs e)
        {
            if (e.SmartColumn.IsColumn("START_TIME"))
            {
                var Trip1 = e.DataSourceObject1 as Trip;
                var Trip2 = e.DataSourceObject2 as Trip;
                // Compares StartDate rather than the displayed string, so the order is the same
                // whether the column shows plain local text or text with a UTC offset.
                e.ComparisonResult = Trip1.StartDate.CompareTo(Trip2.StartDate);
                e.Handled = true;
            }
            else if (e.SmartColumn.IsColumn("END_TIME"))
            {
                var Trip1 = e.DataSourceObject1 as Trip;
                var Trip2 = e.DataSourceObject2 as Trip;
                e.ComparisonResult = Trip1.EndDate.CompareTo(Trip2.EndDate);
                e.Handled = true;
            }
            else if (e.SmartColumn.IsColumn("DISTANCE"))
            {
                var Trip1 = e.DataSourceObject1 as Trip;
                var Trip2 = e.DataSourceObject2 as Trip;
                e.ComparisonResult = Trip1.Distance.CompareTo(Trip2.Distance);
                e.Handled = true;
            }
            else if ((e.SmartColumn.IsColumn("TRIP_TYPE_ICON") || (e.SmartColumn.IsColumn("TRIP_TYPE"))))
            {
                var Trip1 = e.DataSourceObject1 as Trip;
                var Trip2 = e.DataSourceObject2 as Trip;
                e.ComparisonResult = Trip1.TripTypeId.CompareTo(Trip2.TripTypeId);
                e.Handled = true;
            }
            else if (e.SmartColumn.IsColumn("OTHER_INFO_ICON"))
            {
                var Trip1 = e.DataSourceObject1 as Trip;
                var Trip2 = e.DataSourceObject2 as Trip;
                // Bool comparison puts false before true. In ascending order, trips that are not
                // auto-marked come first, and among equal auto-marked values IsManual breaks the
                // tie the same way. This roughly follows the precedence GetOtherInfoIcon uses to
                // pick the icon.
                e.ComparisonResult = Trip1.IsAutoMarked.CompareTo(Trip2.IsAutoMarked);
                if (e.ComparisonResult == 0)
                    e.ComparisonResult = Trip1.IsManual.CompareTo(Trip2.IsManual);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The direct cast throws if a row object is not a Trip. Colour is chosen by type first,
        /// then a strikeout is layered on for deleted trips, so a deleted new trip shows bold,
        /// orange and struck through.
        /// </summary>
        private static void SmartGrid_RowBinding(object Sender, RowBindingEventArgs e)
        {
            var Trip = (Trip)e.DataSourceObject;

            // The checks run in order, so new and business trips take their own colour before the
            // general TripTypeId > 1 test is reached. A trip matching none of the three keeps the
            // grid's default colour.
            if (Trip.TripTypeId == TripType.IdNew)
            {
                // new Font(font, style) replaces the whole style rather than adding to it. That is
                // why the strikeout step below rebuilds the bold flag itself.
                e.RowAppearance.Font = new Font(e.RowAppearance.Font, FontStyle.Bold);
                e.RowAppearance.ForeColor = Color.Orange;
            }
            else if (Trip.TripTypeId == TripType.IdBusiness)
                e.RowAppearance.ForeColor = Color.Blue;
            else if (Trip.TripTypeId > 1)
                e.RowAppearance.ForeColor = Color.Green;

            // Comparing with true keeps the test valid if IsDeleted can be null; null counts as
            // not deleted.
            if (Trip.IsDeleted == true)
            {
                // Without this check, applying Strikeout alone would drop the bold set for new
                // trips above.
                if (e.RowAppearance.Font.Bold)
                    e.RowAppearance.Font = new Font(e.RowAppearance.Font, FontStyle.Bold | FontStyle.Strikeout);
                else
                    e.RowAppearance.Font = new Font(e.RowAppearance.Font, FontStyle.Strikeout);
            }
        }

        /// <summary>
        /// The two icon columns are matched by key. The four date cases are matched by the current
        /// FieldName, case-insensitively, so only the two date fields RefreshColumns has chosen
        /// produce text here. Any column not listed keeps the grid's normal bound value.
        /// </summary>
        private static void SmartGrid_CellDataBinding(object Sender, CellDataBindingEventArgs e)
        {
            if (e.SmartColumn.IsColumn("TRIP_TYPE_ICON"))
            {
                var Trip = (Trip)e.DataSourceObject;
                // Uses the long overload of GetIcon, so custom trip types resolve through the main
                // form's trip type list and icon index.
                e.DisplayResult = TripManager.GetIcon(Trip.TripTypeId);
            }
            else if (e.SmartColumn.IsColumn("OTHER_INFO_ICON"))
            {
                var Trip = (Trip)e.DataSourceObject;
                e.DisplayResult = TripManager.GetOtherInfoIcon(Trip);
            }
            else if ("StartDateTimeLocalText".Equals(e.SmartColumn.FieldName, StringComparison.InvariantCultureIgnoreCase))
            {
                var Trip = (Trip)e.DataSourceObject;
                // Converts StartDate through Geometry.TimeZone and formats it with abbreviated
                // weekday and month, two-digit day, four-digit year and a 24-hour time without
                // seconds. The format string ignores the column's CustomDateTime setting.
                e.DisplayResult = Geometry.TimeZone.GetLocalDateTime(Trip.StartDate).ToString("ddd, dd MMM yyyy HH:mm");
            }
            else if ("EndDateTimeLocalText".Equals(e.SmartColumn.FieldName, StringComparison.InvariantCultureIgnoreCase))
            {
                var Trip = (Trip)e.DataSourceObject;
                e.DisplayResult = Geometry.TimeZone.GetLocalDateTime(Trip.EndDate).ToString("ddd, dd MMM yyyy HH:mm");
            }
            else if ("StartDateTimeLocalWithUtcOffsetText".Equals(e.SmartColumn.FieldName, StringComparison.InvariantCultureIgnoreCase))
            {
                var Trip = (Trip)e.DataSourceObject;
                // For the offset fields the Trip supplies the finished text itself, so no
                // conversion happens in this handler.
                e.DisplayResult = Trip.StartDateTimeLocalWithUtcOffsetText;
            }
            else if ("EndDateTimeLocalWithUtcOffsetText".Equals(e.SmartColumn.FieldName, StringComparison.InvariantCultureIgnoreCase))
            {
                var Trip = (Trip)e.DataSourceObject;
                e.DisplayResult = Trip.EndDateTimeLocalWithUtcOffsetText;
            }
        }

        /// <summary>
        /// Builds a one-line summary such as "12 Trips, 3 New, 2 Auto-Marked, 148km, 0 05:41".
        /// Distance is summed, converted once and rounded, and the total duration is split into
        /// days, hours and minutes. An empty array gives zero counts and a duration of "0 00:00"; a
        /// null array throws at Trips.Length.
        /// </summary>
        public static string GetTripsHeaderString(Trip[] Trips)
        {
            int AutomarkerCount = 0;
            int NewTripCount = 0;
            double TotalDistanceKm = 0;
            long TotalDurationSec = 0;
            
            for (int i = 0; i < Trips.Length; i++)
            {
                var Trip = Trips[i];
                
                // Only an explicit true counts, so a trip whose flag is false (or null, if the
                // property allows it) is not counted as auto-marked.
                if (Trip.IsAutoMarked == true)
                    AutomarkerCount++;
                
                if (Trip.TripTypeId == TripType.IdNew)
                    NewTripCount++;

                // The running sum is treated as kilometres and converted to the display unit only
                // once, after the loop.
                TotalDistanceKm += Trip.Distance;
                TotalDurationSec += Trip.Duration;
            }

            // Integer division truncates at each step. For 93784 seconds: Days = 93784/86400 = 1.
            // Hours = (93784 − 86400)/3600 = 7384/3600 = 2. Minutes = (7384 − 7200)/60 = 3. This
            // gives "1 02:03", and the leftover 4 seconds are dropped.
            long Days = TotalDurationSec / 24 / 60 / 60;
            long Hours = (TotalDurationSec - (Days * 24 * 60 * 60)) / 60 / 60;
            long Minutes = (TotalDurationSec - (Days * 24 * 60 * 60) - (Hours * 60 * 60)) / 60;
            // Hours and minutes are zero-padded to two digits, but days are not padded and can
            // grow past two digits.
            string Duration = string.Format("{0} {1:00}:{2:00}", Days, Hours, Minutes);

            // After this line the variable holds the value in Geometry's current distance unit,
            // despite its Km name; Geometry.DistanceSymbol is appended to match.
            TotalDistanceKm = Geometry.KilometersToDistance(TotalDistanceKm);

            // Math.Round rounds halfway values to the nearest even number, so 12.5 becomes 12 and
            // 13.5 becomes 14 before the int cast.
            return string.Format("{0} Trips, {1} New, {2} Auto-Marked, {3}, {4}",
                new object[]{
                Trips.Length, 
                NewTripCount,
                AutomarkerCount,
                ((int)Math.Round(TotalDistanceKm)) + Geometry.DistanceSymbol, 
                Duration});
        }

        /// <summary>
        /// Brings the shared place-name cache up to date with the given deletes, updates and
        /// inserts, then re-resolves the tags of the trips passed in. Only trips with at least one
        /// tag set and with trip data are touched. It returns true if any trip it visited is dirty
        /// afterwards. This includes a trip that was already dirty before the call, so the result
        /// is not limited to changes made here.
        /// </summary>
        public static bool UpdateGeoNames(Trip[] Trips, GeoName[] Updates, GeoName[] Inserts, int[] Deletes, bool HasInternetConnection)
        {
            // Set from inside the anonymous delegates below; the captured local is shared with
            // them, so any one of them can turn it true.
            bool returnValue = false;

            // Get rid of trips that aren't Personal Locations...
            Trips = Trips.Where(item => item.StartTagState == EnumStartTagState.TagSet || item.EndTagState == EnumEndTagState.TagSet).ToArray();

            // Apply changes to the cache...
            foreach (int deletedIndex in Deletes)
                Proximity.GeoNames.RemoveAll(c => c.GeoNameId == deletedIndex);

            // The update is applied as remove-then-add by GeoNameId, so a stale copy never stays
            // next to the new one. An id that was not cached yet is simply added.
            foreach (var updatedGeoName in Updates)
            {
                Proximity.GeoNames.RemoveAll(c => c.GeoNameId == updatedGeoName.GeoNameId);
                Proximity.GeoNames.Add(updatedGeoName);
            }

            foreach (var insertedGeoName in Inserts)
            {
                // Inserts are also de-duplicated by id first, so re-sending an already cached
                // location replaces it instead of adding a second copy.
                Proximity.GeoNames.RemoveAll(c => c.GeoNameId == insertedGeoName.GeoNameId);
                Proximity.GeoNames.Add(insertedGeoName);
            }

            // Reused for each query below. Every assignment takes a fresh ToList snapshot, so
            // later tag changes do not alter which trips a pass visits.
            List<DraveTor.BusinessObjects.Trip> AffectedTrips;

            // For each deleted Personal Location...
            foreach (int deletedIndex in Deletes)
            {
                // Fix affected Start TagIds...
                AffectedTrips = Trips.Where(affectedTrip => affectedTrip.StartTagState == EnumStartTagState.TagSet && affectedTrip.StartTagId == deletedIndex && affectedTrip.HasTripData == true).ToList();
                // Each affected start tag is looked up again against the cache, which no longer
                // holds the deleted id. The call passes true as its first argument, while the
                // update and insert passes pass false. If no name is found, the trip keeps its old
                // tag id and description. StartLatitude.Value and StartLongitude.Value throw if
                // either coordinate is null.
                AffectedTrips.ForEach(delegate(DraveTor.BusinessObjects.Trip affectedTrip)
                {
                    var geoName = Proximity.GetClosestGeoName(true, affectedTrip.StartLatitude.Value, affectedTrip.StartLongitude.Value, affectedTrip.DeviceId, HasInternetConnection);
                    if (geoName != null)
                    {
                        affectedTrip.StartTagId = geoName.GeoNameId;
                        affectedTrip.StartDescription = geoName.Description;
                    }

                    if (affectedTrip.IsDirty == true) returnValue = true;
                });

                // Fix affected End TagIds...
                AffectedTrips = Trips.Where(affectedTrip => affectedTrip.EndTagState == EnumEndTagState.TagSet && affectedTrip.EndTagId == deletedIndex && affectedTrip.HasTripData == true).ToList();
                // Same re-resolution for end tags that point at the deleted id. It runs after the
                // start pass, so a trip whose start and end both used the deleted id has both
                // fixed.
                AffectedTrips.ForEach(delegate(DraveTor.BusinessObjects.Trip affectedTrip)
                {
                    var geoName = Proximity.GetClosestGeoName(true, affectedTrip.EndLatitude.Value, affectedTrip.EndLongitude.Value, affectedTrip.DeviceId, HasInternetConnection);
                    if (geoName != null)
                    {
                        affectedTrip.EndTagId = geoName.GeoNameId;
                        affectedTrip.EndDescription = geoName.Description;
                    }

                    if (affectedTrip.IsDirty == true) returnValue = true;
                });
            }

            // For each update Personal Location...
            foreach (var updatedGeoName in Updates)
            {
                // Fix affected Start TagIds...
                AffectedTrips = Trips.Where(affectedTrip => affectedTrip.StartTagState == EnumStartTagState.TagSet && affectedTrip.StartTagId == updatedGeoName.GeoNameId && affectedTrip.HasTripData == true).ToList();
                // Trips tagged with an updated location are re-resolved, because the changed
                // location may no longer be the closest. The lookup may return the same location
                // again, or a different one.
                AffectedTrips.ForEach(delegate(DraveTor.BusinessObjects.Trip affectedTrip)
                {
                    var geoName = Proximity.GetClosestGeoName(false, affectedTrip.StartLatitude.Value, affectedTrip.StartLongitude.Value, affectedTrip.DeviceId, HasInternetConnection);
                    if (geoName != null)
                    {
                        affectedTrip.StartTagId = geoName.GeoNameId;
                        affectedTrip.StartDescription = geoName.Description;
                    }

                    if (affectedTrip.IsDirty == true) returnValue = true;
                });

                // Fix affected End TagIds...
                AffectedTrips = Trips.Where(affectedTrip => affectedTrip.EndTagState == EnumEndTagState.TagSet && affectedTrip.EndTagId == updatedGeoName.GeoNameId && affectedTrip.HasTripData == true).ToList();
                AffectedTrips.ForEach(delegate(DraveTor.BusinessObjects.Trip affectedTrip)
                {
                    var geoName = Proximity.GetClosestGeoName(false, affectedTrip.EndLatitude.Value, affectedTrip.EndLongitude.Value, affectedTrip.DeviceId, HasInternetConnection);
                    if (geoName != null)
                    {
                        affectedTrip.EndTagId = geoName.GeoNameId;
                        affectedTrip.EndDescription = geoName.Description;
                    }

                    if (affectedTrip.IsDirty == true) returnValue = true;
                });
            }

            // Given the new Personal Locations...
            AffectedTrips = Trips.Where(affectedTrip => affectedTrip.StartTagState == EnumStartTagState.TagSet && affectedTrip.HasTripData == true).ToList();
            // The loop body does not use insertedGeoName. Each start-tagged trip is therefore
            // re-resolved against the whole updated cache once per inserted entry, and with no
            // inserts nothing runs.
            foreach (var insertedGeoName in Inserts)
            {
                // Fix affected Start TagIds...
                AffectedTrips.ForEach(delegate(DraveTor.BusinessObjects.Trip affectedTrip)
                {
                    // Any exception from the lookup or from reading the coordinates is swallowed
                    // here. The trip keeps its old tag, and the pass continues with the next trip.
                    try
                    {
                        var geoName = Proximity.GetClosestGeoName(false, affectedTrip.StartLatitude.Value, affectedTrip.StartLongitude.Value, affectedTrip.DeviceId, HasInternetConnection);
                        if (geoName != null)
                        {
                            affectedTrip.StartTagId = geoName.GeoNameId;
                            affectedTrip.StartDescription = geoName.Description;
                        }
                    }
                    catch { }

                    // The dirty check sits outside the try, so a trip that was dirty before still
                    // sets the result even if its lookup threw.
                    if (affectedTrip.IsDirty == true) returnValue = true;
                });
            }

            // Same approach for end tags, with the snapshot taken after the start pass has run.
            AffectedTrips = Trips.Where(affectedTrip => affectedTrip.EndTagState == EnumEndTagState.TagSet && affectedTrip.HasTripData == true).ToList();
            foreach (var insertedGeoName in Inserts)
            {
                // Fix affected End TagIds...
                AffectedTrips.ForEach(delegate(DraveTor.BusinessObjects.Trip affectedTrip)
                {
                    try
                    {
                        var geoName = Proximity.GetClosestGeoName(false, affectedTrip.EndLatitude.Value, affectedTrip.EndLongitude.Value, affectedTrip.DeviceId, HasInternetConnection);
                        if (geoName != null)
                        {
                            affectedTrip.EndTagId = geoName.GeoNameId;
                            affectedTrip.EndDescription = geoName.Description;
                        }
                    }
                    catch { }

                    if (affectedTrip.IsDirty == true) returnValue = true;
                });
            }

            // Return True/False whether we've fixed a Start/End Description in any trips...
            return returnValue;
        }
        
        /// <summary>
        /// Re-resolves start and end tags that point at OriginalId, but only for trips still of the
        /// new type, with the tag set and trip data. It returns each such trip that is dirty
        /// afterwards, listed once. NewId is only compared with OriginalId; the replacement tag
        /// comes from the closest-name lookup. If the two ids are equal, an empty list is returned
        /// without any lookups.
        /// </summary>
        public static List<Trip> RecodeTrips(Trip[] Trips, int OriginalId, int NewId, bool HasInternetConnection)
        {
            List<Trip> returnValue = new List<Trip>();
            if (OriginalId != NewId)
            {
                try
                {
                    // Both queries are deferred and run when their foreach starts. Changing
                    // StartTagId inside the first loop does not affect the end query, because it
                    // tests EndTagId only.
                    var AffectedStarts = Trips.Where(c => c.StartTagId == OriginalId && c.TripTypeId == TripType.IdNew && c.StartTagState == EnumStartTagState.TagSet && c.HasTripData == true);
                    var AffectedEnds = Trips.Where(c => c.EndTagId == OriginalId && c.TripTypeId == TripType.IdNew && c.EndTagState == EnumEndTagState.TagSet && c.HasTripData == true);
                    foreach (var trip in AffectedStarts)
                    {
                        var geoName = Proximity.GetClosestGeoName(false, trip.StartLatitude.Value, trip.StartLongitude.Value, trip.DeviceId, HasInternetConnection);
                        if (geoName != null)
                        {
                            trip.StartTagId = geoName.GeoNameId;
                            trip.StartDescription = geoName.Description;
                        }

                        // A trip whose start and end both matched would be reached in both loops.
                        // The Contains check keeps it to a single entry in the result.
                        if (trip.IsDirty == true && !returnValue.Contains(trip))
                            returnValue.Add(trip);
                    }

                    foreach (var trip in AffectedEnds)
                    {
                        var geoName = Proximity.GetClosestGeoName(false, trip.EndLatitude.Value, trip.EndLongitude.Value, trip.DeviceId, HasInternetConnection);
                        if (geoName != null)
                        {
                            trip.EndTagId = geoName.GeoNameId;
                            trip.EndDescription = geoName.Description;
                        }

                        if (trip.IsDirty == true && !returnValue.Contains(trip))
                            returnValue.Add(trip);
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Error Updating Personal Locations", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Only reads TripTypeId, so the result matches the long overload used by the grid. A null
        /// TripType throws.
        /// </summary>
        public static Image GetIcon(TripType TripType)
        {
            return GetIcon(TripType.TripTypeId);
        }

        /// <summary>
        /// Picks the small status icon for the second icon column. The manual flag is checked
        /// first, then auto-marking, then whether the trip has POIs. A null trip, or a case no
        /// branch covers, returns the blank image.
        /// </summary>
        public static Image GetOtherInfoIcon(Trip Trip)
        {
            Image returnValue = DraveTor.UI.Resources.Properties.Resources.blank_18x18;

            if (Trip != null)
            {
                // A manual trip ignores auto-marking and POI count. A manual trip whose type id is
                // below IdPersonal and is not business falls back to blank.
                if (Trip.IsManual)
                {
                    if (Trip.TripTypeId == DraveTor.BusinessObjects.TripType.IdBusiness)
                        returnValue = DraveTor.UI.Resources.Properties.Resources.manual_trip_business;
                    else if (Trip.TripTypeId >= DraveTor.BusinessObjects.TripType.IdPersonal)
                        returnValue = DraveTor.UI.Resources.Properties.Resources.manual_trip_private;
                    else
                        returnValue = DraveTor.UI.Resources.Properties.Resources.blank_18x18;
                }
                else if (Trip.IsAutoMarked == true)
                {
                    // For auto-marked trips with POIs, a new-type trip shows the unknown marker
                    // and every other non-business type shows the private variant.
                    if (Trip.PoiCount > 0)
                    {
                        if (Trip.TripTypeId == DraveTor.BusinessObjects.TripType.IdBusiness)
                            returnValue = DraveTor.UI.Resources.Properties.Resources.marker_business_automark;
                        else if (Trip.TripTypeId == DraveTor.BusinessObjects.TripType.IdNew)
                            returnValue = DraveTor.UI.Resources.Properties.Resources.marker_unknown;
                        else
                            returnValue = DraveTor.UI.Resources.Properties.Resources.marker_private_automark;
                    }
                    else
                    {
                        // Without POIs, any non-business type, including new, gets the private
                        // auto-mark icon.
                        if (Trip.TripTypeId == DraveTor.BusinessObjects.TripType.IdBusiness)
                            returnValue = DraveTor.UI.Resources.Properties.Resources.automark_business;
                        else
                            returnValue = DraveTor.UI.Resources.Properties.Resources.automark_private;
                    }
                }
                else
                {
                    // A trip that is neither manual nor auto-marked and has no POIs keeps the
                    // blank image.
                    if (Trip.PoiCount > 0)
                    {
                        if (Trip.TripTypeId == DraveTor.BusinessObjects.TripType.IdBusiness)
                            returnValue = DraveTor.UI.Resources.Properties.Resources.marker_business;
                        else if (Trip.TripTypeId == DraveTor.BusinessObjects.TripType.IdNew)
                            returnValue = DraveTor.UI.Resources.Properties.Resources.marker_unknown;
                        else
                            returnValue = DraveTor.UI.Resources.Properties.Resources.marker_private;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// The three built-in types map to fixed images from _images. Any other id is looked up in
        /// Program.MainForm.TripTypes, so this overload depends on the main form being created and
        /// its trip type list being loaded. Every branch assigns the result, so the initial blank
        /// value is never returned.
        /// </summary>
        public static Image GetIcon(long TripTypeId)
        {
            Image returnValue = DraveTor.UI.Resources.Properties.Resources.blank_18x18;

            // Lazy setup happens on the first call only, and the list is kept for later calls.
            if (_images == null)
            {
                _images = new List<Image>();
                _images.Add(DraveTor.UI.Resources.Properties.Resources._business);
                _images.Add(DraveTor.UI.Resources.Properties.Resources._home);
                _images.Add(DraveTor.UI.Resources.Properties.Resources._unknown);
            }

            if (TripTypeId == DraveTor.BusinessObjects.TripType.IdNew)
            {
                returnValue = _images[2];
            }
            else if (TripTypeId == DraveTor.BusinessObjects.TripType.IdBusiness)
            {
                returnValue = _images[0];
            }
            else if (TripTypeId == DraveTor.BusinessObjects.TripType.IdPersonal)
            {
                returnValue = _images[1];
            }
            else
            {
                // For a custom trip type, the user's chosen IconIndex selects the picture through
                // GetCustomTripTypeIcon. If the id is unknown, TripTypeResources.empty is shown
                // instead.
                TripType TripType = Program.MainForm.TripTypes.Where(c => c.TripTypeId == TripTypeId).FirstOrDefault();
                if (TripType != null)
                {
                    returnValue = TripManager.GetCustomTripTypeIcon(TripType.IconIndex);
                }
                else
                {
                    returnValue = TripTypeResources.empty;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Maps a stored icon index to one of 71 images, for indices 0 to 70. The positions must
        /// not be reordered, because trip types keep only the index. Any other value, including a
        /// negative one, returns the same image as index 0 through the default case.
        /// </summary>
        public static Image GetCustomTripTypeIcon(long iconIndex)
        {
            switch (iconIndex)
            {
                case 0:
                    return TripTypeResources._3D;
                case 1:
                    return TripTypeResources.Accessibility;
                case 2:
                    return TripTypeResources.Attach;
                case 3:
                    return TripTypeResources.boat;
                case 4:
                    return TripTypeResources.Brush;
                case 5:
                    return TripTypeResources.Bubble_1;
                case 6:
                    return TripTypeResources.Bubble_2;
                case 7:
                    return TripTypeResources.Bubble_4;
                case 8:
                    return TripTypeResources.Bug;
                case 9:
                    return TripTypeResources.Calc;
                case 10:
                    return TripTypeResources.Cart;
                case 11:
                    return TripTypeResources.Chat;
                case 12:
                    return TripTypeResources.Clock;
                case 13:
                    return TripTypeResources.coffee;
                case 14:
                    return TripTypeResources.Computer;
                case 15:
                    return TripTypeResources.Construction;
                case 16:
                    return TripTypeResources.Document;
                case 17:
                    return TripTypeResources.Document_Graph;
                case 18:
                    return TripTypeResources.Document_Spreadsheet;
                case 19:
                    return TripTypeResources.Document_Text;
                case 20:
                    return TripTypeResources.Dollar;
                case 21:
                    return TripTypeResources.Download;
                case 22:
                    return TripTypeResources.Euro;
                case 23:
                    return TripTypeResources.Eye;
                case 24:
                    return TripTypeResources.Face;
                case 25:
                    return TripTypeResources.Face_Happy;
                case 26:
                    return TripTypeResources.Face_Sad;
                case 27:
                    return TripTypeResources.Flag;
                case 28:
                    return TripTypeResources.Folder;
                case 29:
                    return TripTypeResources.food;
                case 30:
                    return TripTypeResources.Footprint;
                case 31:
                    return TripTypeResources.Gear;
                case 32:
                    return TripTypeResources.Gears;
                case 33:
                    return TripTypeResources.Globe2;
                case 34:
                    return TripTypeResources.golf;
                case 35:
                    return TripTypeResources.Hand;
                case 36:
                    return TripTypeResources.Health;
                case 37:
                    return TripTypeResources.Heart;
                case 38:
                    return TripTypeResources.Info;
                case 39:
                    return TripTypeResources.Info2;
                case 40:
                    return TripTypeResources.Key;
                case 41:
                    return TripTypeResources.Link;
                case 42:
                    return TripTypeResources.Lock_Open;
                case 43:
                    return TripTypeResources.Loop;
                case 44:
                    return TripTypeResources.Mail;
                case 45:
                    return TripTypeResources.Man;
                case 46:
                    return TripTypeResources.Media;
                case 47:
                    return TripTypeResources.Music;
                case 48:
                    return TripTypeResources.Music__2_;
                case 49:
                    return TripTypeResources.Music2;
                case 50:
                    return TripTypeResources.New;
                case 51:
                    return TripTypeResources.Nuke;
                case 52:
                    return TripTypeResources.party;
                case 53:
                    return TripTypeResources.petrol;
                case 54:
                    return TripTypeResources.Phone;
                case 55:
                    return TripTypeResources.Photo;
                case 56:
                    return TripTypeResources.Plane;
                case 57:
                    return TripTypeResources.Poll;
                case 58:
                    return TripTypeResources.pool;
                case 59:
                    return TripTypeResources.Rss_1;
                case 60:
                    return TripTypeResources.Security;
                case 61:
                    return TripTypeResources.skydiving;
                case 62:
                    return TripTypeResources.Sleep;
                case 63:
                    return TripTypeResources.soccer;
                case 64:
                    return TripTypeResources.Star;
                case 65:
                    return TripTypeResources.tennis;
                case 66:
                    return TripTypeResources.Tool;
                case 67:
                    return TripTypeResources.Under_Construction;
                case 68:
                    return TripTypeResources.Video;
                case 69:
                    return TripTypeResources.Web;
                case 70:
                    return TripTypeResources.Woman;
                default:
                    return TripTypeResources._3D;
            }
        }
    }
}
