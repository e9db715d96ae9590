namespace DraveTor.UI.Forms
{
    /// <summary>
    /// A server notice in HTML: form_SystemNotice with a browser in place of the text box.
    /// </summary>
    public partial class form_MessageHtml : form_SystemNotice
    {
        public form_MessageHtml(string Title, string Html, bool CanDismiss)
            : base(Title, null, CanDismiss)
        {
            InitializeComponent();
            webBrowser1.DocumentText = Html;
        }
    }
}
