namespace DraveTor.UI.Forms
{
    partial class form_PrivateTagImport
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // form_PrivateTagImport
            // 
            this.Name = "form_PrivateTagImport";
            this.Text = "Import Personal Location Names From...";
            this.ResumeLayout(false);
        }
    }
}
