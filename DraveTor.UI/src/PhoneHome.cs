/*
 * Sends a usage report as a background HTTP GET. SendData starts a BackgroundWorker only when
 * settings are loaded. The worker checks for a connection and stamps an install date the first
 * time. It then sends the install date, product version, OS, time zone, device and trip counts,
 * database size, machine name and installation id as query values. Any error, including a timeout,
 * is swallowed.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Cache;
using System.Windows.Forms;

using DraveTor.BusinessObjects;
using DraveTor.Geometrics;

namespace DraveTor.UI
{
	class PhoneHome
	{
		public static void SendData()
		{
			if (Program.ApplicationSettings != null)
			{
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += worker_DoWork;
				worker.RunWorkerAsync();
			}
		}

		private static void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			if (Program.IsConnectedToInternet())
			{
				try
				{
					// A date at or below Constants.MIN_DATE counts as unset, so the first report
					// stamps and saves the current UTC time, which later reports reuse.
					if (Program.ApplicationSettings.InstallDate <= Constants.MIN_DATE)
					{
						Program.ApplicationSettings.InstallDate = DateTime.UtcNow;
						Program.ApplicationSettings.Save();
					}

					WebRequest request = WebRequest.Create(string.Format("https://usage-stats.example/userlog.aspx?a={0}&b={1}&c={2}&d={3}&e={4}&f={5}&g={6}&h={7}&i={8}&j={9}&k={10}&l={11}", 
						Program.ApplicationSettings.InstallDate.ToString("ddMMMyyyy_HHmmssffff"),
						Application.ProductVersion,
						Environment.OSVersion,
						Uri.EscapeUriString(TimeZoneInfo.Local.DisplayName),
						BusinessObjects.Device.GetDeviceCount(),
						BusinessObjects.Device.GetDeviceActiveCount(),
						BusinessObjects.Device.GetDeviceActiveNotImportedCount(),
						BusinessObjects.Device.GetDeviceActiveOldGenerationCount(),
						Trip.GetTripCount(),
						DbStructure.GetDatabaseSize(),
						Uri.EscapeUriString(Environment.MachineName ?? ""), 
						Uri.EscapeUriString(Program.ApplicationSettings.InstallationId.ToString()))
						.Replace("'", "''")); 

					// Five-second timeout, and the cache is bypassed so that each call reaches the
					// server.
					request.Timeout = 5000;
					request.Method = "GET";
					request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.BypassCache);

					// The response content is not used; only sending the request matters here.
					request.GetResponse();
				}
				catch { }
			}
		}
	}
}
