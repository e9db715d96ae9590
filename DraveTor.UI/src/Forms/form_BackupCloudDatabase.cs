using DevExpress.XtraEditors;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Reports a successful local backup and offers a cloud backup as well; Yes asks for it.
    /// </summary>
    public partial class form_BackupCloudDatabase : XtraForm
    {
        public form_BackupCloudDatabase(string Message, string Caption)
        {
            InitializeComponent();
            Text = Caption;
            lblMessage.Text = Message;
        }
    }
}
