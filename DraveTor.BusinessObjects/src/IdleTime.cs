/*
 * For a device and date range, works out the gaps between consecutive trips on each calendar day.
 * The idle seconds go into private or business totals depending on the type of the trip that ends
 * the gap. Trips are filtered, sorted and passed through AutoMark.ApplyAutoMark before being
 * grouped by their start day. Days with no gap are left out of the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraveTor.BusinessObjects
{
  public class IdleTime
  {
    public long DeviceId { get; set; }
    public int Year { get; set; }
    public int Month { get; set; }
    public int Day { get; set; }
    public double PrivateIdle { get; set; }
    public double BusinessIdle { get; set; }
    public double TotalIdle { get; set; }

    public static List<IdleTime> GetIdleTime(int DeviceId, DateTime StartDate, DateTime EndDate)
    {
      var list = new List<IdleTime>();
      var device = Device.GetById(DeviceId);

      // The range is half-open: a trip starting exactly at EndDate is excluded.
      var trips = Trip.GetTrips(DeviceId).Where(c => c.StartDate >= StartDate && c.StartDate < EndDate).OrderBy(c => c.StartDate).ToList();
      // Runs before the loop, so anything it changes on the trips is already in place when
      // TripTypeId is checked below.
      AutoMark.ApplyAutoMark(trips, device.DeviceId);

      foreach (var grp in trips.GroupBy(c => new { c.StartDate.Year, c.StartDate.Month, c.StartDate.Day }).Select(grp => new
      {
        grp.Key.Year,
        grp.Key.Month,
        grp.Key.Day,
        grp
      }))
      {
        var item = new IdleTime
        {
          Year = grp.Year,
          Month = grp.Month,
          Day = grp.Day
        };

        // Starting from the first trip's own start means that trip adds no gap. Gaps are counted
        // only between trips that start on the same day, never across days.
        var previousEndDate = grp.grp.First().StartDate;
        foreach (var trip in grp.grp.OrderBy(c => c.StartDate))
        {
          if (previousEndDate != trip.StartDate)
          {
            if (trip.TripTypeId != TripType.IdBusiness)
            {
              // For example, if a trip ends at 09:00 and the next starts at 09:30, 1800 seconds go
              // to the bucket of the next trip's type. Math.Abs makes an overlap count as a
              // positive gap too.
              item.PrivateIdle += Math.Abs((trip.StartDate - previousEndDate).TotalSeconds);
            }
            else
            {
              item.BusinessIdle += Math.Abs((trip.StartDate - previousEndDate).TotalSeconds);
            }
          }
          previousEndDate = trip.EndDate;
        }
        item.TotalIdle = item.PrivateIdle + item.BusinessIdle;
        // A day with no measured gap is left out of the list.
        if (item.PrivateIdle > 0 || item.BusinessIdle > 0)
        {
          list.Add(item);
        }
      }
      return list;
    }
  }
}
