namespace DraveTor.UI.Forms
{
    partial class form_VehicleSelect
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
            this.vehicleSelector1 = new DraveTor.UI.Controls.VehicleSelector();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vehicleSelector1
            // 
            this.vehicleSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vehicleSelector1.Location = new System.Drawing.Point(3, 3);
            this.vehicleSelector1.Name = "vehicleSelector1";
            this.vehicleSelector1.Size = new System.Drawing.Size(578, 418);
            this.vehicleSelector1.TabIndex = 0;
            this.vehicleSelector1.VehicleSelected += new DraveTor.UI.Controls.VehicleSelectedHandler(this.vehicleSelector1_VehicleSelected);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 421);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(578, 27);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(503, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "&Cancel";
            // 
            // form_VehicleSelect
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 451);
            this.Controls.Add(this.vehicleSelector1);
            this.Controls.Add(this.panel1);
            this.Name = "form_VehicleSelect";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a Vehicle...";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DraveTor.UI.Controls.VehicleSelector vehicleSelector1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
