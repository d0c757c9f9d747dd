/*
 * Applies each maximum-active-groups rule to the mining or fill locations its wildcard matches. It
 * caps how many groups may be active, or removes the cap, with an event obtained for each rule and
 * scenario location.
 */
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter
{
	internal class MaxActiveGroupsConverter
	{
		readonly IMaxActiveGroupsView propertiesView;
		readonly IEventConverterView eventView;
		readonly ILocationsView locations;

		public MaxActiveGroupsConverter(IMaxActiveGroupsView propertiesView, IEventConverterView eventView, ILocationsView locations)
		{
			this.propertiesView = propertiesView;
			this.eventView = eventView;
			this.locations = locations;
		}

		public void Go()
		{
			foreach (var rule in this.propertiesView.MaxActiveGroupsRules)
			{
				foreach (var item in this.locations.GetMiningOrFillLocations(rule.LocationsWildcard))
				{
					LocationDefinition scenario = item.Item1;
					// Producers that are not a MiningLocationSetup become null through the cast
					// and are skipped.
					var group = item.Item2 as MiningLocationSetup;

					if (scenario != null && group != null)
					{
						var aux = this.eventView.GetEvent(rule, scenario);

                        int max;
                        // A failed parse yields 0, so any non-positive or non-integer value unsets
                        // the cap.
                        int.TryParse(rule.Value, out max);

						if (max > 0)
						{
							this.propertiesView.SetMaximumActiveGroups(group, max, aux);
						}
						else
						{
							this.propertiesView.UnsetMaximumActiveGroups(group, aux);
						} 
					}
				}
			}
		}
	}
}
