/*
 * Accepts headings whose development collection name matches a wildcard. When given a name, it
 * looks the heading up in the schedule's design first. ToString returns the raw wildcard, which
 * CompareTo uses to compare filters.
 */
using System;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
	public class HeadingByDevCollectionFilter : IScheduleItemFilter
	{
		#region private fields

		private readonly ScheduleDefinition currentSchedule;
		private readonly WildcardFilter collectionsFilter;
		private readonly string collectionNamesWildcard;

		public HeadingByDevCollectionFilter(ScheduleDefinition scheduleDefinition, string wildcard)
		{
			currentSchedule = scheduleDefinition;
			collectionsFilter = new WildcardFilter(wildcard, false);
			collectionNamesWildcard = wildcard;
		}

		#endregion
		
		public bool AcceptItem(string name)
		{

			bool accept = false;
			// The heading is read from the design's HeadingsLookup through its indexer.
			var item = currentSchedule.DevelopmentSetup.Design.HeadingsLookup[name];
			if (item != null)
			{
				accept = AcceptItem(item);
			}

			return accept;
		}

		/// <summary>
		/// Items that are not headings are rejected.
		/// </summary>
		public bool AcceptItem(INamedObject item)
		{
			var accept = false;
			if (item is Heading)
			{
				var heading = (Heading) item;
				accept = collectionsFilter.AcceptItem(heading.Collection.Name);
			}
			return accept;
		}

		public override string ToString()
		{
			return collectionNamesWildcard;
		}

		/// <summary>
		/// A shallow copy, so the copy shares the schedule and the wildcard filter.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Returns -1 for objects that are not this filter type. Otherwise it does a
		/// culture-sensitive comparison of the wildcard text, so filters with the same text compare
		/// as 0.
		/// </summary>
		public int CompareTo(object obj)
		{

			int listWildcardComparison = -1;
			if (obj is HeadingByDevCollectionFilter)
			{
				var hdcFilter = obj as HeadingByDevCollectionFilter;
				
				// Kind of hacky, but need a way to figure out if two collection filters are the same. Unless by reference of course
				listWildcardComparison = String.Compare(this.ToString (), hdcFilter.ToString ());
			}
			
			return listWildcardComparison;
		}
	}
}
