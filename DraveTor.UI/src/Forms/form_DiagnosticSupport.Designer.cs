namespace DraveTor.UI.Forms
{
    partial class form_DiagnosticSupport
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // form_DiagnosticSupport
            // 
            this.Name = "form_DiagnosticSupport";
            this.Text = "Diagnostic Support...";
            this.ResumeLayout(false);
        }
    }
}
