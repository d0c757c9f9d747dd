/*
 * Extension checks over a schedule's locations that report whether any active location's
 * geological source is, or is not, a Vulcan block model. Inactive locations are ignored, and an
 * empty location list gives false for both.
 */
using System.Linq;
using MineSched.Model;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Util.Scripting;

namespace MineSched.Logic
{
	public static class ScenarioHelper
	{
		public static bool AnyActiveLocationUsesVulcanBlockModel(this ScheduleDefinition scheduleDefinition)
		{
			return scheduleDefinition.Locations.Any(l => l.Active && GeologicalSourceHelper.IsVulcanBlockModel(l.GeologicalSource));
		}

		public static bool AnyActiveLocationUsesNonVulcanBlockModel(this ScheduleDefinition scheduleDefinition)
		{
			return scheduleDefinition.Locations.Any(l => l.Active && !GeologicalSourceHelper.IsVulcanBlockModel(l.GeologicalSource));
		}
	}
}
