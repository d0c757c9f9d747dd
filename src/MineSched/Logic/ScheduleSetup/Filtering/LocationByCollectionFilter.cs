/*
 * Accepts path-type locations whose collection name matches a wildcard. Locations can also be
 * looked up by name in the schedule's LocationsLookup.
 */
using System;
using MineSched.Model;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class LocationByCollectionFilter : ItemFilter, IComparable, ICloneable, IScheduleItemFilter
	{
		private readonly ScheduleDefinition currentSchedule;
		private readonly WildcardFilter collectionsFilter;
		private readonly string collectionNamesWildcard;

		public LocationByCollectionFilter(ScheduleDefinition scheduleDefinition, string wildcard)
		{
			currentSchedule = scheduleDefinition;
			collectionsFilter = new WildcardFilter(wildcard, false);
			collectionNamesWildcard = wildcard;
		}

		public bool AcceptItem(string name)
		{
			bool acceptedItem = false;
			// A null result from the lookup leaves the item rejected.
			INamedObject locationItem = currentSchedule.LocationsLookup[name];
			if (locationItem != null)
			{
				acceptedItem = AcceptItem(locationItem);
			}
			return acceptedItem;
		}

		public bool AcceptItem(INamedObject item)
		{
			bool acceptedItem = false;
			if (item is LocationDefinition)
			{
				var loc = (LocationDefinition)item;
				// Location types other than Path, and items that are not locations, are always
				// rejected.
				if (loc.LocationType == LocationDefinition.LocationTypes.Path)
				{
					acceptedItem = collectionsFilter.AcceptItem(loc.Collection.Name);
				}
			}
			return acceptedItem;
		}

		public override string ToString()
		{
			return collectionNamesWildcard;
		}

		#region ICloneable Members
		public object Clone()
		{
			// A shallow copy: the clone shares the schedule and the wildcard filter.
			return MemberwiseClone();
		}
		#endregion

		#region IComparable Members
		/// <summary>
		/// Orders filters by culture-sensitive comparison of their wildcards, so "A*" sorts before
		/// "B*". Any other object, null included, gives -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			int value = -1;
			if (obj is LocationByCollectionFilter)
			{
				LocationByCollectionFilter objAsPileFilter = obj as LocationByCollectionFilter;
				value = String.Compare(this.ToString(), objAsPileFilter.ToString());
			}
			return value;
		}
		#endregion
	}
}
