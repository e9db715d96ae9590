// Stand-in for the vendor's web services (not the real servers), for running and testing DraveTor without them.
// It listens on 127.0.0.1 as the HTTP(S) proxy that DraveTor's proxy setting (SystemSettings.Proxy_*) names:
// plain requests carry the absolute address; HTTPS comes through CONNECT and is answered inside TLS with the
// host certificate that start.sh issued from its own certificate authority. Nothing is forwarded: every host
// is answered from the data folder, by path:
//   a file at the path (Updates.xml, FileUpdates.xml, SystemMessages.xml, help, test and lookup pages, ...);
//   X.zip: the folder X, zipped; GeoData/<block>.gz: the places of GeoData/places.csv in that block;
//   whatsMyIp.aspx: the caller's address; Eph.dat: AGPS data from the current time; a SOAP 1.2 post: the
//   support desk (SupportDesk.cs).
// Every request is logged to STATE/requests.log (so usage reports and registrations are kept there).
//
//   mono WebServices.exe DATA STATE CERT.pfx PORT
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace WebServices
{
    internal static class Program
    {
        private static string _data;
        private static string _state;
        private static X509Certificate2 _certificate;
        private static readonly object _logLock = new object();

        private static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: mono WebServices.exe DATA STATE CERT.pfx PORT");
                return 2;
            }
            _data = Path.GetFullPath(args[0]);
            _state = Path.GetFullPath(args[1]);
            Directory.CreateDirectory(_state);
            _certificate = new X509Certificate2(args[2], "");
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[3], CultureInfo.InvariantCulture));
            listener.Start();
            Console.WriteLine("listening on {0}", listener.LocalEndpoint);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers the requests of one connection until it closes; a CONNECT turns it into a TLS tunnel first.
        /// </summary>
        private static void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    string scheme = "http";
                    string caller = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                    Request request;
                    while ((request = Request.Read(stream)) != null)
                    {
                        if (request.Method == "CONNECT")
                        {
                            Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                            var tls = new SslStream(stream);
                            tls.AuthenticateAsServer(_certificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
                            stream = tls;
                            scheme = "https";
                            continue;
                        }
                        Uri uri = request.Target.StartsWith("/") ? new Uri(scheme + "://" + request.Header("Host") + request.Target) : new Uri(request.Target);
                        Response response = Answer(request, uri, caller);
                        Log(string.Join("\t", DateTime.UtcNow.ToString("o"), caller, request.Method, uri, response.Status));
                        response.Write(stream, request.Method == "HEAD");
                        if ("close".Equals(request.Header("Connection") ?? request.Header("Proxy-Connection"), StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
            }
        }

        private static Response Answer(Request request, Uri uri, string caller)
        {
            string path = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
            string file = Path.Combine(_data, path.Length == 0 ? "index.html" : path);
            if ((request.Header("Content-Type") ?? "").StartsWith("application/soap+xml"))
            {
                return SupportDesk.Answer(request.Body, Path.Combine(_state, "tickets.xml"));
            }
            if (File.Exists(file))
            {
                return new Response(200, ContentType(file), File.ReadAllBytes(file));
            }
            if (path == "whatsMyIp.aspx")
            {
                return new Response(200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(caller));
            }
            if (path.EndsWith(".zip") && Directory.Exists(file.Substring(0, file.Length - 4)))
            {
                return new Response(200, "application/zip", Zip(file.Substring(0, file.Length - 4)));
            }
            if (path.StartsWith("GeoData/") && path.EndsWith(".gz"))
            {
                return GeoDataBlock(Path.GetFileName(path));
            }
            if (path == "Eph.dat")
            {
                return new Response(200, "application/octet-stream", Ephemeris(DateTime.UtcNow));
            }
            return new Response(404, "text/plain", Encoding.UTF8.GetBytes("Not found: " + uri));
        }

        /// <summary>
        /// A GeoData block as the program reads it: gzip of rows "id, name, latitude, longitude, altitude"
        /// separated by (char)14, holding the places whose block (named as GeoName.DownloadSet names it) is asked for.
        /// </summary>
        private static Response GeoDataBlock(string block)
        {
            var rows = new StringBuilder();
            foreach (string[] fields in File.ReadLines(Path.Combine(_data, "GeoData", "places.csv")).Skip(1).Select(line => line.Split(',')).Where(fields => fields.Length == 5))
            {
                double latitude = double.Parse(fields[2], CultureInfo.InvariantCulture);
                double longitude = double.Parse(fields[3], CultureInfo.InvariantCulture);
                if (BlockName(latitude, longitude) == block)
                {
                    rows.Append(string.Join(((char)14).ToString(), fields)).Append("\r\n");
                }
            }
            if (rows.Length == 0)
            {
                return new Response(404, "text/plain", Encoding.UTF8.GetBytes("No places in " + block));
            }
            var buffer = new MemoryStream();
            using (var gzip = new GZipStream(buffer, CompressionMode.Compress))
            {
                byte[] data = Encoding.UTF8.GetBytes(rows.ToString());
                gzip.Write(data, 0, data.Length);
            }
            return new Response(200, "application/octet-stream", buffer.ToArray());
        }

        /// <summary>
        /// AGPS data for the stick (form_AgpsDownload fetches it): an ephemeris set of the 32 GPS satellites every
        /// two hours for three days from the last full hour. A record is the PRN, the GPS week and the time of
        /// ephemeris (seconds into the week), then subframes 1 to 3 as ten 24-bit words each: the TLM word (preamble
        /// 0x8B), the HOW word (TOW count of the subframe and its id), and eight words of orbit parameters made
        /// from the PRN and the time (no orbits are computed here).
        /// </summary>
        private static byte[] Ephemeris(DateTime now)
        {
            var gpsEpoch = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc);
            var first = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, DateTimeKind.Utc);
            var data = new List<byte>();
            for (int set = 0; set < 36; set++)
            {
                // GPS time runs 18 leap seconds ahead of UTC.
                long seconds = (long)(first.AddHours(2 * set) - gpsEpoch).TotalSeconds + 18;
                int week = (int)(seconds / 604800);
                int toe = (int)(seconds % 604800);
                for (int prn = 1; prn <= 32; prn++)
                {
                    data.Add((byte)prn);
                    data.AddRange(new[] { (byte)(week >> 8), (byte)week, (byte)(toe >> 24), (byte)(toe >> 16), (byte)(toe >> 8), (byte)toe });
                    var random = new Random(prn * 1000003 ^ toe ^ week << 20);
                    for (int subframe = 1; subframe <= 3; subframe++)
                    {
                        int how = (toe / 6 + subframe) << 7 | subframe << 2;
                        data.AddRange(new byte[] { 0x8B, 0, 0, (byte)(how >> 16), (byte)(how >> 8), (byte)how });
                        var words = new byte[24];
                        random.NextBytes(words);
                        data.AddRange(words);
                    }
                }
            }
            return data.ToArray();
        }

        private static string BlockName(double latitude, double longitude)
        {
            return Cell(latitude) + Cell(longitude) + "_" + Cell(latitude > 0 ? latitude + 5 : latitude - 5) + Cell(longitude > 0 ? longitude + 5 : longitude - 5) + ".gz";
        }

        private static string Cell(double degrees)
        {
            return (degrees > 0 ? "P" : "M") + ((int)Math.Abs(Math.Truncate(degrees / 5) * 5)).ToString("000");
        }

        private static byte[] Zip(string folder)
        {
            var buffer = new MemoryStream();
            using (var zip = new ZipArchive(buffer, ZipArchiveMode.Create))
            {
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    using (Stream entry = zip.CreateEntry(file.Substring(folder.Length + 1).Replace('\\', '/')).Open())
                    {
                        byte[] data = File.ReadAllBytes(file);
                        entry.Write(data, 0, data.Length);
                    }
                }
            }
            return buffer.ToArray();
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml":
                    return "text/xml; charset=utf-8";
                case ".aspx":
                case ".html":
                    return "text/html; charset=utf-8";
                case ".json":
                case ".txt":
                    return "text/plain; charset=utf-8";
                default:
                    return "application/octet-stream";
            }
        }

        private static void Log(string line)
        {
            lock (_logLock)
            {
                Console.WriteLine(line);
                File.AppendAllText(Path.Combine(_state, "requests.log"), line + Environment.NewLine);
            }
        }

        internal static void Send(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }
    }

    /// <summary>
    /// One HTTP/1.1 request: request line, headers and body (by Content-Length or chunked).
    /// </summary>
    internal class Request
    {
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Method { get; private set; }

        public string Target { get; private set; }

        public byte[] Body { get; private set; } = new byte[0];

        public string Header(string name)
        {
            return _headers.TryGetValue(name, out string value) ? value : null;
        }

        /// <summary>
        /// Reads the next request, or returns null when the connection has ended.
        /// </summary>
        public static Request Read(Stream stream)
        {
            string line = ReadLine(stream);
            if (string.IsNullOrEmpty(line))
            {
                return null;
            }
            string[] parts = line.Split(' ');
            var request = new Request { Method = parts[0], Target = parts[1] };
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                request._headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            if ("100-continue".Equals(request.Header("Expect"), StringComparison.OrdinalIgnoreCase))
            {
                Program.Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            }
            var body = new MemoryStream();
            if ("chunked".Equals(request.Header("Transfer-Encoding"), StringComparison.OrdinalIgnoreCase))
            {
                int size;
                while ((size = int.Parse(ReadLine(stream).Split(';')[0], NumberStyles.HexNumber)) > 0)
                {
                    Copy(stream, body, size);
                    ReadLine(stream);
                }
                while (!string.IsNullOrEmpty(ReadLine(stream)))
                {
                }
            }
            else if (request.Header("Content-Length") != null)
            {
                Copy(stream, body, int.Parse(request.Header("Content-Length"), CultureInfo.InvariantCulture));
            }
            request.Body = body.ToArray();
            return request;
        }

        private static void Copy(Stream from, Stream to, int count)
        {
            var buffer = new byte[8192];
            int read;
            while (count > 0 && (read = from.Read(buffer, 0, Math.Min(count, buffer.Length))) > 0)
            {
                to.Write(buffer, 0, read);
                count -= read;
            }
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != '\n')
            {
                bytes.Add((byte)b);
            }
            return b == -1 && bytes.Count == 0 ? null : Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd('\r');
        }
    }

    internal class Response
    {
        public Response(int status, string contentType, byte[] body)
        {
            Status = status;
            ContentType = contentType;
            Body = body;
        }

        public int Status { get; }

        public string ContentType { get; }

        public byte[] Body { get; }

        public void Write(Stream stream, bool headOnly)
        {
            string head = string.Format(CultureInfo.InvariantCulture, "HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\n\r\n", Status, (HttpStatusCode)Status, ContentType, Body.Length);
            Program.Send(stream, Encoding.ASCII.GetBytes(head).Concat(headOnly ? new byte[0] : Body).ToArray());
        }
    }
}
