/*
 * Plain data record for one amount of ancillary work, keyed by period, activity, location and
 * resource, plus that location's text parameters.
 */
using System.Collections.Generic;

namespace MineSched.Logic.Outputs
{
	public class AncillaryWorkByPeriodLocation
	{
		public int Period;
		public string Activity;
		public string Location;
		public string Resource;
		public Dictionary<string, string> TextParameters;
		public double Work;
	}
}
