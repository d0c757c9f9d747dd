/*
 * Haulage view model that hands its base the scenario reference, the route provider and a new
 * HaulRouteHelper built from that same scenario reference.
 */
namespace MineSched.UI.SetupSchedule.Haulage
{
    using MineSched.Model;
    using MineSched.Logic;
    using MineSched.Logic.Haulage;

    public class HaulageViewModel : HaulageViewModelBase
    {
        public HaulageViewModel( IScenarioReference scenarioReference, IHaulRouteProvider provider )
            : base( scenarioReference, provider, new HaulRouteHelper( scenarioReference ) )
        {
            
        }
    }
}
