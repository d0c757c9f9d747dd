/*
 * Holds a workbook format version as major, minor and release numbers plus an optional letter
 * revision, and can parse it from text such as "V6.1a". Before splitting, parsing checks the
 * length, the leading V and the presence of a decimal point, and raises InvalidOperationException
 * with a localized message when a check fails. Equals compares all four parts, while CompareTo
 * ignores the revision.
 */
using System;
using MineSched.Logic.Properties;
using MineSched.Util.Localization;

namespace MineSched.Logic.IO.ExcelWorkbook {
  internal struct WorkbookVersion {
    public readonly int Major;
    public readonly int Minor;
    public readonly int Release;
    public readonly char Revision;

    public WorkbookVersion(int maj, int min, int rel = 0, char rev = ' ') {
      Major = maj;
      Minor = min;
      Release = rel;
      Revision = rev;
    }

		public WorkbookVersion(int maj, int min, char rev) {
			Major = maj;
			Minor = min;
			Release = 0;
			Revision = rev;
		}

		/// <summary>
		/// Trace: "V6.1a" ends in a letter, so Revision is 'a' and the text becomes "V6.1";
		/// dropping the V and splitting gives ["6","1"], so Major is 6, Minor 1 and Release 0.
		/// "V7.0.2" gives Release 2 and Revision ' '.
		/// </summary>
		public WorkbookVersion(string version) {
			if (version.Length < 4)
				throw new InvalidOperationException(Localizer.Format(() => Resources.ImportWorkbookError_MalformedVersionLength_Format, version));

			if (version[0] != 'V')
				throw new InvalidOperationException(Localizer.Format(() => Resources.ImportWorkbookError_MalformedVersionStart_Format, version));

			int decindex = version.IndexOf('.');
			if (decindex < 0)
				throw new InvalidOperationException(Localizer.Format(() => Resources.ImportWorkbookError_MalformedVersionDecimal_Format, version));

			// Get last character
			char c = version[version.Length - 1];
			if (Char.IsLetter(c)) {
				Revision = c;
				version = version.Substring(0, version.Length - 1);
			}
			else {
				Revision = ' ';
			}

			// Split into versions
			var parts = version.Substring(1).Split('.');
			Major = int.Parse(parts[0]);
			Minor = int.Parse(parts[1]);
			Release = (parts.Length > 2) ? int.Parse(parts[2]) : 0;
		}

		public static WorkbookVersion Error {
			get { return new WorkbookVersion(-1, -1, 0, ' '); }
		}

		internal bool Equals(int major, int minor, int release = 0, char rev = ' ') {
			return (Major == major && Minor == minor && Release == release && Revision == rev);
		}

		/// <summary>Compare ignoring the revision character
		/// </summary>
		internal int CompareTo(int major, int minor, int release = 0) {
			// Returns the raw difference of the first unequal part, so only its sign is
			// meaningful: 6.1 against 7.0 gives -1, and 6.3 against 6.1 gives 2.
			var c = Major - major;
			if (c == 0) {
				c = Minor - minor;
				if (c == 0)
					c = Release - release;
			}
			return c;
		}
	}
}
