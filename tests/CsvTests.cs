using DraveTor.BusinessObjects;
using LINQtoCSV;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using Xunit;

namespace DraveTor.Tests
{
    /// <summary>
    /// CSV through the project's own row classes: the expense export and the place-name block download.
    /// </summary>
    public class CsvTests
    {
        [Fact]
        public void ExpenseExportWritesColumnsInFieldOrder()
        {
            string file = Path.GetTempFileName();
            var row = new VehicleCostLineItemCsv { Utc = 60, Amount = 61.25f, Volume = 40.5f, Description = "Shell, \"M1\"", ExpenseType = "Fuel", ExpenseDate = new DateTime(2021, 3, 1, 8, 30, 0) };
            new CsvContext().Write(new List<VehicleCostLineItemCsv> { row }, file, new CsvFileDescription { FileCultureInfo = CultureInfo.InvariantCulture, FirstLineHasColumnNames = true, SeparatorChar = ',' });
            Assert.Equal(new[] { "DateTime,Expense Type,Description,Volume(L),Amount,UTC", "2021-03-01 08:30:00,Fuel,\"Shell, \"\"M1\"\"\",40.5,61.25,60" }, File.ReadAllLines(file));
            File.Delete(file);
        }

        [Fact]
        public void PlaceNameBlockIsStored()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blank.s3db"), folder + "llb.s3db");
            DataHandler.Initialise(folder);
            DbStructure.CheckFields(null, null, null, () => { });
            try
            {
                string s = ((char)14).ToString();
                var block = new MemoryStream();
                using (var zip = new GZipStream(block, CompressionMode.Compress))
                {
                    byte[] rows = Encoding.UTF8.GetBytes("90001" + s + "Amsterdam" + s + "52.37" + s + "4.89" + s + "2\n\n  90002" + s + "\"Den" + s + " \"\"Haag\"\"\"" + s + "52.08" + s + "4.3" + s + "1\n");
                    zip.Write(rows, 0, rows.Length);
                }
                DataHandler.RegionData = new RegionData { DomainName = "geodata.test" };
                WebRequest.RegisterPrefix("https://geodata.test/", new BlockRequest { Body = block.ToArray() });

                GeoName.ProcessFile2("P050P000_P055P005.gz");

                Assert.True(GeoName.CheckBlockExists("P050P000_P055P005.gz"));
                var place = GeoName.GetById(90002);
                Assert.Equal(new object[] { "Den" + s + " \"Haag\"", 52.08, 4.3 }, new object[] { place.Description, Math.Round(place.Latitude, 5), Math.Round(place.Longitude, 5) });
                Assert.Equal("Amsterdam", GeoName.GetById(90001).Description);
            }
            finally
            {
                DataHandler.Disconnect();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Serves the block in place of the download.
        /// </summary>
        private class BlockRequest : WebRequest, IWebRequestCreate
        {
            public byte[] Body;

            public override int Timeout { get; set; }

            public WebRequest Create(Uri uri) => this;

            public override WebResponse GetResponse() => new BlockResponse { Body = Body };
        }

        private class BlockResponse : WebResponse
        {
            public byte[] Body;

            public override Stream GetResponseStream() => new MemoryStream(Body);
        }
    }
}
