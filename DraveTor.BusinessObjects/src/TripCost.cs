/*
 * Prices trips using expenses whose TypeId is 1 as a multiplier of trip distance. UpdateCosts
 * writes a cost onto each trip, and GetTripCost sums costs per calendar day, split into business
 * and private. LastExpense picks the multiplier for each trip; when it finds none the multiplier
 * is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraveTor.Geometrics;

namespace DraveTor.BusinessObjects
{
    public class TripCost
    {
        public long DeviceId { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public double PrivateCost { get; set; }
        public double BusinessCost { get; set; }
        public double TotalCost { get; set; }

        public static void UpdateCosts(List<Trip> Trips, int DeviceId)
        {
            var OrderedExpenses = Expenses.GetAll(DeviceId).Where(c => c.TypeId == 1).ToList();

            foreach (var t in Trips)
            {
                var expense = LastExpense(OrderedExpenses, t.StartDate);
                // Distance goes through Geometry.KilometersToDistance first, unlike GetTripCost,
                // which multiplies the raw Distance.
                t.Cost = Geometry.KilometersToDistance(t.Distance) * expense.Value;
            }
        }

        public static List<TripCost> GetTripCost(BusinessObjects.Device Device, DateTime StartDate, DateTime EndDate)
        {
            List<TripCost> Costs = new List<TripCost>();
            var Expenses = BusinessObjects.Expenses.GetAll(Device.DeviceId).Where(c => c.TypeId == 1).ToList();

            // Both bounds are inclusive, and trips are sorted by start, so day buckets are added
            // in date order.
            var Trips = BusinessObjects.Trip.GetTrips(Device.DeviceId).Where(c => c.StartDate >= StartDate && c.StartDate <= EndDate).OrderBy(c => c.StartDate).ToList();

            AutoMark.ApplyAutoMark(Trips, Device.DeviceId);

            foreach (Trip t in Trips)
            {
                TripCost cost = new TripCost();
                var expense = LastExpense(Expenses, t.StartDate);

                // One bucket per calendar day of the trip start: the first trip on a day creates
                // it, and later trips that day reuse it.
                if (Costs.Where(c => c.Year == t.StartDate.Year && c.Month == t.StartDate.Month && c.Day == t.StartDate.Day).Count() == 0)
                {
                    cost = new TripCost
                    {
                        DeviceId = Device.DeviceId,
                        Year = t.StartDate.Year,
                        Month = t.StartDate.Month,
                        Day = t.StartDate.Day,
                        PrivateCost = 0,
                        BusinessCost = 0,
                        TotalCost = 0
                    };

                    Costs.Add(cost);
                }

                cost = Costs.Where(c => c.Year == t.StartDate.Year && c.Month == t.StartDate.Month && c.Day == t.StartDate.Day).First();

                // Only business trips go to BusinessCost; every other type counts as private.
                // Example: a multiplier of 2, a business trip of 10 and a private trip of 5 on one
                // day give 20, 10 and a total of 30.
                if (t.TripTypeId == TripType.IdBusiness)
                {
                    cost.BusinessCost += t.Distance * expense.Value;
                }
                else
                {
                    cost.PrivateCost += t.Distance * expense.Value;
                }

                cost.TotalCost += t.Distance * expense.Value;
            }

            return Costs;
        }

        #region --  Private  --

        static Expenses LastExpense(List<Expenses> Expenses, DateTime Date)
        {
            // Takes the latest expense dated on or before the trip, comparing date parts only.
            // Example: expenses on day 1 and day 15 give a trip on day 10 the day-1 value.
            var ClosestExpense = Expenses.OrderBy(s => s.DateIncurred).Where(s => s.DateIncurred.Date <= Date.Date).LastOrDefault();

            if (ClosestExpense == null)
            {
                ClosestExpense = new BusinessObjects.Expenses
                {
                    DateIncurred = Date,
                    TimeZoneId = Geometry.TimeZone.IanaTimeZone,
                    Value = 0,
                };
            }

            return ClosestExpense;
        }

        #endregion --  Private  --
    }
}
