using System;
using System.Collections.Generic;

using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
	/// <summary>
	/// Interface for views and model views to get the haul route and the notification method for haul route changes.
	/// </summary>
	public interface IHaulRouteProvider
	{
		event EventHandler HaulRouteChanged;

		/// <summary>
		/// Kept alongside the current route so HaulRouteChanged handlers can compare the two.
		/// </summary>
		HaulRoute PreviousHaulRoute { get; }
		HaulRoute CurrentHaulRoute { get; }
		IEnumerable<HaulRoute> SelectedHaulRoutes { get; }

		/// <summary>
		/// HasHaulRoute and HasCurrentHaulRoute are separate checks; a route may exist without one
		/// being current.
		/// </summary>
		bool HasHaulRoute { get; }
		bool HasCurrentHaulRoute { get; }

		void ValidateCurrentHaulRoute();
	}
}
