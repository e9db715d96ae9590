using System;
using System.Windows.Forms;

namespace DraveTor.Updater
{
    static class Program
    {
        /// <summary>
        /// The start-up arguments other than /ApplicationPath, handed on to DraveTor.UI.exe when
        /// it is started again.
        /// </summary>
        public static string Arguments { get; set; }

        /// <summary>
        /// /ApplicationPath:"…" names the folder of DraveTor.UI.exe. form_Updater ends it with \",
        /// which arrives as a literal quote, so quotes are trimmed off the path.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            const string applicationPathArg = "/ApplicationPath:";
            string applicationPath = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith(applicationPathArg, StringComparison.OrdinalIgnoreCase))
                {
                    applicationPath = arg.Substring(applicationPathArg.Length).Trim('"');
                }
                else
                {
                    Arguments += arg + " ";
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateForm(applicationPath));
        }
    }
}
