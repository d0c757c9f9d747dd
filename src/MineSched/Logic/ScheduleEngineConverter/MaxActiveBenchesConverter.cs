/*
 * Applies each maximum-active-benches rule to every mining or fill location its wildcard matches.
 * It sets a cap on active elevations when the rule's value is a positive integer and removes the
 * cap otherwise. Only locations whose scenario uses bench strings and whose producer description
 * carries a BenchesMiningMethod are affected.
 */
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter
{
	internal class MaxActiveBenchesConverter
	{
		readonly IMaxActiveBenchesView propertiesView;
		readonly IEventConverterView eventView;
		readonly ILocationsView locations;

		public MaxActiveBenchesConverter(IMaxActiveBenchesView propertiesView, IEventConverterView eventView, ILocationsView locations)
		{
			this.propertiesView = propertiesView;
			this.eventView = eventView;
			this.locations = locations;
		}

		public void Go()
		{
			foreach (var rule in this.propertiesView.MaxActiveBenchesRules)
			{
				foreach (var item in this.locations.GetMiningOrFillLocations(rule.LocationsWildcard))
				{
					LocationDefinition scenario = item.Item1;
					LocationWithBlocks producer = item.Item2;

					if (scenario != null && producer != null)
					{
                        var benches = producer.Description.MiningMethod as MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod;

                        // Both checks must hold; locations using any other mining method pass over
                        // the rule without any call.
                        if (benches != null && scenario.MiningMethod == LocationDefinition.MiningMethods.BenchStrings)
						{
							var aux = this.eventView.GetEvent(rule, scenario);

                            var max = 0;
                            // A value that is not an integer leaves max at 0. So "abc", "0" and
                            // "-2" all unset the cap, while "3" sets it to 3.
                            int.TryParse(rule.Value, out max);

							if (max > 0)
							{
								this.propertiesView.SetMaximumActiveElevations(producer, max, aux);
							}
							else
							{
								this.propertiesView.UnsetMaximumActiveElevations(producer, aux);
							} 
						}
					}
				}
			}
		}
	}
}
