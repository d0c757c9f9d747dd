/*
 * Reports development mining per period from the results' material movement records. The query
 * keeps records whose source is a development location within the inclusive period range, groups
 * them by period and location name, and orders the groups by period number, then location name.
 * The loop walks those groups in that order, keeping a running length per location, so each result
 * holds the length before and after its period.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Maths;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util;

namespace MineSched.Results.Helpers
{
	public class DevelopmentProgress
	{
		private readonly IScheduleResultsReader results;

		public DevelopmentProgress( IScheduleResultsReader results )
		{
			this.results = results;
		}
		public Tables.Reading.IMaterialTableReader MaterialFamily
		{
			get { return results.MaterialTable; }
		}
		public class DevelopmentMinedInPeriod : MaterialMovementContainer
		{
			public readonly Period Period;
			public readonly DevelopmentLocation Location;
			public readonly Quantity LengthStart;
			public readonly Quantity LengthEnd;
			public DevelopmentMinedInPeriod( IEnumerable<MaterialMovement> movement, Period period, DevelopmentLocation location, Quantity lengthStart, Quantity lengthEnd )
				: base( movement )
			{
				Period = period;
				Location = location;
				LengthStart = lengthStart;
				LengthEnd = lengthEnd;
			}
			public Quantity LengthMined
			{
				// The length component of the combined quantity moved in this period.
				get { return MaterialMoved[StandardMeasure.Length]; }
			}
		}
		/// <summary>
		/// Iterator method: nothing runs until enumeration, and each enumeration starts the running
		/// totals again.
		/// </summary>
		public IEnumerable<DevelopmentMinedInPeriod> OrderByPeriod( int periodFrom, int periodTo )
		{
			var movementsByPeriodDevelopment =
			from @record in results.MaterialMovementTable.MaterialMovement
			let period = @record.Period.Number
			let location = @record.SourceLocation
			where period >= periodFrom && period <= periodTo && location is DevelopmentLocation
			group @record by string.Concat( "dev ", period, " ", location.Name ) into periodGroup
			select new
			{
				periodGroup,
				first = periodGroup.First()
			} into g
			orderby g.first.Period.Number, g.first.SourceLocation.Name
			select new
			{
				g.first.Period,
				Location = (DevelopmentLocation)g.first.SourceLocation,
				Material = new MaterialMovementContainer( g.periodGroup )
			};
			// Running length per location. Periods before periodFrom are not counted, so with 10 m
			// in period 1 and 5 m in period 2, period 2 gives start 10 and end 15.
			Dictionary<DevelopmentLocation, Quantity> meteredByDevelopment = new Dictionary<DevelopmentLocation, Quantity>();
			foreach( var byPeriod in movementsByPeriodDevelopment )
			{
				CombinedQuantity quantityOfInterest = byPeriod.Material.MaterialMoved;
				Quantity lengthStart;
				if( !meteredByDevelopment.TryGetValue( byPeriod.Location, out lengthStart ) )
					lengthStart = Quantity.Zero( StandardMeasure.Length );
				Quantity lengthFinal = lengthStart + quantityOfInterest[StandardMeasure.Length];
				meteredByDevelopment[byPeriod.Location] = lengthFinal;
				yield return new DevelopmentMinedInPeriod( byPeriod.Material.Movement, byPeriod.Period, byPeriod.Location, lengthStart, lengthFinal );
			}
		}
	}
}
