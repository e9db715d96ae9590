namespace DraveTor.UI.Controls
{
    partial class RuleTags
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RuleTags
            // 
            this.AutoSize = true;
            this.Name = "RuleTags";
            this.Size = new System.Drawing.Size(250, 24);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RuleTags_Paint);
            this.ResumeLayout(false);
        }
    }
}
