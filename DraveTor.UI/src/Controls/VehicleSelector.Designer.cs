namespace DraveTor.UI.Controls
{
    partial class VehicleSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.smartGrid1 = new DraveTor.Windows.Forms.SmartGrid();
            this.SuspendLayout();
            // 
            // smartGrid1
            // 
            this.smartGrid1.AllowCheckBoxRowSelect = false;
            this.smartGrid1.AllowDefaultSelection = true;
            this.smartGrid1.AllowExport = false;
            this.smartGrid1.AllowGroupPanel = true;
            this.smartGrid1.AllowImport = false;
            this.smartGrid1.AllowMultiSelect = false;
            this.smartGrid1.AllowRemoveColumns = true;
            this.smartGrid1.AllowSearch = false;
            this.smartGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smartGrid1.EnableSelector = true;
            this.smartGrid1.Location = new System.Drawing.Point(0, 0);
            this.smartGrid1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.smartGrid1.Name = "smartGrid1";
            this.smartGrid1.PrependNewRow = false;
            this.smartGrid1.RowHeight = -1;
            this.smartGrid1.SelectorColour = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.smartGrid1.ShowGroupPanel = false;
            this.smartGrid1.ShowSelectionButtons = false;
            this.smartGrid1.Size = new System.Drawing.Size(589, 521);
            this.smartGrid1.SmartGridViewType = global::EnumSmartGridViewType.TileView;
            this.smartGrid1.TabIndex = 0;
            this.smartGrid1.CellDataBinding += new DraveTor.Windows.Forms.CellDataBindingHandler(this.smartGrid1_CellDataBinding);
            this.smartGrid1.ObjectSelected += new DraveTor.Windows.Forms.ObjectSelectedHandler(this.smartGrid1_ObjectSelected);
            // 
            // VehicleSelector
            // 
            this.Controls.Add(this.smartGrid1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "VehicleSelector";
            this.Size = new System.Drawing.Size(589, 521);
            this.ResumeLayout(false);

        }

        #endregion

        private Windows.Forms.SmartGrid smartGrid1;
    }
}
