using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
	/// <summary>
	/// Manages the behaviour of the Velocity collection for the <see cref="BenchVelocity"/> in focus.
	/// </summary>
	public interface ISetVelocityViewModel : IHaulageProvider
	{
		FixedBindingList<HaulLine> HaulLines { get; }
		FixedBindingList<HaulRouteVelocity> Velocities { get; }

		bool CanAddVelocity { get; }

		/// <summary>
		/// Reset this once a segment change has been applied to the velocities.
		/// </summary>
		bool IsSegmentChangeProcessed { get; set; }

		void AddVelocity();
		/// <summary>
		/// Sorting by distance is on by default; pass false to keep the existing order.
		/// </summary>
		void UpdateVelocitiesList(LinesRequiringStartPoint requiringStartPoint, bool sortByDistance = true);
	}
}
