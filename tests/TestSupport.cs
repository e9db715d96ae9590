using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DraveTor.BusinessObjects;

namespace DraveTor.Tests
{
    /// <summary>
    /// What the test classes share: a data folder as the program's start makes it, and a message pump.
    /// </summary>
    internal static class TestSupport
    {
        /// <summary>Every shipped .json and .txt template, by the name the data folder gives it (without its underscore).</summary>
        internal static string[] AllTemplates => Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "_*.*")
            .Where(file => file.EndsWith(".json") || file.EndsWith(".txt")).Select(file => Path.GetFileName(file).Substring(1)).ToArray();

        /// <summary>
        /// Makes Folder with the given shipped templates and a copy of blank.s3db as llb.s3db, opens that database and brings
        /// it to the current structure; Ready runs once the settings can be read, as at the program's start.
        /// </summary>
        internal static void NewDataFolder(string Folder, string[] Templates = null, Action Ready = null)
        {
            Directory.CreateDirectory(Folder);
            foreach (string name in Templates ?? new string[0])
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_" + name), Folder + name);
            }
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "blank.s3db"), Folder + "llb.s3db");
            DataHandler.Initialise(Folder);
            DbStructure.CheckFields(null, null, null, Ready ?? (() => { }));
        }

        /// <summary>Handles the window messages for the given time, as the program's message loop does.</summary>
        internal static void Pump(int Milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < Milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
