/*
 * Stores place names in the SQLite GeoName table and serves them to trip tagging. Positive ids are
 * treated as shared places, negative ids as tags private to one device, and int.MinValue marks a
 * name with no usable id. Shared places arrive in 5-degree blocks: DownloadSet builds a block file
 * name from a position, CheckBlockExists looks for rows already carrying that BlockName, and
 * DownloadBlock fetches, unzips, parses and inserts the rows. Proximity queries (GetClosest,
 * GetImmediate, FindProximityDuplicates) read the same table and clear IsDirty on what they
 * return, so loaded rows do not count as modified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using LINQtoCSV;
using DraveTor.BusinessObjects.Base;
using DraveTor.Geometrics;
using DraveTor.PreviousObjects;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.IO.Compression;

namespace DraveTor.BusinessObjects
{
	[Serializable]
	public class GeoName : GeoNameAbstract
	{
		#region "Constructors and Destructors"
		public GeoName() { }
		public GeoName(int UserId, int DeviceId) : base (UserId, DeviceId) { }
		/// <summary>
		/// Setting the id to int.MinValue makes IsPrivate false and makes BulkInsert skip this
		/// object.
		/// </summary>
		public GeoName (string Description )
		{
			this.GeoNameId = int.MinValue;
			this.Description = Description;
		}
		#endregion

		#region "Properties"
		/// <summary>
		/// Filled from the SQL alias Distance in GetClosest and GetImmediate, or by
		/// Geometry.GeoDistance in FindProximityDuplicates; plain loads leave it at 0.
		/// </summary>
		public double Distance { get; set; }
		
		[AutoDataPersistOff]
		public bool IsPrivate
		{
			get
			{
				// Zero counts as private, so an object from FromOldGeoName (id 0) reports true,
				// while the int.MinValue sentinel reports false.
				return this.GeoNameId <= 0 && this.GeoNameId != int.MinValue ? true : false;
			}
		}
		#endregion

		#region "Calculations"
		/// <summary>
		/// The stored point is passed first and the given point second.
		/// </summary>
		public double GetDistance(double Latitude, double Longitude)
		{
			return Geometry.GeoDistance(this.Latitude, this.Longitude, Latitude, Longitude);
		}
		#endregion

		#region "Static Methods"
		/// <summary>
		/// Positive ids must lie within Radius, and negative ids within PrivateRadius, only when
		/// their DeviceId is 0 or equals the caller's. Both radii are multiplied by 1000 before
		/// comparison with DISTANCE, so Radius 0.5 is tested as 500. Rows with id 0 match neither
		/// branch.
		/// </summary>
		public static List<GeoName> GetClosest(double Latitude, double Longitude, int Limit, double Radius, double PrivateRadius, long DeviceId)
		{
			// d is a squared degree difference used only for ordering and for the d < 0.005
			// filter, so only places within roughly 0.07 degrees of the position are returned.
			var geonames = DataHandler.LoadCollectionFromSql<List<GeoName>, GeoName>(
				"SELECT *, DISTANCE(Latitude,Longitude,@Latitude,@Longitude) AS Distance, ((@Latitude-Latitude)*(@Latitude-Latitude))+((@Longitude-Longitude)*(@Longitude-Longitude)) AS d " +
				"FROM [GeoName] WHERE d < 0.005 AND IsDeleted <> 1 AND ((@Radius >= Distance AND GeoNameId > 0) OR (@PrivateRadius >= Distance AND GeoNameId < 0 AND DeviceId = 0) OR (@PrivateRadius >= Distance AND GeoNameId < 0 AND DeviceId = @DeviceId)) " +
				"ORDER BY d LIMIT @Limit"
				, new Dictionary<string,object>{
				{"@Longitude",Longitude},
				{"@Latitude",Latitude},
				{"@Limit",Limit},
				{"@Radius",Radius * 1000},
				{"@PrivateRadius", PrivateRadius * 1000},
				{"@DeviceId",DeviceId}
				});

			geonames.ForEach(item => item.IsDirty = false);

			return geonames;
		}

		/// <summary>
		/// Same d &lt; 0.005 filter as GetClosest. With IsPrivate set only this device's
		/// negative ids are searched, otherwise only positive ids; no radius limit applies, and at
		/// most one row is returned.
		/// </summary>
		public static GeoName GetImmediate(double Latitude, double Longitude, long DeviceId, bool IsPrivate = false)
		{
			string sql = "";

			if (IsPrivate)
			{
				sql = "SELECT *, ((@Latitude-Latitude)*(@Latitude-Latitude))+((@Longitude-Longitude)*(@Longitude-Longitude)) AS d, DISTANCE(Latitude, Longitude, @Latitude, @Longitude) AS Distance FROM [GeoName] WHERE d < 0.005 AND IsDeleted <> 1 AND GeoNameId < 0 AND DeviceId = @DeviceId ORDER BY d LIMIT 1";
			}
			else
			{
				sql = "SELECT *, ((@Latitude-Latitude)*(@Latitude-Latitude))+((@Longitude-Longitude)*(@Longitude-Longitude)) AS d, DISTANCE(Latitude, Longitude, @Latitude, @Longitude) AS Distance FROM [GeoName] WHERE d < 0.005 AND IsDeleted <> 1 AND GeoNameId > 0 ORDER BY d LIMIT 1";
			}

			// @DeviceId is bound even for the public query, which does not use it.
			var parameters = new Dictionary<string, object>
			{
				{"@Longitude" , Longitude},
				{"@Latitude" , Latitude},
				{ "@DeviceId", DeviceId }
			};

			return DataHandler.LoadFromSql<GeoName>(sql, parameters);
		}

		public static bool CheckBlockExists(string BlockName)
		{
			try
			{
				// SQLite returns COUNT(*) as a long. Any exception yields false, which makes
				// DownloadSet attempt the download.
				return ((long)DataHandler.CallSqlScalar("SELECT COUNT(*) FROM [GeoName] WHERE [BlockName] = @BlockName", new Dictionary<string, object> { { "@BlockName", BlockName } })) > 0 ? true : false;
			}
			catch
			{
				return false;	
			}
		}

		public static void DownloadSet(double Latitude, double Longitude)
		{
			// Both corners are computed by Sign and Limit. For 47.3, 8.5 the name is
			// "P045P005_P050P010.gz". For -33.9 latitude the first part is "M030" and the second,
			// from -38.9, is "M035". A coordinate of exactly 0 gives "M000" and then "M005",
			// because 0 is not above zero.
			var file = Sign (Latitude) + Limit (Latitude) + Sign (Longitude) + Limit (Longitude) + "_" + Sign (Latitude > 0 ? Latitude + 5 : Latitude - 5) + Limit (Latitude > 0 ? Latitude + 5 : Latitude - 5) + Sign (Longitude > 0 ? Longitude + 5 : Longitude - 5) + Limit (Longitude > 0 ? Longitude + 5 : Longitude - 5) + ".gz";

			// BulkInsert stores the same block name, so locally inserted rows inside a block also
			// cause the download to be skipped.
			if (!CheckBlockExists(file))
			{
				DownloadBlock(file);
			}
		}

		static string Sign(double number)
		{
			return number > 0 ? "P" : "M";
		}

		/// <summary>
		/// Truncates toward zero to a multiple of 5, drops the sign and pads to three digits: 47.3
		/// becomes "045", -38.9 becomes "035".
		/// </summary>
		static string Limit(double number)
		{
			return (Convert.ToInt32(Math.Abs(Math.Truncate(number/5)*5))).ToString("000");
		}

		public static void DownloadBlock(string Filename)
		{
			try
			{
				// Uses the region's domain name under /GeoData/ with a 5000 ms timeout.
				var request = WebRequest.Create(string.Format("https://{0}/GeoData/"+Filename, DataHandler.RegionData.DomainName));
				request.Timeout = 5000;
				// The stream is decompressed into a temp file because the CSV reader takes a file
				// path.
				var filepath = Path.GetTempFileName();

				using (var s = request.GetResponse().GetResponseStream())
				{
					using (var d = new GZipStream(s, CompressionMode.Decompress))
					{
						using (var fs = File.Create(filepath))
						{
							d.CopyTo(fs);
							d.Flush();
							d.Close();
						}
					}
					s.Flush();
					s.Close();
				}

				// Fields are separated by character code 14, there is no header line, and columns
				// are mapped by the FieldIndex attributes on GeoNameSource.
				CsvFileDescription Description = new CsvFileDescription {
					EnforceCsvColumnAttribute = true,
					SeparatorChar = (char)14,
					FirstLineHasColumnNames = false
				};

				var context = new CsvContext();

				var sources = context.Read<GeoNameSource>(filepath, Description);

				var parameters = new List<Dictionary<string, object>> ();

				foreach (var source in sources) {
					
					// GeoNameId is a long here; rows carrying the int.MinValue sentinel are not
					// imported.
					if (source.GeoNameId != int.MinValue) 
					{
						// A row whose latitude, longitude or altitude fails invariant-culture
						// float parsing is dropped without notice. Imported rows get UserId and
						// DeviceId 0 and Type "99".
						try {
							parameters.Add (new Dictionary<string, object> {
								{"@GeoNameId", source.GeoNameId},
								{"@UserId", 0},
								{"@DeviceId", 0},
								{"@Description", source.Description},
								{"@Latitude", float.Parse(source.Lat, CultureInfo.InvariantCulture)},
								{"@Longitude", float.Parse(source.Long, CultureInfo.InvariantCulture)},
								{"@Altitude", float.Parse(source.Altitude, CultureInfo.InvariantCulture)},
								{"@Type", "99"},
								{"@BlockName", Filename}
							});
						} catch {}
					}
				}

				// Any failure in download, decompression, parsing or insert is swallowed, so
				// DownloadSet always returns normally. When no row was stored, the next
				// DownloadSet for that area tries again.
				DataHandler.CallSqlTextList ("INSERT INTO [GeoName] ([GeoNameId], [UserId], [DeviceId], [Description], [Latitude], [Longitude], [Altitude], [Type], [BlockName]) VALUES (@GeoNameId, @UserId, @DeviceId, @Description, @Latitude, @Longitude, @Altitude, @Type, @BlockName)", parameters);
					
			}
			catch {}
		}
		/// <summary>
		/// An empty list returns true without touching the database; otherwise the result of the
		/// batch insert is returned.
		/// </summary>
		public static bool BulkInsert(List<GeoName> GeoNames)
		{
			if (GeoNames.Count > 0) {
				
				var parameters = new List<Dictionary<string, object>>();

				foreach(var geoname in GeoNames)
				{
					if (geoname.GeoNameId != int.MinValue) 
					{
						// Same block naming as DownloadSet, so these rows count as an existing
						// block for CheckBlockExists.
						var blockname = Sign(geoname.Latitude)+Limit(geoname.Latitude)+Sign(geoname.Longitude)+Limit(geoname.Longitude)+"_"+Sign(geoname.Latitude > 0 ? geoname.Latitude + 5 : geoname.Latitude - 5)+Limit(geoname.Latitude > 0 ? geoname.Latitude + 5 : geoname.Latitude - 5)+Sign(geoname.Longitude > 0 ? geoname.Longitude + 5 : geoname.Longitude - 5)+Limit(geoname.Longitude > 0 ? geoname.Longitude + 5 : geoname.Longitude - 5)+".gz";

						var parameter = new Dictionary<string, object>
					{
						{"@GeoNameId", geoname.GeoNameId},
						{"@UserId", geoname.UserId},
						{"@DeviceId", geoname.DeviceId},
						{"@Description", geoname.Description},
						{"@Latitude", geoname.Latitude},
						{"@Longitude", geoname.Longitude},
						{"@Altitude", geoname.Altitude},
						{"@Type", "99"},
						{"@BlockName", blockname}
						};
						parameters.Add(parameter);
					}
				}
					// Runs even when every item was skipped and the parameter list is empty.
					var result = DataHandler.CallSqlTextList("INSERT INTO [GeoName] ([GeoNameId], [UserId], [DeviceId], [Description], [Latitude], [Longitude], [Altitude], [Type], [BlockName]) VALUES (@GeoNameId, @UserId, @DeviceId, @Description, @Latitude, @Longitude, @Altitude, @Type, @BlockName)", parameters);

				return result;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Takes the lowest id over all rows, including deleted ones and other devices. A minimum
		/// of 5 gives -1, a minimum of -3 gives -4, and an empty table (DBNull, treated as 1) gives
		/// -1. Any exception also yields -1.
		/// </summary>
		public static int GetNextPrivateId ()
		{
			try {
				var query = DataHandler.CallSqlScalar("SELECT MIN(GeoNameId) FROM [GeoName]");
				if (query is DBNull) {
					query = 1L;
				}
				// SQLite returns integers as long, hence the double cast.
				var min = (int)(long)query;
				min = min > 0 ? -1 : min-1;
				return min;
			} catch {
				return -1;
			}
		}

		public static bool HasPrivateTags(int DeviceId)
		{
			// Unlike the other queries this tests IsDeleted = 0 rather than IsDeleted <> 1.
			string sql = "SELECT COUNT(*) FROM [GeoName] WHERE DeviceId = @DeviceId AND GeoNameId < 0 AND IsDeleted = 0";
			var parameters = new Dictionary<string, object> { { "@DeviceId", DeviceId } };
			return (long)DataHandler.CallSqlScalar (sql, parameters) > 0;
		}

		public static List<GeoName> GetPrivateUserTags (int DeviceId)
		{
			var geonames = DataHandler.LoadCollectionFromSql<List<GeoName>, GeoName>("SELECT * FROM [GeoName] WHERE IsDeleted <> 1 AND GeoNameId < 0 AND DeviceId = @DeviceId", new Dictionary<string, object> {
					{"@DeviceId",DeviceId}
				});

			geonames.ForEach(item => item.IsDirty = false);

			return geonames;
		}

		/// <summary>
		/// Same query as the overload above, run on the caller's connection.
		/// </summary>
		public static List<GeoName> GetPrivateUserTags (int DeviceId, SQLiteConnection Connection)
		{
			var geonames = DataHandler.LoadCollectionFromSql<List<GeoName>, GeoName>("SELECT * FROM [GeoName] WHERE IsDeleted <> 1 AND GeoNameId < 0 AND DeviceId = @DeviceId", new Dictionary<string, object> {
				{"@DeviceId",DeviceId}
			}, Connection);

			geonames.ForEach(item => item.IsDirty = false);

			return geonames;
		}

		/// <summary>
		/// Loads every live private tag of the device and measures distance in memory with
		/// Geometry.GeoDistance, keeping those within 50. The parameter order is longitude before
		/// latitude.
		/// </summary>
		public static GeoName[] FindProximityDuplicates(int DeviceId, double Longitude, double Latitude)
		{
			var geonames = DataHandler.LoadCollectionFromSql<List<GeoName>, GeoName>("SELECT * FROM [GeoName] WHERE IsDeleted <> 1 AND GeoNameId < 0 AND DeviceId = @DeviceId", new Dictionary<string, object> {
				{"@DeviceId",DeviceId}
			});

			geonames.ForEach(item => item.Distance = Geometry.GeoDistance(Latitude, Longitude, item.Latitude, item.Longitude));

			var georange = geonames.Where(item => item.Distance <= 50).ToList();

			georange.ForEach(item => item.IsDirty = false);

			return georange.ToArray();
		}

		/// <summary>
		/// GeoNameId 0 makes the result count as private, and BulkInsert would store it with id 0.
		/// </summary>
		public static GeoName FromOldGeoName(GeoNames OldGeoName, int DeviceId, int UserId)
		{
			return new GeoName
			{
				Altitude = 0,
				BlockName = null,
                Description = OldGeoName.NAME,
				DeviceId = DeviceId,
				Distance = 0,
                GeoNameId = 0,
                Latitude = OldGeoName.LATITUDE,
                Longitude = OldGeoName.LONGITUDE,
                UserId = UserId
			};
		}

		/// <summary>
		/// Only trips with coordinates, tag state 0 and trip data are tagged. Each filtered set is
		/// copied with ToList before the trips are changed. A null lookup leaves the trip
		/// unchanged, while an exception sets the description to "Unknown" and the tag id to 0.
		/// </summary>
		public static void ApplyPrivateTags (IEnumerable<Trip> Trips, Boolean HasInternetConnection)
		{
            Trips.Where(item => item.StartLongitude.HasValue && item.StartLatitude.HasValue && item.StartTagState == 0 && item.HasTripData).ToList().ForEach(trip => {
				try {
                    var geoname = Proximity.GetClosestGeoName(false, trip.StartLatitude.Value, trip.StartLongitude.Value, trip.DeviceId, HasInternetConnection);

					if (geoname != null) 
					{
						trip.StartDescription = geoname.Description;
						trip.StartTagId = geoname.GeoNameId;
					}
				} catch {
					trip.StartDescription = "Unknown";
					trip.StartTagId = 0;
				}
            });

			Trips.Where(item => item.EndLongitude.HasValue && item.EndLatitude.HasValue && item.EndTagState == 0 && item.HasTripData).ToList().ForEach(trip => {
				try {
                    var geoname = Proximity.GetClosestGeoName(false, trip.EndLatitude.Value, trip.EndLongitude.Value, trip.DeviceId, HasInternetConnection);

					if (geoname != null) 
					{
						trip.EndDescription = geoname.Description;
						trip.EndTagId = geoname.GeoNameId;
					}
				} catch {
					trip.EndDescription = "Unknown";
					trip.EndTagId = 0;
				}
            });
		}

		/// <summary>
		/// Includes deleted tags, unlike GetPrivateUserTags.
		/// </summary>
		public static List<GeoName> GetPrivateDeviceTags (int DeviceId)
		{
			var geonames = DataHandler.LoadCollectionFromSql<List<GeoName>, GeoName> ("SELECT * FROM [GeoName] WHERE GeoNameId < 0 AND DeviceId = @DeviceId", new Dictionary<string, object>
			{
				{ "@DeviceId", DeviceId }
			});

			geonames.ForEach(item => item.IsDirty = false);

			return geonames;
		}

		/// <summary>
		/// The LEFT JOIN keeps tags with no trips, and Count(*) counts their single null-joined
		/// row, so such a tag still reports 1. HAVING filters to this device's negative ids after
		/// grouping.
		/// </summary>
		public static List<GeoName> GetMostFrequent (int DeviceId)
		{
			var geonames = DataHandler.LoadCollectionFromSql<List<GeoName>, GeoName>("SELECT GeoName.*, Count(*) AS VisitCount FROM\tGeoName LEFT JOIN Trip ON Trip.StartTagId = GeoName.GeoNameId GROUP BY GeoName.GeoNameId HAVING GeoName.GeoNameId < 0 AND GeoName.DeviceId = @DeviceId ORDER BY VisitCount DESC", new Dictionary<string, object>
			{
				{ "@DeviceId", DeviceId }
			});

			geonames.ForEach(item => item.IsDirty = false);

			return geonames;
		}

		/// <summary>
		/// Does not require a negative id, so a shared place whose DeviceId matches is also
		/// returned.
		/// </summary>
		public static GeoName GetPrivateUserTag (int DeviceId, int GeoNameId)
		{
			var geoname = DataHandler.LoadFromSql<GeoName> ("SELECT * FROM [GeoName] WHERE IsDeleted <> 1 AND GeoNameId = @GeoNameId AND DeviceId = @DeviceId",
				"@GeoNameId", GeoNameId,
				"@DeviceId", DeviceId);
			if (geoname != null) {
				geoname.IsDirty = false;
			}
			return geoname;
		}

		/// <summary>
		/// Returns deleted rows too and leaves IsDirty as the loader sets it.
		/// </summary>
		public static GeoName GetById (int GeoNameId)
		{
			return DataHandler.LoadFromSql<GeoName> ("SELECT * FROM [GeoName] WHERE [GeoNameId] = @GeoNameId", new Dictionary<string, object>
			{
				{ "@GeoNameId", GeoNameId }
			});
		}

		public static GeoName GetById (int GeoNameId, SQLiteConnection Connection)
		{
			return DataHandler.LoadFromSql<GeoName> ("SELECT * FROM [GeoName] WHERE [GeoNameId] = @GeoNameId", new Dictionary<string, object> {
				{ "@GeoNameId", GeoNameId }
			}, Connection);
		}

		/// <summary>
		/// Matches coordinates and description exactly, deleted rows included.
		/// </summary>
		public static GeoName FindDuplicate (long DeviceId, double Longitude, double Latitude, string Name)
		{
			return DataHandler.LoadFromSql<GeoName> (
				"SELECT * FROM [GeoName] WHERE [DeviceId] = @DeviceId AND [Longitude] = @Longitude AND [Latitude] = @Latitude AND [Description] = @Name",
				new Dictionary<string, object> {
					{"@DeviceId",DeviceId},
					{"@Longitude", Longitude},
					{ "@Latitude", Latitude },
					{ "@Name", Name }
				});
		}

		public static List<GeoName> GetAll()
		{
			// Only rows with IsDeleted = 0 are loaded.
			var result = DataHandler.LoadCollectionFromSql<List<GeoName>, GeoName>("SELECT * FROM [GeoName] WHERE IsDeleted = 0");

			result.ForEach(item => item.IsDirty = false);

			return result;
		}
		#endregion
	}

	/// <summary>
	/// One row of a downloaded block file. Coordinates and altitude stay strings so DownloadBlock
	/// can parse them with the invariant culture and skip rows that fail.
	/// </summary>
	internal class GeoNameSource
	{
		[CsvColumn(FieldIndex = 0)]
		public long GeoNameId { get; set; }
		[CsvColumn(FieldIndex = 1)]
		public string Description { get; set; }
		[CsvColumn(FieldIndex = 2)]
		public string Lat { get; set; }
		[CsvColumn(FieldIndex = 3)]
		public string Long { get; set; }
		[CsvColumn(FieldIndex = 4)]
		public string Altitude { get; set; }
	}
}
