/*
 * Splits a source list into visible and hidden items and caches the split until Invalidate is
 * called. Each public getter calls Update, which rebuilds only when visibleItems is null. The
 * source and filter functions are called at rebuild time, so a rebuild uses their current values.
 * An optional valid-items lookup moves filter-accepted items that are not in the lookup into the
 * hidden list. PreUpdateCache is raised just before each rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Logic.ScheduleSetup.Filtering;
using MineSched.Util;

namespace MineSched.Logic.ScheduleSetup
{
	public class VisibilityFilterItemCache<T> where T: INamedObject
	{
		#region private fields
		private readonly Func<IEnumerable<T>> getSourceItemListFunc;
		private readonly Func<MineSched.Logic.ScheduleSetup.Filtering.IScheduleItemFilter> getFilterFunc;
		private readonly Func<IDictionary<T, bool>> getValidItemsLookupFunc;

		/// <summary>
		/// A null value marks the whole cache as stale.
		/// </summary>
		private T[] visibleItems;
		private T[] hiddenItems;
		private Dictionary<T, bool> itemVisibilityLookup = null;

		public event EventHandler PreUpdateCache;

		#endregion
		/// <summary>
		/// getValidItemsLookupFunc is optional, while the other two functions are required.
		/// </summary>
		public VisibilityFilterItemCache(Func<IEnumerable<T>> getSourceItemListFunc, Func<IScheduleItemFilter> getFilterFunc, Func<IDictionary<T, bool>> getValidItemsLookupFunc = null)
		{
			this.getSourceItemListFunc = getSourceItemListFunc;
			this.getFilterFunc = getFilterFunc;
			this.getValidItemsLookupFunc = getValidItemsLookupFunc;
			if (this.getSourceItemListFunc == null)
			{
				throw new ArgumentException("getSourceItemListFunc cannot be null");
			}
			if (this.getFilterFunc == null)
			{
				throw new ArgumentException("getFilterFunc cannot be null");
			}
		}
		public T[] VisibleItems { get { Update(); return visibleItems ?? new T[0]; } }
		public T[] HiddenItems { get { Update(); return hiddenItems ?? new T[0]; } }
		/// <summary>
		/// Lookup of visibility.  Key is object, value is boolean - true for visible, false for hidden
		/// </summary>
		public IDictionary<T, bool> VisibilityLookup { get { Update(); return itemVisibilityLookup ?? new Dictionary<T, bool>(); } }

		public void Invalidate()
		{
			visibleItems = null;
			hiddenItems = null;
			itemVisibilityLookup = null;
		}

		private void Update()
		{
			if (visibleItems == null)
			{
				OnPreUpdateCache();

				var filter = getFilterFunc();
				var items = getSourceItemListFunc();
				IList<T> visible, hidden;
				// The split uses the filter's AcceptItem.
				ListTools.SplitByCondition(items, item => filter.AcceptItem(item), out visible, out hidden);

				// If the client has provided a 'getValidItemsFunc', use it to further filter the visible item list.
				// If an item is not permitted by the valid items list, then move it into the hidden item list.
				if (getValidItemsLookupFunc != null)
				{
					IDictionary<T, bool> validItemsLookup = getValidItemsLookupFunc();
					IList<T> movedToInvalid;
					// Only the lookup's keys matter; its bool values are ignored. If the filter
					// accepts A and B but the lookup holds only A, then A stays visible and B is
					// added to the hidden list after the items the filter rejected.
					ListTools.SplitByCondition(visible, validItemsLookup.ContainsKey, out visible, out movedToInvalid);
					visibleItems = visible.ToArray();
					hiddenItems = hidden.Concat(movedToInvalid).ToArray();
				}
				else
				{
					visibleItems = visible.ToArray();
					hiddenItems = hidden.ToArray();
				}

				// An item that the source yields twice ends up as a single key.
				itemVisibilityLookup = new Dictionary<T, bool>();
				foreach (var item in visibleItems)
				{
					itemVisibilityLookup[item] = true;
				}
				foreach (var item in hiddenItems)
				{
					itemVisibilityLookup[item] = false;
				}
			}
		}

		/// <summary>
		/// Raised only when a rebuild is about to run, not on every getter call.
		/// </summary>
		private void OnPreUpdateCache()
		{
			if (PreUpdateCache != null)
			{
				PreUpdateCache(this, EventArgs.Empty);
			}
		}
	}
}
