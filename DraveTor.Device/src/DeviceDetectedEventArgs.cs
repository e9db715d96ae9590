/*
 * Carries a device plug or unplug notice with its port name and speed; the two constructors differ
 * only in how Message is filled.
 */
using System;

namespace DraveTor.Device
{
    public class DeviceDetectedEventArgs : EventArgs
    {
        public string Message { get; set; }
        public bool PluggedIn { get; set; }
        public string PortName { get; set; }
        public uint PortSpeed { get; set; }

        public DeviceDetectedEventArgs(string message, bool pluggedIn, string portName, uint portSpeed)
        {
            this.Message = message;
            this.PluggedIn = pluggedIn;
            this.PortName = portName;
            this.PortSpeed = portSpeed;
        }

        public DeviceDetectedEventArgs(object sender, bool pluggedIn, string portName, uint portSpeed)
        {
            // Message comes from sender.ToString(), so a null sender throws NullReferenceException
            // before any property is set.
            this.Message = sender.ToString();
            this.PluggedIn = pluggedIn;
            this.PortName = portName;
            this.PortSpeed = portSpeed;
        }
    }
}
