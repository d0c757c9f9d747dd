/*
 * Exposes a schedule definition's mining resources, global calendars and rules to the schedule
 * engine converter, filtering them per resource as they are read. Rule and priority lookups are
 * lazy iterators, so they read the schedule's lists only when enumerated. Priority sequences from
 * all active production, development and surface definitions are ranked once, on first use, into
 * consecutive integers that GetConsolidatedPriority returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MineSched.Model;

namespace MineSched.Logic.ScheduleEngineConverter.Views
{
	internal class MiningResourceView : IMiningResourceView, ICalendarsView
	{
		private readonly ScheduleDefinition schedule;

		public IEnumerable<MiningResource> Resources
		{
			get { return schedule.MiningResources; }
		}

		public IEnumerable<Calendar> GlobalCalendars
		{
			get { return schedule.Calendars.Where(c => c.Global); }
		}

		public DateTime? DevelopmentTrackingFinishDate
		{
			get
			{
				// Yields null, not a date, whenever development tracking is off, so callers cannot
				// tell a missing end date apart from disabled tracking.
				return schedule.DevelopmentSetup.TrackingEnabled
					? (DateTime?)schedule.DevelopmentSetup.TrackingEndDate
					: null;
			}
		}

		public IEnumerable<MiningRateRule> GetProductionRules(MiningResource resource)
		{
			foreach (var curRule in schedule.ProductionRateRules)
			{
				if (curRule.Active && curRule.ResourceWildcard.AcceptItem(resource))
				{
					yield return curRule;
				}
			}
		}

		public IEnumerable<MiningRateRule> GetDevelopmentRules(MiningResource resource)
		{
			foreach (var curRule in schedule.DevelopmentSetup.DevelopmentRateRules)
			{
				if (curRule.Active && curRule.ResourceWildcard.AcceptItem(resource))
				{
					yield return curRule;
				}
			}
		}

		public IEnumerable<ResourceCapacityRule> GetCapacities(MiningResource resource)
		{
			foreach (var curRule in schedule.ResourceCapacityRules)
			{
				// A capacity rule must be active, match the resource and have a capacity set;
				// rules with no capacity are skipped.
				if (curRule.Active && curRule.ResourcesWildcard.AcceptItem(resource) && curRule.Capacity.HasValue)
				{
					yield return curRule;
				}
			}
		}

		public IEnumerable<PriorityDefinition> GetProductionPriorities(MiningResource scenarioResource, ProductionLocationType type)
		{
			// Groups are collected so that initial definitions come before changes, surface before
			// underground within each; Any yields all four groups in that order.
			var priorities = new List<IEnumerable<PriorityDefinition>>();
			if (type == ProductionLocationType.Any || type == ProductionLocationType.Surface)
			{
				priorities.Add(schedule.SurfaceInitialPriorityDefinitions);
			}

			if (type == ProductionLocationType.Any || type == ProductionLocationType.Underground)
			{
				priorities.Add(schedule.ProductionInitialPriorityDefinitions);
			}

			if (type == ProductionLocationType.Any || type == ProductionLocationType.Surface)
			{
				priorities.Add(schedule.SurfacePriorityDefinitionChanges);
			}

			if (type == ProductionLocationType.Any || type == ProductionLocationType.Underground)
			{
				priorities.Add(schedule.ProductionPriorityDefinitionChanges);
			}

			foreach (var curRule in priorities)
			{
				foreach (var rule in curRule)
				{
					// A null resource skips wildcard matching and yields every definition in the
					// selected groups.
					if (scenarioResource == null || rule.ResourceWildcard.AcceptItem(scenarioResource))
					{
						yield return rule;
					}
				}
			}
		}

		public IEnumerable<PriorityDefinition> GetDevelopmentPriorities(MiningResource scenarioResource)
		{
			foreach (var curRule in schedule.DevelopmentSetup.DevelopmentInitialPriorityDefinitions)
			{
				if (scenarioResource == null || curRule.ResourceWildcard.AcceptItem(scenarioResource))
				{
					yield return curRule;
				}
			}

			foreach (var curRule in schedule.DevelopmentSetup.DevelopmentPriorityDefinitionChanges)
			{
				if (scenarioResource == null || curRule.ResourceWildcard.AcceptItem(scenarioResource))
				{
					yield return curRule;
				}
			}
		}

		public int GetConsolidatedPriority(decimal[] priorities)
		{
			int result;
			// Sequences never seen during consolidation fall back to
			// PriorityDefinition.DefaultPriority.
			return	 consolidatedPriorities.Value.TryGetValue(priorities, out result) 
				? result
				: PriorityDefinition.DefaultPriority;
		}

		/// <summary>
		/// Built on the first GetConsolidatedPriority call, so it reflects the priority lists as
		/// they stand at that moment.
		/// </summary>
		private Lazy<Dictionary<decimal[], int>> consolidatedPriorities;

		public MiningResourceView(ScheduleDefinition schedule)
		{
			this.schedule = schedule;

			this.consolidatedPriorities = new Lazy<Dictionary<decimal[], int>>(CreateConsolidatedPriorities);
		}

		private Dictionary<decimal[], int> CreateConsolidatedPriorities()
		{
			// The set orders sequences with PriorityComparer and drops duplicates, so identical
			// sequences from different lists share one rank.
			var sorted = new SortedSet<decimal[]>(new PriorityComparer());

			AddPriorities(sorted, this.schedule.ProductionInitialPriorityDefinitions);
			AddPriorities(sorted, this.schedule.ProductionPriorityDefinitionChanges);

			AddPriorities(sorted, this.schedule.DevelopmentSetup.DevelopmentInitialPriorityDefinitions);
			AddPriorities(sorted, this.schedule.DevelopmentSetup.DevelopmentPriorityDefinitionChanges);

			AddPriorities(sorted, this.schedule.SurfaceInitialPriorityDefinitions);
			AddPriorities(sorted, this.schedule.SurfacePriorityDefinitionChanges);

			var consolidation = 0;

			var result = new Dictionary<decimal[], int>(new PriorityComparer());
			foreach (var sequence in sorted)
			{
				// Ranks start at 1 and follow sorted order; for [1,3], [1] and [1,2] the ranks are
				// [1]=1, [1,2]=2, [1,3]=3.
				result[sequence] = ++consolidation;
			}

			return result;
		}

		private static void AddPriorities(SortedSet<decimal[]> sorted, FixedBindingList<PriorityDefinition> list)
		{
			foreach (var curElement in list)
			{
				if (curElement.Active)
				{
					// Only active definitions contribute sequences to the ranking.
					sorted.Add(curElement.Priorities);
				}
			}
		}
	}
}
