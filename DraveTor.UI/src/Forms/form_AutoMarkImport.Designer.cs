namespace DraveTor.UI.Forms
{
    partial class form_AutoMarkImport
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // form_AutoMarkImport
            // 
            this.Name = "form_AutoMarkImport";
            this.Text = "Import Automark™ Rules From...";
            this.ResumeLayout(false);
        }
    }
}
