using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// The owner's details. A new owner whose email matches a stored owner becomes that owner, so
    /// a second vehicle is registered to the same user.
    /// </summary>
    public partial class DeviceRegisterUser : WizardStepControl
    {
        private User _user;
        private readonly bool _readOnly;
        private readonly List<PurchaseData> _purchaseData = PurchaseData.GetPurchaseData();

        /// <summary>
        /// HasPassword shows that the stick was registered before. A replacement keeps the stored
        /// owner unchanged, so the details are then only shown, as they are when ReadOnly.
        /// </summary>
        public DeviceRegisterUser(bool HasPassword, bool Replacement, bool ReadOnly)
        {
            InitializeComponent();
            lblNote.Visible = HasPassword;
            cboCountry.Properties.Items.AddRange(RegionalData.Instance.RegionData.Select(item => item.RegionName).Distinct().ToArray());
            lkpPurchased.Properties.DataSource = _purchaseData;
            _readOnly = Replacement || ReadOnly;
            if (_readOnly)
            {
                foreach (var properties in new DevExpress.XtraEditors.Repository.RepositoryItem[] { txtName.Properties, txtSurname.Properties, txtEmail.Properties,
                    cboCountry.Properties, txtProvince.Properties, dteDateOfBirth.Properties, lkpPurchased.Properties, chkAllowMarketing.Properties })
                {
                    properties.ReadOnly = true;
                }
            }
            EditUser = null;
        }

        /// <summary>
        /// The owner being edited; null fills in a new owner. Validate writes the fields back.
        /// </summary>
        public User EditUser
        {
            get { return _user; }
            set
            {
                _user = value;
                txtName.Text = _user?.Name;
                txtSurname.Text = _user?.Surname;
                txtEmail.Text = _user?.Email;
                cboCountry.Text = _user?.Country ?? Program.RegionData?.RegionName;
                txtProvince.Text = _user?.Province;
                dteDateOfBirth.EditValue = _user == null || _user.DateOfBirth == DateTime.MinValue ? null : (object)_user.DateOfBirth;
                lkpPurchased.EditValue = _purchaseData.FirstOrDefault(item => item.ID == (_user?.Purchased ?? 0));
                chkAllowMarketing.Checked = _user?.AllowMarketing ?? false;
            }
        }

        /// <summary>
        /// Checks the fields and writes them into EditUser; false after telling the user what is
        /// missing.
        /// </summary>
        public new bool Validate()
        {
            if (_readOnly)
            {
                return true;
            }

            string email = txtEmail.Text.Trim();
            string message = null;
            if (txtName.Text.Trim().Length == 0 || txtSurname.Text.Trim().Length == 0)
            {
                message = "Please enter your name and surname.";
            }
            else if (!IsEmail(email))
            {
                message = "Please enter a valid email address.";
            }
            else if (cboCountry.Text.Trim().Length == 0)
            {
                message = "Please choose your country.";
            }
            else if ((lkpPurchased.EditValue as PurchaseData)?.ID > 0 != true)
            {
                message = "Please choose where you bought the device.";
            }

            if (message != null)
            {
                WinUtil.ShowWarningMessage(WinUtil.ParentForm(this), message, "Your Details...");
                return false;
            }

            if (_user == null || _user.UserId == 0)
            {
                _user = User.GetUsers().FirstOrDefault(item => !item.IsDeleted && email.Equals(item.Email?.Trim(), StringComparison.OrdinalIgnoreCase)) ?? _user ?? new User();
            }
            _user.Name = txtName.Text.Trim();
            _user.Surname = txtSurname.Text.Trim();
            _user.Email = email;
            _user.Country = cboCountry.Text.Trim();
            _user.Province = txtProvince.Text.Trim();
            _user.DateOfBirth = dteDateOfBirth.DateTime;
            _user.Purchased = ((PurchaseData)lkpPurchased.EditValue).ID;
            _user.AllowMarketing = chkAllowMarketing.Checked;
            return true;
        }

        internal static bool IsEmail(string Email)
        {
            try
            {
                return new MailAddress(Email).Address == Email;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
            {
                return false;
            }
        }
    }
}
