using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Zalsalor.Libraries.SharedLicencing
{
	/// <summary>
	/// The half of the provider that talks to the native licencing library. Here that library is the
	/// licence server stand-in built from stubs/SharedLicencing, which refuses every licence request
	/// and knows no servers, classes, dongles or modules.
	/// </summary>
	public partial class SharedLicencingProvider
	{
		private const string NativeLibrary = "SharedLicencing";

		/// <summary>
		/// The wrapper and translations are for the native library's messages; there is one provider
		/// per process.
		/// </summary>
		public static SharedLicencingProvider GetInstance(object sharedUtilitiesWrapper, string translationsDirectory)
		{
			return _instance ?? (_instance = new SharedLicencingProvider());
		}

		public void SetLanguage(CultureInfo culture)
		{
		}

		public void Initialize(string productName, DateTime date, int versionMajor, int versionMinor, ReleaseType releaseType)
		{
		}

		public void ReturnNetworkLicence(string reason)
		{
		}

		/// <summary>
		/// An empty result means the licence was granted; otherwise it is the reason it was not.
		/// </summary>
		public unsafe string UseNetworkLicence(string serverAndPort, string licenceClass, int timeout)
		{
			return new string(UseNetworkLicenceInternal(GetLicencingInstanceInternal(), serverAndPort, licenceClass, timeout));
		}

		public unsafe string UseLocalLicence(string licenceFile, string token, string hostId, bool save)
		{
			return new string(UseLocalLicenceInternal(GetLicencingInstanceInternal(), licenceFile, token, hostId, save));
		}

		public unsafe LocalLicenceDescriptor GetLocalLicenceDescriptor(string token, string hostId)
		{
			return new LocalLicenceDescriptor
			{
				ErrorMessage = new string(ValidateLocalLicenceInternal(GetLicencingInstanceInternal(), token, hostId))
			};
		}

		public unsafe LocalLicenceDescriptor GetLocalLicenceDescriptorFromFile(string licenceFile, string hostId)
		{
			return new LocalLicenceDescriptor
			{
				ErrorMessage = new string(ValidateLocalLicenceFileInternal(GetLicencingInstanceInternal(), licenceFile, hostId))
			};
		}

		public bool CheckPortUDP(string server, ushort port)
		{
			return CheckPortUDPInternal(GetLicencingInstanceInternal(), server, port);
		}

		/// <summary>
		/// Searches for licence managers at "server:port", or ":port" for the whole domain; GetServers
		/// lists those found.
		/// </summary>
		public void FindLicenceManagers(string search)
		{
			FindLicenceManagersInternal(GetLicencingInstanceInternal(), search);
		}

		public unsafe List<string> GetServers()
		{
			IntPtr instance = GetLicencingInstanceInternal();
			return ReadNames(i => GetServerInternal(instance, i));
		}

		public unsafe List<LicenceClassDescriptor> GetClasses(string server)
		{
			IntPtr instance = GetLicencingInstanceInternal();
			List<LicenceClassDescriptor> classes = new List<LicenceClassDescriptor>();
			foreach (string licenceClass in ReadNames(i => GetClassInternal(instance, server, i)))
			{
				classes.Add(new LicenceClassDescriptor { LicenceClass = licenceClass });
			}
			return classes;
		}

		public static unsafe List<string> FindDongles()
		{
			return ReadNames(i => GetDongleInternal(i));
		}

		public unsafe HashSet<string> GetAllModules()
		{
			IntPtr instance = GetLicencingInstanceInternal();
			return new HashSet<string>(ReadNames(i => GetModuleInternal(instance, i)));
		}

		/// <summary>
		/// Bit n of the options licenses module n.
		/// </summary>
		public unsafe HashSet<string> GetModulesFromOptions(ulong options)
		{
			IntPtr instance = GetLicencingInstanceInternal();
			List<string> modules = ReadNames(i => GetModuleInternal(instance, i));
			HashSet<string> licenced = new HashSet<string>();
			for (int i = 0; i < modules.Count && i < 64; i++)
			{
				if ((options & (1UL << i)) != 0)
					licenced.Add(modules[i]);
			}
			return licenced;
		}

		private unsafe delegate sbyte* NameAt(int index);

		/// <summary>
		/// Reads the native list from index 0 up to its first null entry.
		/// </summary>
		private static unsafe List<string> ReadNames(NameAt nameAt)
		{
			List<string> names = new List<string>();
			for (sbyte* name = nameAt(0); name != null; name = nameAt(names.Count))
			{
				names.Add(new string(name));
			}
			return names;
		}

		#region Native library
		[DllImport(NativeLibrary)]
		private static extern IntPtr GetLicencingInstanceInternal();

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* UseDemoLicenceInternal(IntPtr instance);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* UseNetworkLicenceInternal(IntPtr instance, string serverAndPort, string licenceClass, int timeout);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* UseLocalLicenceInternal(IntPtr instance, string licenceFile, string token, string hostId, bool save);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* ValidateLocalLicenceInternal(IntPtr instance, string token, string hostId);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* ValidateLocalLicenceFileInternal(IntPtr instance, string licenceFile, string hostId);

		[DllImport(NativeLibrary)]
		private static extern int StopWebLicenceRefreshInternal(IntPtr instance);

		[DllImport(NativeLibrary)]
		private static extern uint GetLicenceHostIDInternal(IntPtr instance);

		[DllImport(NativeLibrary)]
		private static extern bool WhoKeepsSentinelLoadedInternal(IntPtr instance);

		[DllImport(NativeLibrary)]
		private static extern bool CheckPortUDPInternal(IntPtr instance, string server, ushort port);

		[DllImport(NativeLibrary)]
		private static extern void FindLicenceManagersInternal(IntPtr instance, string search);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* GetServerInternal(IntPtr instance, int index);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* GetClassInternal(IntPtr instance, string server, int index);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* GetDongleInternal(int index);

		[DllImport(NativeLibrary)]
		private static extern unsafe sbyte* GetModuleInternal(IntPtr instance, int index);
		#endregion
	}
}
