using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Lists the versions newer than this one with their release notes. Download returns Yes.
    /// </summary>
    public partial class form_UpdaterDownloadDetails : XtraForm
    {
        public form_UpdaterDownloadDetails(Updates Updates)
        {
            InitializeComponent();

            // A product version may carry build metadata after a '+'.
            var appVersion = new Version(Application.ProductVersion.Split('+')[0]);
            var details = new StringBuilder();
            foreach (Update update in Updates.Update.Where(item => new Version(item.Version) > appVersion))
            {
                details.AppendLine("Version " + update.Version);
                foreach (ReleaseNote note in update.ReleaseNotes ?? new ReleaseNote[0])
                {
                    details.AppendLine("  " + note.Title);
                    details.AppendLine("    " + note.Content);
                }
                details.AppendLine();
            }
            memDetails.Text = details.ToString();
        }
    }
}
