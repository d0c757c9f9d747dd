using System;
using JetBrains.Annotations;
using MineSched.Logic;
using MineSched.Logic.Haulage;
using MineSched.Model;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    ///     <see cref="HaulageViewModelBase"/> is a base implementation of a <see cref="IHaulageProvider" />.
    /// </summary>
    public class HaulageViewModelBase : IHaulageProvider
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="HaulageViewModelBase" /> class.
        /// </summary>
        /// <param name="provider">
        ///     The provider.
        /// </param>
        public HaulageViewModelBase(IHaulageProvider provider)
        {
            // Copies the three references out of another provider, so both view models share the
            // same scenario reference, route provider and helper.
            if (provider == null)
            {
                throw new ArgumentException("IHaulageProvider argument cannot be null.");
            }

            this.Init(provider.ScenarioReference, provider.HaulRouteProvider, provider.HaulRouteHelper);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="HaulageViewModelBase" /> class.
        /// </summary>
        /// <param name="scenarioReference">
        ///     The scenario reference.
        /// </param>
        /// <param name="provider">
        ///     The provider.
        /// </param>
        /// <param name="helper">
        ///     The helper.
        /// </param>
        protected internal HaulageViewModelBase(
            [NotNull] IScenarioReference scenarioReference, [NotNull] IHaulRouteProvider provider, [NotNull] IHaulRouteHelper helper)
        {
            this.Init(scenarioReference, provider, helper);
        }

        /// <summary>
        ///     The init.
        /// </summary>
        /// <param name="scenarioReference">
        ///     The scenario reference.
        /// </param>
        /// <param name="provider">
        ///     The provider.
        /// </param>
        /// <param name="helper">
        ///     The helper.
        /// </param>
        /// <exception cref="ArgumentException">
        ///     Thrown if any of the arguments is null.
        /// </exception>
        protected void Init(IScenarioReference scenarioReference, IHaulRouteProvider provider, IHaulRouteHelper helper)
        {
            // All three references must be set before any other member is used. A null argument
            // throws here instead of failing later.
            if (scenarioReference == null || provider == null || helper == null)
            {
                throw new ArgumentException("Cannot use HaulageViewModelBase before scenario reference, HaulRouteProvider and HaulRouteHelper are initialised.");
            }

            this.ScenarioReference = scenarioReference;

            this.HaulRouteHelper = helper;

            this.HaulRouteProvider = provider;
        }

        #region Implementation of IScenarioReference

        /// <summary>
        /// Gets the scenario reference.
        /// </summary>
        public IScenarioReference ScenarioReference { get; private set; }

        /// <summary>
        ///     Gets the haulage helper
        /// </summary>
        public IHaulRouteHelper HaulRouteHelper { get; private set; }

        /// <summary>
        ///     Gets the haul route provider.
        /// </summary>
        public IHaulRouteProvider HaulRouteProvider { get; private set; }

        /// <summary>
        /// Gets the current scenario.
        /// </summary>
        public Scenario CurrentScenario
        {
            get
            {
                // Null-tolerant by design: returns null when no scenario reference is set, rather
                // than throwing.
                return this.ScenarioReference != null ? this.ScenarioReference.CurrentScenario : null;
            }
        }

        /// <summary>
        /// Gets the current schedule.
        /// </summary>
        public ScheduleDefinition CurrentSchedule
        {
            get
            {
                // Returns null when no scenario is loaded, so callers must check for null before
                // using the schedule.
                return this.CurrentScenario != null ? this.CurrentScenario.ScheduleDefinition : null;
            }
        }

        #endregion
    }
}
