/*
 * Holds licensing settings as plain properties. Every property except Type has a matching
 * ShouldSerialize method, so a serializer that honours that naming pattern, such as XmlSerializer,
 * leaves the property out while it holds an empty or default value.
 */
using System;

namespace MineSched.UI.Licencing
{
	[Serializable]
	public class Settings
	{
		public string Type { get; set; }

		public UInt16 NetworkPort { get; set; }

		/// <summary>
		/// Both 0 and 1234 are left out. A port of 1234 is therefore not written and reads back as
		/// 0, the UInt16 default.
		/// </summary>
		public bool ShouldSerializeNetworkPort()
		{
			return (NetworkPort != 1234 && NetworkPort != 0);
		}

		public string NetworkServer { get; set; }

		public bool ShouldSerializeNetworkServer()
		{
			return !string.IsNullOrEmpty(NetworkServer);
		}

		public string NetworkClass { get; set; }

		public bool ShouldSerializeNetworkClass()
		{
			return !string.IsNullOrEmpty(NetworkClass);
		}

		public string BorrowedServer { get; set; }

		public bool ShouldSerializeBorrowedServer()
		{
			return !string.IsNullOrEmpty(BorrowedServer);
		}

		public uint BorrowedDays { get; set; }

		public bool ShouldSerializeBorrowedDays()
		{
			return (BorrowedDays != 0);
		}

		public string LocalLicenceFile { get; set; }

		public bool ShouldSerializeLocalLicenceFile()
		{
			return !string.IsNullOrEmpty(LocalLicenceFile);
		}

		public string LocalHostId { get; set; }

		public bool ShouldSerializeLocalHostId()
		{
			return !string.IsNullOrEmpty(LocalHostId);
		}

		public int LocalDongleInstance { get; set; }

		/// <summary>
		/// Only positive values are written, so zero and negative values both read back as 0.
		/// </summary>
		public bool ShouldSerializeLocalDongleInstance()
		{
			return LocalDongleInstance > 0;
		}

        public int TimeoutPeriod { get; set; }

        /// <summary>
        /// Same rule as LocalDongleInstance: a zero or negative timeout is left out and reads back
        /// as 0.
        /// </summary>
        public bool ShouldSerializeTimeoutPeriod()
        {
            return TimeoutPeriod > 0;
        }
	}
}
