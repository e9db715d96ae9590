/*
 * Event data that carries one Device, fixed at construction and exposed read-only as
 * SelectedDevice; a null argument is stored as given.
 */
using DraveTor.BusinessObjects;

namespace DraveTor.UI
{
	public class VehicleSelectedEventArgs : System.EventArgs
	{
		private readonly BusinessObjects.Device _selectedDevice;
		public BusinessObjects.Device SelectedDevice
		{
			get { return _selectedDevice; }
		}

		public VehicleSelectedEventArgs(BusinessObjects.Device SelectedDevice)
		{
			_selectedDevice = SelectedDevice;
		}
	}
}
