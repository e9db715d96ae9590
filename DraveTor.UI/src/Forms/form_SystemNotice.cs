using DevExpress.XtraEditors;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// A server notice in plain text. It returns OK only when the user dismisses it for good
    /// (the caller then records the dismissal); Close returns Cancel.
    /// </summary>
    public partial class form_SystemNotice : XtraForm
    {
        public form_SystemNotice(string Title, string Message, bool CanDismiss)
        {
            InitializeComponent();
            Text = Title;
            memMessage.Text = Message;
            btnDismiss.Visible = CanDismiss;
        }
    }
}
