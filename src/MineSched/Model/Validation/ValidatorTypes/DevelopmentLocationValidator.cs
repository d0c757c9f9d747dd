/*
 * Validates each development heading and reports errors for a blank name, a name shared with
 * another heading, a missing profile, or a geometry-type profile whose geometry source is null or
 * does not exist. Duplicate names are worked out once, on first use, from the design's full
 * heading list and cached on the validator. Geometry-source errors are tracked by profile name
 * across calls, so each such profile is reported once per validator instance. Every problem
 * carries a context that names the heading as its location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Model.Development;
using MineSched.Util;

namespace MineSched.Model.Validation.ValidatorTypes
{
    public class DevelopmentLocationValidator : Validator<Heading, DevelopmentLocationValidator>
    {
        /// <summary>
        /// Cached set of names that more than one heading uses. It stays null until
        /// DuplicatedHeadings is first read, and later changes to the design's headings are not
        /// picked up.
        /// </summary>
        private HashSet<string> duplicatedHeadings;
        private HashSet<string> DuplicatedHeadings
        {
            get
            {
                if (duplicatedHeadings == null)
                {
                    // Headings are grouped by name with case ignored, so names that differ only in
                    // letter case fall into the same group.
                    var lookupWithDuplicates = Schedule.DevelopmentSetup.Design.Headings.ToLookup(h => h.Name, StringComparer.InvariantCultureIgnoreCase);
                    // Only groups with two or more headings contribute their key.
                    var duplicatedNames = lookupWithDuplicates.Where(g => g.Count() > 1).Select(pair => pair.Key);
                    this.duplicatedHeadings = new HashSet<string>(duplicatedNames);
                }

                return this.duplicatedHeadings;
            }
        }

        /// <summary>
        /// Names of profiles already reported for a missing geometry source. Many headings can
        /// share one profile, and this set keeps that to a single error instead of one per heading.
        /// </summary>
        private HashSet<string> profileNamesWithMissingGeometrySource = new HashSet<string>();

        public override IEnumerable<Problem> Validate(Heading heading)
        {
            // When the name is blank or whitespace, the only problem reported is the missing name.
            // The duplicate and profile checks are not run for this heading.
            if (string.IsNullOrWhiteSpace(heading.Name))
            {
                var problemContext = GetProblemContext(heading, new FormattedString(() => ValidatorResources.DEV_LOCATIONS_NO_NAME));
                yield return new Problem(problemContext, Severity.Error, new FormattedString(() => ValidatorResources.DEV_LOCATIONS_ENSURE_NAME));
            }
            else
            {
                var sourceDescription = new FormattedString(() => ValidatorResources.DEV_LOCATION_SUMMARY, heading.Name);
                var problemContext = GetProblemContext(heading, sourceDescription);

                // Each heading whose name is in the duplicate set gets its own error, so a name
                // used three times gives three problems.
                if (this.DuplicatedHeadings.Contains(heading.Name))
                {
                    yield return new Problem(problemContext, Severity.Error, new FormattedString(() => ValidatorResources.DEV_LOCATIONS_DUPLICATE_NAME, heading.Name));
                }

                // validate profile
                foreach (var problem in this.ValidateProfile(heading.InitialParameters.Profile, problemContext))
                {
                    yield return problem;
                }
            }
        }

        private IEnumerable<Problem> ValidateProfile(Profile profile, ProblemContext problemContext)
        {
            if (profile == null)
            {
                yield return new Problem(problemContext, Severity.Error, new FormattedString(() => ValidatorResources.DEV_LOCATIONS_PROFILE_NOT_ASSIGNED));
            }
            else if (!this.profileNamesWithMissingGeometrySource.Contains(profile.Name)
                    && profile.Type == ProfileType.Geometry
                    && (profile.GeometrySource == null || !profile.GeometrySource.Exists()))
            {
                // The name is recorded before the problem is yielded, so every later heading using
                // this profile skips the check.
                this.profileNamesWithMissingGeometrySource.Add(profile.Name);
                yield return new Problem(problemContext, Severity.Error, new FormattedString(() => ValidatorResources.DEV_LOCATIONS_PROFILE_GEOMETRY_SOURCE_MISSING, profile.Name));
            }
        }

        private static ProblemContext GetProblemContext(Heading heading, FormattedString sourceDescription)
        {
            var scheduleContext = new ScheduleContext();
            scheduleContext.AddLocation(heading);
            return new ProblemContext(scheduleContext, heading, sourceDescription);
        }
    }
}
