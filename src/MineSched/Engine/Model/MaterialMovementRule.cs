/*
 * Holds wildcard patterns for source location and material class, a destination name, and ratio,
 * timing, delay and haulage route settings.
 */
namespace MineSched.Engine.Model
{
	public class MaterialMovementRule
	{
		public string SourceLocationWildcard;
		public string MaterialClassWildcard;
		public string DestinationLocationName;
		public decimal RatioOrPriority;
		public string DateOrEvent;
		public decimal Delay;
		public string HaulageRouteName;
	}
}
