/*
 * Checks how MineSchedApplication reads its command-line arguments into three things: its
 * development flag, its startup action and the UI culture of the current thread. Each test builds
 * a new application through Start and reads back what the constructor parsed.
 */
using System.Threading;
using MineSched.Model;
using MineSched.UI.App;
using Xunit;

namespace MineSched.Tests
{
    public class ShellTests
    {
        /// <summary>
        /// Passes null for the first two constructor arguments, so only the argument array shapes
        /// the state the tests read.
        /// </summary>
        private static MineSchedApplication Start(params string[] args)
        {
            return new MineSchedApplication(null, null, args);
        }

        [Fact]
        public void CommandLineSwitchesGiveTheStartupActionTheyName()
        {
            Assert.True(Start("-devel").DevelopmentMode);
            Assert.False(Start().DevelopmentMode);
            // A switch that names no prompt gives no startup action at all. It does not give a
            // default action.
            Assert.Null(Start("-devel").StartupAction);

            // The word after the colon picks the scenario configuration. Here "underground" gives
            // the underground configuration alone.
            var newScenario = Start("-newscenarioprompt:underground").StartupAction;
            Assert.Equal(StartupAction.ActionEnum.NewScenarioDialog, newScenario.Action);
            Assert.Equal(ScenarioConfigurations.Underground, newScenario.ScenarioConfiguration);

            // A prompt switch with no configuration word gets surface and underground together.
            var open = Start("-openfileprompt").StartupAction;
            Assert.Equal(StartupAction.ActionEnum.OpenFileDialog, open.Action);
            Assert.Equal(ScenarioConfigurations.SurfaceAndUnderground, open.ScenarioConfiguration);

            // The last prompt switch wins.
            Assert.Equal(StartupAction.ActionEnum.ImportScenario, Start("-openfileprompt", "/importscenario").StartupAction.Action);
        }

        [Theory]
        [InlineData("-newscenarioprompt:production", ScenarioConfigurations.Surface)]
        [InlineData("-newscenarioprompt:development", ScenarioConfigurations.Underground)]
        [InlineData("-newscenarioprompt:Surface,underground", ScenarioConfigurations.SurfaceAndUnderground)]
        public void ScenarioPromptWordsChooseTheConfiguration(string argument, ScenarioConfigurations expected)
        {
            // The words are matched without regard to case and may be listed with commas.
            // "production" maps to Surface, "development" maps to Underground, and
            // "Surface,underground" combines the two.
            Assert.Equal(expected, Start(argument).StartupAction.ScenarioConfiguration);
        }

        [Fact]
        public void CultureSwitchSetsTheUICultureAndIgnoresUnknownNames()
        {
            // The culture switch changes the running thread's UI culture, so it is saved here and
            // restored in the finally block to keep later tests on this thread unaffected.
            var before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Start("-culture", "de-DE", "-devel");
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);

                // An unknown culture leaves the culture alone and parsing goes on.
                Assert.True(Start("-culture", "xx-nonsense", "-devel").DevelopmentMode);
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }
    }
}
