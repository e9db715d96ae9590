using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Product name, version, the regional company and its website.
    /// </summary>
    public partial class form_About : XtraForm
    {
        public form_About()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
            lblCompany.Text = Program.RegionData?.CompanyName;
            btnWebsite.Text = Program.RegionData?.WebsiteUrl;
        }

        private void btnWebsite_Click(object sender, EventArgs e)
        {
            try
            {
                WinUtil.OpenUrl(string.Format("http://{0}", Program.RegionData.WebsiteUrl));
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Opening Website...");
            }
        }
    }
}
