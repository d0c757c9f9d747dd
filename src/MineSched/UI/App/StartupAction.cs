/*
 * Carries a startup request: which action to run, plus the scenario configuration and file name
 * that the action may use.
 */
using MineSched.Util.Localization;
namespace MineSched.UI.App
{
    using MineSched.Model;

    public class StartupAction
    {
        public StartupAction.ActionEnum Action { get; set; }
        public ScenarioConfigurations ScenarioConfiguration { get; set; }
        public string Filename { get; set; }

        [NonLocalised]
        public enum ActionEnum
        {
            NewScenario,
            NewScenarioDialog,
            OpenFileDialog,
            ImportScenario
        }
    }
}
