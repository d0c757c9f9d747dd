using MineSched.Model;
using MineSched.Model.Haulage;
using MineSched.UI.SetupSchedule.Haulage;
using Xunit;

namespace MineSched.Tests
{
    public class SetupTests
    {
        [Fact]
        public void HaulLineNamesStayUniqueButALineKeepsItsOwnName()
        {
            var scenario = new Scenario();
            var first = new HaulLine { Name = "ramp_1" };
            var second = new HaulLine { Name = "ramp_2" };
            scenario.ScheduleDefinition.HaulLines.Add(first);
            scenario.ScheduleDefinition.HaulLines.Add(second);
            var model = new HaulageGeometryViewModel(scenario, null);

            Assert.Equal("ramp_1", model.EnsureUniqueName("ramp_1", first));
            Assert.Equal("ramp_3", model.EnsureUniqueName("ramp_2"));
            Assert.Equal("line_1", model.EnsureUniqueName(" "));
        }
    }
}
