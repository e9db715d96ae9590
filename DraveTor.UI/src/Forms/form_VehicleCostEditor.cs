using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Geometrics;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
    /// <summary>
    /// Captures the current vehicle's costs (date, fuel or other, description, value, volume and
    /// attachments through form_Attachments) or its mileage rates (a rate per distance unit from
    /// a date on), saving each one as it is saved or deleted. Dates are entered in the cost's own
    /// time zone and volumes in litres or gallons; both are stored as UTC and litres.
    /// </summary>
    public partial class form_VehicleCostEditor : XtraForm
    {
        private const int FUEL = 1;
        private const int OTHER = 2;

        private readonly EnumVehicleCostTypes _costType;
        private Expenses _expense;

        public form_VehicleCostEditor(EnumVehicleCostTypes CostType)
        {
            InitializeComponent();
            _costType = CostType;
            cmbItemType.Properties.Items.AddRange(new object[] { "Fuel", "Other" });
            lblValue.Text = CostType == EnumVehicleCostTypes.Mileage
                ? string.Format("Rate ({0} per {1}):", Geometry.CurrencySymbol, Geometry.DistanceSymbol)
                : string.Format("Value ({0}):", Geometry.CurrencySymbol);
            lblVolume.Text = string.Format("Volume ({0}):", Geometry.UseGallons ? "gal." : "L");

            if (CostType == EnumVehicleCostTypes.Mileage)
            {
                Text = "Mileage Rates...";
                spnValue.Properties.Mask.EditMask = "n" + Program.UserSettings.MileageCostDecimalDigits;
                lblItemType.Visible = cmbItemType.Visible = lblVolume.Visible = spnVolume.Visible = btnAttachments.Visible = false;
                CostManager.BindVehicleMileageCostSmartGrid(smartGrid1, Program.UserSettings.IncludeTimeZone);
                smartGrid1.DataSource = Expenses.GetVehicleMileageCost(Program.Device.DeviceId);
            }
            else
            {
                CostManager.BindVehicleCostSmartGrid(smartGrid1, Program.UserSettings.IncludeTimeZone);
                smartGrid1.DataSource = Expenses.GetVehicleCost(Program.Device.DeviceId);
            }
            ShowExpense(null);
        }

        /// <summary>
        /// Puts the cost in the editor; null starts a new one dated now, in the time zone the
        /// vehicle was in then.
        /// </summary>
        private void ShowExpense(Expenses Expense)
        {
            if (Expense == null)
            {
                Expense = new Expenses
                {
                    DeviceId = Program.Device.DeviceId,
                    UserId = Program.Device.UserId,
                    TypeId = _costType == EnumVehicleCostTypes.Mileage ? (int)Expenses.EnumExpenseType.Mileage : 2,
                    ItemTypeId = FUEL,
                    DateIncurred = DateTime.UtcNow
                };
                Expenses.UpdateTimeZoneGlobalisation(Expense);
            }
            _expense = Expense;
            dteDate.EditValue = Expense.DateTimeIncurredLocal;
            cmbItemType.SelectedIndex = Expense.ItemTypeId == FUEL ? 0 : 1;
            txtDescription.Text = Expense.Description;
            spnValue.Value = (decimal)Expense.Value;
            spnVolume.Value = (decimal)(Geometry.UseGallons ? Expense.Volume / Geometrics.Constants.GALLON_2_LITRES_RATIO : Expense.Volume);
            btnDelete.Enabled = !Expense.IsNew;
            RefreshAttachmentsButton();
        }

        private void RefreshAttachmentsButton()
        {
            btnAttachments.Text = string.Format("&Attachments ({0})", _expense.Attachments.Count);
        }

        private void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
        {
            if (smartGrid1.GetSelectedRows().FirstOrDefault() is Expenses expense)
            {
                ShowExpense(expense);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            smartGrid1.ClearSelection();
            ShowExpense(null);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (dteDate.EditValue == null || spnValue.Value <= 0)
                {
                    WinUtil.ShowErrorMessage(this, "Please provide the date and a value above 0.", "Cost Validation Error...");
                    return;
                }

                _expense.DateIncurred = _expense.DateIncurredTimeZone.GetUtcDateTime(dteDate.DateTime);
                _expense.ItemTypeId = cmbItemType.SelectedIndex == 0 ? FUEL : OTHER;
                _expense.Description = txtDescription.Text.Trim();
                _expense.Value = (float)spnValue.Value;
                _expense.Volume = (float)(Geometry.UseGallons ? (double)spnVolume.Value * Geometrics.Constants.GALLON_2_LITRES_RATIO : (double)spnVolume.Value);

                bool isNew = _expense.IsNew;
                if (_expense.Save())
                {
                    if (isNew)
                        smartGrid1.AddRow(_expense);
                    else
                        smartGrid1.RefreshRow(_expense);
                    smartGrid1.SelectRow(_expense);
                    btnDelete.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Saving Cost...");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (WinUtil.ShowQuestionMessage(this, "Are you sure you want to delete this cost?", "Confirm Delete...") == DialogResult.Yes && _expense.Delete())
                {
                    smartGrid1.RemoveRow(_expense);
                    ShowExpense(null);
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Error Deleting Cost...");
            }
        }

        /// <summary>
        /// Edits the cost's attachments, at most MAX_UPLOAD_FILE_COUNT of MAX_UPLOAD_FILE_SIZE
        /// bytes each. A saved cost keeps the changes at once; a new one with its first save.
        /// </summary>
        private void btnAttachments_Click(object sender, EventArgs e)
        {
            try
            {
                var form = new form_Attachments(_expense.Attachments);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    List<ExpenseAttachment> attachments = form.ExpenseAttachments.ToList();
                    if (attachments.Count > Constants.MAX_UPLOAD_FILE_COUNT || attachments.Any(item => item.Content.Length > Constants.MAX_UPLOAD_FILE_SIZE))
                    {
                        WinUtil.ShowErrorMessage(this, string.Format("A cost can have at most {0} attachments of {1} MB each.", Constants.MAX_UPLOAD_FILE_COUNT, Constants.MAX_UPLOAD_FILE_SIZE / 1048576), "Attachment Error...");
                        return;
                    }

                    foreach (ExpenseAttachment removed in _expense.Attachments.Except(attachments).Where(item => item.AttachmentId > 0))
                        removed.Delete();
                    _expense.Attachments.Clear();
                    _expense.Attachments.AddRange(attachments);
                    if (!_expense.IsNew)
                    {
                        _expense.Save();
                        smartGrid1.RefreshRow(_expense);
                    }
                    RefreshAttachmentsButton();
                }
            }
            catch (Exception ex)
            {
                WinUtil.ShowErrorMessage(this, ex, "Attachment Error...");
            }
        }
    }
}
