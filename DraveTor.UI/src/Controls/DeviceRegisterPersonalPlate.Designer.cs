namespace DraveTor.UI.Controls
{
    partial class DeviceRegisterPersonalPlate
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
            this.picSide = new System.Windows.Forms.PictureBox();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblIntro = new DevExpress.XtraEditors.LabelControl();
            this.lblVehicle = new DevExpress.XtraEditors.LabelControl();
            this.lblText = new DevExpress.XtraEditors.LabelControl();
            this.chkMoved = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoved.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // picSide
            // 
            this.picSide.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSide.Image = global::DraveTor.UI.Properties.Resources.LLB_car2;
            this.picSide.Name = "picSide";
            this.picSide.Size = new System.Drawing.Size(164, 322);
            this.picSide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSide.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(178, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Personal Plate";
            // 
            // lblIntro
            // 
            this.lblIntro.Location = new System.Drawing.Point(178, 44);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Text = "This device is already registered on this computer to:";
            // 
            // lblVehicle
            // 
            this.lblVehicle.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblVehicle.Appearance.Options.UseFont = true;
            this.lblVehicle.Location = new System.Drawing.Point(178, 70);
            this.lblVehicle.Name = "lblVehicle";
            this.lblVehicle.Text = "Reg";
            // 
            // lblText
            // 
            this.lblText.Appearance.Options.UseTextOptions = true;
            this.lblText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblText.Location = new System.Drawing.Point(178, 104);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(430, 150);
            this.lblText.Text = "If this personal plate has moved to a new vehicle, the record of the old vehicle is closed (its trips are kept) " +
                "and the new vehicle is registered under the same plate with this device.";
            // 
            // chkMoved
            // 
            this.chkMoved.Location = new System.Drawing.Point(178, 270);
            this.chkMoved.Name = "chkMoved";
            this.chkMoved.Properties.Caption = "The personal plate has moved to a new vehicle.";
            this.chkMoved.Size = new System.Drawing.Size(430, 19);
            this.chkMoved.TabIndex = 0;
            this.chkMoved.CheckedChanged += new System.EventHandler(this.chkMoved_CheckedChanged);
            // 
            // DeviceRegisterPersonalPlate
            // 
            this.Controls.Add(this.chkMoved);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblVehicle);
            this.Controls.Add(this.lblIntro);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picSide);
            this.Name = "DeviceRegisterPersonalPlate";
            this.Size = new System.Drawing.Size(625, 322);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoved.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picSide;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblIntro;
        private DevExpress.XtraEditors.LabelControl lblVehicle;
        private DevExpress.XtraEditors.LabelControl lblText;
        private DevExpress.XtraEditors.CheckEdit chkMoved;
    }
}
