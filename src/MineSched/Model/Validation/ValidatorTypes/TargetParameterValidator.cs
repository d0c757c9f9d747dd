using System;
using System.Collections.Generic;
using System.Linq;

using MineSched.Exceptions;
using MineSched.Logic.Parameters;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// Validates target parameter rules. SCOPE_LEVELS properties need a single material target and
    /// a level count; other properties are checked against the holders they match.
    /// </summary>
    public class TargetParameterValidator : Validator<ProductionPropertyRule, TargetParameterValidator>
    {
        /// <summary>
        /// Undefined means the property is not a scope level property at all.
        /// </summary>
        private enum ScopeLevelDirection
        {
            All,
            Vertical,
            Horizontal,
            Undefined
        }

        private static ProblemContext GetProblemContext(ProductionPropertyRule rule)
        {
            var summary = new FormattedString(() => ValidatorResources.TARGET_PARAMETER_SUMMARY,
                                              rule.Property,
                                              rule.LocationsWildcard,
                                              rule.Value);
            var context = new ScheduleContext();
            // The location wildcard is used as text, so a null wildcard here would throw before
            // any check runs.
            context.ProductionLocations.Add(rule.LocationsWildcard.ToString());
            return new ProblemContext(context, rule, summary);
        }

        /// <summary>
        /// Validates the specified Target Parameter Rule.
        /// </summary>
        /// <param name="rule">The rule to validate</param>
        /// <returns>A collection of <see cref="Problem"/> objects describing the issues found with
        /// the rule.</returns>
        public override IEnumerable<Problem> Validate(ProductionPropertyRule rule)
        {
            // Get the context for the Target Parameter Rule for the summary
            var context = GetProblemContext(rule);

            // Try to parse SCOPE_LEVEL parameters
            ScopeLevelDirection scopeLevelDirection;
            int? scopeLevels;
            if (ParseScopeLevelsParameter(rule, out scopeLevelDirection, out scopeLevels))
            {
                // Scope level parameters are only supported for materials as target.
                if (rule.LocationsWildcard is BaseListExpression)
                {
                    BaseListExpression locationAsList = rule.LocationsWildcard as BaseListExpression;
                    // Check that only one material was targeted
                    if (locationAsList.Elements.Count() > 1)
                    {
                        // Reports more than one element but carries on, validating only the first
                        // element.
                        yield return new Problem(
                            context,
                            Severity.Error,
                            () => ValidatorResources.SCOPE_LEVEL_TARGET_SINGLE_MATERIAL_ONLY);
                    }

                    // Check that a material is referenced
                    string undefinedMaterial = null;
                    // ElementAt(0) throws on an empty list; that case is caught below and no
                    // problem is added here.
                    try
                    {
                        var element = locationAsList.Elements.ElementAt(0);
                        if (element.Type == ExpressionType.Constant)
                        {
                            var constantExpression = element as ConstantExpression;
                            var quotedString = constantExpression.Value.ToString();
                            // The constant is expected to be quoted; the first and last characters
                            // are stripped, so "'Ore'" gives Ore. Values shorter than two
                            // characters are skipped.
                            if (quotedString.Length >= 2)
                            {
                                var matName = quotedString.Substring(1, quotedString.Length - 2);
                                var material = this.Schedule.GetMaterialClass(matName);
                                if (material == null)
                                {
                                    undefinedMaterial = matName;
                                }
                            }
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Can occur if material doesn't exist in schedule definition.
                        // This could be a new variable, or use variable from removed material.
                        // Duplicates a check done elsewhere, no need to warn again.
                    }

                    if (undefinedMaterial != null)
                    {
                        yield return new Problem(
                            context,
                            Severity.Error,
                            () => ValidatorResources.TARGET_MATERIAL_NOT_DEFINED,
                            undefinedMaterial);
                    }

                    // Test the levels value.
                    // Levels can cross vertical barriers, so validation of the scope level value is unnecessary
                    if (scopeLevelDirection != ScopeLevelDirection.Vertical)
                    {
                        // A null count means the value was not an integer; for example "abc"
                        // reports an invalid value.
                        if (scopeLevels == null)
                        {
                            yield return new Problem(
                                context,
                                Severity.Error,
                                () => ValidatorResources.INVALID_PARAM_VALUE,
                                rule.Value);
                        }
                        else
                        {
                            // Zero is accepted; only negative counts are out of range.
                            if (scopeLevels < 0)
                            {
                                yield return new Problem(
                                    context,
                                    Severity.Error,
                                    () => ValidatorResources.TARGET_SCOPE_LEVELS_OUT_OF_RANGE,
                                    scopeLevels);
                            }
                        }
                    }
                    else
                    {
                        // Vertical scope levels ignore the count, so a given value only produces a
                        // warning that it is unused.
                        if (scopeLevels != null)
                        {
                            yield return new Problem(
                                context,
                                Severity.Warning,
                                () => ValidatorResources.TARGET_PARAMETER_UNUSED_VALUE,
                                rule.Property);
                        }
                    }
                }
                else
                {
                    // Target is not a material - not supported
                    yield return new Problem(
                        context,
                        Severity.Error,
                        () => ValidatorResources.TARGET_MATERIAL_ONLY);
                }
            }
            else
            {
                // Property is not for scope levels
                // Check that the user does not target material containers
                var mmdVars = this.Schedule.MaterialMovements.Keys;

                // Location wildcard priority is:
                // - LocationsWildcard
                // - OtherPriority
                string defaultWildcard = null;

                // Only the amount and load unit properties have a default wildcard, used when the
                // rule has no location wildcard.
                switch (rule.Property)
                {
                    case MaterialMovementRule.MIN_AMOUNT:
                    case MaterialMovementRule.LOAD_UNITS:
                    case MaterialMovementRule.MAX_AMOUNT:
                        defaultWildcard =
                            ParametersManager.BuildFlagName(PropertyMonitorParam.OP, rule.Property, PropertyMonitorParam.MaxCapacity);
                        break;
                    default:
                        break;
                }

                // With no wildcard and no default, a null filter is passed to the holder search.
                var locationArg = rule.LocationsWildcard?.ToString() ?? defaultWildcard;

                foreach (IMaterialHolder holder in DefinitionQueries.FindMatchedHolders(this.Schedule,
                                                                                        locationArg,
                                                                                        mmdVars))
                {
                    // Holder is a potential destination, so holder can be a material, mining location, stockpile, or process
                    if (!(MaterialMovementHelper.IsMiningLocation(holder)
                          || MaterialMovementHelper.IsProcess(holder)
                          || MaterialMovementHelper.IsStockpile(holder)))
                    {
                        // Holders that are not mining locations, processes or stockpiles still get
                        // the property, but a warning is raised.
                        yield return new Problem(context,
                                                 Severity.Warning,
                                                 () => ValidatorResources.UNSUPPORTED_PROPERTY_HOLDER,
                                                 rule.Property,
                                                 holder.Name,
                                                 new[] { holder }.GetFlagsForLocationTypes());
                    }
                }
            }
        }

        /// <summary>
        /// Parse a 'SCOPE_LEVEL' parameter and retrieves the direction and scope level.
        /// </summary>
        /// <param name="rule">
        /// The Production Property rule to parse.
        /// </param>
        /// <param name="scopeLevelDirection">
        /// The direction of the scope level, if any.
        /// </param>
        /// <param name="scopeLevels">
        /// The number of allowable scope levels.
        /// </param>
        /// <returns>
        /// True if the <see cref="ProductionPropertyRule"/> uses SCOPE_LEVELS, false otherwise.
        /// </returns>
        private static bool ParseScopeLevelsParameter(
            ProductionPropertyRule rule,
            out ScopeLevelDirection scopeLevelDirection,
            out int? scopeLevels)
        {
            scopeLevels = null;
            // Leading and trailing spaces are ignored, but the match is case-sensitive.
            var st = rule.Property.Trim();

            if (st == "SCOPE_LEVELS")
            {
                scopeLevelDirection = ScopeLevelDirection.All;
            }
            else if (st == "SCOPE_LEVELS_HORIZONTAL")
            {
                scopeLevelDirection = ScopeLevelDirection.Horizontal;
            }
            else if (st == "SCOPE_LEVELS_VERTICAL")
            {
                scopeLevelDirection = ScopeLevelDirection.Vertical;
            }
            else
            {
                scopeLevelDirection = ScopeLevelDirection.Undefined;
            }

            if (scopeLevelDirection != ScopeLevelDirection.Undefined)
            {
                int testParseValue;
                // A value that fails to parse leaves scopeLevels null while still returning true,
                // so the caller reports it.
                if (int.TryParse(rule.Value, out testParseValue))
                {
                    scopeLevels = testParseValue;
                }
                return true;
            }
            return false;
        }
    }
}
