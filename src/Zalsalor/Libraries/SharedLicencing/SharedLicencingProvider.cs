using System;
using System.Linq;

namespace Zalsalor.Libraries.SharedLicencing
{
	public partial class SharedLicencingProvider : IDisposable
	{
		private static SharedLicencingProvider _instance;

		private SharedLicencingProvider()
		{
			// Private constructor to disallow instantiation
		}

		// ReSharper disable once UnusedMember.Local
		// Disable warning for unused methods - this is a wrapper class designed to use methods from CPP
		private void LicencingInternalInit()
		{
		}

		public unsafe string UseDemoLicence()
		{
			// The copy runs up to the first null terminator in the native buffer.
			return new string(UseDemoLicenceInternal(GetLicencingInstanceInternal()));
		}

		public unsafe bool CleanUp()
		{
			// The native call signals success with zero, so any other status returns false.
			return StopWebLicenceRefreshInternal(GetLicencingInstanceInternal()) == 0;
		}
		
		public unsafe uint LicenceHostID()
		{
			return GetLicenceHostIDInternal(GetLicencingInstanceInternal());
		}

		public unsafe bool IsSentinelStillAttached()
		{
			return WhoKeepsSentinelLoadedInternal(GetLicencingInstanceInternal());
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops the runtime from finalizing this object once Dispose has run.
			GC.SuppressFinalize(this);
		}
	}
}
