using MineSched.Logic;
using MineSched.Logic.Haulage;
using MineSched.Model;

namespace MineSched.UI.SetupSchedule.Haulage
{
	/// <summary>
	/// Provides quick access to the helper method, engine and the current selected haul route.
	/// </summary>
	public interface IHaulageProvider
	{
		/// <summary>
		/// Haul route, helper and scenario access shared by every haulage view model.
		/// </summary>
		IHaulRouteProvider HaulRouteProvider { get; }
		IHaulRouteHelper HaulRouteHelper { get; }

		IScenarioReference ScenarioReference { get; }
		Scenario CurrentScenario { get; }
		ScheduleDefinition CurrentSchedule { get; }
	}
}
