using System;

namespace MineSched.Model
{
	/// <summary>
	/// Class for figuring out where layouts can be positioned
	/// </summary>
	public class BenchSpec
	{
		/// <summary>
		/// Creates a new instance of the <see cref="BenchSpec"/>
		/// </summary>
		/// <param name="elevation"></param>
		/// <param name="benchHeight"></param>
		/// <param name="position"></param>
		/// <param name="resultsElevation"></param>
		public BenchSpec(
			Decimal elevation,
			Decimal benchHeight,
			LocationDefinition.BenchElevations position,
			Decimal? resultsElevation = null)
		{
			this.elevation = elevation;
			this.benchHeight = benchHeight;
			this.benchPosition = position;
			this.resultsElevation = resultsElevation;
		}

		#region Data
		/// <summary>
		/// Bench elevation
		/// </summary>
		private readonly Decimal elevation;

		/// <summary>
		/// Bench height
		/// </summary>
		private readonly Decimal benchHeight;

		/// <summary>
		/// The upper, lower, middle distinction
		/// </summary>
		private readonly LocationDefinition.BenchElevations benchPosition;

		/// <summary>
		/// Gets the results elevation.
		/// </summary>
		/// <value>The results elevation.</value>
		private readonly Decimal? resultsElevation;
		#endregion

		#region Properties
		/// <summary>
		/// Bench Height
		/// </summary>
		public Decimal BenchHeight
		{
			get { return benchHeight; }
		}

		/// <summary>
		/// MidPoint of the bench
		/// </summary>
		public Decimal MidElevation
		{
			get
			{
				// The elevation given to the constructor is the bench's top, bottom or middle,
				// depending on benchPosition. It is converted here to the midpoint. For example,
				// elevation 100 with height 10 gives a midpoint of 95 for Top, 105 for Bottom and
				// 100 for Middle.
				switch (benchPosition)
				{
					case LocationDefinition.BenchElevations.Top:
						return elevation - benchHeight / 2.0M;
					case LocationDefinition.BenchElevations.Bottom:
						return elevation + benchHeight / 2.0M;
					case LocationDefinition.BenchElevations.Middle:
					// Any unrecognised position is treated as Middle.
					default:
						return elevation;
				}
			}
		}

		/// <summary>
		/// The TopElevation
		/// </summary>
		public Decimal TopElevation
		{
			// For example, a midpoint of 95 with height 10 gives a top of 100 and a bottom of 90.
			get { return MidElevation + BenchHeight / 2.0M; }
		}

		/// <summary>
		/// The Bottom Elevation
		/// </summary>
		public Decimal BottomElevation
		{
			get { return MidElevation - BenchHeight / 2.0M; }
		}

		/// <summary>
		/// Gets the results elevation.
		/// </summary>
		/// <value>The results elevation.</value>
		public decimal ResultsElevation
		{
			// When no results elevation was given, this falls back to the raw constructor
			// elevation, not to the midpoint.
			get { return resultsElevation ?? elevation; }
		}
		#endregion

		/// <summary>
		/// Gets the elevation.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <returns></returns>
		public Decimal GetElevation(LocationDefinition.BenchElevations position)
		{
			switch (position)
			{
				case LocationDefinition.BenchElevations.Top: return TopElevation;
				case LocationDefinition.BenchElevations.Bottom: return BottomElevation;
				case LocationDefinition.BenchElevations.Middle:
				// Unknown positions return the midpoint.
				default:
					return MidElevation;
			}
		}
	}
}
