/*
 * Checks a haul route and yields the problems it finds, each tied to one shared problem context
 * that names the route. Validate chains four lazy checks in a fixed order: missing truck
 * definition, full haul lines, empty haul lines, then bench lines. The full and empty paths share
 * one method, which picks the matching line list, velocity list and messages by path type. Because
 * each check is an iterator, only the context is built until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Model.Haulage;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public partial class HaulRouteValidator : Validator<HaulRoute, HaulRouteValidator>
    {
        public override IEnumerable<Problem> Validate(HaulRoute route)
        {
            // The context is built once here and shared by every problem from all four checks.
            ProblemContext problemContext = GetProblemContext(route);
            return ValidateHaulRouteTruckType(problemContext, route)
                .Concat(ValidateHaulLines(problemContext, route, HaulPathType.Full))
                .Concat(ValidateHaulLines(problemContext, route, HaulPathType.Empty))
                .Concat(ValidateBenchLines(problemContext, route));
        }

        private IEnumerable<Problem> ValidateHaulRouteTruckType(ProblemContext problemContext, HaulRoute haulRoute)
        {
            // A missing truck definition yields only a warning; the other checks are concatenated
            // and run regardless.
            if (haulRoute.TruckDefinition == null)
                yield return new Problem(problemContext, Severity.Warning,
                    new FormattedString(() => ValidatorResources.HAULROUTE_TRUCKDEFINTION_EMPTY));
        }
        
        private IEnumerable<Problem> ValidateHaulLines(ProblemContext problemContext, HaulRoute route, HaulPathType pathType)
        {
            IList<HaulLine> haulLines = pathType == HaulPathType.Full ? route.FullHaulLines : route.EmptyHaulLines;
            // An empty path is an error and ends the check for that path type, so its
            // duplicate-name and velocity checks are skipped.
            if (!haulLines.Any())
            {
                FormattedString formattedHaulLinesEmpty = pathType == HaulPathType.Full ? new FormattedString(() => ValidatorResources.HAULROUTE_FULLHAULPATH_EMPTY) : new FormattedString(() => ValidatorResources.HAULROUTE_EMPTYHAULPATH_EMPTY);
                yield return new Problem(problemContext, Severity.Error, formattedHaulLinesEmpty);
                yield break;
            }

            // Lines are grouped by name and one error is yielded per repeated name, not per copy:
            // names A, A, A, B give a single error for A.
            ILookup<string, HaulLine> haulLinesLookup = haulLines.ToLookup(line => line.Name);
            foreach (IGrouping<string, HaulLine> segment in haulLinesLookup.Where(g => g.Count() > 1))
            {
                FormattedString formattedDuplicatedHaulLine = pathType == HaulPathType.Full ? new FormattedString(() => ValidatorResources.HAULROUTE_FULLHAULSEGMENT_DUPLICATED, segment.Key) : new FormattedString(() => ValidatorResources.HAULROUTE_EMPTYHAULSEGMENT_DUPLICATED, segment.Key);
                yield return new Problem(problemContext, Severity.Error, formattedDuplicatedHaulLine);
            }

            // Velocity checks run only when the path has at least one line.
            foreach (Problem problem in ValidateHaulRouteVelocities(problemContext, route, pathType))
            {
                yield return problem;
            }
        }

        private IEnumerable<Problem> ValidateHaulRouteVelocities(ProblemContext problemContext, HaulRoute route, HaulPathType pathType)
        {
            IList<HaulRouteVelocity> haulRouteVelocities = pathType == HaulPathType.Full ? route.FullVelocities : route.EmptyVelocities;
            // Velocities are grouped by the name of their haul line, so each line name gives at
            // most one problem.
            ILookup<string, HaulRouteVelocity> velocitiesLookup = haulRouteVelocities.ToLookup(line => line.HaulLine.Name);
            foreach (IGrouping<string, HaulRouteVelocity> velocitiesGrouping in velocitiesLookup)
            {
                if (!velocitiesGrouping.Any())
                {
                    FormattedString formattedemptyVelocitiesGroup = pathType == HaulPathType.Full ? new FormattedString(() => ValidatorResources.HAULROUTE_FULLHAULSEGMENT_VELOCITIESEMPTY, velocitiesGrouping.Key) : new FormattedString(() => ValidatorResources.HAULROUTE_EMPTYHAULSEGMENT_VELOCITIESEMPTY, velocitiesGrouping.Key);
                    yield return new Problem(problemContext, Severity.Error, formattedemptyVelocitiesGroup);
                }
                else if (velocitiesGrouping.Any(v => v.Velocity.Equals(0)))
                {
                    // A zero velocity is reported as a warning, once per line name however many
                    // zero entries that line holds.
                    FormattedString formattedZeroVelocities = pathType == HaulPathType.Full ? new FormattedString(() => ValidatorResources.HAULROUTE_FULLHAULSEGMENT_CONTAINSZEROVELOCITY, velocitiesGrouping.Key) : new FormattedString(() => ValidatorResources.HAULROUTE_EMPTYHAULSEGMENT_CONTAINSZEROVELOCITY, velocitiesGrouping.Key);
                    yield return new Problem(problemContext, Severity.Warning, formattedZeroVelocities);
                }
            }
        }

        private IEnumerable<Problem> ValidateBenchLines(ProblemContext problemContext, HaulRoute route)
        {
            // Each finding is reported once per route, whichever of its bench lines shows it.
            var linesByCollection = Schedule.HaulLines.ToLookup(line => line.Collection);
            // A lookup returns an empty sequence for a key it lacks, so a collection with no haul
            // lines in the schedule is caught here without a separate key check.
            if (route.BenchLineCollections.Any(collection => !linesByCollection[collection].Any()))
                yield return new Problem(problemContext, Severity.Warning,
                    new FormattedString(() => ValidatorResources.HAULROUTE_BENCHCOLLECTION_EMPTY, route.Name));

            // The first point of a bench line holds its starting velocities.
            var firstRows = route.BenchVelocities.GroupBy(v => v.HaulLine).Select(g => g.OrderBy(v => v.PointIndex).First()).ToList();
            // A null starting velocity on any bench line's first point raises one warning for the
            // route; full and empty are checked separately, so both warnings can be raised.
            if (firstRows.Any(v => v.FullVelocity == null))
                yield return new Problem(problemContext, Severity.Warning,
                    new FormattedString(() => ValidatorResources.HAULROUTE_BENCHLINE_NOSTARTINGFULLVELOCITY, route.Name));
            if (firstRows.Any(v => v.EmptyVelocity == null))
                yield return new Problem(problemContext, Severity.Warning,
                    new FormattedString(() => ValidatorResources.HAULROUTE_BENCHLINE_NOSTARTINGEMPTYVELOCITY, route.Name));

            // Every point is scanned, not just the first, and a null velocity does not equal 0.0,
            // so only velocities actually set to zero count.
            if (route.BenchVelocities.Any(v => Equals(v.FullVelocity, 0.0) || Equals(v.EmptyVelocity, 0.0)))
                yield return new Problem(problemContext, Severity.Warning,
                    new FormattedString(() => ValidatorResources.HAULROUTE_BENCHLINE_CONTAINSZEROVELOCITY, route.Name));
        }

        private static ProblemContext GetProblemContext(HaulRoute route)
        {
            FormattedString summary = new FormattedString(() => ValidatorResources.HAULROUTE_SUMMARY,
                route.Name);

            // The context is marked with the haul route category and the route name, so each
            // problem can be traced back to this route.
            ScheduleContext context = new ScheduleContext();
            context.Categories |= ScheduleContext.Category.HaulRoute;
            context.HaulRoutes.Add(route.Name);

            return new ProblemContext(context, route, summary);
        }
    }
}
