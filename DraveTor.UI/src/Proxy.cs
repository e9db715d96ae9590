using System;
using System.Net;

using DraveTor.BusinessObjects.Base;
using DraveTor.Utilities;

namespace DraveTor.UI
{
    #region + Proxy

    /// <summary>
    /// A class that creates and returns an IWebProxy object that can be used by web service requests
    /// </summary>
    public class Proxy
    {
        #region + Static methods

        /// <summary>
        /// Returns an IWebProxy object that can be used by web service requests
        /// </summary>
        /// <returns> IWebProxy </returns>
        public static IWebProxy GetProxy()
        {
            // Stays null when the proxy setting is off, so callers get no proxy and connect
            // directly.
            IWebProxy proxy = null;

            // Proxy_UseDefaultCredentials is read twice below, once to pick the proxy and once to
            // pick its credentials, so both steps always follow the same branch.
            if (Program.ApplicationSettings.Proxy_Use)
            {
                if (Program.ApplicationSettings.Proxy_UseDefaultCredentials)
                {
                    proxy = WebRequest.DefaultWebProxy;
                }
                else
                {
                    // Create a web proxy using the server and port number within the registered system configurations
                    var portNumber = Program.ApplicationSettings.Proxy_Port;
                    // A null server is turned into an empty string and trimmed, so a missing
                    // setting fails in the WebProxy constructor and is reported here rather than
                    // later.
                    var portServer = (Program.ApplicationSettings.Proxy_Server ?? string.Empty).Trim();
                    try
                    {
                        proxy = new WebProxy(portServer, portNumber);
                    }
                    catch (Exception ex)
                    {
                        // The message carries the trimmed server and the port, so a bad setting
                        // can be spotted from the log alone.
                        throw new Exception(string.Format("An error occured while creating the proxy server connection - Server: '{0}', Port: '{1}'",
                            portServer, portNumber), ex);
                    }
                }

                // WebRequest.DefaultWebProxy can be null, and then no credentials are set.
                if (proxy != null)
                {
                    if (Program.ApplicationSettings.Proxy_UseDefaultCredentials)
                    {
                        proxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                    else
                    {
                        // Create a network credential using the profile name and passcode within the registered system configurations
                        var userName = Cipher.Decrypt(Program.ApplicationSettings.Proxy_User ?? string.Empty);
                        // Both stored values are passed through Cipher.Decrypt, with null read as
                        // an empty string.
                        var password = Cipher.Decrypt(Program.ApplicationSettings.Proxy_Pass ?? string.Empty);
                        try
                        {
                            proxy.Credentials = new NetworkCredential(userName, password);
                        }
                        catch (Exception ex)
                        {
                            // Only the user name is put in the message; the password is left out.
                            throw new Exception("An error occured while using proxy server network credentials - Username: '" + userName + "'", ex);
                        }
                    }
                }
            }

            return proxy;
        }

        #endregion + Static methods
    }

    #endregion + Proxy
}
