/*
 * Checks one material movement rule against the schedule and yields problems lazily as the caller
 * enumerates them. Validate builds a single problem context, then confirms that each destination
 * named by the rule exists in the schedule's material holder lookup. It then checks that the
 * source wildcard resolves to at least one holder, and that the waste, preview, ore and reclaim
 * destinations resolve to locations flagged for that role. Missing destinations and sources are
 * errors, while role mismatches are warnings. Role checks run only for destinations present in the
 * lookup, so a missing destination is reported once, as not found, and not again as a mismatch.
 */
using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Logic.ScheduleDefinitionHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Validator for material movement rules
    /// </summary>
    public class MaterialMovementRuleValidator : Validator<MaterialMovementRule, MaterialMovementRuleValidator>
    {
        // <summary>
        /// Provides the problem context for a given problem and Material Movement Rule
        /// </summary>
        private static ProblemContext GetProblemContext(MaterialMovementRule rule)
        {
            // The summary names the destination only when the rule has a destination location
            // object; otherwise a separate message without it is used, so Name is never read
            // through a null reference.
            var formattedString = rule.DestinationLocation != null
                ? new FormattedString(() => ValidatorResources.MATERIAL_MOVEMENT_RULE_SUMMARY, rule.SourceLocationWildcard, rule.MaterialClassesWildcard, rule.DestinationLocation.Name)
                : new FormattedString(() => ValidatorResources.MATERIAL_MOVEMENT_RULE_SUMMARY_INVALID_DESTINATION, rule.SourceLocationWildcard, rule.MaterialClassesWildcard);
            
            var scheduleContext = new MineSched.Exceptions.ScheduleContext();
            // The location category is OR-ed into the flags the new context starts with, so no
            // existing flag is cleared.
            scheduleContext.Categories = scheduleContext.Categories | MineSched.Exceptions.ScheduleContext.Category.LocationCategory;
            // Source and material class wildcards are recorded in their text form, not as the
            // holders or classes they resolve to.
            scheduleContext.ProductionLocations.Add(rule.SourceLocationWildcard.ToString());
            scheduleContext.MaterialClasses.Add(rule.MaterialClassesWildcard.ToString());
            scheduleContext.AddLocation(rule.DestinationLocation);

            return new ProblemContext(scheduleContext, rule, formattedString);
        }
        
        /// <inheritdoc />
        public override IEnumerable<Problem> Validate(MaterialMovementRule rule)
        {
            // Built once and shared by every problem this rule produces, so all of them carry the
            // same summary and schedule context.
            ProblemContext context = MaterialMovementRuleValidator.GetProblemContext(rule);

            // Holds destination names already checked, so the same name used in several roles is
            // looked up only once.
            List<string> locationsInMovementRule = new List<string>();

            // These are the five destination roles a rule can name; any of them may be blank.
            string[] destinations = new string[]
            {
                rule.DestinationLocationName,
                rule.PreviewDestination,
                rule.OreDestination,
                rule.WasteDestination,
                rule.ReclaimDestination
            };

            foreach (string destination in destinations)
            {
                // Blank names are skipped and a repeated name is checked once, so a rule using
                // "Dump" as both waste and reclaim destination gets at most one not-found error
                // for it.
                if (!string.IsNullOrWhiteSpace(destination)
                    && !locationsInMovementRule.Contains(destination))
                {
                    locationsInMovementRule.Add(destination);

                    // Existence is tested by exact key in the lookup, without resolving the name
                    // as a wildcard.
                    if (!this.Schedule.MaterialHoldersLookup.ContainsKey(destination))
                    {
                        yield return new Problem(
                                            context,
                                            Severity.Error,
                                            () => ValidatorResources.MATERIAL_MOVEMENT_RULE_DESTINATION_NOT_FOUND,
                                            destination);
                    }
                }
            }

            List<IMaterialHolder> sources = new List<IMaterialHolder>();

            // A blank source wildcard is not reported; only a non-blank one that resolves to
            // nothing is.
            if (!string.IsNullOrWhiteSpace(rule.SourceLocationWildcard.ToString()))
            {
                // Mining location collections are taken as named, not resolved into their
                // locations; a wildcard naming no holder yields no source and is reported as
                // invalid.
                sources.AddRange(this.Schedule.ResolveMaterialHolders(
                        Schedule.MaterialHoldersLookup,
                        rule.SourceLocationWildcard.ToString(),
                        true,
                        null,
                        (m) => !MaterialMovementHelper.IsMiningLocation(m)
                            && !MaterialMovementHelper.IsMiningLocationsCollection(m)
                            && !MaterialMovementHelper.IsDevelopmentDefinition(m),
                        false));

                if (!sources.Any())
                {
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.MATERIAL_MOVEMENT_RULE_SOURCE_LOCATION_INVALID,
                        rule.SourceLocationWildcard);
                }
            }
            
            // Only a destination found in the lookup is checked for its role here, because a
            // missing one was already reported as an error above.
            if (!string.IsNullOrWhiteSpace(rule.WasteDestination)
                && Schedule.MaterialHoldersLookup.ContainsKey(rule.WasteDestination))
            {
                // The accept-all filter keeps every resolved holder, but only LocationDefinition
                // holders are tested for the flag; holders of any other type pass without a
                // warning.
                IEnumerable<IMaterialHolder> wasteDestinationMaterialHolders = Schedule.ResolveMaterialHolders(
                    Schedule.MaterialHoldersLookup,
                    rule.WasteDestination,
                    true,
                    null,
                    (m) => true,
                    false);

                foreach (IMaterialHolder destinationLocation in wasteDestinationMaterialHolders)
                {
                    // Each resolved location lacking the waste flag gives its own warning, naming
                    // both the rule's destination text and that location.
                    if ((destinationLocation is LocationDefinition)
                        && !(destinationLocation as LocationDefinition).IsWasteDestination)
                    {
                        yield return new Problem(
                                context,
                                Severity.Warning,
                                () => ValidatorResources.MATERIAL_MOVEMENT_RULE_WASTE_DESTINATION_INVALID,
                                rule.WasteDestination,
                                destinationLocation.Name);
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(rule.PreviewDestination)
                && Schedule.MaterialHoldersLookup.ContainsKey(rule.PreviewDestination))
            {
                MaterialMovementDefinition materialMovement;
                // The preview check needs the "internal" entry of the schedule's material
                // movements to be a MaterialMovementDefinition; if the cast gives null, the
                // preview destination is not checked at all.
                if ((materialMovement = this.Schedule.MaterialMovements["internal"] as MaterialMovementDefinition) != null)
                {
                    MaterialClassDefinition previewMaterialClass = materialMovement.PreviewDefinition.MaterialClass as MaterialClassDefinition;

                    // The experimental switch decides whether selection starts from the rule's
                    // class evaluator or from its raw wildcard; in either case the selection is
                    // narrowed to the preview material class.
                    MaterialSelection selector = Configuration.Experimental("Material Movement Material Selector")
                                                 ? new MaterialSelection(rule.MaterialClassesEvaluator).WithMaterialClass(previewMaterialClass)
                                                 : new MaterialSelection(rule.MaterialClassesWildcard).WithMaterialClass(previewMaterialClass);

                    // A preview destination that receives no preview material needs no preview
                    // flag, so locations are checked only when the rule selects some available
                    // preview material.
                    if (selector.SelectsAnyAvailableMaterial())
                    {
                        IEnumerable<IMaterialHolder> previewDestinationMaterialHolders = Schedule.ResolveMaterialHolders(
                                    Schedule.MaterialHoldersLookup,
                                    rule.PreviewDestination,
                                    true,
                                    null,
                                    (m) => true,
                                    false);

                        foreach (IMaterialHolder destinationLocation in previewDestinationMaterialHolders)
                        {
                            if ((destinationLocation is LocationDefinition)
                                && !(destinationLocation as LocationDefinition).IsPreviewDestination)
                            {
                                yield return new Problem(
                                        context,
                                        Severity.Warning,
                                        () => ValidatorResources.MATERIAL_MOVEMENT_RULE_PREVIEW_DESTINATION_INVALID,
                                        rule.PreviewDestination,
                                        destinationLocation.Name);
                            }
                        }
                    }
                }
            }
            
            if (!string.IsNullOrWhiteSpace(rule.OreDestination)
                && Schedule.MaterialHoldersLookup.ContainsKey(rule.OreDestination))
            {
                // Ore classes are those among the rule's classes that have at least one selling
                // price or cost; a class whose list is null or empty does not count as ore.
                var oreMaterialClasses = rule.MaterialClassesEvaluator.SelectMaterialClasses(Schedule, false, (material) => material.SellingPricesOrCosts != null && material.SellingPricesOrCosts.Count > 0);

                // If the rule moves no ore class, the ore flag on its destination does not matter
                // and nothing is checked.
                if (oreMaterialClasses.Any())
                {
                    IEnumerable<IMaterialHolder> oreDestinationMaterialHolders = Schedule.ResolveMaterialHolders(
                                    Schedule.MaterialHoldersLookup,
                                    rule.OreDestination,
                                    true,
                                    null,
                                    (m) => true,
                                    false);

                    foreach (IMaterialHolder destinationLocation in oreDestinationMaterialHolders)
                    {
                        if ((destinationLocation is LocationDefinition)
                            && !(destinationLocation as LocationDefinition).IsOreDestination)
                        {
                            yield return new Problem(
                                    context,
                                    Severity.Warning,
                                    () => ValidatorResources.MATERIAL_MOVEMENT_RULE_ORE_DESTINATION_INVALID,
                                    rule.OreDestination,
                                    destinationLocation.Name);
                        }
                    }
                }
            }
            
            // Unlike the preview and ore checks, the reclaim check has no material condition:
            // every resolved location must carry the reclaim flag.
            if (!string.IsNullOrWhiteSpace(rule.ReclaimDestination)
                && Schedule.MaterialHoldersLookup.ContainsKey(rule.ReclaimDestination))
            {
                IEnumerable<IMaterialHolder> reclaimDestinationMaterialHolders = Schedule.ResolveMaterialHolders(
                    Schedule.MaterialHoldersLookup,
                    rule.ReclaimDestination,
                    true,
                    null,
                    (m) => true,
                    false);
                foreach (IMaterialHolder destinationLocation in reclaimDestinationMaterialHolders)
                {

                    if ((destinationLocation is LocationDefinition)
                        && !(destinationLocation as LocationDefinition).IsReclaimDestination)
                    {
                        yield return new Problem(
                                context,
                                Severity.Warning,
                                () => ValidatorResources.MATERIAL_MOVEMENT_RULE_RECLAIM_DESTINATION_INVALID,
                                rule.ReclaimDestination,
                                destinationLocation.Name);
                    }
                }
            }
        }
    }
}
