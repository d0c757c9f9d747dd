/*
 * One name-value string pair, held in the Labels lists of headings and production locations.
 */
using MineSched.Maths;
using MineSched.Util.IO;

namespace MineSched.Engine.Model
{
	public class LocationLabel
	{
		public string Name;
		public string Value;
	}
}
