namespace Zalsalor.Libraries.SharedLicencing
{
	/// <summary>
	/// What a local licence (file or token, bound to a host or dongle) grants, or why it can't be used.
	/// </summary>
	public class LocalLicenceDescriptor
	{
		/// <summary>
		/// Empty when the licence is valid.
		/// </summary>
		public string ErrorMessage { get; set; }

		public string Expires { get; set; }

		public string HostId { get; set; }

		/// <summary>
		/// The licensed modules as option bits; see SharedLicencingProvider.GetModulesFromOptions.
		/// </summary>
		public ulong Options { get; set; }

		/// <summary>
		/// 0 means unlimited seats.
		/// </summary>
		public int SeatCount { get; set; }
	}
}
