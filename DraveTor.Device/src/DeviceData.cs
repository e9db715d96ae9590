/*
 * Holds device records as plain strings: UserData lightly normalizes two of its fields, while
 * FirmWareVersion and LogStatus only store values, with no parsing or range checks.
 */
using System;

namespace DraveTor.Device
{
	public class UserData
	{
		private string _deviceSerial;
		private string _registrationNumber;

		public string RegistrationDate
		{
			get; set;
		}

		public string RegistrationNumber
		{
			get
			{
				// Trimmed on both set and get; a null value stays null rather than becoming empty.
				return _registrationNumber?.Trim();
			}
			set
			{
				_registrationNumber = value?.Trim();
			}
		}

		public string SpareField
		{
			get; set;
		}

		public string DeviceSerial
		{
			get
			{
				// A null serial is replaced by an empty string and stored, so this getter never
				// returns null.
				if (_deviceSerial == null)
					_deviceSerial = "";
				// Commas become periods only in what is read; the stored value keeps them, so
				// "12,5" is stored as given and read back as "12.5".
				return _deviceSerial.Replace(",", ".");
			}
			set
			{
				_deviceSerial = value;
			}
		}

        public override string ToString()
        {
            return
                "RegistrationDate: " + this.RegistrationDate + 
                ", RegistrationNumber: " + this.RegistrationNumber + 
                ", SpareField: " + this.SpareField + 
                ", DeviceSerial: " +this.DeviceSerial;
        }
	}

	public class FirmWareVersion
	{
		public string KernalVersion
		{
			get; set;
		}

		public string ODMVersion
		{
			get; set;
		}

		public string Revision
		{
			get; set;
		}
	}

	public class LogStatus
	{
		public string CurrentLogBufferAddress
		{
			get; set;
		}

		public string TotalSectors
		{
			get; set;
		}

		public string SectorsLeft
		{
			get; set;
		}

		public string MaxTimeThreshold
		{
			get; set;
		}

		public string MinTimeThreshold
		{
			get; set;
		}

		public string MaxDistanceThreshold
		{
			get; set;
		}

		public string MinDistanceThreshold
		{
			get; set;
		}

		public string MaxSpeedThreshold
		{
			get; set;
		}

		public string MinSpeedThreshold
		{
			get; set;
		}

		public string DataLogEnabled
		{
			get; set;
		}

		public string LogFIFOMode
		{
			get; set;
		}
	}
}
