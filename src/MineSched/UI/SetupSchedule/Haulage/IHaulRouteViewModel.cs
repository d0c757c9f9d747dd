/*
 * View model for the whole haul route collection, built on IHaulageProvider. It exposes fixed
 * binding lists of routes and truck definitions, can-add and can-remove flags, and adds and
 * removes routes one at a time or in batches.
 */
using System.Collections.Generic;

using MineSched.Logic;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
	/// <summary>
	/// Manages the behaviour of the entire <see cref="HaulRoute"/> collection.
	/// </summary>
	public interface IHaulRouteViewModel  : IHaulageProvider
	{
		FixedBindingList<HaulRoute> HaulRoutes { get; }
		FixedBindingList<TruckDefinition> TruckDefinitions { get;}

		bool CanAddHaulRoute { get; }
		bool CanRemoveHaulRoute { get; }

		void AddHaulRoute();
		/// <summary>
		/// Reports whether a material movement rule refers to the route, so this can be checked
		/// before RemoveHaulRoute or RemoveHaulRoutes.
		/// </summary>
		bool IsReferencedByMaterialMovementRule(HaulRoute haulRoute);
		void RemoveHaulRoute(HaulRoute haulRoute);
		void RemoveHaulRoutes(IEnumerable<HaulRoute> haulRoutes);
	}
}
