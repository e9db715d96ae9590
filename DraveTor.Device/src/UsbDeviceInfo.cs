/*
 * Holds a USB device's Name, Description and Vpid as settable strings.
 */
namespace DraveTor.Device
{
	public class UsbDeviceInfo
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public string Vpid { get; set; }
	}
}
