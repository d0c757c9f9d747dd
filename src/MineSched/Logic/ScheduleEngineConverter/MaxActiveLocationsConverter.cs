/*
 * Converts max-active-location settings and location priorities into engine settings, in a fixed
 * order. First come the global or per-group caps, then per-task priorities from location priority
 * rules and from production priority rules. Scope-level caps, forced recalculation and
 * recalculation at period start follow. Per-group caps share one task group for each distinct
 * wildcard text within a single Go call. Rule values arrive as strings and are parsed here; a
 * value that fails to parse counts as zero or, for flags, is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.ScheduleEngineConverter.Views;
using MineSched.Model;
using MineSched.ScheduleEngine.Public.Scheduling;

namespace MineSched.Logic.ScheduleEngineConverter
{
	internal class MaxActiveLocationsConverter
	{
		readonly IMaxActiveLocationsView propertiesView;
		readonly ITaskView taskView;
		readonly IMaterialView materialView;
		readonly IScheduleView scheduleView;
		readonly IEventConverterView eventView;

		public MaxActiveLocationsConverter(IMaxActiveLocationsView propertiesView,
											 ITaskView taskView,
											 IMaterialView materialView,
											 IScheduleView scheduleView,
											 IEventConverterView eventView)
		{
			this.propertiesView = propertiesView;
			this.eventView = eventView;
			this.scheduleView = scheduleView;
			this.materialView = materialView;
			this.taskView = taskView;
		}

		public void Go()
		{
			// Keyed by the wildcard's string form, and local to this call, so groups are not
			// shared between calls.
			var groups = new Dictionary<string, GroupOfTasksSetup>();

			foreach (var rule in this.propertiesView.MaxActiveLocationsRules)
			{
				var max = 0;

				int.TryParse(rule.Value, out max);

				var aux = this.eventView.GetEvent(rule, null);

				// A wildcard equal to All or Nothing targets the global cap instead of a group
				// cap.
				if (rule.LocationsWildcard.Equals(FilterHelper.All) ||
				    rule.LocationsWildcard.Equals(FilterHelper.Nothing))
				{
					if (max > 0)
					{
						this.propertiesView.SetGlobalMaximumActiveLocations(max, aux);
					}
					else
					{
						this.propertiesView.UnsetGlobalMaximumActiveLocations(aux);
					}
				}
				else
				{
					var tasks = this.taskView.GetMiningTasksForProductionLocations(rule.LocationsWildcard, ProductionLocationType.Any)
							.Select(a => a.Item2)
							.ToArray();

					GroupOfTasksSetup group;

					// The group is created from the tasks of the first rule seen with this
					// wildcard. For example, the rules 'Pit*' = 3 and then 'Pit*' = 0 set a cap of
					// 3 on one group and then unset it on that same group.
					if (!groups.TryGetValue(rule.LocationsWildcard.ToString(), out group))
					{
						group = this.taskView.CreateGroup(tasks);
						groups[rule.LocationsWildcard.ToString()] = group;
					}

					if (max > 0)
					{
						this.propertiesView.SetMaximumActiveLocations(group, max, aux);
					}
					else
					{
						this.propertiesView.UnsetMaximumActiveLocations(group, aux);
					}
				}
			}

			// Location priority rules run before production priority rules. For a task matched by
			// both, SetPriority is called with the location rule's value first.
			this.SetLocationPriorities();
			this.SetFromPriorityRules();

			foreach (var rule in this.propertiesView.MaxActiveLocationsScopeLevelRules)
			{
				foreach (var item in this.taskView.GetMiningTasksForProductionLocations(rule.LocationsWildcard, ProductionLocationType.Any))
				{
					var task = item.Item1;

					var aux = this.eventView.GetEvent(rule, task);
					var max = 0;

				    int.TryParse(rule.Value, out max);

					// Unlike the caps above, a non-positive scope-level value is not unset; the
					// task is simply left alone.
					if (max > 0)
					{
						this.propertiesView.SetMaximumActiveLocationsScopeLevels(item.Item2, max, aux);
					}
				}
			}

			foreach (var rule in this.propertiesView.MaxActiveLocationsForceRecalculateRules)
			{
				var aux = this.eventView.GetEvent(rule, null);
			    bool value = false;
				if (this.TryParseBool(rule.Value, out value))
				{
					// Only a true value forces recalculation; false or an unparseable value does
					// nothing.
					if (value)
					{
						this.propertiesView.ForceRecalculateMaximumActiveLocations(aux);
					}
				}
			}

			foreach (var rule in this.propertiesView.MaxActiveLocationsRecalculateAtPeriodStartRules)
			{
				var aux = this.eventView.GetEvent(rule, null);
				bool value = false;
				if (this.TryParseBool(rule.Value, out value))
				{
					// Both true and false are passed on, so a rule can switch this recalculation
					// off.
					this.propertiesView.SetRecalculateMaximumActiveLocationsAtPeriodStart(value, aux);
				}
			}
		}

		private void SetFromPriorityRules()
		{
			foreach (var type in new[] { ProductionLocationType.Surface, ProductionLocationType.Underground })
			{
				foreach (var priorities in this.propertiesView.GetProductionPriorities(type))
				{
					// The rule's list of priorities is reduced to one number. Only a positive
					// result is applied, and an event is fetched only for tasks that receive it.
					var priority = this.propertiesView.GetConsolidatedPriority(priorities.Priorities);

					foreach (var item in this.taskView.GetMiningTasksForProductionLocations(priorities.LocationWildcard, type))
					{
						if (priority > 0)
						{
							var aux = this.eventView.GetEvent(priorities, item.Item1);
							this.propertiesView.SetPriority(item.Item2, priority, aux);
						}
					}
				}
			}
		}

		private void SetLocationPriorities()
		{
			foreach (var rule in this.propertiesView.LocationPriorityRules)
			{
				foreach (var item in this.taskView.GetMiningTasksForProductionLocations(rule.LocationsWildcard, ProductionLocationType.Any))
				{
					// Element with a set priority

					var task = item.Item1;

					var aux = this.eventView.GetEvent(rule, task);
					double priority = 0;

					double.TryParse(rule.Value, out priority);

					if (priority > 0)
					{
						this.propertiesView.SetPriority(item.Item2, priority, aux);
					}
				}
			}
		}

		/// <summary>
		/// Accepts what bool.TryParse accepts, plus yes and no in any letter case. Anything else,
		/// including null, returns false with value false.
		/// </summary>
		private bool TryParseBool(string strValue, out bool value)
		{
			if (bool.TryParse(strValue, out value)) return true;

			if (string.Equals(strValue, "yes", StringComparison.InvariantCultureIgnoreCase))
			{
				value = true;
				return true;
			}

			if (string.Equals(strValue, "no", StringComparison.InvariantCultureIgnoreCase))
			{
				value = false;
				return true;
			}
			return false;
		}
	}
}
