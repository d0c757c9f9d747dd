/*
 * Checks a production property rule by turning its value into a material class filter and
 * reporting an error when that filter accepts any of the schedule's invalid material class names.
 * Validate walks the schedule's mining, fill and stockpile holders and, for each one, asks
 * GetInvalidMaterialClassReturnedByFilter for the matching names. GetProblemContext supplies the
 * rule, source description and location wildcard that each problem carries. Because Validate is an
 * iterator, none of this runs until the returned sequence is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.Parameters;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model.Activities;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class ProductionPropertyValidator : Validator<ProductionPropertyRule, ProductionPropertyValidator>
    {
        public override IEnumerable<Problem> Validate(ProductionPropertyRule rule)
        {
            var problemContext = GetProblemContext(rule);

            // Where is deferred, so the holders are read only when the foreach starts, and a
            // holder that passes more than one of the three tests is still taken once.
            var locations = Schedule.MaterialHolders.Where(holder => MaterialMovementHelper.IsMiningLocation(holder)
                                                                      || MaterialMovementHelper.IsFillLocation(holder)
                                                                      || MaterialMovementHelper.IsStockpile(holder));

            var materialClassNames = new List<string>();

            foreach (var location in locations)
            {
                // The filter is built from the rule's value, read as material class names.
                var itemFilter = FilterHelper.WildcardToFilter(rule.Value, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, Schedule.MaterialClassesLookup, true);

                var invalidMaterialClasses = GetInvalidMaterialClassReturnedByFilter(itemFilter);

                // When the filter matches no invalid class, this location has nothing to report.
                if(invalidMaterialClasses.Count == 0) continue;

                // Active activities of any type but Random decide the message: if there are any,
                // the error names them joined with commas (A and B give "A, B") instead of the
                // invalid classes.
                var activities = Schedule.ActivitySetup.Activities.Where(a => a.Active && a.Type != ActivityType.Random).ToArray();
                           
                    
                if (activities.Length > 0)
                {
                    var formattedString = new FormattedString(() => ValidatorResources.ACTIVE_ACTIVITIES_ERROR, 
                        new object[] { rule.Property,rule.LocationsWildcard, rule.Value, string.Join(", ", activities.Select(a => a.Name)) }); 

                    yield return new Problem(new ScheduleContext(), problemContext.Rule, problemContext.SourceDescription, Severity.Error, formattedString);     
                }
                else
                {
                    var formattedString = new FormattedString(() => ValidatorResources.PRODUCTION_FILTER_INVALID_MATERIAL_CLASSES, 
                        new object[] { rule.Property, rule.LocationsWildcard, rule.Value, string.Join(", ", invalidMaterialClasses) });
                    
                    // The summary wraps the context's rule text, giving "Rule <Rule: X> resolves
                    // to invalid Material Type Rule" for a rule X.
                    yield return new Problem(new ScheduleContext() { Summary = "Rule <" + $"Rule: {problemContext.Rule}" + "> resolves to invalid Material Type Rule"}, 
                        problemContext.Rule, problemContext.SourceDescription, Severity.Error, formattedString);    
                }
                
            }

        }

        /// <summary>
        /// Built once per Validate call: the summary comes from property, location wildcard and
        /// value, and the wildcard's text is the only production location in the context.
        /// </summary>
        private static ProblemContext GetProblemContext(ProductionPropertyRule rule)
        {
            var formattedString = new FormattedString(
                expression: () => ValidatorResources.PRODUCTION_PARAMETER_SUMMARY,
                arguments: new object[] { rule.Property, rule.LocationsWildcard, rule.Value });
            var scheduleContext = new ScheduleContext
            {
                ProductionLocations = { rule.LocationsWildcard.ToString() },
            };

            return new ProblemContext(scheduleContext, rule, formattedString);
        }

        /// <summary>
        /// Gets the invalid material class names of the schedule that the filter accepts.
        /// </summary>
        private IList<string> GetInvalidMaterialClassReturnedByFilter(ItemFilter itemFilter)
        {
            IList<string> invalidMaterialClasses = new List<string>();
            // Each invalid name the filter accepts is kept in the order the schedule returns it,
            // so an empty list means no match.
            var materialClassNames = Schedule.GetInvalidMaterialClassNames().ToArray();
            foreach (string materialClassName in materialClassNames)
            {
                if (itemFilter.AcceptItem(materialClassName))
                {
                    invalidMaterialClasses.Add(materialClassName);
                }
            }
            return invalidMaterialClasses;
        }
    }
}
