using System;
using System.Net;
using System.Windows.Forms;
using DraveTor.BusinessObjects;

namespace DraveTor.UI
{
    public static partial class AppUtil
    {
        /// <summary>
        /// Reports a user and vehicle registration to the regional web server. Runs on pool threads,
        /// so it never throws; it does nothing when offline.
        /// </summary>
        internal static void RegisterUserOnline(bool IsNewDevice, User User, BusinessObjects.Device Device)
        {
            try
            {
                if (User == null || Device == null || !Program.IsConnectedToInternet())
                {
                    return;
                }
                string url = string.Format("https://{0}/registerUser.aspx?a={1}&b={2}&c={3}&d={4}&e={5}&f={6}&g={7}&h={8}&i={9}&j={10}&k={11}&l={12}",
                    Program.RegionData.DomainName,
                    Program.ApplicationSettings.InstallationId,
                    IsNewDevice,
                    Uri.EscapeDataString(User.Name ?? ""),
                    Uri.EscapeDataString(User.Surname ?? ""),
                    Uri.EscapeDataString(User.Email ?? ""),
                    Uri.EscapeDataString(User.Country ?? ""),
                    User.AllowMarketing,
                    Uri.EscapeDataString(Device.DeviceSerial ?? ""),
                    Uri.EscapeDataString(Device.RegistrationNumber ?? ""),
                    Uri.EscapeDataString(Device.Make ?? ""),
                    Uri.EscapeDataString(Device.Year ?? ""),
                    Uri.EscapeDataString(Application.ProductVersion));
                WebRequest request = WebRequest.Create(url);
                request.Timeout = 5000;
                using (request.GetResponse()) { }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Registering the user online failed");
            }
        }
    }
}
