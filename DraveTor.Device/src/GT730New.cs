/*
 * Drives a serial-attached GPS data logger through the static datalogger helpers, keeping one
 * SerialPortAlt open for every command. DetectDevice or BindComPort opens the configured port at
 * 115200 baud, asks datalogger for the working speed and raises DeviceDetected with the outcome;
 * Disconnect, RemoveDevice and Dispose release the port and raise the event again with a not-found
 * result. Most command methods retry their datalogger call up to three times and leave the outcome
 * in the shared _commandSuccess flag, which CommandSuccess exposes, so callers of data-returning
 * methods read it afterwards. Firmware and USB identifier checks compare strings after stripping
 * delimiters and case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using NLog;

namespace DraveTor.Device
{
    /// <summary>handles the communication with GT730</summary>
    public class GT730New : IDisposable
    {
        private NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        

        #region "Event"

        

        /// <summary>
        /// Raised through OnDetect: by BindComPort with the detection result, and by Disconnect
        /// with found false, an empty port name and speed 0.
        /// </summary>
        public event DeviceDetectedEventHandler DeviceDetected;
        public event AGPSBytesUploadEventHandler AGPSBytesUploaded;
        public event AGPSDownloadEventHandler AGPSDownloaded;
        public event SectorDownloadEventHandler SectorDownloaded;

        protected virtual void OnAGPSBytesUploaded(AGPSBytesUploadEventArgs e)
        {
            // Copying the delegate to a local before the null test means a handler removed on
            // another thread between the test and the call cannot make the call hit null.
            AGPSBytesUploadEventHandler handler = this.AGPSBytesUploaded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAGPSDownloaded(AGPSDownloadEventArgs e)
        {
            AGPSDownloadEventHandler handler = this.AGPSDownloaded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnSectorDownloaded(SectorDownloadEventArgs e)
        {
            SectorDownloadEventHandler handler = this.SectorDownloaded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion "Event"

        #region "Non-Static Variables"

        /// <summary>
        /// Detects whether a GT730 is present
        /// </summary>
        private Boolean _foundDevice;
        public Boolean IsPresent { get { return _foundDevice; } }

        /// <summary>
        /// The name of the port the GT730 is attached to
        /// </summary>
        private string _foundPort;
        public string PortName { get { return _foundPort; } }

        /// <summary>
        /// Starts at 9600 from the constructor and is replaced only by a positive speed that
        /// BindComPort detects; ResetComPort reopens the port with this value.
        /// </summary>
        private uint _foundSpeed;
        /// <summary>
        /// Shared by all command methods: each one sets it from its last datalogger call, so it
        /// only describes the most recent command.
        /// </summary>
        private Boolean _commandSuccess;
        public Boolean CommandSuccess { get { return _commandSuccess; } set { _commandSuccess = value; } }

        private bool? _isOldGenerationDevice;
        //Looked up through UsbHelper to know whether the gps unit is of the old generation
        public Boolean IsOldGenerationDevice
        {
            get
            {
                // The lookup result is cached only when a matching port with a non-empty Vpid is
                // found; otherwise the field stays null and every later get queries UsbHelper
                // again and returns false.
                if (!_isOldGenerationDevice.HasValue)
                {
                    var registeredPorts = UsbHelper.GetRegisteredComPorts();
                    // When PortName is null no entry can match, so the property returns false
                    // without caching.
                    var deviceInfo = registeredPorts.FirstOrDefault(item => item.Name.Equals(PortName, StringComparison.OrdinalIgnoreCase));
                    if (deviceInfo != null && !string.IsNullOrEmpty(deviceInfo.Vpid))
                    {
                        _isOldGenerationDevice = IsOldGenerationVendorString(deviceInfo.Vpid);
                    }
                }
                return _isOldGenerationDevice.HasValue && _isOldGenerationDevice.Value;
            }
        }

        /// <summary>
        /// Compares a version against a local list after FormatEquatableFirmwareVersion removes
        /// spaces, dashes and dots from both sides, so delimiter style does not affect the match.
        /// </summary>
        private Boolean IsOldGenerationFirmwareVersion(string firmwareVersion)
        {
            bool ret = false;
            List<string> oldFirmware = new List<string>();
            oldFirmware.Add("1.4.42-1.10.24-11.8.16");
            //Format the argument's firmware version and see if it matches any of the old firmwares of this class
            firmwareVersion = FormatEquatableFirmwareVersion(firmwareVersion);
            for (int index = 0; index < oldFirmware.Count; index++)
            {
                if (FormatEquatableFirmwareVersion(oldFirmware[index]).Equals(firmwareVersion))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        
        private string FormatEquatableFirmwareVersion(string firmwareVersion)
        {
            // Example: "1.4.42-1.10.24-11.8.16" becomes "14421102411816".
            return firmwareVersion.Replace(" ", "").Replace("-", "").Replace(".", "");
        }

        public static Boolean IsOldGenerationVendorString(object VendorString)
        {
            bool ret = false;
            // Concatenating with "" turns a null argument into an empty string, which matches
            // neither pair and yields false; upper-casing makes the search case-insensitive.
            string vendorString = (VendorString + "").Trim().ToUpper();
            // Returns true only when the second VID/PID pair is present and the first pair is
            // absent; a string holding neither pair also yields false.
            if (vendorString.IndexOf("VID_0483") > -1 && vendorString.IndexOf("PID_5740") > -1)
            {
                ret = false;
            }
            else if (vendorString.IndexOf("VID_067B") > -1 && vendorString.IndexOf("PID_2303") > -1)
            {
                ret = true;
            }
            return ret;
        }
        public static Boolean IsVendorStringSupported(object VendorString)
        {
            // Accepts a string containing either VID/PID pair, compared case-insensitively after
            // trimming; null returns false before any conversion.
            if (VendorString == null) { return false; }
            bool ret = false;
            string vendorString = (VendorString + "").Trim().ToUpper();
            if (
                (vendorString.IndexOf("VID_0483") > -1 && vendorString.IndexOf("PID_5740") > -1)
                ||
                (vendorString.IndexOf("VID_067B") > -1 && vendorString.IndexOf("PID_2303") > -1)
                )
            {
                ret = true;
            }
            return ret;
        }


        /// <summary>
        /// Check if the firmware version of the device is one of the ValidFirmwareNumbers.
        /// </summary>
        private bool? _isSupported;
        public bool IsSupported
        {
            get
            {
                // Each get queries the device afresh: GetFirmwareVersion makes up to three reads
                // and overwrites _commandSuccess as a side effect.
                string version = this.GetFirmwareVersion();
                version = this.StripVersionNumber(version);
                // Both sides are stripped before comparing; a failed read leaves an empty version,
                // which matches no list entry, so the result is false.
                var supportedver = ValidFirmwareNumbers.Where(item => StripVersionNumber(item) == version).FirstOrDefault();
                if (supportedver == null)
                {
                    _isSupported = false;
                }
                else
                {
                    _isSupported = true;
                }
                return _isSupported.Value;
            }
        }

        /// <summary>Removes various delimiters from a version number so that versions can be compared.</summary>
        /// <param name="VersionNumber">Version number to be modified</param>
        /// <returns>A string with dots, commas, dashes and spaces removed</returns>
        private string StripVersionNumber(string VersionNumber)
        {
            // Null becomes empty. Example: "1.101.101 2.228.2 13-7-12" and
            // "1.101.101-2.228.2-13.7.12" both become "11011012228213712", so they compare equal.
            return (VersionNumber ?? "").Replace(".", "").Replace(",", "").Replace("-", "").Replace(" ", "").Trim();
        }

        #endregion

        #region "Legacy Non-Static Variables"

        
        
        private Exception m_InternalException;
        public Exception InternalException { get { return m_InternalException; } set { m_InternalException = value; } }

        /// <summary>Command string sent to the GPS Device</summary>
        private string _commandSent;
        public string CommandSent { get { return _commandSent; } set { _commandSent = value; } }

        /// <summary>Result obtained after command string was sent to the GPS Device</summary>
        private string _commandSentResult;
        public string CommandSentResult { get { return _commandSentResult; } set { _commandSentResult = value; } }

        #endregion
        
        //Serial port used for all commands sent to the device
        private SerialPortAlt _serialPort;
        public SerialPortAlt SerialPort { get { return _serialPort; } }
        
        /// <summary>
        /// Binds to "COM3" when no port name is given.
        /// </summary>
        public GT730New(): this("COM3")
        {
        }

        /// <summary>
        /// Only records the port name and default speed; nothing is opened until BindComPort runs.
        /// </summary>
        public GT730New(string ComportName)
        {
            _foundSpeed = 9600;
            _foundPort = ComportName;
        }

        /// <summary>Probes the configured port for a GT730 and raises DeviceDetected with the result</summary>
        public void BindComPort()
        {
            Boolean found = false;
            // At most one candidate: the configured port. A blank name skips probing and falls
            // through to the not-found event.
            string[] portNames = string.IsNullOrWhiteSpace(_foundPort) ? null : new string[] { _foundPort };

            if (portNames != null)
            {
                foreach (var portName in portNames)
                {
                    try
                    {
                        _logger.Debug("Trying to open portName: '{0}' and baudRate: 115200", portName);
                        // Any previously opened port is released before a new SerialPortAlt
                        // replaces it, so only one port object is held at a time.
                        _serialPort?.Dispose();
                        _serialPort = new SerialPortAlt();
                        // The port is first opened at 115200; skytraq_determine_speed then reports
                        // the speed the device answers at, and a value of zero or less counts as
                        // no device.
                        _serialPort.Open(portName, 115200);

                        _logger.Debug("Calling skytraq_determine_speed on serialPort.PortName: '{0}'", _serialPort?.PortName);
                        int speed = datalogger.skytraq_determine_speed(_serialPort);
                        _logger.Debug("Speed result on serialPort.PortName '{0}' : {1}", _serialPort?.PortName, speed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        if (speed > 0)
                        {
                            found = true;
                            _foundPort = portName;
                            // The detected speed is kept for ResetComPort and passed to
                            // DeviceDetected handlers.
                            _foundSpeed = (uint)speed;
                            break;
                        }
                        else
                        {
                            // On a failed probe the port is closed and disposed, but _serialPort
                            // still refers to the disposed object.
                            _serialPort.Close();
                            _serialPort.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Debug(ex);
                        // Exceptions from opening or probing are logged at debug level and
                        // swallowed, so a failure surfaces only as the not-found event.
                        _serialPort?.Dispose();
                    }
                }
            }

            if (found)
            {
                _foundDevice = true;
                OnDetect(new DeviceDetectedEventArgs(null, true, _foundPort, _foundSpeed));
                return;
            }
            else
            {
                _foundDevice = false;
                // The not-found event carries an empty port name and speed 9600, whatever port was
                // tried.
                OnDetect(new DeviceDetectedEventArgs(null, false, "", 9600));
            }

        }

        public void Disconnect()
        {
            try
            {
                // Clearing the cached generation flag makes the next IsOldGenerationDevice read
                // look the port up again.
                _isOldGenerationDevice = null;
                _foundDevice = false;
                _foundPort = null;
                _serialPort?.Dispose();
                _serialPort = null;
                // Any exception here, including one thrown by a DeviceDetected handler, is
                // swallowed by the empty catch.
                OnDetect(new DeviceDetectedEventArgs(null, false, "", 0));
            }
            catch { }
        }

        protected virtual void OnDetect(DeviceDetectedEventArgs e)
        {
            // Handlers receive null as sender; the port, found flag and speed come only through
            // the event args.
            if (this.DeviceDetected != null)
                this.DeviceDetected(null, e);
        }

        public void DetectDevice(string portName = null)
        {
            // A non-blank name replaces the stored port and probes it at once.
            if (!string.IsNullOrWhiteSpace(portName))
            {
                _foundPort = portName;
                BindComPort();
            }
            else
            {
                // A blank name only forgets the port: the open port is not closed and no event is
                // raised.
                _foundPort = null;
            }
        }

        public void RemoveDevice()
        {
            Disconnect();
        }

        #region "Legacy Non-Static Functions"

        /// <summary>
        /// Null passwords throw before any device traffic; an empty string is sent as given.
        /// </summary>
        public Boolean Login(string password)
        {
            if (object.ReferenceEquals(password, null))
            {
                throw new Exception("Password is null");
            }
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_login in Login()");
            // retries-- is tested before _commandSuccess, so with retries = 3 the loop runs at
            // most three times and the logged count reads 2, 1, 0; it stops early on the first
            // success.
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_login attempt count down: {0}, serialPort.PortName: '{1}'", retries, _serialPort?.PortName);
                _commandSuccess = datalogger.skytraq_login(_serialPort, password);
            }
            _logger.Debug("Call to skytraq_login finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());

            return _commandSuccess;
        }

        public Boolean Logout()
        {
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_logout in Logout()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_logout attempt count down: {0}, serialPort.PortName: '{1}'", retries, _serialPort?.PortName);
                _commandSuccess = datalogger.skytraq_logout(_serialPort);
            }
            _logger.Debug("Call to skytraq_logout finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());

            return _commandSuccess;
        }

        public Boolean PasswordClear()
        {
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_clear_password in PasswordClear()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_clear_password attempt count down: {0}, serialPort.PortName: '{1}'", retries, _serialPort?.PortName);
                _commandSuccess = datalogger.skytraq_clear_password(_serialPort);
            }
            _logger.Debug("Call to skytraq_clear_password finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());

            return _commandSuccess;
        }

        /// <summary>
        /// Uses the same change-password call as PasswordChange, passing an empty old password.
        /// </summary>
        public Boolean PasswordSet(string password)
        {
            if (object.ReferenceEquals(password, null))
            {
                throw new Exception("Password is null");
            }
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_change_password in PasswordSet()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_change_password attempt count down: {0}", retries);
                _commandSuccess = datalogger.skytraq_change_password(_serialPort, "", password);
            }
            _logger.Debug("Call to skytraq_change_password finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());

            return _commandSuccess;
        }

        /// <summary>
        /// Only the new password is checked for null; oldPassword is passed through unchecked.
        /// </summary>
        public Boolean PasswordChange(string oldPassword, string newPassword)
        {
            if (object.ReferenceEquals(newPassword, null))
            {
                throw new Exception("New password is null");
            }
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_change_password in PasswordChange()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_change_password attempt count down: {0}", retries);
                _commandSuccess = datalogger.skytraq_change_password(_serialPort, oldPassword, newPassword);
            }
            _logger.Debug("Call to skytraq_change_password finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            return _commandSuccess;
        }

        /// <summary>
        /// Makes a single write attempt, unlike the retrying methods around it; cfg is passed by
        /// ref, so datalogger may change it before it is logged.
        /// </summary>
        public Boolean LogConfigureSet(int maxTime, int minTime, int maxDistance, int minDistance, int maxSpeed, int minSpeed, Boolean datalog, int LogPointer)
        {
            var cfg = new skytraq_config();
            cfg.datalog_enable = 1;
            cfg.max_distance = maxDistance;
            cfg.max_speed = maxSpeed;
            cfg.max_time = maxTime;
            cfg.min_distance = minDistance;
            cfg.min_speed = minSpeed;
            cfg.min_time = minTime;
            cfg.log_wr_ptr = LogPointer;

            _logger.Debug("calling skytraq_write_datalogger_config in LogConfigureSet() with config: '{0}'", cfg.ToString());
            _commandSuccess = datalogger.skytraq_write_datalogger_config(_serialPort, ref cfg);
            _logger.Debug(String.Format("Call to skytraq_write_datalogger_config finished with userdata = '{0}'", 0), cfg.ToString());
            return _commandSuccess;
        }

        /// <summary>
        /// Returns null when all three reads fail, so callers must handle a missing configuration.
        /// </summary>
        public skytraq_config LogConfigureGet()
        {
            int retries = 3;
            var config = new skytraq_config();
           
            _commandSuccess = false;
            _logger.Debug("calling skytraq_read_datalogger_config in LogConfigureGet()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_read_datalogger_config attempt count down: {0} and m_serialPort = '{1}'", retries, _serialPort?.PortName);
                _commandSuccess = datalogger.skytraq_read_datalogger_config(_serialPort, ref config);
            }
            _logger.Debug("Call to skytraq_read_datalogger_config finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            if (_commandSuccess) { return config; }
            return null;
        }

        public Boolean UserDataSet(UserData userData)
        {
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_set_userdata in UserDataSet()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                // userData.ToString() in the log call throws NullReferenceException when userData
                // is null, before any device call.
                _logger.Debug("skytraq_set_userdata attempt count down: {0}, m_serialPort.PortName: '{1}', userData: '{2}'", retries, _serialPort.PortName, userData.ToString());
                _commandSuccess = datalogger.skytraq_set_userdata(_serialPort, userData);
            }
            _logger.Debug("Call to skytraq_set_userdata finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());

            return _commandSuccess;
        }

        /// <summary>
        /// The UserData object is returned even when every read fails, so callers must check
        /// CommandSuccess to tell a device answer from a freshly constructed one.
        /// </summary>
        public UserData UserDataGet()
        {
            var userData = new UserData();
            int retries = 3;
            _logger.Debug("calling skytraq_read_userdata in UserDataGet()");
            _commandSuccess = false;
            while ((retries-- > 0 && !_commandSuccess))
            {
               _logger.Debug("skytraq_read_userdata attempt count down: {0}, serialPort.PortName: '{1}'", retries, _serialPort?.PortName);
               _commandSuccess = datalogger.skytraq_read_userdata(_serialPort, ref userData);
            }
            _logger.Debug("Call to skytraq_read_userdata finished with m_CommandSuccess = '{0}', userData = '{1}'", _commandSuccess.ToString(), userData.ToString());
            return userData;
        }

        public Boolean UserDataClear(string SerialNumber, string RegistrationDate)
        {
            // Erase the registration code, keep serial number and registration date
            var userData = new UserData();
            userData.DeviceSerial = SerialNumber;
            userData.RegistrationDate = RegistrationDate;
            userData.RegistrationNumber = "";
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("Starting to skytraq_set_userdata int UserDataClear()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_set_userdata attempt count down: {0}, serialPort.PortName: '{1}', userData: '{2}'", retries, _serialPort?.PortName, userData.ToString());
                _commandSuccess = datalogger.skytraq_set_userdata(_serialPort, userData);
            }
            _logger.Debug("Call to skytraq_set_userdata finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            return _commandSuccess;
        }
        /// <summary>
        /// Passes reset mode 1 to skytraq_system_reset; ColdStart sends the same command with mode
        /// 3.
        /// </summary>
        public Boolean DeviceReset()
        {
            int retries = 3;
            _commandSuccess = false;
            byte reset = 1;
            _logger.Debug("calling skytraq_system_reset in DeviceReset()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_system_reset attempt count down: {0}, serialPort.PortName: '{1}', portMode: '{2}'", retries, _serialPort?.PortName, reset.ToString());
                _commandSuccess = datalogger.skytraq_system_reset(_serialPort, reset);
            }
            _logger.Debug("Call to skytraq_system_reset finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            return _commandSuccess;
        }

        /// <summary>
        /// The integer baud rate is converted by skytraq_mkspeed before sending; _foundSpeed and
        /// the local port are left unchanged here.
        /// </summary>
        public Boolean DeviceBaudRateSet(int baudRate)
        {
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_set_serial_speed in DeviceBaudRateSet()");
            while (((retries--) > 0
                && !_commandSuccess))
            {
                _logger.Debug("skytraq_set_serial_speed attempt count down: {0}, serialPort.PortName: '{1}', baudRate: {2}", retries, _serialPort?.PortName, baudRate.ToString());
                _commandSuccess = datalogger.skytraq_set_serial_speed(_serialPort, datalogger.skytraq_mkspeed(baudRate), 1);
            }
            _logger.Debug("Call to skytraq_set_serial_speed finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            return _commandSuccess;
        }

        /// <summary>
        /// Makes one attempt with no retry; the AGPS payload is built from the given URL and data
        /// folder and sent in one datalogger call.
        /// </summary>
        public Boolean AGPSUpdate(string EphemerisUrl, string ApplicationDataFolder)
        {
            skytraq_config config;
            config = new skytraq_config();
            datalogger.skytraq_read_datalogger_config(_serialPort, ref config);

            var agps = new agps_data(EphemerisUrl, ApplicationDataFolder);
            // The event's delegate is passed as a value, so handlers subscribed after this call
            // starts are not reached, and OnAGPSBytesUploaded is not involved in raising it here.
            _commandSuccess = datalogger.skytraq_send_agps_data(_serialPort, agps, AGPSBytesUploaded);
            return _commandSuccess;

        }
        /// <summary>
        /// Returns the hours value from config after the loop, whether or not a read succeeded;
        /// CommandSuccess tells the two cases apart.
        /// </summary>
        public int AGPSStatus()
        {
            int retries = 3;
            var config = new skytraq_config();
            _commandSuccess = false;
            _logger.Debug("calling skytraq_read_agps_status in AGPSStatus()");
            // Success is tested before retries, and retries is decremented inside the body, giving
            // at most three attempts.
            while((!_commandSuccess && (retries > 0)))
            {
                _logger.Debug("skytraq_read_agps_status attempt count down: {0}, serialPort.PortName: '{1}', config: '{2}'", retries, _serialPort?.PortName, config.ToString());
                // Each attempt waits two seconds first, so three failed attempts block the calling
                // thread for about six seconds.
                System.Threading.Thread.Sleep(2000);
                _commandSuccess = datalogger.skytraq_read_agps_status(_serialPort, config);
                retries--;
            }
            _logger.Debug("Call to skytraq_read_agps_status finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            return config.agps_hours_left;
        }

        public Boolean NMEADisable()
        {
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_output_disable in NMEADisable()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_output_disable attempt count down: {0}, serialPort.PortName: '{1}'", retries, _serialPort?.PortName);
                _commandSuccess = datalogger.skytraq_output_disable(_serialPort);
            }
            _logger.Debug("Call to skytraq_output_disable finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            return _commandSuccess;
        }

        public Boolean NMEAEnable()
        {
            int retries = 3;
            _commandSuccess = false;
            _logger.Debug("calling skytraq_output_enable_nmea in NMEAEnable()");
            while ((retries-- > 0 && !_commandSuccess))
            {
                _logger.Debug("skytraq_output_enable_nmea attempt count down: {0}, serialPort.PortName: '{1}'", retries, _serialPort?.PortName);
                _commandSuccess = datalogger.skytraq_output_enable_nmea(_serialPort);
            }
            _logger.Debug("Call to skytraq_output_enable_nmea finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());
            return _commandSuccess;
        }

        /// <summary>
        /// cancel is passed by ref so the download can see a cancellation set while it runs; the
        /// method returns null whenever cancel is true when it checks.
        /// </summary>
        public Byte[] LogDataGet(ref Boolean cancel, skytraq_config config, string LogFileName)
        
        {
            _logger.Debug("LogDataGet() called");
            int retries = 3;
            if (config == null)
                config = new skytraq_config();
            // The configuration is read only when none is supplied or it reports zero sectors,
            // with up to three reads and a cancel check before each.
            while (config.total_sectors == 0 && retries > 0)
            {
                _logger.Debug("Reading skytraq_read_datalogger_config on port {0} with retries {1}", _serialPort.PortName, retries);
                if (cancel) { return null; }
                datalogger.skytraq_read_datalogger_config(_serialPort, ref config);
                retries--;
            }
            _logger.Debug("Reading skytraq_read_data_log on port {0}...", _serialPort?.PortName);
            // SectorDownloaded is passed as a delegate value, so progress reaches the handlers
            // subscribed at the time of the call.
            Byte[] value = datalogger.skytraq_read_data_log(_serialPort, config, this.SectorDownloaded, LogFileName, ref cancel);
            _logger.Debug("Reading skytraq_read_data_log on port {0} yielded {1} bytes in return", _serialPort?.PortName, value?.Length);
            // Success is set regardless of the returned byte count.
            _commandSuccess = true;
            if (cancel) { return null; }
            return value;
        }

        public Boolean LogDataClear()
        {
            _logger.Debug("calling skytraq_clear_datalog in LogDataClear() with serialPort.PortName: '{0}'", _serialPort?.PortName);
            // The clear result is captured before LogConfigureSet runs, because that call
            // overwrites _commandSuccess; afterwards CommandSuccess reflects the configuration
            // write, while the return value reflects the clear.
            _commandSuccess = datalogger.skytraq_clear_datalog(_serialPort);
            bool cleared = _commandSuccess;
            _logger.Debug("Call to skytraq_clear_datalog finished with m_CommandSuccess = '{0}'", _commandSuccess);
            // After clearing, the logger configuration is rewritten with every threshold at 3 and
            // the write pointer at 0.
            LogConfigureSet(3, 3, 3, 3, 3, 3, true, 0);
            return cleared;
        }

        /// <summary>
        /// Up to three reads; if all fail, the empty initial string is returned and CommandSuccess
        /// is false.
        /// </summary>
        public string GetFirmwareVersion()
        {
            var version = "";
            int retries = 3;
            _commandSuccess = false;
            while (retries-- > 0 && !_commandSuccess)
            {
                _commandSuccess = datalogger.skytraq_read_software_version(_serialPort, ref version);
            }
            return version;
        }

        #endregion

        /// <summary>
        /// Disposing runs Disconnect, so DeviceDetected handlers are notified with a not-found
        /// result.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>
        /// A null UserData throws NullReferenceException when its fields are read.
        /// </summary>
        public Boolean FactoryReset(UserData UserData)
        {
            return this.FactoryReset(UserData.DeviceSerial, UserData.RegistrationDate);
        }

        public Boolean FactoryReset(String SerialNumber, String RegistrationDate)
        {
            bool result = true;
            // The && short-circuits: user data is cleared only if the log clear succeeded, and the
            // factory reset runs only if both steps succeeded.
            result = result && LogDataClear();
            result = result && UserDataClear(SerialNumber, RegistrationDate);
            if (result)
            {
                int retries = 3;
                _commandSuccess = false;
                _logger.Debug("calling skytraq_factory_reset in FactoryReset()");
                // When the earlier steps fail this block is skipped, so the following log line
                // reports _commandSuccess left over from the last step that ran.
                while ((retries-- > 0 && !_commandSuccess))
                {
                    _logger.Debug("skytraq_factory_reset attempt count down: {0}, serialPort.PortName: '{1}'", retries, _serialPort?.PortName);
                    result = datalogger.skytraq_factory_reset(_serialPort);
                    _commandSuccess = result;
                }
            }
            _logger.Debug("Call to skytraq_factory_reset finished with m_CommandSuccess = '{0}'", _commandSuccess.ToString());

            return result;
        }

        /// <summary>
        /// Reopens the same port at _foundSpeed, which is the detected speed after a successful
        /// BindComPort or 9600 otherwise.
        /// </summary>
        public void ResetComPort()
        {
            _serialPort.Close();
            _serialPort.Open(this._foundPort, this._foundSpeed);
        }

        //Cold-starts the GT730
        public Boolean ColdStart()
        {
            int retries = 3;
            _commandSuccess = false;
            while ((retries-- > 0 && !_commandSuccess))
            {
                // Same reset command as DeviceReset but with mode 3, retried up to three times.
                _commandSuccess = datalogger.skytraq_system_reset(_serialPort, 3);
            }
            return _commandSuccess;
        }

        /// <summary>
        /// Entries are compared only after StripVersionNumber, so dotted, dashed and
        /// space-separated forms here are equivalent; the array is public and writable, and
        /// IsSupported reads its current contents.
        /// </summary>
        public static string[] ValidFirmwareNumbers = new string[] {"1.4.42-1.10.23-10.4.29", "1.4.42-1.10.24-11.8.16", "1.101.101-1.101.101-12.8.21", "1.101.101-1.101.101-12.9.26", "1.101.101-1.101.101-12.9.4", "1.101.101-1.101.101-12.9.10",
                                                                     "1.101.101-2.218.1-12.10.18", "1.101.101-2.218.1-12.10.26", "1.101.101-2.218.1-12.11.16", "1.101.101-2.218.1-13.1.28",
                                                                     "1.101.101-2.218.1-13.1.29", "1.101.101-2.218.1-13.2.4","1.101.101 2.228.2 13-7-12", "1.101.101-2.218.1-13.9.2",
                                                                     "1.101.101-2.228.2-13.5.14","1.101.101-2.228.2-13.5.16",
                                                                     "1.101.101-2.228.2-13.9.23","1.101.101-2.228.2-13.11.1"};
    }

    

}
