/*
 * Parses a dotted build string, with or without a leading "Build: ", into six string parts:
 * Major.Minor.Type.Maintenance.Revision.Interim. Properties convert a part to a number on each
 * read. Setters go through SetElem. ReadFromFile parses only the first line of a file.
 */
using System;
using System.Linq;
using System.IO;

namespace MineSched.Util.Build
{
    public struct Version
    {
		string[] elems;

		public Version(string version)
		{
			if (version.StartsWith("Build: ")) { version = version.Substring("Build: ".Length); }
			string[] elements = version.Split('.');
			if(elements.Length == 4) {
				elems = new string[6];
				elems[0] = elements[0];
				elems[1] = elements[1];
				elems[2] = "General";
				elems[3] = elements[2];
				elems[4] = elements[3];
				elems[5] = "0";
			}
			else
			if(elements.Length == 6) {
				// Six parts are kept as given and are not checked until a numeric property is
				// read, which then throws on non-digits.
				elems = elements;
			}
			else { throw new Exception(String.Format("Version string {0} did not have 6 parts Major.Minor.Type.Maintenance.Revision.Interim", version)); }
		}

		public int Major
		{
			get { return Convert.ToInt32(elems[0]); }
			set { SetElem(0, value.ToString()); }
		}
		public int Minor
		{
			get { return Convert.ToInt32(elems[1]); }
			set { SetElem(1, value.ToString()); }
		}
		public int Maintenance
		{
			get { return Convert.ToInt32(elems[3]); }
			set { SetElem(3, value.ToString()); }
		}
		public int Revision
		{
			get { return Convert.ToInt32(elems[4]); }
			set { SetElem(4, value.ToString()); }
		}
		public bool InterimBuild
		{
			// Any interim value above zero counts as an interim build, and the setter writes only
			// "1" or "0".
			get { return Convert.ToInt32(elems[5]) > 0; }
			set { SetElem(5, value ? "1" : "0"); }
		}
		public string Type
		{
			get { return elems[2]; }
			set { SetElem(2, value); }
        }

		/// <summary>
		/// Sets one part on a copy of the parts, so a copy of this version keeps its own.
		/// </summary>
		void SetElem(int index, string value)
		{
			elems = (string[])elems.Clone();
			elems[index] = value;
		}

        public override string ToString()
        {
            return ToString(VersionFormat.Full);
        }
        public string ToString(VersionFormat format)
        {
            switch (format)
            {
                case VersionFormat.JustFourNumbers:
                    return String.Format("{0}.{1}.{2}.{3}", Major, Minor, Maintenance, Revision);
                case VersionFormat.Full:
                default:
                    return String.Format(String.Join(".", elems));
            }
        }


        public static Version ReadFromFile(string filename)
        {
            string[] lines = File.ReadAllLines(filename);
            // Throws if the file is empty, because lines[0] does not exist.
            return new Version(lines[0]);
        }
    }
}
