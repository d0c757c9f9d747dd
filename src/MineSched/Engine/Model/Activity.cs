/*
 * Plain record naming an activity and its location, with MS Project naming and unit strings and
 * two flags for splitting and resource distribution.
 */
using MineSched.Maths;

namespace MineSched.Engine.Model
{
	public class Activity
	{
		public string ActivityName;
		public string LocationName;

		public string MSProjectQuantityUnits;

		public string MSProjectNamePrefix;
		public string MSProjectNameSuffix;

		public bool SplitByPolygonOrObject;

		public bool EqualResourceDistribution;

		/// <summary>
		/// Sets only the two names; the other strings stay null and both flags false until
		/// assigned.
		/// </summary>
		public Activity(string activityName, string locationName)
		{
			ActivityName = activityName;
			LocationName = locationName;
		}
	}
}
