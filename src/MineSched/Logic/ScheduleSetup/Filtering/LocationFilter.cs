/*
 * Matches locations by an optional type and an optional configuration. A criterion left unset
 * matches any value, so the parameterless constructor accepts every non-null location.
 */
using MineSched.Model;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class LocationFilter : ILocationFilter, IScheduleItemFilter
	{
		private LocationDefinition.LocationTypes? type;
		private LocationDefinition.LocationConfiguration? configuration;

		public LocationFilter() { }

		public LocationFilter(LocationDefinition.LocationTypes type)
		{
			this.type = type;
		}

		public LocationFilter(LocationDefinition.LocationConfiguration configuration)
		{
			this.configuration = configuration;
		}

		public LocationFilter(LocationDefinition.LocationTypes type, LocationDefinition.LocationConfiguration configuration)
		{
			this.type = type;
			this.configuration = configuration;
		}


		

		public bool AcceptItem(LocationDefinition location)
		{
			// Null is rejected before either criterion is checked.
			bool acceptItem = location!=null;
			if (acceptItem)
			{
				// With only a type set, a location of that type passes whatever its configuration.
				acceptItem &= !type.HasValue || location.LocationType == type.Value;
				acceptItem &= !configuration.HasValue || location.Configuration == configuration.Value;
			}
			return acceptItem;
			
		}


		public bool AcceptItem(INamedObject item)
		{
			bool accepted = false;

			// Headings, null and any other non-location item are rejected.
			if (item != null && item is LocationDefinition)
			{
				accepted = AcceptItem((LocationDefinition)item);
			}

			return accepted;
		}
	}
}
