using System.Collections.Generic;
using Microsoft.Win32;

namespace DraveTor.Device
{
    /// <summary>
    /// Finds the serial ports of USB devices where Windows records them (Mono keeps the same registry in files).
    /// </summary>
    public static class UsbHelper
    {
        private const string UsbEnumKey = @"SYSTEM\CurrentControlSet\Enum\USB";

        /// <summary>
        /// One entry for every instance under HKLM\SYSTEM\CurrentControlSet\Enum\USB\VID_xxxx&amp;PID_xxxx\ that has a
        /// Device Parameters\PortName: Name is the port name, Description the FriendlyName, Vpid the VID_xxxx&amp;PID_xxxx key.
        /// </summary>
        public static IEnumerable<UsbDeviceInfo> GetRegisteredComPorts()
        {
            var ports = new List<UsbDeviceInfo>();
            using (RegistryKey usb = Registry.LocalMachine.OpenSubKey(UsbEnumKey))
            {
                foreach (string vpid in usb?.GetSubKeyNames() ?? new string[0])
                {
                    using (RegistryKey device = usb.OpenSubKey(vpid))
                    {
                        foreach (string instance in device.GetSubKeyNames())
                        {
                            using (RegistryKey instanceKey = device.OpenSubKey(instance))
                            using (RegistryKey parameters = instanceKey.OpenSubKey("Device Parameters"))
                            {
                                if (parameters?.GetValue("PortName") is string portName)
                                {
                                    ports.Add(new UsbDeviceInfo { Name = portName, Description = instanceKey.GetValue("FriendlyName") as string, Vpid = vpid });
                                }
                            }
                        }
                    }
                }
            }
            return ports;
        }
    }
}
