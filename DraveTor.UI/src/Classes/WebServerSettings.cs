/*
 * Holds web server settings for IWebServerSettings. FileFolderFormatted expands each {format}
 * placeholder in FileFolder into the current date and time.
 */
using System;
using System.Linq;
using DraveTor.UI.Interfaces;

namespace DraveTor.UI.Classes
{
    public class WebServerSettings : IWebServerSettings
    {
        public bool Enabled { get; set; }
        public int Port { get; set; }
        public bool EnableSsl { get; set; }
        public int SslPort { get; set; }
        public string SslCertificate { get; set; }
        public string SslPassword { get; set; }
        public string FileFolder { get; set; }
        public string FileFolderFormatted
        {
            get
            {
                string folder = this.FileFolder;
                if (String.IsNullOrEmpty(folder)) return folder;

                // Each pass replaces the first brace placeholder with DateTime.Now formatted by
                // its trimmed contents. For example, "C:\Logs\{ yyyy }" becomes "C:\Logs\"
                // followed by the four-digit year.
                while (folder.Contains('{') && folder.Contains('}'))
                {
                    int index = folder.IndexOf('{');
                    int lastIndex = folder.IndexOf('}', index);
                    // Stops when no '}' follows the first '{'. The loop test only checks that both
                    // braces appear somewhere, so without this break the loop would never end.
                    if (lastIndex < 0) break;
                    string toBeReplaced = folder.Substring(index, lastIndex - index);
                    string formatting = toBeReplaced.Replace("{", "").Replace("}", "").Trim();
                    // Replaces every identical occurrence of this placeholder at once.
                    folder = folder.Replace(toBeReplaced + "}", DateTime.Now.ToString(formatting));
                }

                return folder;
            }
        }
    }
}
