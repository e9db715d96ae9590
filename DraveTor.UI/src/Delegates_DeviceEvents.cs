/*
 * Declares delegate signatures for device insertion and removal, which share
 * DeviceDetectedEventArgs.
 */
using DraveTor.UI;
using DraveTor.UI.Forms;
using DraveTor.Sentient;
using DraveTor.BusinessObjects;

namespace DraveTor.UI
{
    public delegate void DeviceInsertedHandler(object Sender, DraveTor.Device.DeviceDetectedEventArgs e);
    public delegate void DeviceRemovedHandler(object Sender, DraveTor.Device.DeviceDetectedEventArgs e);
}
