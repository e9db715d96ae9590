namespace DraveTor.UI.Controls
{
    partial class RuleRow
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
            this.components = new System.ComponentModel.Container();
            this.picExpand = new System.Windows.Forms.PictureBox();
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAsDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picReverse = new System.Windows.Forms.PictureBox();
            this.ruleTags1 = new DraveTor.UI.Controls.RuleTags();
            ((System.ComponentModel.ISupportInitialize)(this.picExpand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReverse)).BeginInit();
            this.SuspendLayout();
            // 
            // picExpand
            // 
            this.picExpand.Location = new System.Drawing.Point(5, 6);
            this.picExpand.Name = "picExpand";
            this.picExpand.Size = new System.Drawing.Size(11, 11);
            this.picExpand.TabIndex = 0;
            this.picExpand.TabStop = false;
            this.picExpand.Click += new System.EventHandler(this.picExpand_Click);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(50, 7);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(35, 13);
            this.lblFrom.TabIndex = 1;
            this.lblFrom.Text = "label1";
            this.lblFrom.Click += new System.EventHandler(this.lblFrom_Click);
            this.lblFrom.DoubleClick += new System.EventHandler(this.lblFrom_DoubleClick);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(250, 7);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(35, 13);
            this.lblTo.TabIndex = 1;
            this.lblTo.Text = "label1";
            this.lblTo.Click += new System.EventHandler(this.lblTo_Click);
            this.lblTo.DoubleClick += new System.EventHandler(this.lblTo_DoubleClick);
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(26, 3);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(18, 18);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            this.picIcon.DoubleClick += new System.EventHandler(this.picIcon_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.setAsDefaultToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(148, 92);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // setAsDefaultToolStripMenuItem
            // 
            this.setAsDefaultToolStripMenuItem.Name = "setAsDefaultToolStripMenuItem";
            this.setAsDefaultToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.setAsDefaultToolStripMenuItem.Text = "Set As Default";
            this.setAsDefaultToolStripMenuItem.Click += new System.EventHandler(this.setAsDefaultToolStripMenuItem_Click);
            // 
            // picReverse
            // 
            this.picReverse.Location = new System.Drawing.Point(476, 3);
            this.picReverse.Name = "picReverse";
            this.picReverse.Size = new System.Drawing.Size(18, 18);
            this.picReverse.TabIndex = 6;
            this.picReverse.TabStop = false;
            // 
            // ruleTags1
            // 
            this.ruleTags1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ruleTags1.AutoSize = true;
            this.ruleTags1.Location = new System.Drawing.Point(26, 27);
            this.ruleTags1.Name = "ruleTags1";
            this.ruleTags1.RuleId = 0;
            this.ruleTags1.ruleTags = null;
            this.ruleTags1.SelectedTag = null;
            this.ruleTags1.Size = new System.Drawing.Size(474, 0);
            this.ruleTags1.TabIndex = 3;
            this.ruleTags1.Visible = false;
            this.ruleTags1.ItemDoubleClicked += new System.EventHandler(this.ruleTags1_ItemDoubleClicked);
            // 
            // RuleRow
            // 
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.picReverse);
            this.Controls.Add(this.ruleTags1);
            this.Controls.Add(this.lblTo);
            this.Controls.Add(this.lblFrom);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.picExpand);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(500, 24);
            this.Name = "RuleRow";
            this.Size = new System.Drawing.Size(500, 24);
            this.Load += new System.EventHandler(this.RuleRow_Load);
            this.Click += new System.EventHandler(this.RuleRow_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RuleRow_Paint);
            this.DoubleClick += new System.EventHandler(this.RuleRow_DoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RuleRow_MouseDown);
            this.MouseEnter += new System.EventHandler(this.RuleRow_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.RuleRow_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RuleRow_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picExpand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picReverse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picExpand;
        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.LabelControl lblTo;
        private System.Windows.Forms.PictureBox picIcon;
        private RuleTags ruleTags1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.PictureBox picReverse;
        private System.Windows.Forms.ToolStripMenuItem setAsDefaultToolStripMenuItem;
    }
}
