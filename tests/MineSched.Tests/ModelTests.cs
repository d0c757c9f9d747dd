using System;
using System.IO;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.GeoData;
using MineSched.Model.Results;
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
        public void FirstUndergroundLocationGetsOneInitialPriority()
        {
            var schedule = new Scenario().ScheduleDefinition;

            schedule.Locations.Add(new LocationDefinition { Name = "Stope1", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining });

            Assert.Equal("Stope1", Assert.Single(schedule.ProductionInitialPriorityDefinitions).LocationWildcard.ToString());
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
            // Two wildcards side by side could split a name more than one way; a successor may
            // only use the predecessor's wildcards.
            Assert.False(NamedWildcardHelper.IsValidExpression(true, "L{#L}{#N}", "x", out error));
            Assert.NotEmpty(error);
            Assert.False(NamedWildcardHelper.IsValidExpression(false, "L{#L}_S{#N}", "L{#L}_S{#M+1}", out error));
            Assert.NotEmpty(error);
            Assert.Empty(NamedWildcardHelper.GetMatchingPrecedences("L{#L}{#N}", "x", names));
        }

        [Fact]
        public void MaterialByPeriodCumulatesAmountsAndGradesWithUnsetAmountsAtZero()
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
            Assert.Equal(0, total.Length);
            Assert.Equal(600, total[iron].Value);
            Assert.Equal(new[] { "Fe" }, total.Qualities.Select(q => q.Name));
        }

        [Fact]
        public void CachedResultsKeepTheirReportedValuesThroughBinarySerialization()
        {
            var column = CachedReportingColumn.FromString("'Fe' 'Pit' '' '' '*' 'None' ''");
            var results = new CachedScheduleResults();
            results.SetReportedValues(new System.Collections.Generic.Dictionary<CachedReportingColumn, string[]> { { column, new[] { "1.5" } } });

            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, results);
                stream.Position = 0;
                var copy = (CachedScheduleResults)formatter.Deserialize(stream);

                Assert.Equal(new[] { "1.5" }, copy.ReportedValues[column]);
            }
        }

        [Fact]
        public void OpenedScenarioKeepsOneMiningActivityAndItsPrecedences()
        {
            var file = Path.Combine(Path.GetTempPath(), "ModelTests_" + Guid.NewGuid().ToString("N") + ".msched");
            const string xml = @"<scenario version=""9.0""><schedule>
 <scenarioconfiguration surface=""true"" underground=""false""/>
 <time><schedulestart day=""1"" month=""1"" year=""2024""/><periods><perioddefinition><count>12</count>
  <duration><unit>months</unit><count>1</count></duration></perioddefinition></periods></time>
 <geologysetup><datasources/></geologysetup>
 <activitytypes>
  <activity><id>1</id><type>mining</type><splittingenabled>true</splittingenabled><splitby>quantity</splitby><canvas><locationx>10</locationx><locationy>20</locationy></canvas></activity>
  <activity><id>2</id><type>drilling</type><name>Drill</name><canvas><locationx>100</locationx><locationy>20</locationy></canvas></activity>
  <precedences><predecessor>2</predecessor><successor>1</successor></precedences>
 </activitytypes>
 <resources/><development/><locations/><production/>
</schedule><settings><icons/><dashboard/><graphicaloutputs><animation><stockpiles/></animation></graphicaloutputs>
 <customreports/><microsoftproject/><standardreports><csv/><access/></standardreports><blockmodelupdate/>
</settings><summaries/></scenario>";
            try
            {
                using (var archive = new MineSched.Model.IO.ZipArchiveWriter(file))
                {
                    archive.WriteFile("scenario.xml", xml);
                }

                var setup = MineSched.Model.IO.ScenarioReader.ReadScenario(file, () => null).ScheduleDefinition.ActivitySetup;

                Assert.Equal(new[] { "Mining", "Drill" }, setup.Activities.Select(a => a.Name));
                Assert.Same(setup.MiningActivity, setup.Activities[0]);
                Assert.True(setup.MiningActivity.SplittingEnabled);
                Assert.Equal(ActivitySplitting.Quantity, setup.MiningActivity.Splitting);
                var precedence = Assert.Single(setup.Precedences);
                Assert.Same(setup.Activities[1], precedence.Predecessor);
                Assert.Same(setup.MiningActivity, precedence.Successor);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
