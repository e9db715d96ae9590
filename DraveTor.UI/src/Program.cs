/*
 * Starts and coordinates the desktop application from one static class. Main takes a global
 * single-instance mutex, reads command-line switches, fills the data folder from templates, and
 * handles a scheduled restore or a flagged database repair. It then checks and upgrades the
 * database and runs the main form. Lazily cached static properties hold the session state (device,
 * user, settings, configurations), and setting Device or CurrentUser rebuilds regional data and
 * geometry from them. The splash screen runs on a pool thread and is driven only through shared
 * static fields. A corrupt database writes a repair flag file and restarts, so the next launch
 * takes the repair path before the database is used.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraSplashForm;
using ICSharpCode.SharpZipLib.Zip;
using DraveTor.BusinessObjects;
using DraveTor.BusinessObjects.Base;
using DraveTor.Device;
using DraveTor.Geometrics;
using DraveTor.UI.Forms;
using DraveTor.UI.SupportDeskService;
using DraveTor.Utilities;
using DraveTor.Windows.Forms;
using Microsoft.Win32;
using NLog;
using NLog.Targets;
using IOPath = System.IO.Path;

namespace DraveTor.UI {
	static class Program {
		private readonly static Logger _logger = LogManager.GetCurrentClassLogger();

		#region Broadcast messages
		/// <summary>
		/// Posting to HWND_BROADCAST delivers the message to every top-level window, which is how
		/// Shutdown reaches other processes listening for WM_LLB_MSG.
		/// </summary>
		internal const int HWND_BROADCAST = 0xffff;
		internal const int WM_DEVICECHANGE = 0x0219;
		internal const int WM_CLOSE = 0x0010;

		internal const int DBT_DEVICEARRIVAL = 0x8000;
		internal const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		internal const int DBT_DEVTYP_VOLUME = 0x00000002;
		/// <summary>
		/// The codes from here down are not window messages themselves; they travel as the wParam
		/// of the registered WM_LLB_MSG, as Shutdown does with MAIN_APPLICATION_CLOSE.
		/// </summary>
		internal const int REQUEST_APPLICATION_CLOSE = 0xCDCD;
		internal const int START_BACKUP = 0xCDCE;
		internal const int BACKUP_COMPLETE = 0xCDCF;
		internal const int BACKUP_FAILED = 0xCDD0;
		internal const int BACKUP_STARTED = 0xCDD1;
		internal const int START_RESTORE = 0xCDD2;
		internal const int CANCEL_OPERATION = 0xCDD3;
		internal const int RESTORE_COMPLETE = 0xCDD4;
		internal const int RESTORE_STARTED = 0xCDD5;
		internal const int RESTORE_FAILED = 0xCDD6;
		internal const int BACKUP_FACILITY_STARTED = 0xCDD7;
		internal const int BACKUP_FACILITY_STOPPED = 0xCDD8;
		internal const int MAIN_APPLICATION_CLOSE = 0xCDD9;
		internal const int BACKUP_FACILITY_REQUEST_CLOSE = 0xCDE0;
		internal const int BACKUP_FACILITY_LOGGED_IN = 0xCDE1;
		internal const int BACKUP_FACILITY_LOGGED_OUT = 0xCDE2;

		#region Imports
		[DllImport("SHCore.dll", SetLastError = true)]
		static extern bool SetProcessDpiAwareness(PROCESS_DPI_AWARENESS awareness);

		[DllImport("SHCore.dll", SetLastError = true)]
		static extern void GetProcessDpiAwareness(IntPtr hprocess, out PROCESS_DPI_AWARENESS awareness);

		[DllImport("user32")]
		internal static extern Boolean PostMessage(IntPtr hwnd, Int32 msg, IntPtr wparam, IntPtr lparam);
		[DllImport("user32")]
		static extern int RegisterWindowMessage(string message);
		#endregion

		/// <summary>
		/// RegisterWindowMessage returns the same id for the same string in every process of the
		/// session, so all processes that register this name agree on the message number.
		/// </summary>
		internal static int WM_LLB_MSG = RegisterWindowMessage("WM_LLB_MSG");
		#endregion

		/// <summary>
		/// Created in Main just before the main form runs; until then it is null, and UserData
		/// returns null rather than reading from it.
		/// </summary>
		public static GT730New Stick { get; set; }
		private static BusinessObjects.Device _device = null;
		public static BusinessObjects.Device Device {
			get { return _device; }
			// Only a real change does work: the settings and user are reloaded for the new
			// device's UserId, or both are cleared when the device is null, and then regional data
			// and geometry are rebuilt. InitialiseGeometry reads the _userSettings and _device
			// fields directly, so they must be assigned first. Because _userSettings is assigned
			// here, the UserSettings getter's default reports folder step does not run for
			// settings loaded this way.
			set {
				if(_device != value) {
					_device = value;
					if(_device == null) {
						_userSettings = null;
						_currentUser = null;
					} else {
						_userSettings = UserSettings.GetSettings(_device.UserId);
						_currentUser = User.GetById(_device.UserId);
					}

					ResetRegionalData();
					InitialiseGeometry();
				}
			}
		}

		private static UserData _userData = null;
		public static UserData UserData {
			// A null result is not cached as final: while the stick is absent every access returns
			// null and tries again next time.
			get {
				if(_userData == null) {
					if(Stick != null && Stick.IsPresent) {
						_userData = Stick.UserDataGet();
					}
				}
				return _userData;
			}
			set { _userData = value; }
		}

		public static string CompanyDataFolder {
			get {
				// Example: a system directory of C:\Windows\System32 gives the root "C:\", which
				// already ends with a backslash and is returned unchanged.
				string drive = IOPath.GetPathRoot(Environment.SystemDirectory + IOPath.DirectorySeparatorChar).TrimEnd('/'); // Mono on Linux: SystemDirectory is empty, the root "/" becomes "\"
				if(!drive.EndsWith(@"\")) {
					drive += "\\";
				}
				return drive;
			}
		}

		private static string _applicationDataFolder = null;
		public static string ApplicationDataFolder {
			get {
				// Computed once per process from CompanyDataFolder and created on first access, so
				// callers can write into it without checking.
				if(_applicationDataFolder == null) {
					_applicationDataFolder = CompanyDataFolder + "Little LogBook Global" + "\\";
					if(!Directory.Exists(_applicationDataFolder)) {
						Directory.CreateDirectory(_applicationDataFolder);
					}
				}
				return _applicationDataFolder;
			}
		}

		private static SystemSettings _applicationSettings = null;
		internal static SystemSettings ApplicationSettings {
			get {
				if(_applicationSettings == null) {
					_applicationSettings = SystemSettings.GetSystemSettings();
				}

				// Any stored value of 5 or less is raised to 20 on every read, so callers never
				// see a retention count below 6; saving the settings afterwards persists the
				// raised value.
				if(_applicationSettings.BackupKeep <= 5) {
					_applicationSettings.BackupKeep = 20;
				}

				return _applicationSettings;
			}
			set {
				_applicationSettings = value;
			}
		}

		public static string UpdateUrl {
			get {
				// Later checks win. With both -BETA and -TEST the testing host is used, and Debug
				// only applies when neither Beta nor Testing is set. The region's domain name
				// fills the {0} placeholder.
				string url = "https://produpdate.{0}/";
				if(Debug) {
					url = "https://debugupdate.{0}/";
				}
				if(Beta) {
					url = "https://betaupdate.{0}/";
				}
				if(Testing) {
					url = "https://testingupdate.{0}/";
				}
				return string.Format(url, RegionData.DomainName);
			}
		}

        public static RegionData RegionData {
            get { return DataHandler.RegionData; }
			set { DataHandler.RegionData = value; }
		}

		private static UserSettings _userSettings = null;
		public static UserSettings UserSettings {
			get {
				// Loaded only when a device is connected; with no device this returns null. A
				// missing reports folder defaults to a Reports subfolder of ApplicationDataFolder,
				// and a failure to create it is shown to the user but the settings are still
				// returned.
				if(_userSettings == null && Device != null) {
					_userSettings = UserSettings.GetSettings(Device.UserId);

					try {
						if(string.IsNullOrEmpty(_userSettings.ReportsFolder)) {
							_userSettings.ReportsFolder = ApplicationDataFolder + "Reports\\";
						}

						if(!Directory.Exists(_userSettings.ReportsFolder)) {
							Directory.CreateDirectory(_userSettings.ReportsFolder);
						}
					} catch(Exception ex) {
						MessageBox.Show("An error occured while attempting to create the default reports folder: '" + _userSettings.ReportsFolder + "'." +
							Environment.NewLine + Environment.NewLine + "The error message is: " + ex.Message);
					}
				}
				return _userSettings;
			}
			internal set { _userSettings = value; }
		}

		private static string[] _supportKeys = null;
		internal static string[] SupportKeys {
			// Always yields a two-element array once computed. The decrypted key is split on
			// spaces and empty entries are dropped; only the first two parts are kept. For
			// example, "A B C" gives ["A", "B"], while a missing, empty or undecryptable key
			// leaves both slots null. Assigning SupportDeskConfig clears this cache.
			get {
				if(_supportKeys == null) {
					string[] keys = null;
					string supportKey = SupportDeskConfig?.SupportKey;
					if(!string.IsNullOrEmpty(supportKey)) {
						string decryptedString = Cipher.Decrypt(supportKey);
						if(!string.IsNullOrEmpty(decryptedString)) {
							keys = decryptedString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
						}
					}
					_supportKeys = new string[2];

					if(keys != null) {
						if(keys.Length > 0) {
							_supportKeys[0] = keys[0];
						}
						if(keys.Length > 1) {
							_supportKeys[1] = keys[1];
						}
					}
				}
				return _supportKeys;
			}
			set { _supportKeys = value; }
		}

		private static RemoteConfiguration _remoteConfig = null;
		internal static RemoteConfiguration RemoteConfig {
			get {
				// The first load also refreshes the main form's screen when that form already
				// exists.
				if(_remoteConfig == null) {
					_remoteConfig = RemoteConfiguration.Instance;
					if(MainForm != null) {
						MainForm.SetScreen();
					}
				}
				return _remoteConfig;
			}
			set {
				_remoteConfig = value;
			}
		}

		internal static SupportDeskConfiguration SupportDeskConfig {
			get {
				return SupportDeskConfiguration.Instance;
			}
			set {
				SupportDeskConfiguration.Instance = value;
				// Clearing the cached keys forces SupportKeys to decrypt them again from the new
				// configuration.
				SupportKeys = null;
			}
		}
		internal static OnlineResourcesConfiguration OnlineResourcesConfig {
			get {
				return OnlineResourcesConfiguration.Instance;
			}
			set {
				OnlineResourcesConfiguration.Instance = value;
			}
		}

		private static User _currentUser = null;
		public static User CurrentUser {
			get {
				// Loaded lazily from the connected device's user id; with no device and nothing
				// assigned it stays null.
				if(_currentUser == null && Device != null) {
					_currentUser = User.GetById(Device.UserId);
				}

				return _currentUser;
			}
			internal set {
				// A changed user triggers ResetRegionalData, which falls back to the user's
				// country when no explicit locale matches.
				if(_currentUser != value) {
					_currentUser = value;
					ResetRegionalData();
				}
			}
		}

		/// <summary>
		/// These two flags and the backup path are set by the database upgrade hooks in Main and
		/// read by DataHandler_DatabaseCorrupt to decide whether the pre-upgrade backup should be
		/// copied back.
		/// </summary>
		private static bool _isDatabaseUpgrading = false;
		private static bool _isDatabaseUpgraded = false;
		private static string _databaseBackupFilePathBeforeUpgrade = null;

		public static Forms.form_Main MainForm { get; set; }
		internal static bool DeviceDetecting { get; set; }
		internal static bool DeviceHoldDetection { get; set; }
		internal static bool DevicePendingDetection { get; set; }
		internal static bool IsStartup { get; set; }
		internal static bool IsEnterprise { get; set; }
		public static bool Altitude { get; set; }
		public static bool DebugUser { get; set; }
		public static bool Debug { get; set; }
		internal static bool Demo { get; set; }
		public static bool Testing { get; set; }
		public static string UserIdentity { get; set; }
		public static string Arguments { get; set; }
		public static bool ShuttingDown { get; set; }
		public static bool CleanGPS { get; set; }
        public static bool Beta { get; set; }
		public static bool SoftResetGpsDevice { get; set; }
        public static bool HardResetGpsDevice { get; set; }
		public static bool UpdateBusy { get; set; }
		public static bool IsNewInstall { get; set; }
		public static bool IsVersionFirstRun { get; set; }
		public static bool DisableUpdate { get; set; }
		public static bool MustCloseWithoutPrompt { get; internal set; }

		/// <summary>
		/// Applies the current unit, time zone and currency preferences to Geometry. The device's
		/// distance unit and time zone take precedence over the user's settings, which in turn
		/// override the system defaults. Errors are shown to the user and not rethrown.
		/// </summary>
		public static void InitialiseGeometry() {
			try {
				// The symbols are cleared before being read back below, so the fallback values are
				// whatever Geometry gives when no explicit symbol is set, not those of the
				// previous user.
				Geometry.CurrencySymbol = null;
				Geometry.CurrencyIsoSymbol = null;

				int distanceUnit = (int)EnumDistanceUnit.System;
				string timeZoneId = Geometrics.TimeZone.Default.IanaTimeZone;
				var currencySymbol = Geometry.CurrencySymbol;
				var currencyIsoSymbol = Geometry.CurrencyIsoSymbol;
				bool useGallons = !Geometry.SystemIsMetric;
				if(_userSettings != null) {
					timeZoneId = _userSettings.TimeZoneId;
					currencySymbol = _userSettings.CurrencySymbol;
					currencyIsoSymbol = _userSettings.CurrencyIsoSymbol;
					useGallons = _userSettings.UseGallons;
				}
				if(_device != null) {
					distanceUnit = _device.DistanceUnit;
					timeZoneId = _device.TimeZoneId;
				}

				Geometry.Initialise((EnumDistanceUnit)distanceUnit, timeZoneId, currencySymbol, currencyIsoSymbol, useGallons);
			} catch(Exception ex) {
				WinUtil.ShowErrorMessage(null, "There was an error setting the geometry of this application." + Environment.NewLine + Environment.NewLine +
						"Please revise your regional preferences, especially the time zone preference.", ex, "Error Initialising Geometry...");
			}
		}

		private static form_SplashScreen GetSplashScreen() {
			_splashScreen = new form_SplashScreen();
			_logger.Debug($"New splash screen created");
			_splashScreen.StartPosition = FormStartPosition.CenterScreen;
			_splashScreen.TopMost = true;

			// The handler pumps messages for 3000 ms before returning, which keeps the splash up
			// for at least about three seconds after it first appears.
			_splashScreen.Shown += (object sender, EventArgs e) => {
				_logger.Debug($"New splash screen visible");
				// This flag is never set back to false, so once any splash has been shown, later
				// waits in SplashWaitForDisplay return at once.
				_splashScreenVisible = true;

				//Good enough for a splashscreen.
				DateTime now = DateTime.Now;
				while((DateTime.Now - now).TotalMilliseconds < (3000)) {
					Application.DoEvents();
				}
			};

			return _splashScreen;
		}

		private static bool _mustHideSplashScreen = true;
		private static string _splashScreenMessage = null;
		private static int? _splashScreenProgressPercentage = null;
		private static form_SplashScreen _splashScreen = null;
		private static bool _splashScreenVisible = false;
		private static int _splashThreadCount = 0;
		/// <summary>
		/// _mustHideSplashScreen doubles as the "not showing" state: false means a splash is
		/// active, so a second call returns immediately. Each splash owns a pool thread that shows
		/// the form and spins until HideSplashScreen sets the flag back to true, and
		/// _splashThreadCount lets the next call wait for the previous form to close.
		/// </summary>
		public static void ShowSplashScreenThread(bool WaitForDisplay = false) {
			if(_mustHideSplashScreen == false) { return; }

			// Waits for a previous splash thread to close its form before starting a new one.
			while(Thread.VolatileRead(ref _splashThreadCount) > 0) {
				Thread.Sleep(50);
			}

			// The flag is cleared before the work item is queued, so a HideSplashScreen call that
			// arrives before the thread starts still ends its loop.
			_mustHideSplashScreen = false; //Reset this property when starting a new thread to display splashscreen
			Interlocked.Increment(ref _splashThreadCount);
			ThreadPool.QueueUserWorkItem(x => {
				_logger.Debug("Getting splash screen");
				var splashScreen = Program.GetSplashScreen();
				splashScreen.Show();

				SplashWaitForDisplay(WaitForDisplay);
				// The loop spins on this thread until the hide flag is set, but it only pushes
				// progress and pumps messages when both a message and a percentage have been
				// supplied through UpdateSplashScreen.
				while(_mustHideSplashScreen == false) {
					//Good enough for a splashscreen.
					if(!string.IsNullOrEmpty(_splashScreenMessage) && _splashScreenProgressPercentage.HasValue) {
						splashScreen.ShowProgress(_splashScreenMessage, _splashScreenProgressPercentage.Value);
						Application.DoEvents();
					}
				}
				splashScreen.Close();
				splashScreen.Dispose();
				Interlocked.Decrement(ref _splashThreadCount);
			});

			// With WaitForDisplay the caller pumps its own messages until the Shown handler
			// reports the splash visible, or until a hide is requested.
			SplashWaitForDisplay(WaitForDisplay);
		}

		/// <summary>
		/// Both the splash thread and the caller run this wait; the splash thread's pumping is what
		/// lets its form raise the Shown event.
		/// </summary>
		private static void SplashWaitForDisplay(bool MustWaitForDisplay) {
			//Wait until thread running splash screen stops before exiting.
			while(MustWaitForDisplay && _mustHideSplashScreen == false && _splashScreenVisible == false) {
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}

		public static void ShowSplashScreen(bool WaitForDisplay = false) {
			_logger.Debug("ShowSplashScreen with WaitForDisplay: ", WaitForDisplay);
			ShowSplashScreenThread(WaitForDisplay);
		}

		public static void UpdateSplashScreen(string Message, int ProgressPercentage) {
			// Progress is only kept while a splash is active; otherwise it is cleared, so a later
			// splash does not start with a stale message.
			if(_mustHideSplashScreen == false) {
				_splashScreenMessage = Message;
				_splashScreenProgressPercentage = ProgressPercentage;
			} else {
				_splashScreenMessage = null;
				_splashScreenProgressPercentage = null;
			}
		}

		public static void HideSplashScreen() {
			_mustHideSplashScreen = true; //Thread will handle closing the form - we just fire the flag.
			_splashScreenMessage = null;
			_splashScreenProgressPercentage = null;
			// Mono's X11 driver is not safe to use from two threads at once: the next window waits until the splash is gone.
			while(Type.GetType("Mono.Runtime") != null && _splashScreen != null && !_splashScreen.IsDisposed) { Thread.Sleep(10); }
		}

		public static void ResetProxy() {
			// Called again after a database upgrade so that the process-wide proxy reflects the
			// freshly loaded settings.
			WebRequest.DefaultWebProxy = Proxy.GetProxy();
		}

		/// <summary>
		/// Picks region data in falling order of preference and stores it in DataHandler. First
		/// comes the configured three-letter locale with a matching sub-region (only when the
		/// system locale is not used), then the current user's country, then the current culture,
		/// then the default. Any exception is only logged, leaving the previous region in place.
		/// </summary>
		public static void ResetRegionalData() {
			try {
				RegionData regionData = null;

				_logger.Debug("Getting current user...");
				_logger.Debug("Current user is: " + CurrentUser);
				_logger.Debug($"Using system locale: {ApplicationSettings.UseSystemLocale}");

				if(!ApplicationSettings.UseSystemLocale) {
					// Null settings are normalised to empty strings, so an unset sub-region
					// matches only entries whose SubRegion is exactly "".
					string localeThreeLetterIsoCode = (ApplicationSettings.LocaleThreeLetterIsoCode ?? "").Trim();
					string subRegion = (ApplicationSettings.SubRegionName ?? "").Trim();
					_logger.Debug($"localeThreeLetterIsoCode: '{localeThreeLetterIsoCode}'");
					regionData = RegionalData.GetRegionDataByThreeLetterIso(localeThreeLetterIsoCode)
						.Where(item => item.SubRegion == subRegion).FirstOrDefault();

					if(regionData == null && CurrentUser != null) {
						_logger.Debug($"Program.CurrentUser.Country: {CurrentUser.Country}");
						regionData = RegionalData.GetRegionDataByRegionName(CurrentUser.Country);
					}
				}

				if(regionData == null) {
					_logger.Debug($"regionData is null, getting region by current culture...");
					regionData = RegionalData.GetRegionDataByCurrentCulture();
				}

				if(regionData == null) {
					_logger.Debug($"regionData is still null, getting region data default...");
					regionData = RegionalData.GetRegionDataDefault();
				}

				_logger.Debug($"regionData is: " + regionData);
				RegionData = regionData;

				if(MainForm != null) {
					_logger.Debug($"Calling RefreshStoreSelector()");
					MainForm.RefreshStoreSelector();
				} else {
					_logger.Debug($"MainForm is null, not calling RefreshStoreSelector()");
				}
			} catch(Exception ex) {
				_logger.Error(ex);
			}
		}

		/// <summary>
		/// The argument names an endpoint configuration that the client reads from the
		/// application's configuration file.
		/// </summary>
		internal static supportDeskServiceSoapClient GetSupportDeskClient() {
			return new supportDeskServiceSoapClient("supportDeskServiceSoap12");
		}

		public static void SetLogLevelForAllRules(LogLevel LogLevel) {
			foreach(var item in LogManager.Configuration.LoggingRules) {
				// Each rule is enabled from the given level up to Fatal. For example, passing Info
				// enables Info, Warn, Error and Fatal.
				item.SetLoggingLevels(LogLevel, LogLevel.Fatal);
			}
			LogManager.ReconfigExistingLoggers();

			if(LogLevel == LogLevel.Debug) {
				DebugUser = true; //global debug setting
			}
		}

		/// <summary>
		/// Accepts a server certificate only when the platform reported no policy errors. The catch
		/// returns the same decision, so a logging failure cannot change the result.
		/// </summary>
		private static bool ValidateAuthSslCertificate(Object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyError) {
			try {
				_logger.Debug("ValidateAuthSslCertificate called for Issuer: {0}, Subject: {1}, Policy Error: {2}",
					certificate.Issuer, certificate.Subject, sslPolicyError);
				return sslPolicyError == System.Net.Security.SslPolicyErrors.None;
			} catch(Exception ex) {
				_logger.Error(ex);
				return sslPolicyError == System.Net.Security.SslPolicyErrors.None;
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        [STAThread]
		static void Main(string[] args) {

			#region Check for another running instance of the application
			string mutexId = string.Format("Global\\{{{0}}}", "7740D2F8-18B0-4F90-A0E3-BCB47609F572");
			// The Global\ prefix makes the name visible across all sessions on the machine.
			using(var mutex = new Mutex(false, mutexId)) {
				IsStartup = true;
				// Granting everyone full control lets a process started under another account open
				// the same named mutex instead of failing on access.
				var allowEveryoneRule =
					new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
										MutexRights.FullControl, AccessControlType.Allow);
				var securitySettings = new MutexSecurity();
				securitySettings.AddAccessRule(allowEveryoneRule);
				try { mutex.SetAccessControl(securitySettings); } catch(PlatformNotSupportedException) { } // Mono has no mutex ACLs

				// If ownership is not obtained within five seconds another instance holds it, and
				// this one exits. Any exception from the wait, such as an abandoned mutex, is
				// ignored and startup continues.
				try {
					if(!mutex.WaitOne(5000, false)) {
						_logger.Debug("Another application is already running");
						// No splash has been started at this point; the hide only sets flags.
						HideSplashScreen();
						AutoClosingMessageBox.Show("Another application is already running.", "Another Application Running...", 3000);
						return;
					}
				} catch {
				}
#endregion

				SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);
				Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
				AppDomain.CurrentDomain.FirstChanceException += new EventHandler<FirstChanceExceptionEventArgs>(CurrentDomain_FirstChanceException);

                // SharpZipLib uses this code page for zip entry names that are not flagged as
                // UTF-8.
                ZipStrings.CodePage = Encoding.GetEncoding("Big5").CodePage;
				// Windows versions newer than Vista allow TLS 1.0 to 1.2 for outgoing connections;
				// older ones are limited to TLS 1.0.
				if(WinUtil.CurrentWindowsVersion > EnumWindowsVersion.Windows_Vista) {
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
				} else {
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
				}
				ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(ValidateAuthSslCertificate);

				#region Parse startup arguments
				// Switches are matched without regard to case, and every argument, known or not,
				// is appended to Arguments with a trailing space for logging.
				foreach(string arg in args) {
					Arguments += arg + " ";
					if(arg.ToUpper() == "-DEBUG") {
						Debug = true;
					}
                    if (arg.ToUpper() == "-BETA")
                    {
                        Beta = true;
                    }
					if(arg.ToUpper() == "-TEST") {
						Testing = true;
					}
					if(arg.ToUpper() == "-DEMO") {
						Demo = true;
					}
					if(arg.ToUpper() == "-ALTITUDE") {
						Altitude = true; //Altitude.
					}
					if(arg.ToUpper() == "-CLEAN") {
						CleanGPS = true; //Clean GPS data in DB.
					}
					if(arg.ToUpper() == "-SOFTRESETGPSDEVICE") {
						SoftResetGpsDevice = true;
					}
					if(arg.ToUpper() == "-HARDRESETGPSDEVICE") {
						HardResetGpsDevice = true;
					}
				}
				#endregion

#region Globals set in local settings
				// Computed before the blank database template is copied in below, so it reflects
				// whether a database existed before this launch.
				IsNewInstall = !File.Exists(IOPath.Combine(ApplicationDataFolder, "llb.s3db"));

				string versionFlagFile = IOPath.Combine(ApplicationDataFolder, Application.ProductVersion.ToString() + ".version.txt");
				// A marker file named after the product version records that this version has
				// started before. The first run of each version writes it and turns on debug
				// logging.
				IsVersionFirstRun = !File.Exists(versionFlagFile);
				if(IsVersionFirstRun) {
					DebugUser = true;
					File.WriteAllText(versionFlagFile, "The absence of this file means that the application with the matching version in the file name has not yet made its first run after being newly installed.");
				} else {
					FileInfo debugFile = new FileInfo(IOPath.Combine(ApplicationDataFolder, "userRequestedDebug.flag"));
					if(debugFile.Exists) {
						// A user-requested debug flag lasts 48 hours from its creation. For
						// example, a file created 50 hours ago is deleted and debug logging stays
						// off.
						if(debugFile.CreationTimeUtc > DateTime.UtcNow.AddHours(-48)) {
							DebugUser = true; //User requested debug logging using the user interface in settings
						} else {
							debugFile.Delete();
						}
					}
				}
#endregion

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				// The context is installed before the splash thread starts.
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext()); // Mono posts every form's async completions to the thread of the first control made: this one, not the splash's pool thread
				DevExpress.Skins.SkinManager.EnableFormSkins();
				DevExpress.Skins.SkinManager.EnableMdiFormSkins();
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Office 2010 Black");
				// Shown and waited on before logging levels are set, so the splash is visible
				// during the rest of startup.
				ShowSplashScreen(true);

				if(DebugUser || Beta || Testing) {
                    SetLogLevelForAllRules(LogLevel.Debug);
                    _logger.Debug($"Set logger level to Debug");
                }

				_logger.Info("Application executable path: {0}", Application.ExecutablePath);
				_logger.Info("Application version: {0}", Application.ProductVersion.ToString());
				_logger.Debug("Program arguments: {0}", Arguments);

				try {
					#region Initialise DataHandler
					_logger.Debug("Initialising data handler with data folder: {0}", ApplicationDataFolder);
					DataHandler.Initialise(ApplicationDataFolder);
					_logger.Debug("Data handler initialised");
					try {
						if(!Directory.Exists(DataHandler.DataFolder)) {
							_logger.Debug($"Creating folder '{DataHandler.DataFolder}'");
							Directory.CreateDirectory(DataHandler.DataFolder);
						}
					} catch(Exception ex) {
						_logger.Error(ex, $"Creating creating folder '{DataHandler.DataFolder}'");
					}

					//Save required files from UI assembly to the specified data folder
					_logger.Debug($"Ensuring files exist...");
					// Each call copies the named template from the startup folder into the data
					// folder when the target is missing or empty, so existing user data is kept. A
					// missing template throws and lands in the outer catch.
					EnsureFileExists("TZL.dat.gz", "_tzl.dat.gz");
					EnsureFileExists("TZ.dat.gz", "_tz.dat.gz");
					EnsureFileExists("onlineResources.json", "_onlineResources.json");
					EnsureFileExists("regionalData.json", "_regionalData.json");
					EnsureFileExists("remoteConfig.json", "_remoteConfig.json");
					EnsureFileExists("supportDeskConfig.json", "_supportDeskConfig.json");
					EnsureFileExists("tips.txt", "_tips.txt");
					EnsureFileExists("backgroundTextInfoTemplate.txt", "_backgroundTextInfoTemplate.txt");
					EnsureFileExists("securitySetupNoteTemplate.txt", "_securitySetupNoteTemplate.txt");
					EnsureFileExists("termsAndConditionsTemplate.txt", "_termsAndConditionsTemplate.txt");
					EnsureFileExists("oldGenerationDeviceNotificationTemplate.txt", "_oldGenerationDeviceNotificationTemplate.txt");
					// A missing or empty database is replaced with the blank template, which is
					// how a deleted database becomes a fresh start on the next launch.
					EnsureFileExists("llb.s3db", "blank.s3db");
					// The boundaries archive is also extracted into ApplicationDataFolder, but
					// only on the launch that copies it.
					EnsureFileExists("IanaBoundaries.zip", "_ianaBoundaries.zip", true);

					var updatingApp = new FileInfo(DataHandler.DataFolder + "DraveTor.Updater.exe");
					// The updater is written from an embedded resource whenever it is missing or
					// empty.
					if(updatingApp.Exists == false || updatingApp.Length == 0) {
						_logger.Debug($"Dumping file '{DataHandler.DataFolder + "DraveTor.Updater.exe"}'");
						File.WriteAllBytes(DataHandler.DataFolder + "DraveTor.Updater.exe", Properties.Resources.DraveTor_Updater);
					}

					//Perform archive restore - when its scheduled
					if(File.Exists(DataHandler.DataFolder + "llbarchive_restore.zip")) {
						_logger.Debug("Archive restore file found");
						HideSplashScreen();
						DialogResult result = MessageBox.Show("A database restore has been scheduled." + Environment.NewLine +
							"Would you like to apply the restore now?" + Environment.NewLine + Environment.NewLine +
							"Pressing the 'Cancel' button will delete the scheduled restore and not ask you again.", 
							"Database Restore Schedule...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						
						ShowSplashScreen(false);
						// Yes applies the restore, Cancel deletes the scheduled archive, and No
						// leaves it in place so the question is asked again on the next launch.
						if(result == DialogResult.Yes) {
							_logger.Debug("Restoring archive folder");
							if(AppUtil.RestoreDatabaseFromZipFile(DataHandler.DataFolder + "llbarchive_restore.zip")) {
								_logger.Debug("Archive file restored");
							}
						} else if(result == DialogResult.Cancel) {
							_logger.Debug("Archive file restore cancelled, deleting archive");
							File.Delete(DataHandler.DataFolder + "llbarchive_restore.zip");
							_logger.Debug("Archive file deleted");
						}
					}

					//Do repair only when its required - aborting repair will not set off any events further below which run when repair does NOT occur
					if(IsDatabaseRepairFlagSet()) {
						// Main returns after any outcome of the repair, so the main form never
						// runs in the same launch as a repair.
						string repairedFolder = null;
						try {
							try {
								HideSplashScreen();
								ShowSplashScreen();
								UpdateSplashScreen("Starting database repair...", 0);
								repairedFolder = WinUtil.GetRandomFolder();

								string tempDatabaseFile = IOPath.Combine(repairedFolder, "llbRepaired.s3db");
								// The database is exported row by row into a temporary folder.
								// Only a non-empty export replaces the live file, after
								// disconnecting so the file can be deleted.
								DataHandler.ExportDatabase(tempDatabaseFile, RepairDatabaseStatusUpdate);

								FileInfo repairedDatabaseFile = new FileInfo(tempDatabaseFile);
								if(repairedDatabaseFile.Exists && repairedDatabaseFile.Length > 0) {
									string databaseFile = IOPath.Combine(DataHandler.DataFolder, "llb.s3db");
									DataHandler.Disconnect();
									if(File.Exists(databaseFile)) {
										File.Delete(databaseFile);
									}
									File.Move(tempDatabaseFile, databaseFile);
								}
								// The flag is removed even when the export produced an empty file,
								// so the repair is not retried.
								RemoveDatabaseRepairFlag();
								HideSplashScreen();
								WinUtil.ShowInformationMessage(MainForm, "The database repair was successful, however it cannot be guaranteed that the data is completely intact.", "Database Repair Successful...");
							} catch(SQLiteException) {
								RemoveDatabaseRepairFlag();
								HideSplashScreen();
								WinUtil.ShowErrorMessage(MainForm, "The repair procedure was unsuccessful, the database cannot be repaired!", "Database Repair Unsuccessful...");
								DialogResult responseClean = WinUtil.ShowQuestionMessage(null, "Since this database cannot be repaired, would you like to back it up and start from a brand new database?", "Confirm Clean Slate...");
								if(responseClean == DialogResult.Yes) {
									// A backup is required before discarding the database. On
									// success the restart copies in the blank template; if the
									// backup fails, the database is kept and the application just
									// exits.
									if(BackupDatabase(false) != null) {
										DataHandler.Disconnect();
										File.Delete(DataHandler.DataFolder + "llb.s3db");
										Shutdown(true);
										return;
									} else {
										Shutdown(); return;
									}
								} else {
									Shutdown(); return;
								}
							} catch(Exception ex) {
								WinUtil.ShowErrorMessage(MainForm, "The repair procedure was interrupted with an error", ex, "Database Repair Unsuccessful...");
								DialogResult response = WinUtil.ShowQuestionMessage(null, "Would you like to retry the repair procedure?", "Confirm Retry...");
								// Answering No removes the flag; any other answer keeps it, so the
								// restart runs the repair again.
								if(response == DialogResult.No) {
									RemoveDatabaseRepairFlag();
								}
								Shutdown(true);
								return;
							}
						} finally {
							// The temporary folder is removed on every path, including the early
							// returns above.
							if(!string.IsNullOrEmpty(repairedFolder) && Directory.Exists(repairedFolder)) {
								Directory.Delete(repairedFolder, true);
							}
						}

						return;
					}

					// Subscribed only after the repair path, so corruption found from here on
					// flags a repair and restarts.
					DataHandler.DatabaseCorrupt += DataHandler_DatabaseCorrupt;

					#region Check database integrity
					_logger.Debug($"Checking database connection");
					DataHandler.ConnectionCheck();
					_logger.Debug($"Database connection check complete");

					// A failed quick check ends startup here.
					if(!DataHandler.PerformIntegrityQuickCheck()) { return; }
					#endregion

					bool mustCancel = false;

					_logger.Debug($"Checking database structure");
					// CheckFields receives four hooks: progress reporting (which reopens the
					// splash if needed), a confirmation that can cancel the upgrade, a step run
					// before upgrading, and a step run after it.
					DbStructure.CheckFields((int ProgressPercentage, string Message) => {
						ShowSplashScreen(false);
						_logger.Debug($"Database upgrading with progress percentage {ProgressPercentage} and message '{Message}'");
						UpdateSplashScreen(Message, ProgressPercentage);
					}, (CancelEventArgs cancelEventArgs) => {
						HideSplashScreen();
						if(WinUtil.ShowQuestionMessage(null, "A data upgrade process is required which could take a few minutes to complete." + Environment.NewLine +
							Environment.NewLine + "Would you like to continue with the upgrade?", "Please Confirm Continue...") == DialogResult.No) {
							cancelEventArgs.Cancel = true;
							mustCancel = true;
						}
					}, () => {
						//BEFORE performing the upgrade - set a flag so that we know a file backup must be restored if an exception occurs
						_isDatabaseUpgrading = true;
						if(!IsNewInstall) {
							_databaseBackupFilePathBeforeUpgrade = BackupDatabase(true);
						}
					}, () => {
						//AFTER performing the upgrade - also here we know that DataFolder is not null, it is initialised above by DataHandler.Initialise
						ApplicationSettings = null;
						ResetProxy();
						ResetRegionalData();
						_isDatabaseUpgraded = true;
					});

					if(mustCancel) {
						_logger.Debug($"Must cancel - shutting down");
						Shutdown();
						return;
					}
					#endregion

					_logger.Debug($"Initialising Geometry");
					Geometry.Initialise();
					// From here on the blank database copied earlier counts as the existing
					// database.
					IsNewInstall = false;
					try {
						if(Directory.Exists(DataHandler.DataFolder + "Updates")) {
							_logger.Debug($"Deleting 'updates' folder");
							Directory.Delete(DataHandler.DataFolder + "Updates", true);
							_logger.Debug($"'Updates' folder deleted");
						}
					} catch { }

					if(ApplicationSettings.BackupAuto) {
						_logger.Debug($"Auto backup is ON");
						string backupFolder = ApplicationSettings.BackupLocation ?? "";
						// The prompt only appears for a location that is set but missing; an empty
						// location is not checked. Cancelling the dialog turns auto backup off,
						// and either choice is saved.
						if(backupFolder.Length > 0 && Directory.Exists(backupFolder) == false) {
							_logger.Debug($"Auto backup is '" + backupFolder + "', but does not exist");
							HideSplashScreen();
							WinUtil.ShowInformationMessage(null, "Autobackup is enabled and the backup location has not been set or does not exist." + Environment.NewLine +
								"Please set a backup location before proceeding." + Environment.NewLine + Environment.NewLine +
								"NB: If a backup location is not set, autobackup will be disabled!", "Invalid Backup Location...");

							var frm = new form_BackupLocation(backupFolder);
							if(frm.ShowDialog() == DialogResult.OK) {
								ApplicationSettings.BackupLocation = frm.BackupLocation;
							} else {
								ApplicationSettings.BackupAuto = false;
							}
							ApplicationSettings.Save();
						}
						_logger.Debug($"Auto backup location is '{backupFolder}'");
					}

					_logger.Debug($"Initialising new stick object");
                    Stick = new GT730New();
					UserIdentity = WindowsIdentity.GetCurrent().Name;
					_logger.Debug($"User identity is '{UserIdentity}'");

					// The log folder is taken from the LogFile target's file name rendered for the
					// current time, so that target must exist in the logging configuration.
					var fileTarget = (FileTarget)LogManager.Configuration.FindTargetByName("LogFile");
					var logEventInfo = new NLog.LogEventInfo { TimeStamp = DateTime.Now };
					var logFolder = (new FileInfo(fileTarget.FileName.Render(logEventInfo))).DirectoryName;
					// The 30 newest log files by creation time are kept and every other .log file
					// in that folder is deleted.
					var filesToKeep = System.IO.Directory.GetFiles(logFolder, "*.log")
						.Select(item => new FileInfo(item))
						.OrderByDescending(item => item.CreationTimeUtc).Take(30)
						.Select(item => item.FullName).ToList();

					System.IO.Directory.GetFiles(logFolder, "*.log").Where(item => !filesToKeep.Contains(item))
						.ToList().ForEach(item => {
							System.IO.File.Delete(item);
						});

					//Finally run the app
					_logger.Debug($"Running main form now");
					// Blocks until the main form's message loop ends.
					Application.Run(new form_Main());
				} catch(Exception ex) {
					HideSplashScreen();
					_logger.Error(ex);
					MessageBox.Show(ex.Message, "Application Failure...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				} finally {
					try {
						// Cleanup errors are ignored. Releasing a mutex this thread does not own
						// throws, for example after the wait above failed with an exception.
						Stick?.Disconnect();
					} catch { }

					try {
						mutex.ReleaseMutex();
					} catch { }
				}
			}
		}

		private static void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e) {
			// Lets later close handling skip its confirmation prompts while Windows is ending the
			// session.
			MustCloseWithoutPrompt = true;
		}

		private static void Application_ApplicationExit(object sender, EventArgs e) {
		}

		/// <summary>
		/// Runs for every exception when it is thrown, including ones caught and handled later, so
		/// this logs far more than failures. Messages containing either of the two phrases are
		/// skipped.
		/// </summary>
		private static void CurrentDomain_FirstChanceException(object sender, FirstChanceExceptionEventArgs e) {
			if(e == null || e.Exception == null) { return; }
			if(e.Exception.Message?.IndexOf("XmlSerializer") > -1) { return; }
			if(e.Exception.Message?.IndexOf("not an error") > -1) { return; }

			_logger.Debug("A firstchance exception has occurred on the Current Domain: " + e.Exception.Message);
			_logger.Debug("Stack trace: " + e.Exception.StackTrace);
			_logger.Debug("Inner exception: " + e.Exception.InnerException?.Message);
			_logger.Debug("Inner stack trace: " + e.Exception.InnerException?.StackTrace);
			_logger.Error(e.Exception);
		}

		/// <summary>
		/// Writes the repair flag, tells the user, and restarts, so the next launch goes straight
		/// into the repair path in Main.
		/// </summary>
		static void DataHandler_DatabaseCorrupt(object sender, EventArgs e) {
			SetDatabaseRepairFlag();
			WinUtil.ShowErrorMessage(null, "A data integrity failure has been detected and the database cannot be used."
				+ Environment.NewLine + Environment.NewLine + "The application will now restart with a database repair operation.",
				"Database Integrity Failure...");

			//In the case where a database upgrade has failed, if a backup exists, overwrite the upgraded/failed database with the safe backup before restart.
			if(_isDatabaseUpgrading && !_isDatabaseUpgraded) {
				string databaseFile = DataHandler.DataFolder + "llb.s3db";
				if(!string.IsNullOrEmpty(_databaseBackupFilePathBeforeUpgrade) && File.Exists(_databaseBackupFilePathBeforeUpgrade)) {
					if(File.Exists(databaseFile)) {
						File.Delete(databaseFile);
					}
					File.Copy(_databaseBackupFilePathBeforeUpgrade, databaseFile, true);
				}
			}

			Shutdown(true);
		}


		/// <summary>
		/// The flag is a plain file in the data folder; deleting it by hand cancels a pending
		/// repair.
		/// </summary>
		private static bool IsDatabaseRepairFlagSet() {
			return File.Exists(IOPath.Combine(DataHandler.DataFolder, "repair_database.flag"));
		}

		private static void RemoveDatabaseRepairFlag() {
			string repairFlag = IOPath.Combine(DataHandler.DataFolder, "repair_database.flag");
			if(File.Exists(repairFlag)) {
				File.Delete(repairFlag);
			}
		}

		/// <summary>
		/// Writing the flag again while it already exists does nothing.
		/// </summary>
		private static void SetDatabaseRepairFlag() {
			string repairFlag = IOPath.Combine(DataHandler.DataFolder, "repair_database.flag");
			if(!File.Exists(repairFlag)) {
				File.WriteAllText(repairFlag, "The presence of this file means that the application encountered a database integrity failure and a database repair has been flagged.  You can delete this file to abort the database repair operation.");
			}
		}

		/// <summary>
		/// Converts exported rows into a rounded percentage for the splash. For example, 250 of
		/// 1000 rows gives 25. It always returns 0, and pumping messages here keeps the UI
		/// responsive during the export.
		/// </summary>
		private static int RepairDatabaseStatusUpdate(string Message, long totalRowsCount, long totalRowsExportedCount) {
			int currentOperationprogressPercent = (int)Math.Round((double)totalRowsExportedCount / (double)totalRowsCount * 100);
			UpdateSplashScreen(string.Format("Repairing record {0} of {1}", totalRowsExportedCount, totalRowsCount), currentOperationprogressPercent);
			Application.DoEvents();
			return 0;
		}

		/// <summary>
		/// Performs database backup and shows a message if successful/unsuccessful.
		/// </summary>
		/// <param name="Silent">If false, will display a message box informing of successful database backup.</param>
		internal static string BackupDatabase(bool Silent = false) {
			// Backups go to a fixed Backup subfolder of ApplicationDataFolder.
			string backupFolder = ApplicationDataFolder + "Backup";
			try {
				string backupFile = AppUtil.BackupDatabase(DataHandler.DataFolder + "llb.s3db", backupFolder, true);
				// Silent only suppresses the success message; failures are always shown, and the
				// method then returns null instead of a file path.
				if(!Silent) {
					AutoClosingMessageBox.Show("Little LogBook database was successfully backed up to the default backup folder.", "Database Successfully Backed Up...", 1000);
				}
				return backupFile;
			} catch(DirectoryNotFoundException ex) {
				WinUtil.ShowErrorMessage(null, "The database backup location does not exist or is inaccessible.", ex, "Database Backup Error...");
			} catch(UnauthorizedAccessException ex) {
				WinUtil.ShowErrorMessage(null, "The database backup location is inaccessible by this Windows user account.", ex, "Database Backup Error...");
			} catch(Exception ex) {
				WinUtil.ShowErrorMessage(null, ex, "Database Backup Error...");
			}
			return null;
		}

		/// <summary>
		/// Ensures that a file exists with the specified filename (if it doesn't it copies the current filename from the startup path to the destination folder)
		/// </summary>
		/// <param name="Filename"></param>
		internal static string EnsureFileExists(string Filename) {
			// The copy is skipped when the source file is absent from the startup folder, but the
			// target path is returned either way, so the file may still not exist.
			string filepath = DataHandler.DataFolder + Filename;
			FileInfo file = new FileInfo(filepath);
			if(!file.Exists || file.Length == 0) {
				_logger.Debug($"File does not exist '{filepath}', copying it into place now...");
				var sourcePath = Application.StartupPath + "\\" + Filename;
				if(File.Exists(sourcePath)) {
					File.Copy(sourcePath, filepath, true);
					_logger.Debug($"Ensured file exists: '{filepath}'");
				}
			}
			return filepath;
		}

		/// <summary>
		/// Unlike the other overload, this returns null when the file already existed and
		/// non-empty, and the full path only when it was just copied. It throws if the template is
		/// missing.
		/// </summary>
		internal static string EnsureFileExists(string Filename, string TemplateFilename, bool Extract = false) {
			string filepath = null;
			FileInfo file = new FileInfo(DataHandler.DataFolder + Filename);
			if(!file.Exists || file.Length == 0) {
				_logger.Debug($"File does not exist '{(DataHandler.DataFolder + Filename)}', copying it into place now...");
				File.Copy(Application.StartupPath + "\\" + TemplateFilename, DataHandler.DataFolder + Filename, true);
				_logger.Debug($"Ensured file exists: '{(DataHandler.DataFolder + Filename)}'");
				filepath = DataHandler.DataFolder + Filename;
				if(Extract) {
					FastZip zip = new FastZip();
					_logger.Debug($"Extracting file: '{filepath}'");
					// Extraction goes to ApplicationDataFolder, not to the data folder where the
					// archive was copied.
					zip.ExtractZip(filepath, ApplicationDataFolder, null);
					_logger.Debug($"Finished extracting file: '{filepath}'");
				} else {
					_logger.Debug($"Extract = false");
				}
			}
			return filepath;
		}

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
			// Exceptions on the UI thread are only logged, so the application keeps running after
			// them.
			_logger.Error(e.Exception, "Application thread exception");
		}

		/// <summary>
		/// Returns true if the device is has Internet access (caches the result for 10 seconds).
		/// </summary>
		/// <returns></returns>
		private static DateTime lastCheck = Constants.MIN_DATE;
		public static bool IsConnectedToInternet() {
			return IsConnectedToInternet(false);
		}

		public static bool IsConnectedToInternet(bool ForceCheck) {
			// Only a positive result is cached. After a success, calls within 10 seconds return it
			// without a request, but a false result is checked again on every call. For example, a
			// success at t=0 is reused at t=4 and checked again at t=11.
			if(ForceCheck || ((DateTime.Now - lastCheck).TotalSeconds > 10 || isConnectedToInternet == false)) {
				try {
					var req = (HttpWebRequest)System.Net.WebRequest.Create("http://www.google.com");
					req.Timeout = 5000;
					// Bypassing the cache makes the request go to the network instead of being
					// answered locally.
					req.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
					using(var resp = req.GetResponse()) { }
					isConnectedToInternet = true;
					return true;
				} catch {
					isConnectedToInternet = false;
					return false;
				} finally {
					// The time is recorded whether the request succeeded or failed.
					lastCheck = DateTime.Now;
					_logger.Debug($"Is connected to Internet: {isConnectedToInternet}");
				}
			}
			_logger.Debug($"Is connected to Internet: {isConnectedToInternet}");
			return isConnectedToInternet;
		}
		private static bool isConnectedToInternet;

		[DllImport("wininet.dll")]
		extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

		public static void Shutdown() { Shutdown(false); }
        public static void Restart() { Shutdown(true); }
		public static void Shutdown(bool Restart) {
			ShuttingDown = true;
			// Other processes listening for WM_LLB_MSG get MAIN_APPLICATION_CLOSE as the wParam.
			Program.PostMessage((IntPtr)HWND_BROADCAST, WM_LLB_MSG, new IntPtr(MAIN_APPLICATION_CLOSE), new IntPtr(0xEFEF));
			// Removing a new delegate instance works because delegates for the same static method
			// compare equal.
			ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(ValidateAuthSslCertificate);
			if(Restart) {
				_logger.Debug("Program restart");
				// Restart ends this process and starts a new one with the same arguments, which is
				// what the repair and corruption paths rely on.
				Application.Restart();
			} else {
				_logger.Debug("Program shut down");
				// Without a running message loop, Application.Exit would not end startup code, so
				// the process is terminated directly. Mono's MessageLoop reads false once any modal
				// dialog has closed, while the main window's loop still runs.
				if(Application.MessageLoop || (Type.GetType("Mono.Runtime") != null && MainForm != null && MainForm.Visible)) {
					Application.Exit();
				} else {
					Environment.Exit(0);
				}
			}
		}

        /// <summary>
        /// Checks if the cloud backup application is currently running.
        /// <para>NB: We cannot prompt the user here to shut it down, because a backup could have started a few minutes before.</para>
        /// </summary>
        /// <returns></returns>
        internal static bool IsCloudBackupApplicationRunning() {
			// Another process is taken to be running when it holds a second global mutex that
			// cannot be acquired within 500 ms.
			bool inUse = false;

            string backupBatchFileMutexId = "1E700AB4-3167-4A7E-A511-3BBF35CB1F31";
            string mutexFilter = string.Format(@"Global\{{{0}}}", backupBatchFileMutexId);
            // The same naming and access rules as the single-instance mutex in Main let this
            // process open a mutex created under another account.
            using(var mutex = new Mutex(false, mutexFilter)) {
				var allowEveryoneRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
				var securitySettings = new MutexSecurity();
				securitySettings.AddAccessRule(allowEveryoneRule);
				try { mutex.SetAccessControl(securitySettings); } catch(PlatformNotSupportedException) { } // Mono has no mutex ACLs

                try {
                    if (mutex.WaitOne(500) == false) {
                        inUse = true;
                    } else {
                        // Ownership was only taken to test the mutex, so it is released at once
                        // and the other process can take it.
                        mutex.ReleaseMutex();
                    }
                } catch (AbandonedMutexException) {
					// An abandoned mutex is owned by this thread once the exception is thrown, so
					// it is released and reported as not in use.
					mutex.ReleaseMutex();
				}
            }

			_logger.Debug($"Is cloud backup running: {inUse}");
            return inUse;
        }
    }
}
