/*
 * Gathers static helpers for a WinForms desktop program: per-user Internet Explorer emulation
 * values and installer entries in the registry, a data folder and a TEMP folder under the common
 * application data folder, folder copying and zipping, access rules, a progress bar, message
 * dialogs, Windows version detection and opening URLs. The data folder, the TEMP folder and the
 * Windows version are each computed once and cached in static fields. The folder helpers build on
 * each other: GetTempFolder uses GetApplicationPath, the random file and folder helpers use
 * GetTempFolder, and CompressFolder uses those together with CopyFolder. The install helpers share
 * one key layout under HKEY_LOCAL_MACHINE\Software, which InstallRegistrySettings writes,
 * GetRegistrySetting and DisplayRegistrySettings read, and UninstallRegistrySettings removes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Configuration.Install;
using System.Security.Permissions;
using DraveTor.Windows.Forms;
using DraveTor.Utilities;

namespace DraveTor.Windows.Forms
{
    /// <summary>
    /// Every member is static. Nothing in this class resets the three cache fields, so the first
    /// computed path or version is kept for the life of the process.
    /// </summary>
    public static class WinUtil
    {
        /// <summary>
        /// These are value names under HKLM\Software\ManufacturerName\ApplicationName.
        /// InstallRegistrySettings writes all five and DisplayRegistrySettings reads them back.
        /// </summary>
        public const string APPLICATION_VERSION_KEYNAME = "ProductVersion";
        public const string APPLICATION_INSTALL_FOLDER_KEYNAME = "InstallLocation";

        public const string APPLICATION_DISPLAY_NAME_KEYNAME = "DisplayName";
        public const string APPLICATION_PUBLISHER_KEYNAME = "Publisher";
        public const string APPLICATION_UNINSTALL_STRING_KEYNAME = "UninstallString";

        static WinUtil()
        {
        }

        /// <summary>
        /// This is the per-user key in which each executable name gets a DWORD value.
        /// SetInternetExplorerEmulationLevel writes that value and
        /// RemoveInternetExplorerEmulationLevel deletes it.
        /// </summary>
        private const string FEATURE_BROWSER_EMULATION_REG_KEY =
            @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
        //The value of this key determines the installed version of Internet Explorer.
        private const string INTERNET_EXPLORER_REG_KEY = @"Software\Microsoft\Internet Explorer";

        //https://msdn.microsoft.com/en-us/library/bg5b64aa.aspx
        //https://msdn.microsoft.com/en-us/library/ee330730.aspx#browser_emulation
        public static void SetInternetExplorerEmulationLevel(string RuntimeExecutableName)
        {
            // The key is opened writable under HKEY_CURRENT_USER, so no machine-wide rights are
            // needed. When the key is missing, it is created with read/write access to its
            // subtree.
            RegistryKey featureControlKey = Registry.CurrentUser.OpenSubKey(FEATURE_BROWSER_EMULATION_REG_KEY, true);
            if (featureControlKey == null)
                featureControlKey = Registry.CurrentUser.CreateSubKey(FEATURE_BROWSER_EMULATION_REG_KEY,
                    RegistryKeyPermissionCheck.ReadWriteSubTree);

            // The DWORD stored is the scaled number from GetInternetExplorerBrowserVersion, not
            // the raw major version.
            int emulationMode = WinUtil.GetInternetExplorerBrowserVersion();

            // The value name is the executable name exactly as passed, for example "Tool.exe". An
            // existing value under that name is overwritten.
            featureControlKey.SetValue(
                RuntimeExecutableName,
                emulationMode,
                RegistryValueKind.DWord);

            featureControlKey.Dispose();
        }


        /// <summary>
        /// Reads the installed version from machine-wide registry values and turns the highest
        /// major version found into the number that gets stored for emulation.
        /// </summary>
        public static int GetInternetExplorerBrowserVersion()
        {
            // 7 is the floor: if no value parses, or none is higher, the result falls into the
            // 7000 branch below.
            int maxVersion = 7;

            try
            {
                var versionValueNames = new List<string>()
                {
                    "svcVersion",
                    "svcUpdateVersion",
                    "Version",
                    "W2kVersion"
                };

                // Each of the four value names is tried in turn. A missing value comes back null,
                // Convert.ToString turns it into an empty string, and TryParse then fails, so that
                // name is skipped.
                versionValueNames.ForEach(
                    valueName =>
                    {
                        Version version;
                        // Only the Major part counts, so "11.0.9600.1" contributes 11.
                        if (Version.TryParse(Convert.ToString(Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + INTERNET_EXPLORER_REG_KEY, valueName, null)), out version))
                            maxVersion = Math.Max(version.Major, maxVersion);
                    });
            }
            catch
            {
                //Intentionally do nothing
            }

            // Worked numbers: major 11 gives 11 * 1001 = 11011, major 10 gives 10010, major 9
            // gives 9 * 1111 = 9999, major 8 gives 8888, and 7 or lower gives 7000.
            if (maxVersion > 9)
                maxVersion *= 1001;
            else if (maxVersion > 7)
                maxVersion *= 1111;
            else
                maxVersion = 7000;
            return maxVersion;
        }


        /// <summary>
        /// Undoes SetInternetExplorerEmulationLevel for one executable name.
        /// </summary>
        public static void RemoveInternetExplorerEmulationLevel(string RuntimeExecutableName)
        {
            using (RegistryKey featureControlKey = Registry.CurrentUser.OpenSubKey(FEATURE_BROWSER_EMULATION_REG_KEY, true))
            {
                // If the key was never created, there is nothing to remove and the call returns
                // quietly.
                if (featureControlKey == null)
                    return;
                // Passing false means a missing value for this name is not treated as an error.
                featureControlKey.DeleteValue(RuntimeExecutableName, false);
            }
        }

        /// <summary>
        /// Cache for GetApplicationPath; it stays empty until the first call.
        /// </summary>
        private static string _applicationPath;
        /// <summary>
        /// Builds a folder named after the entry assembly's file, placed under the common
        /// application data folder, and creates it if needed. Worked example: an entry assembly at
        /// C:\Apps\Tool.exe gives the name "Tool", so the result is the CommonApplicationData
        /// folder joined with "Tool".
        /// </summary>
        public static string GetApplicationPath()
        {
            if (string.IsNullOrEmpty(WinUtil._applicationPath))
            {
                string fileName = System.Reflection.Assembly.GetEntryAssembly().Location;
                // The path is split on the backslash only, and everything after the last one is
                // taken as the file name.
                string directoryName = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
                // Only the text after the last dot is removed, so "My.Tool.exe" becomes "My.Tool".
                // TrimEnd then drops any trailing dots, and a name without a dot is kept whole.
                if (directoryName.Contains("."))
                    directoryName = directoryName.Substring(0, directoryName.LastIndexOf(".")).TrimEnd(new Char[] { '.' });

                string programDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), directoryName);

                // CreateDirectory does nothing when the folder already exists, so later runs reuse
                // the same folder.
                System.IO.Directory.CreateDirectory(programDataFolder);

                WinUtil._applicationPath = programDataFolder;
            }

            return WinUtil._applicationPath;
        }
        /// <summary>
        /// This function returns a filename that is unique, and in the TEMP folder.
        /// </summary>
        public static string GetRandomFileName()
        {
            // Passing null makes the overload below fall back to GetTempFolder.
            return GetRandomFileName(null);
        }
        /// <summary>
        /// This function returns a filename that is unique.
        /// </summary>
        public static string GetRandomFileName(string DirectoryName)
        {
            // A new GUID plus ".tmp" makes the name unique. Only the path is built; no file is
            // created, and an empty DirectoryName is treated like null.
            return System.IO.Path.Combine(string.IsNullOrEmpty(DirectoryName) ? WinUtil.GetTempFolder() : DirectoryName, Guid.NewGuid() + ".tmp");
        }
        /// <summary>
        /// This function returns a folder that is unique , and in the TEMP folder.
        /// </summary>
        public static string GetRandomFolder()
        {
            // Unlike GetRandomFileName, this also creates the folder on disk before returning its
            // path.
            string directoryName = System.IO.Path.Combine(WinUtil.GetTempFolder(), Guid.NewGuid().ToString());

            Directory.CreateDirectory(directoryName);

            return directoryName;
        }

        /// <summary>
        /// Cache for GetTempFolder, which is built on the application data folder.
        /// </summary>
        private static string _applicationTempPath;
        public static string GetTempFolder()
        {
            if (string.IsNullOrEmpty(_applicationTempPath))
            {
                // Depends on GetApplicationPath, so the TEMP folder always sits inside the
                // application's data folder, and both are created on first use.
                string applicationPath = GetApplicationPath();
                string temporaryFolder = System.IO.Path.Combine(applicationPath, "TEMP");

                Directory.CreateDirectory(temporaryFolder);

                _applicationTempPath = temporaryFolder;
            }


            return _applicationTempPath;
        }

        /// <summary>
        /// Maps ProgressValue from the range MinimumValue..MaximumValue onto a percentage, shows it
        /// on the bar and the optional label, and returns it. With a null bar nothing is shown and
        /// 0 is returned.
        /// </summary>
        public static double UpdateProgressbar(ProgressBarControl ProgressBar, int MinimumValue,  int MaximumValue, double ProgressValue, Control ValueLabel)
        {
            double value = 0;

            if (ProgressBar != null)
            {

                // The bar is forced to 0..100 so that EditValue can hold the percentage itself,
                // whatever range the caller uses.
                ProgressBar.Properties.Maximum = 100;
                ProgressBar.Properties.Minimum = 0;

                // value first holds the span of the range. A zero span would divide by zero, so
                // that case is handled separately.
                value = MaximumValue - MinimumValue;

                if (value != 0)
                {
                    // Worked numbers: with MinimumValue 0, MaximumValue 200 and ProgressValue 50,
                    // this gives (50 - 0) / 200 * 100 = 25.
                    value = (ProgressValue - MinimumValue) / value * 100;
                    // The bar takes a whole number. The percentage is not limited to 0..100 in
                    // this code: ProgressValue 250 in the range 0..200 computes 125.
                    ProgressBar.EditValue = (int)Math.Round(value);
                }
                else
                {
                    // With an empty range the bar shows MinimumValue while value stays 0, so the
                    // label reads "0.0%".
                    ProgressBar.EditValue = MinimumValue;
                }

                // The label is rounded to one decimal place, so 33.333 shows as "33.3%".
                if (ValueLabel != null)
                    ValueLabel.Text = Math.Round(value, 1).ToString("0.0") + "%";
            }

            return value;
        }

        /// <summary>
        /// Grants the built-in Users group full control of one file by adding an allow rule to the
        /// file's existing access list; rules already present are kept.
        /// </summary>
        public static void AddFileSecurity(string FileName)
        {
            // Get a FileSecurity object that represents the 
            // current security settings.
            FileSecurity fSecurity = File.GetAccessControl(FileName);

            // Set the rights, in this instance the built-in users group has full control
            var sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            // This rule carries no inheritance flags, which suits a single file.
            fSecurity.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow));

            // Set the new access settings.
            File.SetAccessControl(FileName, fSecurity);
        }
        //https://msdn.microsoft.com/en-us/library/bsx3fb7f.aspx
        public static void AddFolderSecurity(string Folder)
        {
            // Makes the same grant as AddFileSecurity, but for a folder. The current access list
            // is read first so the new rule is added alongside the existing rules rather than
            // replacing them.
            DirectorySecurity dSecurity = Directory.GetAccessControl(Folder);

            var sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            // ContainerInherit together with ObjectInherit, with no propagation limits, makes the
            // rule apply to the folder, its subfolders and its files.
            dSecurity.AddAccessRule(new FileSystemAccessRule(sid,
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow));

            // Nothing changes on disk until SetAccessControl runs, and that call needs rights to
            // change the folder's permissions.
            Directory.SetAccessControl(Folder, dSecurity);
        }

        //https://msdn.microsoft.com/en-us/library/system.net.networkinformation.ipglobalproperties(v=vs.110).aspx
        public static string GetDomainName()
        {
            // Returns the machine's DNS domain when that domain answers a ping; otherwise it
            // returns a status text in its place, so both outcomes arrive as plain strings.
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;

            // A machine with no domain gets an empty string back without any network call.
            if (string.IsNullOrEmpty(domainName))
                return domainName ?? "";

            Ping myPing = new Ping();
            try
            {
                // This ping blocks with the default timeout of Ping.Send, so the caller waits for
                // it to finish.
                PingReply reply = myPing.Send(domainName);
                if (reply.Status == IPStatus.Success)
                {
                    return domainName;
                }
                else
                {
                    // A failed ping returns the enum name, for example "TimedOut", instead of the
                    // domain.
                    return reply.Status.ToString();
                }
            }
            catch (PingException pingEx)
            {
                // This branch is taken only when the inner message equals that exact text; any
                // other cause returns "Ping Exception".
                if (pingEx.InnerException != null && pingEx.InnerException.Message == "No such host is known")
                {
                    return "Network not detected!";
                }
                else
                {
                    return "Ping Exception";
                }
            }

        }

        /// <summary>
        /// Zips the whole contents of SourceFolder into TargetArchiveFilePath. The steps run in a
        /// fixed order: check the arguments, delete any old archive, copy the source into a fresh
        /// temp folder, zip the copy into a temp file, move that file into place, then remove the
        /// copy.
        /// </summary>
        public static void CompressFolder(string SourceFolder, string TargetArchiveFilePath)
        {
            if (SourceFolder == null)
                throw new ArgumentNullException("Argument SourceFolder was not specified");
            if (TargetArchiveFilePath == null)
                throw new ArgumentNullException("Argument TargetArchiveFilePath was not specified");
            if (!System.IO.Directory.Exists(SourceFolder))
                throw new Exception("The source folder to be compressed does not exist: '" + SourceFolder + "'");
            // File.Move fails when the destination already exists, so any old archive is removed
            // first.
            if (System.IO.File.Exists(TargetArchiveFilePath))
                System.IO.File.Delete(TargetArchiveFilePath);

            string temporaryCopyFolder = GetRandomFolder();

            // The zip is made from this copy, so its entries are relative to the copy folder: they
            // keep the source's layout but not the source folder's own name.
            CopyFolder(SourceFolder, temporaryCopyFolder);

            string temporaryZipFilename = GetRandomFileName();

            FastZip zip = new FastZip();
            zip.CreateEmptyDirectories = true;
            // true recurses into subfolders and the null filter takes every file.
            // CreateEmptyDirectories keeps empty folders as entries.
            zip.CreateZip(temporaryZipFilename, temporaryCopyFolder, true, null);

            // Everything before the last separator is the target folder; for C:\Out\backup.zip
            // that is C:\Out.
            string targetFolder = TargetArchiveFilePath.Substring(0, TargetArchiveFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));

            if (!System.IO.Directory.Exists(targetFolder))
                System.IO.Directory.CreateDirectory(targetFolder);

            // The archive is written in the temp folder and moved to the target only after
            // CreateZip has returned.
            System.IO.File.Move(temporaryZipFilename, TargetArchiveFilePath);

            // Deletes the temporary copy recursively; the temp zip has already been moved away.
            System.IO.Directory.Delete(temporaryCopyFolder, true);
        }
        /// <summary>
        /// Adds an entry named after the last part of DirectoryPath, then that folder's files, then
        /// recurses into each subfolder. ZipFile.Add throws unless BeginUpdate has been called on
        /// the archive, and nothing is saved until CommitUpdate.
        /// </summary>
        public static void AddZipDirectory(ZipFile ZipFile, string DirectoryPath)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(DirectoryPath);

            // Only the folder's own name is used, for example "Data" for C:\Src\Data, not its full
            // path.
            ZipFile.AddDirectory(directoryInfo.Name);

            foreach (string file in System.IO.Directory.GetFiles(DirectoryPath))
                ZipFile.Add(file);

            foreach (string directory in System.IO.Directory.GetDirectories(DirectoryPath))
                AddZipDirectory(ZipFile, directory);
        }

        /// <summary>
        /// Recursively copies SourceFolder into TargetFolder, creating folders as needed and
        /// overwriting files of the same name. Files in the target that are not in the source are
        /// left alone.
        /// </summary>
        public static void CopyFolder(string SourceFolder, string TargetFolder)
        {
            if (SourceFolder == null)
                throw new ArgumentNullException("Argument SourceFolder was not specified");
            if (TargetFolder == null)
                throw new ArgumentNullException("Argument TargetFolder was not specified");
            if (!System.IO.Directory.Exists(TargetFolder))
                System.IO.Directory.CreateDirectory(TargetFolder);

            // Subfolders are handled first, each by a recursive call whose target path is built
            // from the subfolder's last path segment.
            foreach (string directory in System.IO.Directory.GetDirectories(SourceFolder))
            {
                // Splitting on the separator and taking the last part gives the folder name, for
                // example "Logs" from C:\Src\Logs.
                string targetDirectory = System.IO.Path.Combine(TargetFolder,  directory.Split(System.IO.Path.DirectorySeparatorChar).Last());

                WinUtil.CopyFolder(directory, targetDirectory);
            }

            foreach (string file in Directory.GetFiles(SourceFolder))
            {
                string targetFile = System.IO.Path.Combine(TargetFolder, file.Split(System.IO.Path.DirectorySeparatorChar).Last());

                // true overwrites an existing target file.
                System.IO.File.Copy(file, targetFile, true);
            }
        }

        /// <summary>
        /// Puts ControlNotInPanel into the cell that ControlInPanel held, with the same spans and
        /// anchor, and removes ControlInPanel from the panel.
        /// </summary>
        public static void SwapControlsInTableLayout(TableLayoutPanel TableLayoutPanel, Control ControlInPanel, Control ControlNotInPanel)
        {
            if (TableLayoutPanel.Controls.Contains(ControlInPanel))
            {
                int row = TableLayoutPanel.GetRow(ControlInPanel);
                int column = TableLayoutPanel.GetColumn(ControlInPanel);
                int columnSpan = TableLayoutPanel.GetColumnSpan(ControlInPanel);
                int rowSpan = TableLayoutPanel.GetRowSpan(ControlInPanel);
                // Every layout value is read before Remove, so each one describes the cell the old
                // control held.
                AnchorStyles anchor = ControlInPanel.Anchor;

                TableLayoutPanel.Controls.Remove(ControlInPanel);
                TableLayoutPanel.Controls.Add(ControlNotInPanel, column, row);
                TableLayoutPanel.SetRowSpan(ControlNotInPanel, rowSpan);
                TableLayoutPanel.SetColumnSpan(ControlNotInPanel, columnSpan);
                ControlNotInPanel.Anchor = anchor;
            }

            // Visibility is set whether or not the swap happened, so when ControlInPanel is not in
            // the panel this only hides one control and shows the other.
            ControlInPanel.Visible = false;
            ControlNotInPanel.Visible = true;
        }

        /// <summary>
        /// Reads ValueName from HKLM\Software\ManufacturerName\ApplicationName, the key
        /// InstallRegistrySettings writes. The value comes back as the registry stores it, for
        /// example a string.
        /// </summary>
        public static object GetRegistrySetting(string ManufacturerName, string ApplicationName, string ValueName)
        {
            object valueToReturn = null;

            try
            {
                // The keys are opened read-only. A missing key comes back null, and the next call
                // on it fails into the catch below.
                using (RegistryKey manufacturerRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\" + ManufacturerName))
                using (RegistryKey applicationRegistryKey = manufacturerRegistryKey.OpenSubKey(ApplicationName))
                {
                    valueToReturn = applicationRegistryKey.GetValue(ValueName, null);
                    applicationRegistryKey.Close();
                    manufacturerRegistryKey.Close();
                }
            }
            catch
            {
                //Intentially left empty so that if registry keys are not defined null is returned.
            }

            return valueToReturn;
        }

        /// <summary>
        /// Writes five values describing the install under
        /// HKLM\Software\ManufacturerName\ApplicationName, which needs rights to write to
        /// HKEY_LOCAL_MACHINE.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand)]
        public static void InstallRegistrySettings(string InstallationFolder, string ManufacturerName, string ApplicationName, string ApplicationVersion, string ProductCode)
        {
            // The folder must be non-empty and must already exist. Otherwise an InstallException
            // names the value, as NULL for null or in quotes, such as '' for an empty string.
            if (InstallationFolder == null || InstallationFolder.Length == 0 || !System.IO.Directory.Exists(InstallationFolder))
            {
                string invalidInstallationFolder = "NULL";

                if (InstallationFolder != null)
                    invalidInstallationFolder = "'" + InstallationFolder + "'";

                throw new InstallException("Parameter 'InstallationFolder' is invalid.  It's value is " + invalidInstallationFolder);
            }

            // CreateSubKey opens the key if it already exists, so running this again overwrites
            // the values.
            using (RegistryKey softwareRegistryKey = Registry.LocalMachine.CreateSubKey(@"Software\" + ManufacturerName))
            using (RegistryKey applicationRegistryKey = softwareRegistryKey.CreateSubKey(ApplicationName))
            {
                applicationRegistryKey.SetValue(WinUtil.APPLICATION_VERSION_KEYNAME, ApplicationVersion);
                applicationRegistryKey.SetValue(WinUtil.APPLICATION_INSTALL_FOLDER_KEYNAME, InstallationFolder);
                applicationRegistryKey.SetValue(WinUtil.APPLICATION_DISPLAY_NAME_KEYNAME, ApplicationName);
                applicationRegistryKey.SetValue(WinUtil.APPLICATION_PUBLISHER_KEYNAME, ManufacturerName);
                // The product code is appended after "msiexec.exe /x " with a single space between
                // them.
                applicationRegistryKey.SetValue(WinUtil.APPLICATION_UNINSTALL_STRING_KEYNAME, @"msiexec.exe /x " +  ProductCode);
                applicationRegistryKey.Close();
                softwareRegistryKey.Close();
            }
        }

        /// <summary>
        /// Shows in a message box the five values InstallRegistrySettings wrote, together with the
        /// full names of both keys.
        /// </summary>
        public static void DisplayRegistrySettings(string ManufacturerName, string ApplicationName)
        {
            string manufacturerRegistryKeyName = null;
            string applicationRegistryKeyName = null;

            string applicationVersion = null;
            string applicationInstallationFolder = null;
            string applicationDisplayName = null;
            string applicationPublisher = null;
            string applicationUninstallString = null;

            using (RegistryKey manufacturerRegistryKey = Registry.LocalMachine.OpenSubKey(@"Software\" + ManufacturerName))
            {
                // Name is the full key path starting with HKEY_LOCAL_MACHINE, so it is not empty
                // once the key has been opened.
                manufacturerRegistryKeyName = manufacturerRegistryKey.Name ?? "";

                using (RegistryKey applicationRegistryKey = manufacturerRegistryKey.OpenSubKey(ApplicationName))
                {
                    applicationRegistryKeyName = applicationRegistryKey.Name ?? "";
                    // String interpolation turns a missing value into an empty string rather than
                    // null.
                    applicationVersion = $"{applicationRegistryKey.GetValue(WinUtil.APPLICATION_VERSION_KEYNAME, null)}";
                    applicationInstallationFolder = $"{applicationRegistryKey.GetValue(WinUtil.APPLICATION_INSTALL_FOLDER_KEYNAME, null)}";
                    applicationDisplayName = $"{applicationRegistryKey.GetValue(WinUtil.APPLICATION_DISPLAY_NAME_KEYNAME, null)}";
                    applicationPublisher = $"{applicationRegistryKey.GetValue(WinUtil.APPLICATION_PUBLISHER_KEYNAME, null)}";
                    applicationUninstallString = $"{applicationRegistryKey.GetValue(WinUtil.APPLICATION_UNINSTALL_STRING_KEYNAME, null)}";
                    applicationRegistryKey.Close();
                }
                manufacturerRegistryKey.Close();
            }

            
            StringBuilder stringBuilder = new StringBuilder();

            // The text is built only when the manufacturer key name is non-empty; otherwise the
            // fallback message below is shown.
            if (manufacturerRegistryKeyName.Length > 0)
            {
                stringBuilder.AppendLine("Application Manufacturer Key Name = " + manufacturerRegistryKeyName);
                stringBuilder.AppendLine("Application Name Key Name = " + applicationRegistryKeyName);
                stringBuilder.AppendLine("Application Version Key Value = " + applicationVersion);
                stringBuilder.AppendLine("Application Folder Key Value = " + applicationInstallationFolder);
                stringBuilder.AppendLine("Application Display Name Value = " + applicationDisplayName);
                stringBuilder.AppendLine("Application Publisher Value = " + applicationPublisher);
                stringBuilder.AppendLine("Application Uninstall String Value = " + applicationUninstallString);
            }

            string messageToDisplay = stringBuilder.ToString();

            if (messageToDisplay.Length == 0)
            {
                MessageBox.Show("There are no values to be displayed");
                return;
            }
            else
            {
                MessageBox.Show(messageToDisplay);
            }
        }


        /// <summary>
        /// Deletes HKLM\Software\ManufacturerName with all its subkeys, so every application stored
        /// under that manufacturer goes with it. The one-argument DeleteSubKeyTree throws
        /// ArgumentException when the key does not exist.
        /// </summary>
        public static void UninstallRegistrySettings(string ManufacturerName, string ApplicationName)
        {
            string keyName = @"Software\" + ManufacturerName;

            Registry.LocalMachine.DeleteSubKeyTree(keyName);
        }

        /// <summary>
        /// Cache for CurrentWindowsVersion; null means the version has not been computed yet.
        /// </summary>
        private static EnumWindowsVersion? _currentWindowsVersion = null;
        /// <summary>
        /// The version is computed once from Environment.OSVersion and then returned from the
        /// cache.
        /// </summary>
        public static EnumWindowsVersion CurrentWindowsVersion
        {
            get
            {
                if (_currentWindowsVersion == null)
                {
                    _currentWindowsVersion = GetWindowsVersion(Environment.OSVersion);
                }

                return _currentWindowsVersion.Value;
            }
        }

        /// <summary>
        /// Maps a platform and its version numbers to EnumWindowsVersion; any combination not
        /// listed here stays Unknown.
        /// </summary>
        public static EnumWindowsVersion GetWindowsVersion(OperatingSystem OperatingSystem)
        {
            var windowsVersion = EnumWindowsVersion.Unknown;

            var version = OperatingSystem.Version;

            switch (OperatingSystem.Platform)
            {
                // For this platform only the minor number is checked: 0, 10 and 90 map to entries,
                // and any other number stays Unknown.
                case PlatformID.Win32Windows:
                    {
                        switch (version.Minor)
                        {
                            case 0:
                                windowsVersion = EnumWindowsVersion.Windows_95;
                                break;

                            case 10:
                                if (version.Revision.ToString() == "2222A")
                                    windowsVersion = EnumWindowsVersion.Windows_98_SE;
                                else
                                    windowsVersion = EnumWindowsVersion.Windows_98;
                                break;

                            case 90:
                                windowsVersion = EnumWindowsVersion.Windows_ME;
                                break;
                        }
                        break;
                    }
                case PlatformID.Win32NT:
                    {
                        // For NT, the major number picks the family and, for 5 and 6, the minor
                        // number picks the release: 6.1 gives Windows_7 and 6.3 gives Windows_8_1.
                        // Major 10 gives Windows_10 whatever the minor.
                        switch (version.Major)
                        {
                            case 3:
                                windowsVersion = EnumWindowsVersion.Windows_NT_3_51;
                                break;

                            case 4:
                                windowsVersion = EnumWindowsVersion.Windows_NT_4_0;
                                break;

                            case 5:
                                if (version.Minor == 0)
                                    windowsVersion = EnumWindowsVersion.Windows_2000;
                                else if (version.Minor == 1)
                                    windowsVersion = EnumWindowsVersion.Windows_XP;
                                else if (version.Minor == 2)
                                    windowsVersion = EnumWindowsVersion.Windows_XP_64_Bit_Edition;
                                break;

                            case 6:
                                if (version.Minor == 0)
                                    windowsVersion = EnumWindowsVersion.Windows_Vista;
                                else if (version.Minor == 1)
                                    windowsVersion = EnumWindowsVersion.Windows_7;
                                else if (version.Minor == 2)
                                    windowsVersion = EnumWindowsVersion.Windows_8;
                                else if (version.Minor == 3)
                                    windowsVersion = EnumWindowsVersion.Windows_8_1;
                                break;

                            case 10:
                                windowsVersion = EnumWindowsVersion.Windows_10;
                                break;
                        }
                        break;
                    }
            }

            return windowsVersion;
        }

        /// <summary>
        /// Extension method that climbs the Parent chain to the topmost control and returns it if
        /// that control is a Form, otherwise null. A button in a panel on a form returns the form,
        /// but a control with no parent, even a Form itself, returns null.
        /// </summary>
        public static Form ParentForm(this Control ChildControl)
        {
            Control parentForm = null;

            while (ChildControl != null && ChildControl.Parent != null)
            {
                ChildControl = ChildControl.Parent;
                // parentForm tracks the latest parent reached, so after the loop it holds the
                // outermost one.
                parentForm = ChildControl;
            }

            return parentForm as Form;
        }

        //http://stackoverflow.com/questions/309485/c-sharp-sanitize-file-name
        public static string SanitiseFilename(string Filename)
        {
            // Each character that Path reports as invalid in file names is replaced by an
            // underscore, so "a:b?.txt" becomes "a_b_.txt" on Windows.
            Path.GetInvalidFileNameChars().ToList().ForEach(
                invalidFileNameChar =>
                {
                    Filename = Filename.Replace(invalidFileNameChar, '_');
                });

            return Filename;
        }

        /// <summary>
        /// When ExtraMessage is not blank, a form_ErrorMessage dialog shows it as the main text,
        /// with the exception details attached. Otherwise a standard error box shows a generic text
        /// that includes the exception message.
        /// </summary>
        public static void ShowErrorMessage(Form Owner, string ExtraMessage, Exception Exception, string Title)
        {
            if ((ExtraMessage ?? "").Trim().Length > 0)
            {
                StringBuilder debugInformation = new StringBuilder();

                // The details hold the message and stack trace, followed by those of the first
                // inner exception under a heading; deeper inner exceptions are not included.
                debugInformation.Append(Exception.Message + Environment.NewLine + Environment.NewLine + Exception.StackTrace);

                if (Exception.InnerException != null)
                {
                    debugInformation.Append("Inner Exception Extended Information:" + Environment.NewLine + Environment.NewLine);
                    debugInformation.Append(Exception.InnerException.Message + Environment.NewLine + Environment.NewLine + Exception.InnerException.StackTrace);
                }

                form_ErrorMessage form_Error = new form_ErrorMessage() { Owner = Owner };

                // The method returns straight after this dialog, so the plain message box below is
                // not shown as well.
                form_Error.Show(ExtraMessage, Title, MessageBoxIcon.Error, debugInformation.ToString());

                return;
            }

            string message = "An error has ocurred" + Environment.NewLine + Environment.NewLine + "The error message is: " + Exception.Message;

            // ExtraMessage is blank on this path, so this only adds whitespace that Trim removes
            // again.
            message += Environment.NewLine + Environment.NewLine + ExtraMessage;
            message = message.Trim();

            ShowErrorMessage(Owner, message, Title);
        }

        /// <summary>
        /// Shows the generic error text built from the exception message only, without a stack
        /// trace.
        /// </summary>
        public static void ShowErrorMessage(this Form Owner, Exception Exception, string Title)
        {
            string message = "An error has ocurred" + Environment.NewLine + Environment.NewLine + "The error message is: " + Exception.Message;

            ShowErrorMessage(Owner, message, Title);
        }

        /// <summary>
        /// The MessageBox call is passed as a delegate to Util.InvokeIfNecessary together with
        /// Owner; the other Show methods below follow the same pattern.
        /// </summary>
        public static void ShowErrorMessage(this Form Owner, string Message, string Title)
        {
            Util.InvokeIfNecessary(Owner, () => 
            MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1));
        }

        public static void ShowWarningMessage(Form Owner, string Message, string Title)
        {
            Util.InvokeIfNecessary(Owner, () => 
            MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1));
        }

        public static void ShowInformationMessage(this Form Owner, string Message, string Title)
        {
            Util.InvokeIfNecessary(Owner, () => 
            MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1));
        }

        public static DialogResult ShowQuestionMessage(this Form Owner, string Message, string Title)
        {

            DialogResult dialogResult = DialogResult.None;

            // The delegate writes the chosen button into the captured local, which stays None
            // until the delegate runs.
            Util.InvokeIfNecessary(Owner, () => dialogResult = MessageBox.Show(Owner, Message, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1));

            return dialogResult;
        }


        /// <summary>
        /// Same as ShowQuestionMessage, but with the warning icon; Yes remains the default button.
        /// </summary>
        public static DialogResult ShowWarningQuestionMessage(Form Owner, string Message, string Title)
        {

            DialogResult dialogResult = DialogResult.None;

            Util.InvokeIfNecessary(Owner, () => dialogResult = MessageBox.Show(Owner, Message, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1));

            return dialogResult;
        }
        //http://www.devexpress.com/Support/Center/Question/Details/Q394582
        public static void OpenUrl(string Url)
        {
            // Chrome is looked for in both Program Files folders. If it is not found, the URL is
            // handed to the shell's default handler, under Mono on Linux to the desktop's opener.
            string path = new[]{
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), @"Google\Chrome\Application\chrome.exe"),
                        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), @"Google\Chrome\Application\chrome.exe") }
            .FirstOrDefault(File.Exists);

            ProcessStartInfo processStartInfo = null;

            if (path != null)
            {
                string userDataDirectory = Path.Combine(Path.GetTempPath(), @"Console-ChromeCache");
                if (!Directory.Exists(userDataDirectory))
                    Directory.CreateDirectory(userDataDirectory);

                // Double quotes in the URL become %22 so they cannot close the quotes around the
                // argument: a"b becomes a%22b. A null URL becomes an empty string.
                string quotedUrl = (Url ?? "").Replace("\"", "%22");

                // --app makes Chrome open the page in its own app-style window rather than a
                // normal tab.
                processStartInfo = new ProcessStartInfo(path, $"--app=\"{quotedUrl}\"");
            }
            else if (Environment.OSVersion.Platform == PlatformID.Unix)
                processStartInfo = new ProcessStartInfo("xdg-open", $"\"{(Url ?? "").Replace("\"", "%22")}\"");
            else
                processStartInfo = new ProcessStartInfo(Url);

            // The start info comes from whichever branch above matched; any exception from
            // starting the process reaches the caller.
            Process.Start(processStartInfo);
        }

    }
}
