/*
 * Carries per-vehicle totals, by Registration, of distance, trip count, driving time, idle time
 * and trip cost, each as an overall figure plus Bus and Priv variants. It holds values only, and
 * nothing here keeps the variants summing to the overall figure.
 */
namespace DraveTor.BusinessObjects
{
    public class VehicleSummary
    {
        public double Distance { get; set; }
        public double DistanceBus { get; set; }
        public double DistancePriv { get; set; }
        public string Registration { get; set; }
        public int Trips { get; set; }
        public int TripsBus { get; set; }
        public int TripsPriv { get; set; }
        public double DrivingTime { get; set; }
        public double DrivingTimeBus { get; set; }
        public double DrivingTimePriv { get; set; }
        public double IdleTime { get; set; }
        public double IdleTimeBus { get; set; }
        public double IdleTimePriv { get; set; }
        public double TripCost { get; set; }
        public double TripCostBus { get; set; }
        public double TripCostPriv { get; set; }
    }
}
