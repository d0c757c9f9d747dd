using System;
using System.IO;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.GeoData;
using MineSched.Model.Results.Material;
using Xunit;

namespace MineSched.Tests
{
    public class ModelTests
    {
        [Fact]
        public void FileStateSeesAModelFileChangedUnderTheSameWriteTime()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ModelTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var path = Path.Combine(folder, "seams.csv");
                var written = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                File.WriteAllText(path, "seam,top\nA,10\n");
                File.SetLastWriteTimeUtc(path, written);
                var before = FileState.Get(folder, new FileReference("seams.csv"));

                Assert.Equal(before, FileState.Get(folder, new FileReference("seams.csv")));

                // Same length and write time, other contents: only the checksum tells them apart.
                File.WriteAllText(path, "seam,top\nA,11\n");
                File.SetLastWriteTimeUtc(path, written);
                var after = FileState.Get(folder, new FileReference("seams.csv"));
                Assert.Equal(before.WriteTimeStamp.ModifiedUtc, after.WriteTimeStamp.ModifiedUtc);
                Assert.NotEqual(before, after);

                var missing = FileState.Get(folder, new FileReference("none.csv"));
                Assert.Equal(DateTime.FromFileTimeUtc(0), missing.WriteTimeStamp.ModifiedUtc);
                Assert.Equal(0u, missing.WriteTimeStamp.ModificationCheckSum);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void NewScenarioHasTwelveMonthlyPeriodsAndItsMiningActivity()
        {
            var scenario = new Scenario();
            var schedule = scenario.ScheduleDefinition;

            Assert.Equal(12, schedule.TotalPeriodCount);
            Assert.Equal(new DateTime(DateTime.Today.Year, 1, 1), schedule.SchedulingStartDate);
            var mining = Assert.Single(schedule.ActivitySetup.Activities);
            Assert.Same(schedule.ActivitySetup.MiningActivity, mining);
            Assert.Equal(ActivityType.Mining, mining.Type);
            Assert.Equal("Surface", scenario.GetScenarioUsage().ScenarioType);
        }

        [Fact]
        public void NamedWildcardPrecedenceMatchesEachPredecessorWithItsNextNumber()
        {
            var names = new[] { "L1_S08", "L1_S09", "L1_S10", "L2_S01", "L2_S02", "Ramp" };

            var matches = NamedWildcardHelper.GetMatchingPrecedences("L{#L}_S{#N}", "L{#L}_S{#N+1}", names);

            Assert.Equal(new[] { "L1_S08", "L1_S09", "L1_S10", "L2_S01", "L2_S02" }, matches.Select(m => m.PredecessorName));
            // Zero padding is kept and the last of each level has no successor.
            Assert.Equal(new[] { "L1_S09", "L1_S10", "", "L2_S02", "" }, matches.Select(m => m.MatchingSuccessorNamesAsString));
            Assert.Equal("L=1, N=09", matches[1].PredecessorWildcardInterpretationsAsString);

            string error;
            Assert.True(NamedWildcardHelper.IsValidExpression(true, "Ramp", "Crusher", out error));
            Assert.False(NamedWildcardHelper.ContainsWildcard("Ramp"));
        }

        [Fact]
        public void MaterialByPeriodCumulatesAmountsAndGradesAndLeavesUnsetAmountsOut()
        {
            var iron = new MaterialQualityDefinition { Code = "Fe" };
            var ore = new MaterialByPeriod { Period = 2, Mass = 10, Volume = 4 };
            ore.SetQuantity(iron, 600);
            var waste = new MaterialByPeriod { Period = 2, Mass = 5, Volume = 2 };
            waste.SetQuantity(iron, 50);

            var total = new MaterialByPeriod { Period = 2 };
            total.CumulateFrom(ore);
            total.CumulateFrom(ore);
            total.CumulateFromNoGrades(waste);

            Assert.Equal(25, total.Mass);
            Assert.Equal(10, total.Volume);
            Assert.True(double.IsNaN(total.Length));
            Assert.Equal(1200, total[iron].Value);
            Assert.Equal(new[] { "Fe" }, total.Qualities.Select(q => q.Name));
        }
    }
}
