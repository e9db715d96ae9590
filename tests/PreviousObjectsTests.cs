using DraveTor.PreviousObjects;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace DraveTor.Tests
{
    public class PreviousObjectsTests
    {
        [Fact]
        public void GetAllReadsVersion1Database()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".LLB");
            try
            {
                FbConnection.CreateDatabase(new FbConnectionStringBuilder { Database = file, UserID = "SYSDBA", ServerType = FbServerType.Embedded, ClientLibrary = "libfbclient.so.2" }.ToString());
                DataHandler.ConnectionCheck(file);
                foreach (string table in new[]
                {
                    "VEHICLE (UID INTEGER, MAKE VARCHAR(50), MODEL VARCHAR(50), YOM INTEGER, PURCHASEVALUE BIGINT, DEVICEUID INTEGER, REGISTRATION VARCHAR(20), TAXYEARSTART INTEGER)",
                    "DEVICE (UID INTEGER, VEHICLEUID INTEGER, DEVPASSWD VARCHAR(50), SERIAL VARCHAR(50), HDDSERIAL VARCHAR(50), DATETIME TIMESTAMP, STATUS INTEGER, REMEMBERME INTEGER, EMAIL VARCHAR(100))",
                    "ODO (UID INTEGER, VEHICLEUID INTEGER, DATETIME TIMESTAMP, READING BIGINT)",
                    "TRIPS (TRIPID BIGINT, STARTDT TIMESTAMP, ENDDT TIMESTAMP, STARTGEOID BIGINT, ENDGEOID BIGINT, STARTGEOIDSTATE INTEGER, ENDGEOIDSTATE INTEGER, STATUS INTEGER, POICNT INTEGER, DISTANCE DOUBLE PRECISION, DURATION BIGINT, TRIPREASON VARCHAR(200), TRIPDATA BLOB, LINKED SMALLINT, VEHICLEUID INTEGER)",
                    "GEONAMES (GEONAMEID BIGINT, NAME VARCHAR(100), LATITUDE DOUBLE PRECISION, LONGITUDE DOUBLE PRECISION, TIMEZONE INTEGER, MODIFICATIONDATE TIMESTAMP, SHAREABLE SMALLINT, DELETED INTEGER)",
                    "TRIPTYPES (UID BIGINT, TYPE VARCHAR(50), ICONINDEX BIGINT)"
                })
                {
                    DataHandler.CallSqlText("CREATE TABLE " + table);
                }
                var when = new DateTime(2009, 3, 4, 10, 15, 30, 750);
                Assert.True(DataHandler.CallSqlText("INSERT INTO VEHICLE (UID, MAKE, REGISTRATION, PURCHASEVALUE, DEVICEUID) VALUES (@uid, @make, @reg, @value, @dev)",
                    new Dictionary<string, object> { { "@uid", 7 }, { "@make", "Volvo" }, { "@reg", "AB 123" }, { "@value", 5000000000L }, { "@dev", 3 } }));
                Assert.True(DataHandler.CallSqlText("INSERT INTO DEVICE (UID, VEHICLEUID, SERIAL, DATETIME, STATUS) VALUES (@uid, @vehicle, @serial, @when, @status)",
                    new Dictionary<string, object> { { "@uid", 3 }, { "@vehicle", 7 }, { "@serial", "12,5" }, { "@when", when }, { "@status", 1 } }));
                Assert.True(DataHandler.CallSqlText("INSERT INTO ODO (UID, VEHICLEUID, DATETIME, READING) VALUES (@uid, @vehicle, @when, @reading)",
                    new Dictionary<string, object> { { "@uid", 1 }, { "@vehicle", 7 }, { "@when", when }, { "@reading", 123456L } }));
                Assert.True(DataHandler.CallSqlText("INSERT INTO TRIPS (TRIPID, STARTDT, DISTANCE, TRIPDATA, LINKED, VEHICLEUID) VALUES (@id, @when, @distance, @data, @linked, @vehicle)",
                    new Dictionary<string, object> { { "@id", 11L }, { "@when", when }, { "@distance", 12.5 }, { "@data", new byte[] { 1, 2, 3 } }, { "@linked", (short)1 }, { "@vehicle", 7 } }));
                Assert.True(DataHandler.CallSqlText("INSERT INTO GEONAMES (GEONAMEID, NAME, LATITUDE) VALUES (@id, @name, @lat)",
                    new Dictionary<string, object> { { "@id", -5L }, { "@name", "Home" }, { "@lat", 51.5 } }));
                Assert.True(DataHandler.CallSqlText("INSERT INTO GEONAMES (GEONAMEID, NAME) VALUES (@id, @name)",
                    new Dictionary<string, object> { { "@id", 5L }, { "@name", "Downloaded" } }));
                Assert.True(DataHandler.CallSqlText("INSERT INTO TRIPTYPES (UID, TYPE) VALUES (@uid, @type)",
                    new Dictionary<string, object> { { "@uid", 3L }, { "@type", "Client" } }));

                DataHandler.ConnectionCheck(file);
                // A connection that drops is opened again on the same file.
                ((FbConnection)typeof(DataHandler).GetField("conn", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Close();
                var vehicle = Vehicle.GetAll().Single();
                Assert.Equal(new object[] { "AB 123", 5000000000L, 3 }, new object[] { vehicle.REGISTRATION, vehicle.PURCHASEVALUE, vehicle.DEVICEUID });
                var device = DraveTor.PreviousObjects.Device.GetAll().Single();
                Assert.Equal("12.5", device.SERIAL);
                Assert.Equal(new DateTime(2009, 3, 4, 10, 15, 30, DateTimeKind.Utc), device.DATETIME);
                Assert.Equal(DateTimeKind.Utc, device.DATETIME.Kind);
                Assert.Equal(123456L, Odo.GetAll().Single().READING);
                var trip = Trips.GetAll().Single();
                Assert.Equal(new object[] { 12.5f, (short)1, 7 }, new object[] { trip.DISTANCE, trip.LINKED, trip.VEHICLEUID });
                Assert.Equal(new byte[] { 1, 2, 3 }, trip.TRIPDATA);
                var place = GeoNames.GetAll().Single();
                Assert.Equal(new object[] { -5L, "Home", 51.5 }, new object[] { place.GEONAMEID, place.NAME, place.LATITUDE });
                Assert.Equal("Client", Triptypes.GetAll().Single().TYPE);
            }
            finally
            {
                DataHandler.Close();
                File.Delete(file);
            }
        }
    }
}
