/*
 * Bench view model built on IHaulageProvider. It holds bindable haul route segments and bench
 * velocities, and filters each list. Parameterless Action events signal that segments, velocities
 * or the whole view are no longer valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using MineSched.Logic.Haulage;
using MineSched.Model.Haulage;


namespace MineSched.UI.SetupSchedule.Haulage
{
	public interface IBenchViewModel : IHaulageProvider
	{
		event Action SegmentsInvalidated;
		event Action VelocitiesInvalidated;
		event Action ViewInvalidated;

		bool CanAddCollection { get; }

		BindingList<HaulRouteSegment> BenchLineSegments { get; } // This are Haul Route Segment. Call 'segments' since 'Bechlines' is confusing
		BindingList<BenchVelocity> Velocities { get; }

		void ApplySegmentFilter(IEnumerable<HaulRouteSegment> filtered);
		/// <summary>
		/// When the flag is true, rows without a velocity are removed.
		/// </summary>
		void ApplyVelocitiesFilter(bool removeRowsWithoutVelocity);

		/// <summary>
		/// Returns whether a velocity is set for the given path type and passes the value out
		/// through velocityValue.
		/// </summary>
		bool IsBenchVelocitySet(BenchVelocity velocity, HaulPathType pathType, out double velocityValue);

	}
}
