namespace DraveTor.UI.Forms
{
	partial class form_AdvanceReports
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ImageList imageList1;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(form_AdvanceReports));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "ByDate.png");
			this.imageList1.Images.SetKeyName(1, "Cost.png");
			this.imageList1.Images.SetKeyName(2, "Custom.png");
			this.imageList1.Images.SetKeyName(3, "Custom1.png");
			this.imageList1.Images.SetKeyName(4, "Detail.png");
			this.imageList1.Images.SetKeyName(5, "Idle.png");
			this.imageList1.Images.SetKeyName(6, "Period.png");
			this.imageList1.Images.SetKeyName(7, "Report.png");
			this.imageList1.Images.SetKeyName(8, "Summary.png");
			this.imageList1.Images.SetKeyName(9, "Trip.png");
			this.imageList1.Images.SetKeyName(10, "Vehicle.png");
			// 
			// form_AdvanceReports
			// 
			this.ClientSize = new System.Drawing.Size(794, 570);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 598);
			this.Name = "AdvanceReports";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reports";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
