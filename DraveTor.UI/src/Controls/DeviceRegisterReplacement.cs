/*
 * Wizard step that shows the registration number, make and year of a device's vehicle and keeps
 * the wizard from moving on until the user ticks the replacement checkbox. OnLoad first disables
 * Next and then fills the labels from the device given to the constructor. After that, each
 * checkbox change sets Next to match the checked state. Exceptions in both handlers are logged,
 * not rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;

namespace DraveTor.UI.Controls
{
    public class DeviceRegisterReplacement : WizardStepControl
    {
        #region Fields

        private DraveTor.BusinessObjects.Device _device;

        private IContainer components;
        private LabelControl label1;
        private LabelControl label2;
        private LabelControl lblRegistration;
        private LabelControl lblMake;
        private LabelControl lblYear;
        private CheckEdit chkReplace;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBox2;
        private LabelControl labelControl2;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl labelControl6;

        private NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion Fields

        #region Constructors

        #region Initialization

        /// <summary>
        /// With this constructor _device stays null, so outside design mode OnLoad's label
        /// assignments throw; the exception is logged and Next stays disabled.
        /// </summary>
        public DeviceRegisterReplacement()
        {
            this.InitializeComponent();
        }

        public DeviceRegisterReplacement(DraveTor.BusinessObjects.Device Device)
        {
            this.InitializeComponent();
            _device = Device;
        }

        #endregion Initialization

        #endregion Constructors

        #region Event Handlers

        #region General

        private void chkReplace_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Next follows the box both ways, so unticking it disables Next again.
                this.SetNextButtonEnabled(this.chkReplace.Checked);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                // The designer builds the control without a device, so the labels are filled only
                // at run time.
                if (!this.DesignMode)
                {
                    this.SetNextButtonEnabled(false);

                    this.lblRegistration.Text = _device.RegistrationNumber;
                    this.lblMake.Text = _device.Make;
                    this.lblYear.Text = _device.Year;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            // Called outside the try, so the Load event still fires when filling the labels fails.
            base.OnLoad(e);
        }

        #endregion General

        #endregion Event Handlers

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so without this null check Dispose
            // would throw.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceRegisterReplacement));
            this.label1 = new LabelControl();
            this.label2 = new LabelControl();
            this.lblRegistration = new LabelControl();
            this.lblMake = new LabelControl();
            this.lblYear = new LabelControl();
            this.chkReplace = new CheckEdit();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBox2 = new PictureBox();
            this.labelControl4 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.labelControl2 = new LabelControl();
            ((ISupportInitialize)this.chkReplace.Properties).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Font = new Font("Microsoft Sans Serif", 14.25F);
            this.label1.Appearance.Options.UseFont = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Location = new Point(178, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(175, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "Replacement Device";
            // 
            // label2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 4);
            this.label2.Location = new Point(178, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(313, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "This vehicle's license/registration already exists on this computer:";
            // 
            // lblRegistration
            // 
            this.lblRegistration.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblRegistration.AutoSizeMode = LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblRegistration, 3);
            this.lblRegistration.Location = new Point(320, 75);
            this.lblRegistration.Name = "lblRegistration";
            this.lblRegistration.Size = new Size(216, 13);
            this.lblRegistration.TabIndex = 21;
            this.lblRegistration.Text = "Reg";
            // 
            // lblMake
            // 
            this.lblMake.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblMake.AutoSizeMode = LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblMake, 3);
            this.lblMake.Location = new Point(320, 102);
            this.lblMake.Name = "lblMake";
            this.lblMake.Size = new Size(216, 13);
            this.lblMake.TabIndex = 21;
            this.lblMake.Text = "Make";
            // 
            // lblYear
            // 
            this.lblYear.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblYear.AutoSizeMode = LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblYear, 3);
            this.lblYear.Location = new Point(320, 129);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new Size(216, 13);
            this.lblYear.TabIndex = 21;
            this.lblYear.Text = "Year";
            // 
            // chkReplace
            // 
            this.chkReplace.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.SetColumnSpan(this.chkReplace, 5);
            this.chkReplace.Location = new Point(178, 242);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Properties.Caption = "This is a replacement device.";
            this.chkReplace.Size = new Size(402, 19);
            this.chkReplace.TabIndex = 22;
            this.chkReplace.CheckedChanged += new EventHandler(this.chkReplace_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 142F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 34F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBox2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblYear, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMake, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblRegistration, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkReplace, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 1, 5);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 41F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            this.tableLayoutPanel1.Size = new Size(583, 314);
            this.tableLayoutPanel1.TabIndex = 35;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(0, 0);
            this.pictureBox2.Margin = new Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.tableLayoutPanel1.SetRowSpan(this.pictureBox2, 7);
            this.pictureBox2.Size = new Size(164, 314);
            this.pictureBox2.TabIndex = 17;
            this.pictureBox2.TabStop = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = AnchorStyles.Right;
            this.labelControl4.Location = new Point(213, 75);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(101, 13);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "License/Registration:";
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = AnchorStyles.Right;
            this.labelControl5.Location = new Point(288, 129);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(26, 13);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "Year:";
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = AnchorStyles.Right;
            this.labelControl6.Location = new Point(285, 102);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(29, 13);
            this.labelControl6.TabIndex = 6;
            this.labelControl6.Text = "Make:";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelControl2.Appearance.Font = new Font("Tahoma", 10F);
            this.labelControl2.Appearance.ForeColor = Color.Gold;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.labelControl2, 5);
            this.labelControl2.Location = new Point(178, 152);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(402, 84);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "You can only register a new device to an existing vehicle if it's a replacement device. By registering a new device, the lost device will be deregistered from this vehicle.";
            // 
            // DeviceRegisterReplacement
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DeviceRegisterReplacement";
            this.Size = new Size(583, 314);
            ((ISupportInitialize)this.chkReplace.Properties).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer
    }
}
