using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DraveTor.UI
{
    /// <summary>
    /// A message box that closes itself after a given time. It needs no owner, so it can be shown
    /// before any form exists.
    /// </summary>
    internal static class AutoClosingMessageBox
    {
        private const int WM_CLOSE = 0x0010;

        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        public static void Show(string Text, string Caption, int Timeout)
        {
            using (var timer = new Timer { Interval = Timeout })
            {
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    // Mono draws the box as a form of its own; Windows shows a native dialog, found
                    // by its class and caption.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == Caption);
                    if (box != null)
                    {
                        box.Close();
                    }
                    else
                    {
                        SendMessage(FindWindow("#32770", Caption), WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                    }
                };
                timer.Start();
                MessageBox.Show(Text, Caption);
            }
        }
    }
}
