/*
 * Describes web server settings: an enable flag, plain and SSL ports, SSL certificate and password
 * strings, and a file folder. Only FileFolderFormatted is read-only.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;

namespace DraveTor.UI.Interfaces
{
    public interface IWebServerSettings
    {
        bool Enabled { get; set; }
        int Port { get; set; }
        bool EnableSsl { get; set; }
        int SslPort { get; set; }
        string SslCertificate { get; set; }
        string SslPassword { get; set; }
        string FileFolder { get; set; }
        string FileFolderFormatted { get; }
    }
}
