using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using MineSched.Exceptions;
using MineSched.Model;
using MineSched.Model.Validation;
using Xunit;

namespace MineSched.Tests
{
    public class ValidationTests
    {
        private static readonly HashSet<ValidationElement> AllElements =
            new HashSet<ValidationElement>(ValidationClasses.PrepareModelValidationElements.Concat(ValidationClasses.ScheduleCreationValidationElements));

        /// <summary>
        /// One pit of ore on a model, mined by a shovel at 100 t with a capacity of 10 t.
        /// </summary>
        private static Scenario MakeScenario()
        {
            var scenario = new Scenario();
            var schedule = scenario.ScheduleDefinition;
            schedule.MaterialClasses.Add(new MaterialClassDefinition { Code = "ORE", ModelValue = "ORE" });
            var model = new BlockModelSource(schedule) { Name = "Model" };
            schedule.GeologicalModels.Add(model);
            schedule.Locations.Add(new LocationDefinition { Name = "PitA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining, GeologicalSource = model });
            schedule.MiningResources.Add(new ProductionResource { Name = "Shovel" });
            schedule.ProductionRateRules.Add(new ProductionRateRule { Parameter = "MAX_RATE", LocationWildcard = new WildcardFilter("PitA"), ResourceWildcard = new WildcardFilter("Shovel"), Value = "100" });
            schedule.ResourceCapacityRules.Add(new ResourceCapacityRule { ResourcesWildcard = new WildcardFilter("Shovel"), Capacity = 10, ProductionUnit = "mass" });
            return scenario;
        }

        private static string Key(Problem problem)
        {
            return ((MemberExpression)problem.ProblemDescription.Expression.Body).Member.Name;
        }

        [Fact]
        public void ValidScenarioHasNoProblems()
        {
            var problems = new ScheduleValidator(MakeScenario()).Validate(AllElements).ToList();

            Assert.Empty(problems.Select(Key));
        }

        [Fact]
        public void AGroupConstraintInItsOwnUnitAndEachUnitTheUnitsListsOfferHaveNoProblems()
        {
            var scenario = MakeScenario();
            var constraint = new GroupLocationConstraintRule { Locations = new WildcardFilter("PitA"), Value = 1000 };
            scenario.ScheduleDefinition.GroupLocationConstraints.Add(constraint);
            Assert.Empty(new ScheduleValidator(scenario).Validate(AllElements).Select(Key));

            // The capacity and group-constraint Units lists store the picked item as the unit.
            foreach (var unit in Logic.ScheduleDefinitionHelpers.MiningResourceHelper.GetResourceCapacityUnitsList(scenario.ScheduleDefinition, true))
            {
                scenario.ScheduleDefinition.ResourceCapacityRules[0].ProductionUnit = constraint.Unit = unit;
                Assert.Empty(new ScheduleValidator(scenario).Validate(AllElements).Select(Key));
            }
        }

        [Fact]
        public void CsvModelWithItsColumnsOrItsPrefixedColumnsHasNoProblemsAndAMissingOneIsNamed()
        {
            var scenario = MakeScenario();
            var schedule = scenario.ScheduleDefinition;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // No chainage column: chainage is optional.
            File.WriteAllText(file, "MAT,VOL,MASS\nORE,100,250\n");
            try
            {
                var model = new CSVModelSource(schedule) { Name = "Csv", MaterialColumn = "MAT", VolumeColumn = "VOL", MassColumn = "MASS" };
                model.Model.File = file;
                schedule.GeologicalModels.Add(model);
                schedule.Locations.Single().GeologicalSource = model;

                Assert.Empty(new ScheduleValidator(scenario).Validate(AllElements).Select(Key));

                // A column the file lacks is named in the problem the user reads.
                model.VolumeColumn = "V";
                var error = Assert.Throws<UserHandleableException>(() => ScheduleValidator.ValidateScenario(scenario, AllElements));
                Assert.Contains("CSV_MODEL_PLEASE_SELECT V", error.Message);

                // With a column prefix, the prefixed columns are the model's own.
                File.WriteAllText(file, "MAT,P_VOL,P_MASS\nORE,100,250\n");
                model.VolumeColumn = "VOL";
                model.UseColumnPrefix = true;
                model.ColumnPrefix = "P_";
                Assert.Empty(new ScheduleValidator(scenario).Validate(AllElements).Select(Key));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RateForAMissingLocationAndResourceWithoutCapacityAreReportedWithTheirContext()
        {
            var scenario = MakeScenario();
            var rate = scenario.ScheduleDefinition.ProductionRateRules.Single();
            rate.LocationWildcard = new WildcardFilter("PitZ");
            var capacity = scenario.ScheduleDefinition.ResourceCapacityRules.Single();
            capacity.Capacity = null;

            var problems = new ScheduleValidator(scenario).Validate(AllElements).ToList();

            Assert.Equal(new[] { "RESOURCE_CAPACITY_RULE_NO_VALUE_DEFINED", "INVALID_LOCATIONS" }, problems.Select(Key));
            Assert.All(problems, p => Assert.Equal(Severity.Error, p.Severity));
            Assert.Same(capacity, problems[0].ProblemContext.Source);
            Assert.Equal(new[] { "Shovel" }, problems[0].ProblemContext.ScheduleContext.Resources);
            Assert.Same(rate, problems[1].ProblemContext.Source);
            Assert.Equal(new[] { "PitZ" }, problems[1].ProblemContext.ScheduleContext.ProductionLocations);
            Assert.Equal(new object[] { "PitZ" }, problems[1].ProblemDescription.Arguments);
        }

        [Fact]
        public void ProductionAttributesRateRejectsSummedQualitiesButNotWeightedOnes()
        {
            var scenario = MakeScenario();
            var schedule = scenario.ScheduleDefinition;
            schedule.MaterialQualityDefinitions.Add(new MaterialQualityDefinition { Code = "CU" });
            schedule.MaterialQualityDefinitions.Add(new MaterialQualityDefinition { Code = "METAL", ReportBy = ValueAggregation.Aggregate });
            schedule.ProductionRateRules.Add(new ProductionRateRule { Parameter = "PRODFACT_ATTRIBUTES", LocationWildcard = new WildcardFilter("PitA"), ResourceWildcard = new WildcardFilter("Shovel"), Value = "*" });

            var problem = Assert.Single(new ScheduleValidator(scenario).Validate(AllElements));

            Assert.Equal("PRODFACT_ATTRIBUTES_AGGREGATE_QUALITIES_NOT_ALLOWED", Key(problem));
            Assert.Equal(new object[] { "METAL" }, problem.ProblemDescription.Arguments);
        }

        [Fact]
        public void ValidateScenarioThrowsOnTheFirstError()
        {
            var scenario = MakeScenario();
            Assert.True(ScheduleValidator.ValidateScenario(scenario, AllElements));

            scenario.ScheduleDefinition.ProductionRateRules.Single().LocationWildcard = new WildcardFilter("PitZ");
            scenario.ScheduleDefinition.ResourceCapacityRules.Single().Capacity = null;

            // The capacity rule is checked before the rates, so its error is the one thrown.
            var error = Assert.Throws<UserHandleableException>(() => ScheduleValidator.ValidateScenario(scenario, AllElements));
            Assert.Contains("RESOURCE_CAPACITY_RULE_NO_VALUE_DEFINED", error.Message);
            Assert.DoesNotContain("PitZ", error.Message);
        }
    }
}
