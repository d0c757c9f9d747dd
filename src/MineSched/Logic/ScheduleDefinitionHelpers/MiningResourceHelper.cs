/*
 * Extension helpers on ScheduleDefinition that create, find and delete mining resources and the
 * rules that tie them to locations. Creating a resource gives it a unique name and adds it to
 * MiningResources together with an initial ResourceCapacityRule. Rate rules, production ones for
 * material holders and development ones for headings, take their MAX_RATE value from the highest
 * capacity among the capacity rules that accept the resource. Deleting a resource removes only the
 * rules that name it specifically, inside update blocks on the three rule lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MineSched;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.Properties;
using MineSched.Util;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    public static class MiningResourceHelper
    {
		#region Methods
		#region Production Resources
		/// <summary>
		/// Checks if a resource allocation  has been made from the given resource to the holder
		/// </summary>
		/// <param name="schedule"></param>
		/// <param name="holder"></param>
		/// <param name="resource"></param>
		/// <returns>true if a resource allocation exists</returns>
		public static bool ProductionRateRuleExistsBetween(this ScheduleDefinition schedule, IMaterialHolder holder, MiningResource resource)
		{
			// Compares the string form of each wildcard with the names, and only rules whose
			// Parameter is MAX_RATE count.
			return schedule.ProductionRateRules.Any(r =>
				r.ResourceWildcard.ToString() == resource.Name
			&& r.LocationWildcard.ToString() == holder.Name
			&& r.Parameter == "MAX_RATE");
		}

		/// <summary>
		/// Mining locations accept any resource. A stockpile accepts one only when at least one
		/// movement rule sources from it and has a destination, and none of those destinations is a
		/// ProcessDefinition. Any other holder gives false.
		/// </summary>
		public static bool CanAcceptResourceAllocation(this ScheduleDefinition schedule, IMaterialHolder holder)
		{
			//for the sake of the user interface, you must drag a resource above the proper target!
			bool retValue = false;

			if (MaterialMovementHelper.IsMiningLocation(holder))
			{
				//if the drop target is a location, then any resource can be dropped
				retValue = true;
			}
			else if (MaterialMovementHelper.IsStockpile(holder))
			{
				//returns all valid material movement rules for this stockpile
				IEnumerable<MaterialMovementRule> movementRules = schedule.MaterialMovementRules.Where(r => r.SourceLocationWildcard.AcceptItem(holder) && r.DestinationLocation != null);
				// The query is not materialised, so Count and Any each run the Where over
				// MaterialMovementRules again.
				retValue = movementRules.Count() > 0 && //at least one rule matched
					!movementRules.Any(r => r.DestinationLocation is ProcessDefinition); //none of the target locations is a process definition
			}

			return retValue;
		}

		/// <summary>
		/// Value is the text of the resource's highest capacity. When no capacity rule applies, the
		/// null decimal? turns into an empty string, which GetHighestResourceRates later reads as
		/// 0.
		/// </summary>
		public static MiningRateRule CreateProductionRateRule(this ScheduleDefinition schedule, IMaterialHolder holder, MiningResource resource, RuleCreationOption addBehaviour)
		{
			ProductionRateRule rule = new ProductionRateRule();
			rule.LocationWildcard = new SpecificItemFilter(holder);
			rule.ResourceWildcard = new SpecificItemFilter(resource);
			rule.Parameter = "MAX_RATE";
			rule.Value = schedule.GetMaximumCapacityForResource(resource).ToString();
			// With any other option the rule is returned unattached, and the caller must add it.
			if (addBehaviour == RuleCreationOption.AddToList)
				schedule.ProductionRateRules.Add(rule);

			return rule;
		}

		public static IEnumerable<MiningRateRule> GetProductionRateRulesExplicitlyMatching(this ScheduleDefinition schedule, MiningResource res)
		{
			// Explicit matching needs the wildcard to equal a SpecificItemFilter for this
			// resource, so group or pattern wildcards are excluded. ToList returns a copy, so
			// DeleteMiningResource can remove from the source list while looping over it.
			return schedule.ProductionRateRules.Where(rule => rule.ResourceWildcard.Equals(new SpecificItemFilter(res))).ToList();
		}
		public static IEnumerable<MiningRateRule> GetProductionRateRulesLooselyMatching(this ScheduleDefinition schedule, MiningResource res)
		{
			// Loose matching keeps every rule whose wildcard accepts the resource, including rules
			// that also cover other resources.
			return schedule.ProductionRateRules.Where(rule => rule.ResourceWildcard.AcceptItem(res)).ToList();
		}

		public static IEnumerable<MiningRateRule> GetDevelopmentRateRulesExplicitlyMatching(this ScheduleDefinition schedule, MiningResource res)
		{
			return schedule.DevelopmentSetup.DevelopmentRateRules.Where(rule => rule.ResourceWildcard.Equals(new SpecificItemFilter(res))).ToList();
		}
		public static IEnumerable<MiningRateRule> GetDevelopmentRateRulesLooselyMatching(this ScheduleDefinition schedule, MiningResource res)
		{
			return schedule.DevelopmentSetup.DevelopmentRateRules.Where(rule => rule.ResourceWildcard.AcceptItem(res)).ToList();
		}

		public static IEnumerable<ResourceCapacityRule> GetResourceCapacityRulesMatching(this ScheduleDefinition schedule, MiningResource res)
		{
			// Only capacity rules that name this resource specifically are returned, so these are
			// the ones a delete removes.
			return schedule.ResourceCapacityRules.Where(rule => rule.ResourcesWildcard.Equals(new SpecificItemFilter(res))).ToList();
		}

		public static decimal? GetMaximumCapacityForResource(this ScheduleDefinition schedule, Resource res)
		{
			return GetMaximumCapacityForResource(res, schedule.ResourceCapacityRules);
		}

		/// <summary>
		/// Takes the largest Capacity among the rules whose wildcard accepts the resource and skips
		/// null capacities. For example, capacities 500, null and 800 give 800. No match, all-null
		/// capacities, or a null resource or rule list give null.
		/// </summary>
		public static decimal? GetMaximumCapacityForResource(Resource res, IEnumerable<ResourceCapacityRule> allCapacityRules)
		{
			if (res == null || allCapacityRules == null)
				return null;

			decimal? maxValue = null;

			// not very efficient, but safer
			var capacityRules = allCapacityRules.Where(r => r.ResourcesWildcard.AcceptItem(res));
			if (capacityRules != null)
			{
				foreach (var capacityRule in capacityRules)
				{
					if (capacityRule.Capacity != null)
						maxValue = maxValue == null ? capacityRule.Capacity : Math.Max((decimal)maxValue, (decimal)capacityRule.Capacity);
				}
			}
			return maxValue;
		}

		public static KeyValuePair<MiningResource, ResourceCapacityRule> CreateSurfaceProductionResource(this ScheduleDefinition schedule, string name)
		{
			return InitialiseProductionResource(schedule, new ProductionResource(), name);
		}

		public static KeyValuePair<MiningResource, ResourceCapacityRule> CreateUndergroundProductionResource(this ScheduleDefinition schedule, string name)
		{
			return InitialiseProductionResource(schedule, new UndergroundProductionResource(), name);
		}

		/// <summary>
		/// The name is made unique against AllResources before the resource is added. The same
		/// resource and capacity rule are returned as a pair, and both are already part of the
		/// schedule. UndergroundProductionResource arrives here as a ProductionResource.
		/// </summary>
		private static KeyValuePair<MiningResource, ResourceCapacityRule> InitialiseProductionResource(ScheduleDefinition schedule, ProductionResource r, string name)
		{
			r.Name = ScheduleDefinition.GetUniqueName(schedule.AllResources, name);
			schedule.MiningResources.Add(r);

			ResourceCapacityRule ccRule = CreateResourceCapacityRule(r);
			schedule.ResourceCapacityRules.Add(ccRule);

			return new KeyValuePair<MiningResource, ResourceCapacityRule>(r, ccRule);
		}

		/// <summary>
		/// Same steps as InitialiseProductionResource, but the capacity rule measures in LENGTH
		/// over all materials.
		/// </summary>
		public static KeyValuePair<MiningResource, ResourceCapacityRule> CreateDevelopmentResource(this ScheduleDefinition schedule, string name)
		{
			DevelopmentResource r = new DevelopmentResource();
			r.Name = ScheduleDefinition.GetUniqueName(schedule.AllResources, name);
			schedule.MiningResources.Add(r);

			ResourceCapacityRule ccRule = CreateResourceCapacityRule(r);
			schedule.ResourceCapacityRules.Add(ccRule);

			return new KeyValuePair<MiningResource, ResourceCapacityRule>(r, ccRule);
		}

		/// <summary>
		/// Builds the rule without adding it to the schedule. Production resources supply their
		/// initial units and material filter. Development resources get LENGTH and
		/// FilterHelper.All. Any other subclass throws.
		/// </summary>
		public static ResourceCapacityRule CreateResourceCapacityRule(MiningResource resource)
		{
			ResourceCapacityRule crr = new ResourceCapacityRule();

			// UndergroundProductionResource is passed as a ProductionResource elsewhere in this
			// file, so it takes this branch.
			if (resource is ProductionResource)
			{
				crr.Comments = "Initial value";
				crr.ResourcesWildcard = new SpecificItemFilter(resource);
				crr.ProductionUnit = resource.InitialProductionUnits;
				crr.ProductionMaterialsWildcard = resource.InitialMaterialsWildcard;
			}
			else if (resource is DevelopmentResource)
			{
				crr.Comments = "Initial value";
				crr.ResourcesWildcard = new SpecificItemFilter(resource);
				crr.ProductionUnit = "LENGTH";
				crr.ProductionMaterialsWildcard = FilterHelper.All;
			}
			else
				//we shouldn't get here
				throw new ArgumentException("Unknown MiningResource sub class " + resource.GetType().Name);
			return crr;
		}

		/// <summary>
		/// All three rule lists stay in update blocks until every removal is done. The resource
		/// itself is removed last. Wildcard rules that merely accept this resource are left in
		/// place.
		/// </summary>
		public static void DeleteMiningResource(this ScheduleDefinition schedule, MiningResource resource)
		{
			using (schedule.ProductionRateRules.UpdateBlock())
			using (schedule.DevelopmentSetup.DevelopmentRateRules.UpdateBlock())
			using (schedule.ResourceCapacityRules.UpdateBlock())
			{
				// iterate through allocs that only refer to this res and remove them
				foreach (MiningRateRule alloc in schedule.GetProductionRateRulesExplicitlyMatching(resource))
				{
					schedule.ProductionRateRules.Remove(alloc);
				}
				foreach (MiningRateRule alloc in schedule.GetDevelopmentRateRulesExplicitlyMatching(resource))
				{
					schedule.DevelopmentSetup.DevelopmentRateRules.Remove(alloc);
				}
				foreach (ResourceCapacityRule capacity in schedule.GetResourceCapacityRulesMatching(resource))
				{
					schedule.ResourceCapacityRules.Remove(capacity);
				}
				schedule.MiningResources.Remove(resource);
			}
		}

		/// <summary>
		/// Volume and mass come first, then length when asked for, then the codes of quality
		/// definitions reported by aggregate.
		/// </summary>
		public static List<string> GetResourceCapacityUnitsList(this ScheduleDefinition schedule, bool includeLength)
		{
			List<string> unitsList = new List<string>();
			unitsList.Add(MineSched.Model.Properties.Resources.ProductionUnit_VOLUME);
			unitsList.Add(MineSched.Model.Properties.Resources.ProductionUnit_MASS);
			if (includeLength)
				unitsList.Add(MineSched.Model.Properties.Resources.ProductionUnit_LENGTH);
			unitsList.AddRange(schedule.MaterialQualityDefinitions.Where(q => q.ReportBy == ValueAggregation.Aggregate).Select(q => q.Code));

			return unitsList;
		}

		public static string CreateProcessResourceName(this ProcessDefinition def)
		{
			// For example, a process named Crusher gives Crusher_rates_resource.
			return def.Name + "_rates_resource";
		}

		/// <summary>
		/// For each active rule, every resource its wildcard accepts keeps the larger of its
		/// current rate and the rule's parsed Value. Two rules of 100 and 250 for one resource give
		/// 250. Resources matched by no active rule are absent from the result.
		/// </summary>
		public static Dictionary<TResource, decimal> GetHighestResourceRates<TResource>(IEnumerable<MiningRateRule> prodRateRules, FixedBindingList<TResource> resources) where TResource : Resource
		{
			Dictionary<TResource, decimal> results = new Dictionary<TResource, decimal>();

			// now create dictionary of resource names and max rates encountered
			foreach (MiningRateRule rule in prodRateRules)
			{
				if (rule.Active)
				{
					IEnumerable<TResource> filteredResources = FilterHelper.Filter(resources, rule.ResourceWildcard);
					foreach (TResource resource in filteredResources)
					{
						if (!results.ContainsKey(resource))
							results[resource] = 0M;

						decimal tryDecimal = 0;
						// A Value that does not parse leaves 0, so the resource still appears,
						// with a rate of 0 unless another rule is higher.
						decimal.TryParse(rule.Value, out tryDecimal);
						results[resource] = Math.Max(tryDecimal, results[resource]);
					}
				}
			}
			return results;
		}

		/// <summary>
		/// Maps each material holder to the production rules that apply to it. Keys are compared by
		/// name through NameComparer, so holders sharing a name share one list. Rules with no
		/// LocationWildcard are skipped.
		/// </summary>
		public static Dictionary<IMaterialHolder, List<MiningRateRule>> GetProductionRulesForLocations(ScheduleDefinition schedule)
		{
			Dictionary<IMaterialHolder, List<MiningRateRule>> dict = new Dictionary<IMaterialHolder, List<MiningRateRule>>(new NameComparer<IMaterialHolder>());

			// find rules that explicitly reference a holder name
			foreach (MiningRateRule r in schedule.ProductionRateRules)
			{
				if (r.LocationWildcard != null)
				{
					// A SpecificItemFilter whose name resolves to a holder maps to that one
					// holder. One that does not resolve falls through to the general filter over
					// MaterialHolders.
					if (r.LocationWildcard is SpecificItemFilter && schedule.GetMaterialHolderByName(r.LocationWildcard.ToString()) != null)
					{
						Add(dict, schedule.GetMaterialHolderByName(r.LocationWildcard.ToString()), r);
					}
					else
					{
						foreach (IMaterialHolder holder in FilterHelper.Filter(schedule.MaterialHolders, r.LocationWildcard))
						{
							Add(dict, holder, r);
						}
					}
				}
			}

			return dict;
		}

		/// <summary>
		/// Creates the holder's list on first use, so rules for one holder collect in the order
		/// they are found.
		/// </summary>
		private static void Add(Dictionary<IMaterialHolder, List<MiningRateRule>> dict, IMaterialHolder holder, MiningRateRule r)
		{
			if (!dict.ContainsKey(holder))
			{
				dict.Add(holder, new List<MiningRateRule>());
			}
			dict[holder].Add(r);
		}
		#endregion



		#region Development Resources
		/// <summary>
		/// Checks if a resource allocation  has been made from the given resource to the heading
		/// </summary>
		/// <param name="schedule"></param>
		/// <param name="heading"></param>
		/// <param name="resource"></param>
		/// <returns>true if a resource allocation exists</returns>
		public static bool DevelopmentRateRuleExistsBetween(this ScheduleDefinition schedule, Heading heading, MiningResource resource)
		{
			// Development counterpart of ProductionRateRuleExistsBetween, with the same
			// string-name comparison.
			return schedule.DevelopmentSetup.DevelopmentRateRules.Any(r =>
				r.ResourceWildcard.ToString() == resource.Name
			&& r.LocationWildcard.ToString() == heading.Name
			&& r.Parameter == "MAX_RATE");
		}

		/// <summary>
		/// Unlike CreateProductionRateRule, this always appends the rule to DevelopmentRateRules.
		/// </summary>
		public static MiningRateRule CreateDevelopmentRateRule(this ScheduleDefinition schedule, Heading heading, MiningResource resource)
		{
			DevelopmentRateRule rule = new DevelopmentRateRule();
			rule.LocationWildcard = new SpecificItemFilter(heading);
			rule.ResourceWildcard = new SpecificItemFilter(resource);
			rule.Parameter = "MAX_RATE";
			rule.Value = schedule.GetMaximumCapacityForResource(resource).ToString();
			schedule.DevelopmentSetup.DevelopmentRateRules.Add(rule);

			return rule;
		}
		#endregion


		#region Resource Allocations
		/// <summary>
		/// Compares filters by equality and ignores Parameter, so a rule of any kind between the
		/// two counts.
		/// </summary>
		public static bool ResourceAllocationExists(this ScheduleDefinition schedule, IMaterialHolder holder, Resource resource)
		{
			MiningRateRule resourceAllocation = schedule.ProductionRateRules.FirstOrDefault(
				r => r.LocationWildcard.Equals(new SpecificItemFilter(holder)) &&
					r.ResourceWildcard.Equals(new SpecificItemFilter(resource)));

			return resourceAllocation != null;
		}

		public static bool ResourceAllocationExists(this ScheduleDefinition schedule, ISequenceNode node, Resource resource)
		{
			MiningRateRule resourceAllocation = schedule.DevelopmentSetup.DevelopmentRateRules.FirstOrDefault(
				r => r.LocationWildcard.Equals(new SpecificItemFilter(node)) &&
					r.ResourceWildcard.Equals(new SpecificItemFilter(resource)));

			return resourceAllocation != null;
		}

		/// <summary>
		/// Adds a MAX_RATE rule for each node that no existing rule already covers for this
		/// resource, and returns only the new rules. A null scenario returns an empty list.
		/// </summary>
		public static IEnumerable<MiningRateRule> CreateResourceAllocations(Scenario scenario, ISequenceNode[] sequenceNodes, MiningResource resource)
		{
			List<MiningRateRule> newRules = new List<MiningRateRule>();
			{
				if (scenario != null)
				{
					ScheduleDefinition schedule = scenario.ScheduleDefinition;
					DevelopmentSetup devSetup = schedule.DevelopmentSetup;

					// An empty array also passes this test, so it takes the headings path and
					// creates nothing. A mixed array takes the production path, where only
					// LocationDefinition nodes get rules.
					bool areHeadings = sequenceNodes.All(o => o is Heading);

					FixedBindingList<MiningRateRule> ruleSet = (areHeadings) ? devSetup.DevelopmentRateRules : schedule.ProductionRateRules;

					// Existing coverage counts only MAX_RATE rules with a Length of 0 whose
					// resource wildcard equals the specific filter for this resource.
					IEnumerable<MiningRateRule> filteredRules = ruleSet.Where(rule => rule.Parameter == "MAX_RATE" && rule.Length == 0);
					SpecificItemFilter resourceFilter = new SpecificItemFilter(resource);
					filteredRules = filteredRules.Where(r => resourceFilter.Equals(r.ResourceWildcard));
					
					if (areHeadings)
					{
						IDictionary<string, Heading> headingsLookup = devSetup.Design.HeadingsLookup;
						// Expands the location wildcard of each covering rule against the heading
						// lookup, so the headings already covered become keys to skip.
						IDictionary<Heading, bool> sequenceNodesMap = filteredRules.SelectMany(rule => headingsLookup.Filter(rule.LocationWildcard)).SafeToDictionary(true);

						// The Select runs lazily inside AddRange, so every new rule is added to
						// DevelopmentRateRules while the update block is open.
						using (devSetup.DevelopmentRateRules.UpdateBlock())
						{
							newRules.AddRange(
								sequenceNodes.OfType<Heading>()
								.Where(heading => !sequenceNodesMap.ContainsKey(heading))
								.Select(heading => CreateDevelopmentRateRule(schedule, heading, resource)));
						}
					}
					else
					{
						// Coverage on the production path is resolved only against the design's
						// underground locations lookup.
						IDictionary<string, LocationDefinition> locationsLookup = devSetup.Design.GetUndergroundLocationsLookup();
						IDictionary<LocationDefinition, bool> sequenceNodesMap = filteredRules.SelectMany(rule => locationsLookup.Filter(rule.LocationWildcard)).SafeToDictionary(true);

						using (schedule.ProductionRateRules.UpdateBlock())
						{
							newRules.AddRange(
								sequenceNodes.OfType<LocationDefinition>()
								.Where(productionLocation => !sequenceNodesMap.ContainsKey(productionLocation))
								.Select(productionLocation => CreateProductionRateRule(schedule, productionLocation, resource, RuleCreationOption.AddToList)));
						}
					}
				}
			}
			return newRules;
		}
		#endregion


		/// <summary>
		/// Compares objects by Name using the chosen StringComparison, CurrentCulture by default. A
		/// null object or a null name counts as an empty name.
		/// </summary>
		class NameComparer<T> : IEqualityComparer<T> where T : INamedObject
		{
			StringComparison _ComparisonType;
			public NameComparer()
			{
				_ComparisonType = StringComparison.CurrentCulture;
			}
			public NameComparer(StringComparison s)
			{
				_ComparisonType = s;
			}
			public bool Equals(T x, T y)
			{
				return (GetName(x)).Equals(GetName(y), _ComparisonType);
			}
			public int GetHashCode(T obj)
			{
				return (obj.Name ?? "").GetHashCode();
			}
			private string GetName(T x)
			{
				if (x == null)
					return "";
				return x.Name?? "";
			}
		}

		#endregion
	}
}
