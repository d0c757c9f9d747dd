/*
 * Checks that the constraint validation dialog reports only the failing constraints of active
 * locations, each as "location: summary". CheckedConstraint fixes each constraint's check result,
 * and Location builds a named location holding one such constraint per flag.
 */
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.UI.Dialogs;
using Xunit;

namespace MineSched.Tests
{
    public class StepsTests
    {
        /// <summary>A constraint whose data check gives the answer it is made with.</summary>
        private class CheckedConstraint : LocationConstraint
        {
            /// <summary>
            /// The fixed answer that IsValidData returns. It also picks the "good" or "bad"
            /// summary.
            /// </summary>
            private readonly bool valid;
            public CheckedConstraint(bool valid) { this.valid = valid; }
            public override string Summary { get { return valid ? "good" : "bad"; } }
            public override LocationConstraint Clone() { return new CheckedConstraint(valid); }
            public override bool IsValidData() { return valid; }
        }

        private static LocationDefinition Location(string name, bool active, params bool[] constraintsValid)
        {
            // Each flag in constraintsValid adds one constraint, wrapped in a ConstraintReference,
            // in the order given.
            var location = new LocationDefinition { Name = name, Active = active };
            foreach (var valid in constraintsValid)
            {
                location.Constraints.Add(new ConstraintReference(new CheckedConstraint(valid)));
            }
            return location;
        }

        [Fact]
        public void ConstraintValidation_ListsInvalidConstraintsOfActiveLocationsOnly()
        {
            var locations = new[]
            {
                Location("PitA", true, true, false),
                Location("PitB", false, false),
                Location("PitC", true, true),
            };

            // PitA's second constraint fails and prints as "PitA: bad". PitB also fails, but it is
            // left out because it is inactive, and PitC has no failures.
            Assert.Equal(new[] { "PitA: bad" }, ConstraintValidationDialog.FindInvalidConstraints(locations));
        }
    }
}
