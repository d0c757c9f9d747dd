using System.Collections.Generic;

namespace MineSched.Model.Haulage
{
    /// <summary>
    /// The haulage of scenarios from before haul networks: string-file routes, and which route
    /// each material movement rule used. Kept only until the import turns it into haul routes.
    /// </summary>
    public class LegacyHaulageConfiguration
    {
        private readonly List<LegacyHaulageRouteDefinition> legacyHaulageRouteDefinitions = new List<LegacyHaulageRouteDefinition>();
        private readonly Dictionary<MaterialMovementRule, LegacyHaulageRouteDefinition> ruleRoutes = new Dictionary<MaterialMovementRule, LegacyHaulageRouteDefinition>();

        public List<LegacyHaulageRouteDefinition> LegacyHaulageRouteDefinitions
        {
            get { return legacyHaulageRouteDefinitions; }
        }

        /// <summary>
        /// The legacy route of a rule; null for a rule that has none. Setting null removes the link.
        /// </summary>
        public LegacyHaulageRouteDefinition this[MaterialMovementRule rule]
        {
            get
            {
                LegacyHaulageRouteDefinition route;
                return ruleRoutes.TryGetValue(rule, out route) ? route : null;
            }
            set
            {
                if (value == null)
                    ruleRoutes.Remove(rule);
                else
                    ruleRoutes[rule] = value;
            }
        }
    }
}
