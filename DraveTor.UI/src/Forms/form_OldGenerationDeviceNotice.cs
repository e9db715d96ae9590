using DevExpress.XtraEditors;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Tells the user that the stick is of the older generation, with the text of the
    /// oldGenerationDeviceNotificationTemplate.txt notice (read by the main form).
    /// </summary>
    public partial class form_OldGenerationDeviceNotice : XtraForm
    {
        public form_OldGenerationDeviceNotice()
        {
            InitializeComponent();
            memNotice.Text = Program.MainForm?.OldGenerationDeviceNoticeTemplate;
        }
    }
}
