using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Util.Localization;

namespace MineSched.Graphics
{
	/// <summary>
	/// Object drawer whose items belong to an underlying BindingList,
	/// a type that define a collection of elements which are notifying subscribers of changes to the collection.
	/// Normally this type only supports a single collection, however that restriction is removable by
	/// overriding the AllElements property with a new implementation.
	/// </summary>
	public abstract class BindingListDrawer<T>: TypedObjectDrawer<T>
	{
		/// <summary>
		/// Returns every item in all collections bound to this drawer.
		/// </summary>
		/// <value>All elements.</value>
		protected override IEnumerable<T> AllElements
		{
			get
			{
				// Only the first connected list supplies elements; later lists still raise change
				// events.
				if (dataSources.Any())
					return dataSources.FirstOrDefault();
				else
					return new T[0];
			}
		}
		
		[NonLocalised]
		public enum ItemChangeResult
		{
			None,
			Update,
			Redraw,
			RedrawOnlyLabels
		}
		
		
		/// <summary>
		/// Invoked before OnListItemChanged. Basically a wrapper method that descendants can
		/// use to perform some suppression tasks to reduce redundant handling.
		/// </summary>
		protected virtual void OnBeforeHandleItemChanged()
		{
		}
		
		/// <summary>
		/// Invoked after all processing of item date has been completed, but only when the
		/// Data Source has provided notification of an item change. Basically a wrapper method
		/// that descendants can use to perform some suppression tasks to reduce redundant handling.
		/// </summary>
		protected virtual void OnAfterHandleItemChanged()
		{
		}

		protected readonly List<BindingList<T>> dataSources=new List<BindingList<T>>();

		/// <summary>
		/// Invoked by the drawer when a new item is added to its data source.
		/// </summary>
		/// <param name="item"></param>
		protected virtual void OnListItemAdded(T item)
		{
		}

		/// <summary>
		/// Invoked by the drawer when an item is changed in its data source. The return value
		/// acts as an instruction to the baser class regarding what further processing is required
		/// in repsonse to the event.
		/// </summary>
		/// <returns>If the item has changed in some way that changes its drawn form in tiny ways, return Update.
		/// If it changes in a way that changes its drawn form in big ways, return redraw.</returns>
		protected virtual ItemChangeResult OnListItemChanged(T item, PropertyDescriptor property)
		{
			return ItemChangeResult.Redraw;
		}

		/// <summary>
		/// Invoked by the drawer when the item list has been reset to some state, which usually means
		/// that the entire thing should be unloaded and redrawn.
		/// </summary>
		protected virtual void OnListReset()
		{
			MarkAllItemsToNeedRedrawing();
		}
		
		#region Construction and destruction
		protected BindingListDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
		{
		}
		
		public override void Dispose()
		{
			// Scenario is null when the canvas is gone, and then Disconnect is skipped.
			if (Scenario != null)
				Disconnect();
			
			base.Dispose();
		}

		/// <summary>
		/// Connect this drawer to a BindingList object.
		/// </summary>
		public virtual void Connect(BindingList<T> items)
		{
			dataSources.Add(items);
			// The handler is attached per list; Disconnect detaches it from every list before
			// clearing them.
			items.ListChanged += OnDataSourceListChanged;
			Connect();
		}
		
		public override void Disconnect()
		{
			foreach (var list in dataSources)
				list.ListChanged -= OnDataSourceListChanged;
			
			dataSources.Clear();
			
			base.Disconnect();
		}
		#endregion

		#region Handling of data source collections

		private void OnDataSourceListChanged(object sender, ListChangedEventArgs e)
		{
			OnBeforeHandleItemChanged();
			
			var list = (BindingList<T>)sender;
			if (e.ListChangedType == ListChangedType.ItemAdded)
			{
				T newValue = list[e.NewIndex];
				SetNeedsRedrawing(newValue);
				OnListItemAdded(newValue);
			}
			else if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < list.Count)
			{
				T newValue = list[e.NewIndex];
				
				switch (OnListItemChanged(newValue, e.PropertyDescriptor))
				{
					case ItemChangeResult.Redraw:
						SetNeedsRedrawing(newValue);
						break;
					case ItemChangeResult.RedrawOnlyLabels:
						SetNeedsRedrawing(newValue, GraphicsTypes.Labels);
						break;
					case ItemChangeResult.Update:
						MarkItemsForUpdate(newValue);
						break;
				}					
			}
			else if (e.ListChangedType == ListChangedType.Reset)
				OnListReset();
			
			// Raised for every event type, including ones not handled above, so the canvas always
			// gets a redraw request.
			OnNeedsRedrawing();
			
			OnAfterHandleItemChanged();
		}
		#endregion
	}
}
