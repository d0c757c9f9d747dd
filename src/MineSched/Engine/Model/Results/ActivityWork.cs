/*
 * One result row: a work value for a location, activity and group in a period.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model.Results
{
	public class ActivityWork
	{
		public int Period;
		public string Location;
		public string Activity;
		public string Group;
		public double Value;
	}
}
