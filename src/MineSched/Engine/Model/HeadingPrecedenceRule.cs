/*
 * Links two headings, each with a length along it, and carries the TclValueType attribute.
 */
using MineSched.Util.IO;

namespace MineSched.Engine.Model
{
	[TclValueType]
	public class HeadingPrecedenceRule
	{
		public Heading PrimaryHeading;
		public double PrimaryLengthAlong;
		public Heading SecondaryHeading;
		public double SecondaryLengthAlong;
	}
}
