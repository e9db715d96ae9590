using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Shows the Facebook share or like button for the region's Facebook page, through the
    /// Facebook SDK with the region's application id and API version.
    /// </summary>
    public partial class form_Facebook : XtraForm
    {
        public form_Facebook(EnumFacebookMode Mode)
        {
            InitializeComponent();

            Facebook facebook = Program.RegionData.Facebook;
            string button = Mode == EnumFacebookMode.Share
                ? "<div class=\"fb-share-button\" data-href=\"{2}\" data-layout=\"button\" data-size=\"large\"></div>"
                : "<div class=\"fb-like\" data-href=\"{2}\" data-layout=\"standard\" data-action=\"like\" data-size=\"large\" data-show-faces=\"true\"></div>";
            Text = Mode == EnumFacebookMode.Share ? "Share on Facebook..." : "Like us on Facebook...";
            webBrowser1.DocumentText = string.Format("<html><body><div id=\"fb-root\"></div>" +
                "<script async defer crossorigin=\"anonymous\" src=\"https://connect.facebook.net/en_US/sdk.js#xfbml=1&version={0}&appId={1}\"></script>" +
                button + "</body></html>", facebook.ApiVersion, facebook.ApplicationId, facebook.FacebookUrl);
        }
    }
}
