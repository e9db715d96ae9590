// Stand-in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm, written from DraveTor's callers.
// The wait form is an instance of the given form type, shown modeless over the parent form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            ShowInTaskbar = false;
        }

        public virtual void SetCaption(string caption)
        {
        }

        public virtual void SetDescription(string description)
        {
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        private readonly Form _parent;
        private readonly Type _waitFormType;
        private Form _form;
        private Form _closing;
        private Timer _closeTimer;

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            _parent = parentForm;
            _waitFormType = waitFormType;
        }

        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible => _form != null && !_form.IsDisposed && _form.Visible;

        public void ShowWaitForm()
        {
            StopTimer();
            _form = _closing ?? (Form)Activator.CreateInstance(_waitFormType);
            _closing = null;
            if (!_form.Visible)
            {
                _form.StartPosition = FormStartPosition.Manual;
                Rectangle area = _parent?.Bounds ?? Screen.PrimaryScreen.WorkingArea;
                _form.Location = new Point(area.Left + (area.Width - _form.Width) / 2, area.Top + (area.Height - _form.Height) / 2);
                _form.Show(_parent);
            }
        }

        public void SetWaitFormDescription(string description) => (_form as WaitForm)?.SetDescription(description);

        public void CloseWaitForm()
        {
            _closing = _form;
            _form = null;
            if (ClosingDelay <= 0)
            {
                CloseNow();
                return;
            }

            StopTimer();
            _closeTimer = new Timer { Interval = ClosingDelay };
            _closeTimer.Tick += (sender, e) => CloseNow();
            _closeTimer.Start();
        }

        private void CloseNow()
        {
            StopTimer();
            // Disposed, not closed: Mono ignores Close on a form that a modal dialog has disabled.
            _closing?.Dispose();
            _closing = null;
        }

        private void StopTimer()
        {
            _closeTimer?.Dispose();
            _closeTimer = null;
        }
    }
}
