using System.ComponentModel;

using MineSched.Logic;
using MineSched.Logic.Haulage;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
	/// <summary>
	/// Manages the behaviour of the segment collection specific to the <see cref="HaulRoute"/> in focus.
	/// </summary>
	public interface IHaulRouteSegmentViewModel  : IHaulageProvider
	{
		BindingList<HaulLine> LookupHaulLines { get; }

		BindingList<HaulRouteSegment> Segments { get; }
		bool ReverseFullPathEnabled { get; }

		bool CanAddSegment { get; }
		bool CanRemoveSegment { get; }

		void AddSegment();
		/// <summary>
		/// Takes a single index even though the name is plural.
		/// </summary>
		void RemoveSegments(int index);
		/// <summary>
		/// Only allowed while ReverseFullPathEnabled is true.
		/// </summary>
		void ReverseFullPath();
	}
}
