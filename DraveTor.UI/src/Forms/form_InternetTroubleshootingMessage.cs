/*
 * Shows a dialog that walks the user through internet access checks. When it loads, it fills in
 * several URL templates with the region's domain name and shows two of the results as the captions
 * of link-style buttons. Each button handler runs one check: it opens a page in the browser,
 * downloads and unpacks a gzip test file and checks its size, opens the proxy settings dialog, or
 * opens a speed test page. Each handler catches its own errors and shows them in a message box, so
 * no failure leaves the form.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using static DraveTor.BusinessObjects.DataHandler;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    public partial class form_InternetTroubleshootingMessage : XtraForm
    {
        #region Variable Declarations
        /// <summary>
        /// The {0} in each template stays in place until OnLoad replaces it, so these fields hold
        /// real addresses only after the form has loaded.
        /// </summary>
        String _downloadTestFile = "https://{0}/GeoData/testdownload.gz";
        String _testPort80LandingPage = "http://{0}/testLandingPage.aspx";
        private String _testPort443LandingPage = "https://{0}/testLandingPage.aspx";
        private string _speedTestUrl = "https://{0}/llbgHelpFile.aspx?application=LLBG&speedtest=speedtest";
        #endregion

        #region Constructor
        public form_InternetTroubleshootingMessage()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handling
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // RegionData comes from the static import of DataHandler. The same domain name fills
            // every template.
            _downloadTestFile = String.Format(_downloadTestFile, RegionData.DomainName);
            _testPort80LandingPage  = String.Format(_testPort80LandingPage, RegionData.DomainName);
            _testPort443LandingPage = String.Format(_testPort443LandingPage, RegionData.DomainName);
            _speedTestUrl = String.Format(_speedTestUrl, RegionData.DomainName);

            // These captions replace the designer text, and the browse handler opens the caption
            // itself, so the caption must stay a usable address.
            btnDownloadFile.Text   = _downloadTestFile;
            btnBrowseWebsite.Text = _testPort443LandingPage;
        }

        private void btnBrowseWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                // Trim strips surrounding spaces from the caption before it is opened.
                WinUtil.OpenUrl(btnBrowseWebsite.Text.Trim());
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Website Browse Error...");
            }
        }
        private void btnDownloadFile_Click(object sender, EventArgs e)
        {
            // A new GUID makes the name unique on each click. The path is built by plain
            // concatenation, so it is well-formed only if the folder value ends with a separator.
            var   tempFileName = Program.ApplicationDataFolder + @"UpdateCache\" + Guid.NewGuid().ToString() + ".tmp";

            try
            {
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }

                WebRequest request = WebRequest.Create(_downloadTestFile);
                // The 5000 ms timeout applies to GetResponse; a timeout ends up in the general
                // catch.
                request.Timeout = 5000;

                using (var respStream = request.GetResponse().GetResponseStream())
                {
                    // The response is unpacked as it streams, so the file on disk holds the
                    // decompressed content. If the response is not gzip data, GZipStream throws
                    // InvalidDataException, which is reported by the same catch as a wrong size.
                    using (GZipStream decompressionStream = new GZipStream(respStream, CompressionMode.Decompress))
                    {
                        using (FileStream outFile = File.Create(tempFileName))
                        {
                            decompressionStream.CopyTo(outFile);
                            decompressionStream.Flush();
                            decompressionStream.Close();
                        }
                    }

                    respStream.Flush();
                    respStream.Close();
                }

                FileInfo downloadedFile = new FileInfo(tempFileName);
                if (downloadedFile.Exists)
                {
                    // The check passes only when the decompressed file is exactly 103854 bytes.
                    if (downloadedFile.Length == 103854)
                    {
                        WinUtil.ShowInformationMessage(this, "The file was successfully downloaded and is the correct size",
                                                               "Successful File Download...");
                    }
                    else
                    {
                        // Downloaded file has the wrong size
                        throw new InvalidDataException();
                    }
                }
                else
                {
                    throw new FileNotFoundException();
                }
            }
            catch (InvalidDataException exod)
            {
                WinUtil.ShowErrorMessage(this, "The test file was downloaded to temp file '" + tempFileName + "' but was of an invalid size.  It may be an anti-virus application interjecting or the download was interrupted.", exod, "Error Downloading File...");
            }
            catch (FileNotFoundException exnf)
            {
                WinUtil.ShowErrorMessage(this, "There was an error downloading the file to the temp file '" + tempFileName + "', make sure that you have rights to download compressed files and that you have rights to download to the destination location", exnf, "Error Downloading File...");
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, "There was an error downloading the file to the temp file '" + tempFileName + "', make sure that you have rights to download compressed files and that you have rights to download to the destination location", ex, "Error Downloading File...");
            }
        }

        private void btnProxySettings_Click(object sender, EventArgs e)
        {

            try
            {
                form_ProxySettings fProxy = new form_ProxySettings();

                // The dialog is modal and owned by this form, so this form waits until the proxy
                // dialog closes.
                fProxy.ShowDialog(this);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Proxy Settings Error...");
            }
        }

        private void btnSpeedTest_Click(object sender, EventArgs e)
        {
            try
            {
                WinUtil.OpenUrl(_speedTestUrl);
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Speed Test Error...");
            }
        }
        #endregion
    }
}
