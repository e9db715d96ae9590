/*
 * Decodes a device's packed binary log into timed geographic points and groups those points into
 * trips. GetTripPoints reads two kinds of entry: 18-byte long entries carry an absolute GPS week
 * and time of week with full ECEF coordinates, and 8-byte short entries add a seconds offset and
 * small coordinate deltas to the running state. Each kept point is converted to latitude and
 * longitude and keyed by its timestamp. ProcessBuffer chooses between that path and BLE packet
 * decoding. SplitTripsByStopInterval sorts the points, can flag spurious ones, starts a new trip
 * wherever the gap between kept points reaches the stop interval, and builds each trip with
 * CreateTrip. Progress goes out through the static DataUpdated event.
 */
using DraveTor.Geometrics;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DraveTor.Device
{
	public class TripDecode
	{
		#region Events

		/// <summary>
		/// Static, so every subscriber receives progress from every decoding call in the process,
		/// whichever caller started it.
		/// </summary>
		public static event ByteProcessEventHandler DataUpdated;

		protected static void OnDataUpdated(ByteProcessEventArgs e)
		{
			// The delegate is copied to a local first, so the last subscriber can leave between
			// the null check and the call without a null invoke.
			var DataUpdatedEvent = DataUpdated;
			if (DataUpdatedEvent != null)
				DataUpdatedEvent(e);
		}

		/// <summary>
		/// Callers use different scales: GetTripPoints reports bytes against twice the buffer
		/// length, and the split methods report a percentage out of 50.
		/// </summary>
		public static void NotifyProcess(int totalBytes, int processedBytes)
		{
			OnDataUpdated(new ByteProcessEventArgs(totalBytes, processedBytes));
		}

		#endregion

		#region Decode

		/// <summary>
		/// Reads an 18-byte long entry; the header byte d[0] is not read here. Speed is d[1]. The
		/// week number is 12 bits, with its low 8 bits in d[3] and its high 4 bits in the low
		/// nibble of d[2], plus 1024. The time of week is 20 bits, built from d[4], d[5] and then
		/// the high nibble of d[2] as the lowest 4 bits. Each coordinate is 32 bits with its byte
		/// pairs swapped: for x, d[8] is the top byte, then d[9], d[6] and d[7].
		/// </summary>
		public static void DecodeLongEntry(byte[] d, ref int wno, ref int tow, ref int ecef_x, ref int ecef_y, ref int ecef_z, ref int speed)
		{
			speed = d[1];
			// Example: d[2]=0x03 and d[3]=0x2A give 0x32A = 810, and 810 + 1024 = 1834.
			wno = ((d[3]) | ((d[2] & 0x0f) << 8)) + 1024;
			// 1450 / 1024 is integer division and equals 1, so any week below 1450 gets another
			// 1024 added. A raw value of 100 becomes 1124 and then 2148.
			if (wno < 1450) { wno = (1450 / 1024) * 1024 + wno; }
			// Example: d[4]=0x01, d[5]=0x02 and d[2]=0x30 give 4096 + 32 + 3 = 4131 seconds.
			tow = (d[4] << 12) | (d[5] << 4) | ((d[2] >> 4) & 0x0f);

			// Bytes promote to int, so a top byte of 0x80 or more shifted left by 24 sets the sign
			// bit and the result is a signed two's-complement value.
			ecef_x = d[7] + (d[6] << 8) + (d[9] << 16) + (d[8] << 24);
			ecef_y = d[11] + (d[10] << 8) + (d[13] << 16) + (d[12] << 24);
			ecef_z = d[15] + (d[14] << 8) + (d[17] << 16) + (d[16] << 24);
		}

		/// <summary>
		/// Reads an 8-byte short entry and moves the running ECEF position by small deltas, so the
		/// ref coordinates must already hold the previous point. With fewer than 8 bytes every ref
		/// value is left unchanged. The seconds offset is a big-endian 16-bit value taken from d[2]
		/// and d[3].
		/// </summary>
		private static void DecodeShortEntry(byte[] d, ref int towa, ref int ecef_x, ref int ecef_y, ref int ecef_z, ref int speed)
		{
			if (d.Length < 8)
			{
				return;
			}
			speed = d[1];
			towa = (d[2] << 8) + (d[3]);
			int mm_x, mm_y, mm_z;
			// Three 10-bit fields. x is all of d[4] followed by the top 2 bits of d[5]. y is the
			// low 6 bits of d[5] below the high nibble of d[6]. z is the low 2 bits of d[6] above
			// d[7]. Bits 2 and 3 of d[6] are not read.
			mm_x = (d[4] << 2) + ((d[5] >> 6) & 3);
			mm_y = (d[5] & 63) + (((d[6] >> 4) & 15) << 6);
			mm_z = ((d[6] & 3) << 8) + d[7];

			// Raw values 512 to 1023 become -1 to -512: 511 - 512 = -1 and 511 - 1023 = -512.
			// Values 0 to 511 stay positive.
			if (mm_x >= 512) { mm_x = 511 - mm_x; }
			if (mm_y >= 512) { mm_y = 511 - mm_y; }
			if (mm_z >= 512) { mm_z = 511 - mm_z; }

			// The deltas build up on the caller's variables, so each short entry is relative to
			// the entry just before it.
			ecef_x = ecef_x + mm_x;
			ecef_y = ecef_y + mm_y;
			ecef_z = ecef_z + mm_z;
		}

		#endregion

		#region Filters

		/// <summary>
		/// Flags points as IsSpurious in place by testing each one against 10 neighbours, five
		/// before and five after. A flag set on one point removes it from the windows of the points
		/// that follow, so the result depends on scan order. Cancel is checked before each point.
		/// </summary>
		public static void FilterValidTripPointsObsolete(GeoPoint[] GeoPoints, ref bool Cancel)
		{
			double maxTripPointSpeed = 20d;
			double maxTripPointElevationDifference = (double)2;
			double maxTripPointDistanceToCentroid = 0.0085d;
			double maxTripPointDistance = 0.01d;
			double maxTripPointRadius = 0.05d;
			double minTripPointRadius = 0.002d;
			double minTripPointPercentPointsMatching = 0.5d;
			int localWindowTime = 5;
			// A full window needs at least 11 points. With 10 or fewer, nothing is flagged.
			if (GeoPoints.Length <= (localWindowTime * 2))
			{
				return;
			}

			GeoPoint[] localWindowGeoPoints = new GeoPoint[localWindowTime * 2];
			for (int i = 0; i < GeoPoints.Length; i++)
			{
				if (Cancel)
					return;
				GeoPoint currentGeoPoint = GeoPoints[i];

				// The window centre is clamped to the range 5 to Length-6. At the edges the window
				// is therefore not centred on i and can hold the current point itself. In a
				// 20-point array, i=0 uses indexes 0-4 and 6-10.
				int tempIndex = i;
				if (tempIndex < localWindowTime)
				{
					tempIndex = localWindowTime;
				}

				if (tempIndex > (GeoPoints.Length - localWindowTime) - 1)
				{
					tempIndex = GeoPoints.Length - localWindowTime - 1;
				}

				localWindowGeoPoints[0] = GeoPoints[tempIndex - 5];
				localWindowGeoPoints[1] = GeoPoints[tempIndex - 4];
				localWindowGeoPoints[2] = GeoPoints[tempIndex - 3];
				localWindowGeoPoints[3] = GeoPoints[tempIndex - 2];
				localWindowGeoPoints[4] = GeoPoints[tempIndex - 1];
				localWindowGeoPoints[5] = GeoPoints[tempIndex + 1];
				localWindowGeoPoints[6] = GeoPoints[tempIndex + 2];
				localWindowGeoPoints[7] = GeoPoints[tempIndex + 3];
				localWindowGeoPoints[8] = GeoPoints[tempIndex + 4];
				localWindowGeoPoints[9] = GeoPoints[tempIndex + 5];

				// Only the neighbours not flagged IsSpurious are used by every test that
				// follows.
				GeoPoint[] localWindowValidPoints = localWindowGeoPoints.Where(item => !item.IsSpurious).ToArray();
				var localWindowValidPointsCount = localWindowValidPoints.Count();

				// Fewer than half of the 10 neighbours unflagged marks the point. Because of this,
				// the later averages always divide by at least 5, never by zero.
				if (((double)localWindowValidPointsCount / (double)(localWindowTime * 2)) < minTripPointPercentPointsMatching)
				{
					currentGeoPoint.IsSpurious = true;
					continue;
				}

				#region Determine Weighted Centroid, then check maximum distance from centroid, remove if too close
				// If every unflagged neighbour lies within 0.0085 of their centroid, as measured
				// by the Geometry helpers, the point is flagged as stationary.
				GeoPoint localWindowCentroid = Geometry.GetCentralGeoCoordinate(localWindowValidPoints);
				double localWindowMaxRadius = Geometry.GetMaximumDistanceFromOrigin(localWindowValidPoints, localWindowCentroid);
				if (localWindowMaxRadius < maxTripPointDistanceToCentroid)
				{
					currentGeoPoint.IsSpurious = true;
					continue;
				}

				#endregion

				#region Determine Stationary distance/time, remove if stationary

				//Determine Straight Line distance travelled
				//previousGeoPoint distance to nextGeoPoint distance
				double localWindowPointsDistance = Math.Round(Geometry.CalculateDistance(localWindowValidPoints), 3);
				// First and Last follow array order, not time order.
				GeoPoint localWindowFirstGeoPoint = localWindowValidPoints.First();
				GeoPoint localWindowLastGeoPoint = localWindowValidPoints.Last();

				double localWindowStraightLineDistanceTravelled = Math.Round(Geometry.CalculateDistance(localWindowFirstGeoPoint, localWindowLastGeoPoint), 3);

				//Determine Straight Line time
				//nextGeoPoint time - previousGeoPoint time
				double localWindowStraightLineTimeElapsed = (localWindowLastGeoPoint.Time - localWindowFirstGeoPoint.Time).TotalSeconds;

				//Determine speed along localWindowPointsDistance
				double localWindowSpeed = 0;
				// When elapsed time is zero or negative, speed stays 0. That is below
				// minTripPointRadius (0.002), so the next test flags the point.
				if (localWindowStraightLineTimeElapsed > 0)
				{
					localWindowSpeed = Math.Round(localWindowPointsDistance / localWindowStraightLineTimeElapsed, 3);
				}

				// Flags the point if the path is short, the speed is low, the straight-line span
				// is small, or the path is shorter than the straight line. With 8 unflagged
				// neighbours the span must be at least round(0.002 × 8, 3) = 0.016.
				if (localWindowPointsDistance < maxTripPointDistance || localWindowSpeed < minTripPointRadius || localWindowStraightLineDistanceTravelled < Math.Round(minTripPointRadius * localWindowValidPointsCount, 3) || localWindowPointsDistance < localWindowStraightLineDistanceTravelled)
				{
					currentGeoPoint.IsSpurious = true;
					continue;
				}

				#endregion

				#region Determine Speed Difference from current speed/expected speed

				//Determine Speed difference between the local window points and Current Point. If difference is too great, remove point
				double localWindowAverageSpeed = localWindowValidPoints.Sum(item => item.Speed) / localWindowValidPointsCount;
				// This test is one-sided: a point is flagged only if it is faster than the window
				// average by more than 20. A much slower point passes.
				if ((currentGeoPoint.Speed - localWindowAverageSpeed) > maxTripPointSpeed)
				{
					currentGeoPoint.IsSpurious = true;
					continue;
				}

				#endregion

				#region Determine elevation difference between the local window points and Current Point, If difference is too great, remove point

				//Determine elevation difference between the local window points and Current Point, If difference is too great, remove point
				double localWindowAverageElevation = localWindowValidPoints.Sum(item => item.Altitude) / localWindowValidPointsCount;
				// This test is two-sided: an altitude more than 2 above or below the window
				// average flags the point.
				if (Math.Abs(localWindowAverageElevation - currentGeoPoint.Altitude) > maxTripPointElevationDifference)
				{
					currentGeoPoint.IsSpurious = true;
					continue;
				}
				#endregion

				#region Determine Equivalent Speeds (distance travelled/time difference)
				// The neighbours keep their array order, so this picks the earliest unflagged
				// neighbour that comes before the current point in time, not the nearest one.
				GeoPoint tempLastGeoPoint = localWindowValidPoints.Where(item => item.Time < currentGeoPoint.Time).FirstOrDefault();

				// If no neighbour is earlier than the current point, this last test is skipped.
				// Otherwise distance divided by seconds above 0.05 flags the point.
				if (tempLastGeoPoint != null)
				{
					double distance = Geometry.CalculateDistance(tempLastGeoPoint, currentGeoPoint);
					double timeDifference = (currentGeoPoint.Time - tempLastGeoPoint.Time).TotalSeconds;
					double actualSpeed = 0;
					if (timeDifference > 0)
						actualSpeed = distance / timeDifference;

					if (actualSpeed > maxTripPointRadius)
						currentGeoPoint.IsSpurious = true;
				}

				#endregion
			}
		}
		#endregion

		/// <summary>
		/// Returns null when fewer than 20 points are given. The clone is used only for the count
		/// and the first time. The trip's Points list holds the same GeoPoint objects as
		/// TripPoints. UniqueIdentifier is the first point's Time, so callers pass points already
		/// sorted by time.
		/// </summary>
		public static DeviceTrip CreateTrip(GeoPoint[] TripPoints, ref bool Cancel)
		{
			DeviceTrip trip = null;
			int minLogEntries = 20;
			GeoPoint[] TripPointsClone = (GeoPoint[])TripPoints.ToArray().Clone();
			if (TripPointsClone.Length >= minLogEntries && TripPointsClone.Length >= 2)
			{
				DateTime id = TripPointsClone.First().Time;
				trip = new DeviceTrip()
				{
					Points = TripPoints.ToList(),
					UniqueIdentifier = id
				};

				//Convert serialized points to binary format
				var dataBin = new List<byte>();
				// The trip's binary form is each point's raw entry bytes joined in point order.
				trip.Points.ForEach(item => { dataBin.AddRange(item.Data); });
				trip.Data = dataBin.ToArray();

				// Counts the points decoded from 0x60 (96) long entries, which GetTripPoints marks
				// as Poi.
				trip.PoiCount = TripPoints.Where(item => item.FixType == EnumFixType.Poi).Count();
			}
			return trip;
		}

		/// <summary>
		/// BLE buffers are turned into points by BlePacket.FromBytes and each packet's ToGeoPoint.
		/// Every other buffer type goes to GetTripPoints, which returns null for a null buffer or
		/// on cancel. StartDateTime is only used on that second path, as the time base for short
		/// entries that come before any long entry.
		/// </summary>
		public static IEnumerable<GeoPoint> ProcessBuffer(EnumBufferType BufferType, byte[] Buffer, DateTime? StartDateTime, ref bool Cancel)
		{
			GeoPoint[] tripPoints = null;

			if (BufferType == EnumBufferType.BLE)
			{
				IEnumerable<GeoPoint> blePackets = BlePacket.FromBytes(Buffer).Select(item => { return item.ToGeoPoint(); });
				tripPoints = blePackets.ToArray();
			}
			else
			{
				//UsbDevice
				tripPoints = TripDecode.GetTripPoints(Buffer, StartDateTime, ref Cancel);
			}

			return tripPoints;
		}

		/// <summary>
		/// StopInterval is in seconds, because it is compared against TotalSeconds. Trip boundaries
		/// are set only by points that are not flagged, but each trip then takes every sorted
		/// point, flagged or not, whose time lies between its start and end.
		/// </summary>
		public static DeviceTrip[] SplitTripsByStopInterval(GeoPoint[] TripPoints, int StopInterval, bool ProcessUnfiltered, ref bool Cancel)
		{
			GeoPoint lastGeoPoint = null;

			List<DeviceTrip> trips = new List<DeviceTrip>();

			// No time gap can reach int.MaxValue seconds, so only the end of the data closes a
			// trip.
			if (StopInterval == 0)
				StopInterval = int.MaxValue;

			if (Cancel || TripPoints == null)
			{
				return trips.ToArray();
			}
			// OrderBy builds a new array, so the caller's array keeps its order. The GeoPoint
			// objects are shared, though, so IsSpurious flags set below are visible to the caller.
			TripPoints = TripPoints.OrderBy(tripPoint => tripPoint.Time).ToArray();

			//ARGH! I HOPE I DONT REGRET THIS!
			if (!ProcessUnfiltered)
			{
				// Both filters set IsSpurious on the points and must run before validPoints is
				// taken.
				Geometry.FilterPointsTooCloseOrTooFar(TripPoints, StopInterval, 5d, ref Cancel);
				Geometry.FilterPointsSwitchBackAngles(TripPoints, StopInterval, 35d, ref Cancel);
			}

			//Extract points not marked as spurious
			GeoPoint[] validPoints = TripPoints.Where(item => !item.IsSpurious).ToArray();

			trips.Clear();

			GeoPoint tripStartGeoPoint = null;
			GeoPoint tripEndGeoPoint = null;

			// Progress runs from 25 to 50 out of 50. For i=50 of 100 points: 0.5 × 25 + 25 = 37.
			int findPercent = 25;
			int generatePercent = 25;
			int percent = 0;

			for (int i = 0; i < validPoints.Length; i++)
			{
				if (Cancel)
					break;

				//Determine percent to show user
				percent = (int)(((double)i / (double)validPoints.Length) * generatePercent) + findPercent;
				NotifyProcess(findPercent + generatePercent, percent);

				GeoPoint currentGeoPoint = validPoints[i];

				// The first point opens a trip.
				if (tripStartGeoPoint == null)
				{
					//We havent got a start location, and we cant have one without an end location
					tripStartGeoPoint = currentGeoPoint;
					tripEndGeoPoint = null;
					lastGeoPoint = currentGeoPoint;
				}
				else
				{
					//We have our beginning and a prospective previous point, determine time different between poi points
					if (lastGeoPoint != null || (i == validPoints.Length - 1))
					{
						double timeDiff = 0;
						if (lastGeoPoint != null)
						{
							timeDiff = (currentGeoPoint.Time - lastGeoPoint.Time).TotalSeconds;
						}

						//If greater than poi interval
						if ((timeDiff >= StopInterval) || (i == validPoints.Length - 1))
						{
							//End of trip reached
							tripEndGeoPoint = lastGeoPoint;

							// On the final point with a short gap, the final point ends the trip.
							// After a long gap the trip ends at the previous point, and the final
							// point becomes a new start that never forms a trip.
							if ((i == validPoints.Length - 1) && timeDiff < StopInterval)
							{
								tripEndGeoPoint = currentGeoPoint;
							}
						}

						// The new trip starts at the point after the gap. CreateTrip drops any
						// span with fewer than 20 points.
						if (tripStartGeoPoint != null && tripEndGeoPoint != null)
						{
							//Found next trip, create trip from criteria
							DeviceTrip trip = CreateTrip(TripPoints.Where(item => item.Time >= tripStartGeoPoint.Time && item.Time <= tripEndGeoPoint.Time).ToArray(), ref Cancel);

							if (trip != null)
							{
								trips.Add(trip);
							}

							//Reset variables for next trip
							tripStartGeoPoint = currentGeoPoint;
							tripEndGeoPoint = null;
						}
					}

					lastGeoPoint = currentGeoPoint;
				}
			}

			//Post process trips, short headers need to be converted to long header when its the first point
			foreach (DeviceTrip trip in trips.Where(item => item.Data[0] == 128).ToArray())
			{
				// Header 128 marks a short entry, which has no absolute time. The first 8 bytes
				// are replaced with the EncodeLongPoint result built from the first point's
				// decoded values. That point's Data is overwritten as well, and the point is
				// shared with the input array.
				List<byte> TripData = trip.Data.ToList();
				TripData = TripData.Skip(8).ToList();
				trip.Points[0].Data = Geometry.EncodeLongPoint(trip.Points[0].FixType, trip.Points[0].Longitude, trip.Points[0].Latitude, trip.Points[0].Altitude, trip.Points[0].Time, trip.Points[0].Speed);
				TripData.InsertRange(0, trip.Points[0].Data);

				trip.Data = TripData.ToArray();
			}

			// Reports completion as 50 of 50.
			NotifyProcess(findPercent + generatePercent, findPercent + generatePercent);
			return trips.ToArray();
		}

		/// <summary>
		/// First cuts the sorted points into runs at gaps of StopInterval or more and calls
		/// Geometry.CleanPoints on each run. It then forms trips from every point, ignoring
		/// IsSpurious, using the same gap rule.
		/// </summary>
		public static DeviceTrip[] SplitTripsByStopIntervalObsolete(GeoPoint[] TripPoints, int StopInterval, ref bool Cancel)
		{
			GeoPoint lastGeoPoint = null;

			List<DeviceTrip> trips = new List<DeviceTrip>();

			if (StopInterval == 0)
				StopInterval = int.MaxValue;

			if (Cancel || TripPoints == null)
			{
				return trips.ToArray();
			}
			TripPoints = TripPoints.OrderBy(tripPoint => tripPoint.Time).ToArray();

			List<GeoPoint> PointBuilder = new List<GeoPoint>();
			for (int i = 0; i < TripPoints.Length; i++)
			{
				if (Cancel)
					break;

				// previousPoint is the point at i, and nextPoint is the one after it.
				GeoPoint previousPoint = TripPoints[i];
				GeoPoint nextPoint = null;
				if (i < (TripPoints.Length - 1))
				{
					nextPoint = TripPoints[i + 1];
				}

				PointBuilder.Add(previousPoint);
				if (nextPoint != null)
				{
					// While gaps stay short, the run keeps growing. A long gap or the final point
					// sends the run to CleanPoints. With StopInterval 300, points at 0, 10 and 400
					// seconds give the runs [0, 10] and [400].
					if ((nextPoint.Time - previousPoint.Time).TotalSeconds < StopInterval)
					{
						continue;
					}
				}

				Geometry.CleanPoints(PointBuilder.ToArray(), StopInterval, ref Cancel);
				PointBuilder.Clear();
			}

			lastGeoPoint = null;
			trips.Clear();

			GeoPoint tripStartGeoPoint = null;
			GeoPoint tripEndGeoPoint = null;

			int findPercent = 25;
			int generatePercent = 25;
			int percent = 0;

			for (int i = 0; i < TripPoints.Length; i++)
			{
				if (Cancel)
					break;

				//Determine percent to show user
				percent = (int)(((double)i / (double)TripPoints.Length) * generatePercent) + findPercent;
				NotifyProcess(findPercent + generatePercent, percent);

				GeoPoint currentGeoPoint = TripPoints[i];

				if (tripStartGeoPoint == null)
				{
					//We havent got a start location, and we cant have one without an end location
					tripStartGeoPoint = currentGeoPoint;
					tripEndGeoPoint = null;
					lastGeoPoint = currentGeoPoint;
				}
				else
				{

					//We have our beginning and a prospective previous point, determine time different between poi points
					if ((lastGeoPoint != null) || (i == TripPoints.Length - 1))
					{
						double timeDiff = 0;
						if (lastGeoPoint != null)
						{
							timeDiff = (currentGeoPoint.Time - lastGeoPoint.Time).TotalSeconds;
						}

						//If greater than poi interval
						if ((timeDiff >= StopInterval) || (i == TripPoints.Length - 1))
						{
							//End of trip reached
							tripEndGeoPoint = lastGeoPoint;

							// Here the final point always ends the last trip, so a long gap just
							// before it does not split that trip.
							if ((i == TripPoints.Length - 1))
							{
								tripEndGeoPoint = currentGeoPoint;
							}
						}

						if (tripStartGeoPoint != null && tripEndGeoPoint != null)
						{
							//Found next trip, create trip from criteria
							DeviceTrip trip = CreateTrip(TripPoints.Where(item => item.Time >= tripStartGeoPoint.Time && item.Time <= tripEndGeoPoint.Time).ToArray(), ref Cancel);

							if (trip != null)
							{
								trips.Add(trip);
							}

							//Reset variables for next trip
							tripStartGeoPoint = currentGeoPoint;
							tripEndGeoPoint = null;
						}
					}

					lastGeoPoint = currentGeoPoint;
				}
			}

			//Post process trips, short headers need to be converted to long header when its the first point
			foreach (DeviceTrip trip in trips.Where(item => item.Data[0] == 128).ToArray())
			{
				// Same long-header replacement as in SplitTripsByStopInterval.
				List<byte> TripData = trip.Data.ToList();
				TripData = TripData.Skip(8).ToList();
				trip.Points[0].Data = Geometry.EncodeLongPoint(trip.Points[0].FixType, trip.Points[0].Longitude, trip.Points[0].Latitude, trip.Points[0].Altitude, trip.Points[0].Time, trip.Points[0].Speed);
				TripData.InsertRange(0, trip.Points[0].Data);

				trip.Data = TripData.ToArray();
			}

			NotifyProcess(findPercent + generatePercent, findPercent + generatePercent);
			return trips.ToArray();
		}

		/// <summary>
		/// Mon-Wed moved forward 3 days lands on Thu-Sat of the same ISO week, where GetWeekOfYear
		/// with FirstFourDayWeek and Monday matches ISO. For example, a Monday whose Thursday falls
		/// in the next year gets week 1 instead of 53.
		/// </summary>
		public static int GetIso8601WeekOfYear(DateTime DateTime)
		{
			// Seriously cheat.  If its Monday, Tuesday or Wedesday, then it'll 
			// be the same week# as whatever Thursday, Friday or Saturday are,
			// and we always get those right
			DayOfWeek day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(DateTime);
			if (day >= DayOfWeek.Monday && day <= DayOfWeek.Wednesday)
			{
				DateTime = DateTime.AddDays(3);
			}

			// Return the week of our adjusted day
			return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(DateTime, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}

		#region Main Processor

		/// <summary>
		/// Returns null for a null buffer or on cancel. wno, tow, the ECEF values, speed and the
		/// timestamp carry over from entry to entry, so short entries build on earlier ones.
		/// fixType also carries over.
		/// </summary>
		public static GeoPoint[] GetTripPoints(byte[] buffer, DateTime? StartDateTime, ref bool cancel)
		{
			if (buffer == null)
				return null;

			var sortedGeoPoints = new Dictionary<DateTime, GeoPoint>();

			int wno = 0;
			int tow = 0;
			int towa = 0;
			int ecef_x = 0;
			int ecef_y = 0;
			int ecef_z = 0;
			int speed = 0;


			DateTime? currentTimestamp = StartDateTime;
			// A decoded time must be later than this, and later than every time accepted before
			// it. Otherwise the entry is dropped.
			DateTime previousTimestamp = Constants.MIN_DATE;
			double latitude = 0;
			double longitude = 0;
			double elevation = 0;
			EnumFixType fixType = EnumFixType.Driving;

			int i = 0;

			while (i < buffer.Length)
			{
				if (cancel)
					return null;
				//Get Header
				byte headerByte = (byte)(buffer[i]);
				byte[] dataBin = null;
				bool valid = false;
				// is this a non-delta reference (long header indicator) tv == 0x40 ??
				if ((headerByte == 64 || headerByte == 96) && buffer.Length - i >= 18)
				{
					// 0x40 (64) is a Driving long entry and 0x60 (96) is a Poi long entry. If
					// fewer than 18 bytes remain, the byte is skipped like any unknown one.
					fixType = EnumFixType.Driving;
					if (headerByte == 96)
						fixType = EnumFixType.Poi;

					dataBin = new byte[18];
					System.Buffer.BlockCopy(buffer, i, dataBin, 0, dataBin.Length);
					TripDecode.DecodeLongEntry(dataBin, ref wno, ref tow, ref ecef_x, ref ecef_y, ref ecef_z, ref speed);
					currentTimestamp = Geometry.GpsTime2DateTime(wno, tow);

					i += 18; //18 = Size of LONG header point
					valid = true;
				}
				else if ((headerByte == 128 || buffer.Length == 8) && currentTimestamp != null && buffer.Length - i >= 8)
				{
					// Accepted for header 128, or for any header when the whole buffer is exactly
					// 8 bytes. A timestamp must already exist, either from StartDateTime or from
					// an earlier long entry.
					fixType = EnumFixType.Walking;
					dataBin = new byte[8];
					System.Buffer.BlockCopy(buffer, i, dataBin, 0, dataBin.Length);
					TripDecode.DecodeShortEntry(dataBin, ref towa, ref ecef_x, ref ecef_y, ref ecef_z, ref speed);
					// The offset is added to the previous entry's time, not to the last long
					// entry's time. A timestamp T with offset 5 gives T+5s.
					currentTimestamp = ((DateTime)currentTimestamp).AddSeconds(towa);

					i += 8; //8 = Size of short header point
					valid = true;
				}
				else if (headerByte == 255)
				{
					//Unknown event 0xff, skip byte
					i += 1;
				}
				else
				{
					// Any other byte is skipped one at a time, so decoding resumes at the next
					// recognised header.
					i += 1;
				}

				if (valid && currentTimestamp != null && ((DateTime)currentTimestamp) > previousTimestamp && !sortedGeoPoints.Keys.Contains((DateTime)currentTimestamp))
				{
					// previousTimestamp advances even if the range check below then rejects the
					// point.
					previousTimestamp = (DateTime)currentTimestamp;
					// These starting values fall outside the latitude and longitude ranges checked
					// below. A point is added only if Ecef2Geo writes values within those ranges.
					latitude = -100000;
					longitude = -100000;
					elevation = -100000;
					Geometry.Ecef2Geo((double)ecef_x, (double)ecef_y, (double)ecef_z, ref longitude, ref latitude, ref elevation);
					if (!sortedGeoPoints.Keys.Contains((DateTime)currentTimestamp) && !double.IsNaN(latitude) && !double.IsNaN(longitude) && (longitude > -180 && longitude < 180) && (latitude > -90 && latitude < 90))
					{
						GeoPoint point = new GeoPoint(fixType)
						{
							Time = (DateTime)currentTimestamp,
							Latitude = latitude,
							Longitude = longitude,
							Altitude = elevation,
							Speed = speed,
							Data = dataBin
						};
						// Data holds the raw entry bytes, which CreateTrip joins together.
						sortedGeoPoints.Add((DateTime)currentTimestamp, point);
					}
				}

				// The total is twice the buffer length, so this phase reports at most half.
				NotifyProcess(buffer.Length * 2, i);
			}

			return sortedGeoPoints.Select(item => item.Value).ToArray();
		}
		#endregion

		#region Obsoletes (Do not use, cant remember if we used in the past)

		/// <summary>
		/// Decodes and splits trips in a single pass. Headers are matched on their high nibble:
		/// 0x4_ is a long entry and 0x8_ is a short entry. ut_serverTimestamp holds the time of the
		/// last decoded entry.
		/// </summary>
		public List<DeviceTrip> ProcessBufferOld(
			byte[] buffer,
			long interval,
			ref bool cancel)
		{
			if (interval == 0)
				interval = long.MaxValue;

			List<DeviceTrip> trips = new List<DeviceTrip>();
			List<GeoPoint> gpsPoints = new List<GeoPoint>();

			int n = buffer.Length;
			int i = 0;

			//Point tracking
			DateTime serverTimeStamp = new DateTime(1980, 1, 6, 0, 0, 0);

			int wno = 0;
			int tow = 0;
			int towa = 0;
			int ecef_x = 0;
			int ecef_y = 0;
			int ecef_z = 0;
			int speed = 0;

			//Previous point timestamp
			DateTime ut_serverTimestamp = new DateTime(1980, 1, 6, 0, 0, 0);

			double latitude = 0;
			double longitude = 0;
			double elevation = 0;

			//Binary Helpers
			List<byte> tripPointData = new List<byte>();

			byte[] dBin = null;

			EnumFixType fixType = EnumFixType.Walking;

			while (i < n)
			{
				if (cancel)
					return (null);

				//Get Header
				byte headerByte = (byte)(buffer[i]);

				// is this a non-delta reference (long header indicator) tv == 0x40 ??
				if ((headerByte >> 4) == 4)
				{
					//Long Header
					fixType = EnumFixType.Driving;

					dBin = new byte[18];
					System.Buffer.BlockCopy(buffer, i, dBin, 0, 18);

					TripDecode.DecodeLongEntry(dBin, ref wno, ref tow, ref ecef_x, ref ecef_y, ref ecef_z, ref speed);
					serverTimeStamp = Geometry.GpsTime2DateTime(wno, tow);

					Geometry.Ecef2Geo(ecef_x, ecef_y, ecef_z, ref longitude, ref latitude, ref elevation);

					//Time gap larger than the interval ends the trip
					double timeDiff = (serverTimeStamp - ut_serverTimestamp).TotalSeconds;
					// The gap is checked only at long entries and must be strictly greater than
					// interval, in seconds. The GPS-epoch value stands for "no time yet", so the
					// first entry never ends a trip.
					if (ut_serverTimestamp > new DateTime(1980, 1, 6, 0, 0, 0) && timeDiff > interval)
					{
						if (gpsPoints.Count > 0)
						{
							DeviceTrip trip = CreateTrip(gpsPoints.ToArray(), ref cancel);
							if (trip != null)
								trips.Add(trip);
						}
						gpsPoints = new List<GeoPoint>();
						tripPointData = new List<byte>();
					}

					GeoPoint point = new GeoPoint(fixType)
					{
						Time = serverTimeStamp,
						Latitude = latitude,
						Longitude = longitude,
						Altitude = elevation,
						Speed = speed,
						Data = dBin
					};
					gpsPoints.Add(point);
					tripPointData.AddRange(dBin);

					//Reset point header
					i += 18;
				}
				// is this a delta reference (short header) tv = 0x80 ?
				else if ((headerByte >> 4) == 8 && serverTimeStamp != new DateTime(1980, 1, 6, 0, 0, 0))
				{
					// Short entries are decoded only after a long entry has set the time.
					fixType = EnumFixType.Walking;

					dBin = new byte[8];
					System.Buffer.BlockCopy(buffer, i, dBin, 0, 8);

					TripDecode.DecodeShortEntry(dBin, ref towa, ref ecef_x, ref ecef_y, ref ecef_z, ref speed);

					serverTimeStamp = serverTimeStamp.AddSeconds(towa);
					Geometry.Ecef2Geo(ecef_x, ecef_y, ecef_z, ref longitude, ref latitude, ref elevation);

					GeoPoint point = new GeoPoint(fixType)
					{
						Time = serverTimeStamp,
						Latitude = latitude,
						Longitude = longitude,
						Altitude = elevation,
						Speed = speed,
						Data = dBin
					};

					gpsPoints.Add(point);
					tripPointData.AddRange(dBin);

					i += 8;
				}
				else if (headerByte == 255)
				{
					//unknown event! 0xff
					i += 1;
				}
				else
				{
					i++;
				}

				NotifyProcess(n, i);
				// This updates after every byte, including skipped ones, so it holds the last
				// decoded entry's time.
				ut_serverTimestamp = serverTimeStamp;
			}

			//LAST POINTS
			if (gpsPoints.Count > 0)
			{
				// The remaining points form the final trip, subject to CreateTrip's 20-point
				// minimum.
				DeviceTrip trip = CreateTrip(gpsPoints.ToArray(), ref cancel);
				if (trip != null)
					trips.Add(trip);
			}

			return trips;
		}
		#endregion
	}
}
