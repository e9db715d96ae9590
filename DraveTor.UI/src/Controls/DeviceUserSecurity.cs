using System.Linq;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Controls
{
    /// <summary>
    /// The owner's three security questions and answers, which prove who they are when the device
    /// password is forgotten. A question may be picked from the list or typed.
    /// </summary>
    public partial class DeviceUserSecurity : WizardStepControl
    {
        private static readonly object[] Questions =
        {
            "What was the name of your first pet?",
            "What is your mother's maiden name?",
            "In which town were you born?",
            "What was the name of your first school?",
            "What was the make of your first car?",
            "What is your favourite book?"
        };

        private User _user;

        public DeviceUserSecurity()
        {
            InitializeComponent();
            foreach (var question in new[] { cboQuestion1, cboQuestion2, cboQuestion3 })
            {
                question.Properties.Items.AddRange(Questions);
            }
        }

        /// <summary>
        /// The owner whose questions are edited; Validate writes them back.
        /// </summary>
        public User EditUser
        {
            get { return _user; }
            set
            {
                _user = value;
                cboQuestion1.Text = _user?.SecurityQuestion1;
                txtAnswer1.Text = _user?.SecurityAnswer1;
                cboQuestion2.Text = _user?.SecurityQuestion2;
                txtAnswer2.Text = _user?.SecurityAnswer2;
                cboQuestion3.Text = _user?.SecurityQuestion3;
                txtAnswer3.Text = _user?.SecurityAnswer3;
            }
        }

        /// <summary>
        /// Needs three different questions, each with an answer; false after telling the user.
        /// </summary>
        public new bool Validate()
        {
            string[] questions = new[] { cboQuestion1, cboQuestion2, cboQuestion3 }.Select(item => item.Text.Trim()).ToArray();
            string[] answers = new TextEdit[] { txtAnswer1, txtAnswer2, txtAnswer3 }.Select(item => item.Text.Trim()).ToArray();
            if (questions.Concat(answers).Any(item => item.Length == 0) || questions.Distinct().Count() < 3)
            {
                WinUtil.ShowWarningMessage(WinUtil.ParentForm(this), "Please choose three different questions and answer each of them.", "Security Questions...");
                return false;
            }

            _user.SecurityQuestion1 = questions[0];
            _user.SecurityAnswer1 = answers[0];
            _user.SecurityQuestion2 = questions[1];
            _user.SecurityAnswer2 = answers[1];
            _user.SecurityQuestion3 = questions[2];
            _user.SecurityAnswer3 = answers[2];
            return true;
        }
    }
}
