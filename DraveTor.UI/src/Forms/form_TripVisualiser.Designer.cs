namespace DraveTor.UI.Forms
{
    partial class form_TripVisualiser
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
            this.Map = new GMap.NET.WindowsForms.GMapControl();
            this.smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            this.SuspendLayout();
            // 
            // Map
            // 
            this.Map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Map.Name = "Map";
            this.Map.MaxZoom = 17;
            this.Map.MinZoom = 2;
            this.Map.RoutesEnabled = true;
            this.Map.Size = new System.Drawing.Size(600, 600);
            this.Map.TabIndex = 0;
            // 
            // smartGrid1
            // 
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.AllowExport = false;
            this.smartGrid1.AllowGroupPanel = false;
            this.smartGrid1.AllowImport = false;
            this.smartGrid1.AllowMultiSelect = false;
            this.smartGrid1.AllowSearch = false;
            this.smartGrid1.Dock = System.Windows.Forms.DockStyle.Left;
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.Size = new System.Drawing.Size(300, 600);
            this.smartGrid1.ObjectSelected += new DraveTor.Windows.Forms.ObjectSelectedHandler(this.smartGrid1_ObjectSelected);
            this.smartGrid1.TabIndex = 1;
            // 
            // form_TripVisualiser
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.Map);
            this.Controls.Add(this.smartGrid1);
            this.Name = "form_TripVisualiser";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Text = "Trip Visualiser";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GMap.NET.WindowsForms.GMapControl Map;
        private DraveTor.Windows.Forms.SmartGrid smartGrid1;
    }
}
