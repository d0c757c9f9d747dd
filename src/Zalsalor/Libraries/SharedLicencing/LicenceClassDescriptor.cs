using System.Collections.Generic;

namespace Zalsalor.Libraries.SharedLicencing
{
	/// <summary>
	/// A licence class a licence server offers: its units, what is free and borrowable, and its modules.
	/// </summary>
	public class LicenceClassDescriptor
	{
		public LicenceClassDescriptor()
		{
			Options = new HashSet<string>();
		}

		public string LicenceClass { get; set; }

		public string Expires { get; set; }

		public int MaxUnits { get; set; }

		public int Available { get; set; }

		public int NoUnits { get; set; }

		public int Borrowable { get; set; }

		public int MaxBorrowable { get; set; }

		public HashSet<string> Options { get; set; }
	}
}
