/*
 * Base window that turns device plug and unplug activity into overridable hooks and events. OnLoad
 * subscribes to the stick's DeviceDetected event and forwards plugged-in notices as
 * DeviceInserted. OnShown then starts the watchers, and OnFormClosing stops them. On Windows, two
 * WMI watchers started on a pool thread report bursts of device-change events; on Unix, a
 * one-second timer compares serial port names instead. Both paths end in OnUsbDeviceInserted or
 * OnUsbDeviceRemoved, which run off the UI thread. Whether WMI worked is kept in the application
 * settings, so a failure suppresses retries for 14 days.
 */
#region using
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Management;

using NLog;

using DraveTor.BusinessObjects;
using DraveTor.Device;
#endregion

namespace DraveTor.UI
{
    public class ApplicationForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region fields

        /// <summary>
        /// Shared by every instance and subclass; the WMI worker refers to it through the class
        /// name.
        /// </summary>
        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Assigned before Start is called, so a later StartDeviceWatchers skips it whenever it is
        /// non-null.
        /// </summary>
        private ManagementEventWatcher _usbDeviceInsertedWatcher;
        private ManagementEventWatcher _usbDeviceRemovedWatcher;
        /// <summary>
        /// Used only on Unix. It is disposed by StopDeviceWatchers, or by its own callback once the
        /// window is disposed.
        /// </summary>
        private System.Threading.Timer _serialPortWatcher;
        #endregion

        #region Events

        public event DeviceInsertedHandler DeviceInserted;
        /// <summary>
        /// Runs handlers synchronously on whatever thread called it.
        /// </summary>
        protected virtual void OnDeviceInserted(DeviceDetectedEventArgs e)
        {
	        _logger.Debug("OnDeviceInserted called");

            //Check whether or not anybody is listening to us if no one is then null
            DeviceInserted?.Invoke(this, e);
        }

        public event DeviceRemovedHandler DeviceRemoved;
        protected virtual void OnDeviceRemoved(DeviceDetectedEventArgs e)
        {
	        _logger.Debug("OnDeviceRemoved called");

            //Check whether or not anybody is listening to us if no one is then null
            DeviceRemoved?.Invoke(this, e);
        }

        #endregion

        #region Constructors
        public ApplicationForm()
        {
        }
        #endregion

        #region Methods
        protected override void OnLoad(EventArgs e)
        {
            // Mono records the thread that owns the window only once its handle's creation has returned, after
            // OnLoad: until then InvokeRequired is false on every thread, and the work that OnLoad starts (the
            // first start's wizard, log-in and download) would run window code on worker threads.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // If the field is absent, the null-conditional call makes this a no-op and loading
                // continues as usual.
                typeof(Control).GetField("creator_thread", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(this, Thread.CurrentThread);
            }
            base.OnLoad(e);

            // In the designer, no stick subscription is made.
            if (DesignMode) return;

            // Without a stick, no notices are forwarded, but the watchers started in OnShown still
            // run.
            if (Program.Stick != null)
            {
                _logger.Debug(@"Subscribing Stick_DeviceDetected to Program.Stick.DeviceDetected");
				Program.Stick.DeviceDetected += Stick_DeviceDetected;
            }
            else
            {
                _logger.Debug(@"Program.Stick is null");
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (DesignMode) return;
	        _logger.Debug("Starting devicewatcher worker");
	        // Started only after the window is shown, so OnLoad has already subscribed to the
	        // stick.
	        StartDeviceWatchers();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A handler that cancelled the close leaves the watchers running, since the window
            // stays open.
            if (e.Cancel) return;

            // Failures while stopping are swallowed so that closing always continues.
            try
            {
                StopDeviceWatchers();
            }
            catch // shut down anyway
            {
                // ignored
            }
        }

        void Stick_DeviceDetected(object sender, DeviceDetectedEventArgs e)
        {
            // Only plugged-in notices are forwarded; any other notice is dropped here.
            if (e.PluggedIn)
            {
                OnDeviceInserted(e);
            }
        }

        private void StopDeviceWatchers()
        {
            // The null-conditional calls cover watchers that were never created, as on Unix or
            // when the WMI check was skipped.
            _usbDeviceInsertedWatcher?.Stop();
            _usbDeviceRemovedWatcher?.Stop();
            _serialPortWatcher?.Dispose();
        }

        private void StartDeviceWatchers()
        {
            // Mono has no WMI and sends no WM_DEVICECHANGE: the serial ports are watched instead.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                WatchSerialPorts();
                return;
            }

            // WMI stops working sometimes, after a failure only check again every 14 days
            if (Program.ApplicationSettings.CanUseWindowsManagement.HasValue)
            {
                if (!Program.ApplicationSettings.CanUseWindowsManagement.Value)
                {
                    if (Program.ApplicationSettings.WindowsManagementLastChecked != null)
                    {
                        // Example: a failure recorded 3.5 days ago gives days = 3.5, which is
                        // below 14, so this returns without touching WMI. Once 14 days pass, or if
                        // no time was recorded, it tries again.
                        double days = (DateTime.UtcNow - Program.ApplicationSettings.WindowsManagementLastChecked.Value).TotalDays;
                        if (days < 14)
                        {
                            ApplicationForm._logger.Debug($"Cannot start WMI device watchers, WMI failed on a previous occassion and another check is only due in {days} days");
                            return;
                        }
                    }
                }
            }

            // WMI setup runs on a pool thread so that a slow Start does not block the UI thread.
            ThreadPool.QueueUserWorkItem(x =>
            {
                try
                {
                    _logger.Debug("Starting device watchers");
                    
                    if (_usbDeviceInsertedWatcher == null)
                    {
                        // The flag is set to false with a timestamp before Start and back to true
                        // only after Start returns. A throw therefore leaves a recorded failure
                        // that the 14-day check above reads next time.
                        Program.ApplicationSettings.CanUseWindowsManagement = false;
                        Program.ApplicationSettings.WindowsManagementLastChecked = DateTime.UtcNow;

                        _logger.Debug($"Starting _usbDeviceInsertedWatcher");
                        _usbDeviceInsertedWatcher = new ManagementEventWatcher();
                        // EventType 2 is device arrival. GROUP WITHIN 1 collects events per
                        // one-second window, and HAVING NumberOfEvents > 2 delivers one grouped
                        // event only when three or more arrivals fall in that window.
                        _usbDeviceInsertedWatcher.Query = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2 GROUP WITHIN 1 BY EventType HAVING NumberOfEvents > 2");
                        _usbDeviceInsertedWatcher.EventArrived += UsbDeviceInserted_EventArrived;
                        _usbDeviceInsertedWatcher.Start();
                        _logger.Debug($"_usbDeviceInsertedWatcher started");

                        Program.ApplicationSettings.CanUseWindowsManagement = true;
                    }

                    if (_usbDeviceRemovedWatcher == null)
                    {
                        Program.ApplicationSettings.CanUseWindowsManagement = false;
                        Program.ApplicationSettings.WindowsManagementLastChecked = DateTime.UtcNow;

                        _logger.Debug($"Starting _usbDeviceRemovedWatcher");
                        _usbDeviceRemovedWatcher = new ManagementEventWatcher();
                        // Same grouping as above, for EventType 3, device removal.
                        _usbDeviceRemovedWatcher.Query = new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 3 GROUP WITHIN 1 BY EventType HAVING NumberOfEvents > 2");
                        _usbDeviceRemovedWatcher.EventArrived += UsbDeviceRemoved_EventArrived;
                        _usbDeviceRemovedWatcher.Start();
                        _logger.Debug($"_usbDeviceRemovedWatcher started");

                        Program.ApplicationSettings.CanUseWindowsManagement = true;
	
                    }
                }
                catch (Exception mex) when (mex is ManagementException || mex is NotImplementedException) // Mono's System.Management has no WMI
                {
                    ApplicationForm._logger.Error(mex, "WMI failed while starting device watchers");
                    if (mex is NotImplementedException) GC.SuppressFinalize(_usbDeviceInsertedWatcher); // Mono: the unstarted watcher's finalizer throws too
                }
                finally
                {
                    // Runs whether setup succeeded or threw, so the flag and time are persisted
                    // either way.
                    Program.ApplicationSettings.Save();
                }
            });
        }

        /// <summary>
        /// Compares the serial ports once a second, on a pool thread, and takes the path of the WMI
        /// events for a port that went or came.
        /// </summary>
        private void WatchSerialPorts()
        {
            // Baseline reading taken on the calling thread; each tick replaces it with the newest
            // reading.
            string[] ports = SerialPort.GetPortNames();
            // The first tick comes after one second, then one every second.
            _serialPortWatcher = new System.Threading.Timer(x =>
            {
                // A window disposed without closing stops its watcher here.
                if (IsDisposed)
                {
                    _serialPortWatcher.Dispose();
                    return;
                }
                string[] now = SerialPort.GetPortNames();
                // Example: a change from {COM1, COM3} to {COM1} gives only a removal, while a
                // change from {COM1, COM3} to {COM1, COM4} fires a removal and then an insertion
                // in the same tick.
                if (ports.Except(now).Any()) OnUsbDeviceRemoved();
                if (now.Except(ports).Any()) OnUsbDeviceInserted();
                ports = now;
            }, null, 1000, 1000);
        }

        /// <summary>
        /// EventArrived is raised on a WMI thread, not the UI thread.
        /// </summary>
        private void UsbDeviceInserted_EventArrived(object sender, EventArrivedEventArgs e)
        {
            OnUsbDeviceInserted();
        }

        private void UsbDeviceRemoved_EventArrived(object sender, EventArrivedEventArgs e)
        {
            OnUsbDeviceRemoved();
        }

        /// <summary>
        /// The base version only logs. It is called from WMI or timer threads, so overrides must
        /// marshal any window work themselves.
        /// </summary>
        protected virtual void OnUsbDeviceInserted()
        {
            _logger.Debug($"UsbDeviceInserted raised due to WMI event.  IsStartup={Program.IsStartup}, DeviceDetecting={Program.DeviceDetecting} and DeviceHoldDetection={Program.DeviceHoldDetection}.");
        }

        protected virtual void OnUsbDeviceRemoved()
        {
            _logger.Debug($"UsbDeviceRemoved raised due to WMI event.  IsStartup={Program.IsStartup}, DeviceDetecting={Program.DeviceDetecting} and DeviceHoldDetection={Program.DeviceHoldDetection}.");
        }
        #endregion
    }
}
