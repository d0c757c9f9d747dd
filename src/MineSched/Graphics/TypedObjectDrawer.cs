using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleSetup;
using MineSched.Model;
using static MineSched.Model.DisplayOptions;
using MineSched.Util;

namespace MineSched.Graphics
{
	/// <summary>
	/// This class has further functionality beyond what the ObjectDrawer provides, including making use
	/// of type information on the items it draws graphics for.
	/// </summary>
	public abstract class TypedObjectDrawer<T> : ObjectDrawer
	{
		/// <summary>Maximum number of labels to allow to be drawn per object. This applies only when drawing a single
		/// item, not when there are multiple items being drawn at once (as may happen when an object is filtered in then
		/// back out.</summary>
		protected static readonly int MaxLabelsPerObject = 100;
		
		private Dictionary<T, GraphicsItems> itemGraphics;
		private Dictionary<T, GraphicsTypes> itemsInvalid;
		private IDictionary<T, bool> allElementsLookup;
		private bool refreshEntityVisibilityNextDraw;
		private int labelCount;
		private GraphicsTypes allInvalidated;
		private bool selectionInvalidated;
		
		/// <summary>
		/// Every item that this drawer is responsible for.
		/// </summary>
		protected abstract IEnumerable<T> AllElements { get; }

		protected TypedObjectDrawer(ICanvasView canvas, string layer) : base(canvas, layer)
		{
			// Graphics and pending work are keyed by instance, so two equal but distinct items
			// each keep their own graphics.
			itemGraphics = new Dictionary<T, GraphicsItems>(new InstanceEqualityComparer<T>());
			itemsInvalid = new Dictionary<T, GraphicsTypes>(new InstanceEqualityComparer<T>());
			// This lookup uses default equality, unlike the two dictionaries above, so items kept
			// alive here are matched by value.
			allElementsLookup = new Dictionary<T, bool>();
			Name = GetType().Name;
			
			// initialise everything so that it needs drawing and drawing can occur first time time Draw is invoked.
			MarkAllItemsToNeedRedrawing();
		}
		
		/// <summary>
		/// Creates the lookup that can be used to quckly determine which objects are to be handled in some way. 
		/// If it returns null, then no elements will be considered for drawing. If it returns a non-null object
		/// then the elements and their visibility state will be stored and used.
		/// </summary>
		/// <returns>A dictionary containing all elements and their visibility status, or null.</returns>
		protected virtual IDictionary<T, bool> CreateAllElementsLookup()
		{
			// Every element starts as visible (true); subclasses override this to supply real
			// filtering state.
			return AllElements.SafeToDictionary(true);
		}

		#region Graphics handling

		/// <summary>
		/// Deletes all graphical entities and labels, as though the object had never been drawn. Normally doesn't
		/// need to be called, but detach just before disposing.
		/// </summary>
		public override void ClearGraphics()
		{
			DeleteAllGraphics(GraphicsTypes.All);
			base.ClearGraphics();
		}

		public override void Dispose()
		{
			base.Dispose();
			// Nulling these makes any later draw call on a disposed drawer fail instead of
			// redrawing.
			itemGraphics = null;
			itemsInvalid = null;
			allElementsLookup = null;
		}

		/// <summary>
		/// Returns the entities that represent the specified item.
		/// </summary>
		/// <returns>The item entities.</returns>
		/// <param name="item">Item.</param>
		public IGraphicsEntity[] GetItemEntities(T item)
		{
			GraphicsItems currentGraphics;
			// Items never drawn, or removed since, yield an empty array rather than null.
			if (!itemGraphics.TryGetValue(item, out currentGraphics))
				return new IGraphicsEntity[0];
			
			return currentGraphics.Entities.ToArray();
		}
		
		/// <summary>
		/// Gets an enumerable of all items that have currently been drawn, or are allocated graphics.
		/// </summary>
		/// <param name="limitToTypes">Limit to only those items with a particular types of graphics (i.e. entities or labels).</param>
		/// <returns>All items with graphics.</returns>
		public IEnumerable<T> AllItemsWithGraphics(GraphicsTypes limitToTypes = GraphicsTypes.All)
		{
			return from p in itemGraphics
				where p.Value.HasContent(limitToTypes)
					select p.Key;
		}
		
		/// <summary>
		/// Marks a whole set of items to be in need of being redrawn.
		/// </summary>
		/// <param name="items">Items.</param>
		public void SetNeedsRedrawing(IEnumerable<T> items)
		{
			SetNeedsRedrawing(items, GraphicsTypes.All);
		}
		
		/// <summary>
		/// Marks the specified set of items to be in need of being redrawn, but only the visual elements mentioned in the
		/// limitToTypes. Other existing visual elements will not be redrawn.
		/// </summary>
		/// <param name="items">Items.</param>
		/// <param name="limitToTypes">Limit to types.</param>
		public void SetNeedsRedrawing(IEnumerable<T> items, GraphicsTypes limitToTypes)
		{
			if (items != null)
				foreach (T item in items)
					SetNeedsRedrawing(item, limitToTypes);
		}

		/// <summary>
		/// Sets the specified item as being in need of redrawing next time that Draw is invoked.
		/// </summary>
		/// <param name="item">Item.</param>
		public void SetNeedsRedrawing(T item)
		{
			SetNeedsRedrawing(item, GraphicsTypes.All);
		}

		/// <summary>
		/// Marks the specified item for redrawing, but only those elements mentioned in limitToTypes. Other types
		/// will not be redrawn.
		/// </summary>
		/// <param name="item">Item.</param>
		/// <param name="limitToTypes">Limit to types. If this is zero then no redrawing will occur.</param>
		public void SetNeedsRedrawing(T item, GraphicsTypes limitToTypes)
		{
			if (item != null)
			{
				// if the item is already marked for an update then we must combine the set of graphics to invalidate.
				GraphicsTypes existingTypes;
				// Requests merge, so a label request followed by an entity request redraws both.
				if (itemsInvalid.TryGetValue(item, out existingTypes))
					limitToTypes |= existingTypes;

				// if the item is to be redrawn, then we can't keep the item marked for updating
				// because only one of those needs to be set
				if ((limitToTypes & GraphicsTypes.Entities) > 0 && (limitToTypes & GraphicsTypes.UpdateEntities) > 0)
					limitToTypes ^= GraphicsTypes.UpdateEntities;

				// Null items are ignored, since the dictionary cannot hold a null key.
				itemsInvalid[item] = limitToTypes;
				OnNeedsRedrawing();
			}
		}
		
		/// <summary>
		/// Mark all items to be in need of redrawing on the next Draw call.
		/// It is rare that this method would be invoked. One example could be when the canvas camera has changed 
		/// and previously deleted objects are now required. The Draw method would not normally consider these
		/// objects because it doesn't know that they ever existed in the first place.
		/// </summary>
		public void MarkAllItemsToNeedRedrawing(GraphicsTypes limitToTypes = GraphicsTypes.All)
		{
			// This only sets a flag; it is expanded into per-item requests by
			// ApplyBulkInvalidations during the next Draw.
			allInvalidated |= limitToTypes;
			OnNeedsRedrawing();
		}

		/// <summary>
		/// Marks the specified items for updating (i.e. movement) but not deletion. These items must have
		/// been drawn previously, otherwise they'll be treated as new items.
		/// </summary>
		/// <param name="items">Items to update</param>

		protected void MarkItemsForUpdate(params T[] items)
		{
			SetNeedsRedrawing(items, GraphicsTypes.UpdateEntities);
		}
		
		protected void MarkAllItemsForUpdate()
		{
			// Snapshots AllElements so the params array does not change while the requests are
			// recorded.
			MarkItemsForUpdate(AllElements.ToArray());
		}
		#endregion

		#region Drawing

		protected virtual bool IsLabelDisplayEnabled { get { return false; } }
		
		protected virtual bool IsEntityDisplayEnabled { get { return false; } }
		
		protected bool IsEntityLayerVisible
		{
			get
			{
				EnsureLayerExists();
				return Canvas.View.LayerManager.Layers[EntityLayerName].Visible;
			}
		}
		
		/// <summary>
		/// Gets the visibility of the specified item; defaults to whether or not the item is currently filtered in.
		/// </summary>
		/// <param name="item">Item.</param>
		protected virtual bool GetItemVisibility(T item)
		{
			bool entityVisible;
			// Items absent from the current lookup count as hidden.
			return allElementsLookup.TryGetValue(item, out entityVisible) ? entityVisible : false;
		}
		
		/// <summary>
		/// When invoked, this flag will cause Draw to refresh the entity visibility of all items it manages.
		/// </summary>
		protected void SetRefreshEntityVisibilityNextDraw()
		{
			refreshEntityVisibilityNextDraw = true;
		}
		
		/// <summary>
		/// Sets the entity visibility. If invoked with true, then any entities directly attached to objects are shown
		/// or hidden as appriopriate (i.e. given the current state of the items, filter setup, etc)
		/// </summary>
		/// <param name="visible">True if entities are to be visible.</param>
		protected void SetEntityLayerVisible(bool visible)
		{
			var layer = Canvas.View.LayerManager.Layers[EntityLayerName];
			// A change of layer visibility alone already means a repaint is needed.
			bool requiresRedrawing = layer.Visible != visible;
			
			layer.Visible = visible;
			// Per-entity visibility is refreshed only when the layer was already visible and stays
			// so; the refresh flag survives until that happens.
			if (!requiresRedrawing && layer.Visible && refreshEntityVisibilityNextDraw)
			{
				bool entityDisplayEnabled = IsEntityDisplayEnabled;
				foreach (var p in itemGraphics)
					foreach (var entity in p.Value.Entities)
					{
						entity.Visible = GetItemVisibility(p.Key) && entityDisplayEnabled;
						// Any entity touched forces a repaint; with no entities, nothing is
						// repainted.
						requiresRedrawing = true;
					}
				
				refreshEntityVisibilityNextDraw = false;
			}
			
			if (requiresRedrawing)
			{
				Canvas.View.UpdateCameraAndRepaintViewLater();
				OnNeedsRedrawing();
			}
		}
		
		protected void SetLabelVisibility(bool visible)
		{
		}
		
		/// <summary>
		/// Causes the canvas selection to be updated after the next drawing of invalid items.
		/// </summary>
		protected void InvalidateSelection()
		{
			selectionInvalidated = true;
		}
		
		public override void OnVisibleSceneChanged()
		{
			// Labels depend on the view, so only labels are invalidated; entities stay in place.
			MarkAllItemsToNeedRedrawing(GraphicsTypes.Labels);
		}
		
		public override void OnDisplayOptionChanged(Option option)
		{
			MarkAllItemsToNeedRedrawing(GraphicsTypes.Labels);
		}
		
		public override void OnFilteredScheduleSetupChanged()
		{
			// Filtering changes item visibility, so entity visibility is refreshed in addition to
			// the labels.
			SetRefreshEntityVisibilityNextDraw();
			MarkAllItemsToNeedRedrawing(GraphicsTypes.Labels);
		}
		
		private GraphicsItems[] RemoveGraphicsForUnknownItems()
		{
			var result = new List<GraphicsItems>();
			
			// remove any items that are no longer in our list of valid items to draw.
			var knownItems = new HashSet<T>(allElementsLookup.Keys, new InstanceEqualityComparer<T>());
			var orphanedGraphicsItems = 
				new List<T>(
					from i in itemGraphics.Keys
					where !knownItems.Contains(i)
				select i);
			
			foreach (T item in orphanedGraphicsItems)
			{
				result.Add(itemGraphics[item]);
				// Pending requests for removed items are dropped too, so DrawItem never sees an
				// item without graphics.
				itemGraphics.Remove(item);
				if (itemsInvalid.ContainsKey(item))
					itemsInvalid.Remove(item);
			}
			
			return result.ToArray();
		}
		
		/// <summary>
		/// Initialise all graphics data fields, and clean up any items that have been removed from the scenario.
		/// </summary>
		private void InitialiseGraphics()
		{
			// remove any items that are no longer in our list of valid items to draw.
			var obsoleteInvalidItems = 
				new List<T>(
					from i in itemsInvalid.Keys
					where !allElementsLookup.ContainsKey(i)
				select i);
			foreach (T item in obsoleteInvalidItems)
				if (!allElementsLookup.ContainsKey(item))
					itemsInvalid.Remove(item);
			
			
			// ensure all items are marked for redrawing and have a graphics item.
			foreach (T item in allElementsLookup.Keys.ToArray())
				if (!itemGraphics.ContainsKey(item))
				{
					itemGraphics[item] = new GraphicsItems();
					itemsInvalid[item] = GraphicsTypes.All;
				}
		}
		
		/// <summary>
		/// Delete all graphics of any kind.
		/// </summary>
		private void DeleteAllGraphics(GraphicsTypes types)
		{
			var obsoleteGraphics = new GraphicsItems();
			foreach (GraphicsItems graphics in itemGraphics.Values)
			{
				var oldGraphics = graphics.RemoveElements(types);
				obsoleteGraphics.Add(oldGraphics);
				// The running count is reduced so the per-object label cap reflects what remains
				// on screen.
				labelCount -= oldGraphics.Labels.Count();
			}
			
			// Erasing is batched into one call for performance.
			obsoleteGraphics.Erase(Canvas);
		}
		
		/// <summary>
		/// Applies the three bulk invalidation flags:
		/// 1. items in need of entity redrawing (eg after modification of the data object, but not extensions)
		/// 2. items in need of label redrawing (eg after modification of the data object, but not extensions)
		/// 3. items in need of the full meal deal: label and entity redrawn
		/// </summary>
		/// <param name="canDraw">If false then no redraw flags will be set.</param>
		private void ApplyBulkInvalidations(bool canDraw)
		{
			// if the overall redraw is called for, then we need to redraw every pending item
			if (allElementsLookup.Any() && allInvalidated != GraphicsTypes.None)
			{
				// if the labels need redrawing
				if ((allInvalidated & GraphicsTypes.Labels) != 0)
					DeleteAllGraphics(GraphicsTypes.Labels);
					
				// if we've been asked to update what's on screen right now, then drawing a new set will
				// implicitly delete the old set. otherwise we just tell the class to keep track of the fact
				// that something needs to be redrawn on next invocation of draw.
				if (canDraw)
				{
					// When nothing can be drawn, allInvalidated is kept so the requests are
					// applied on a later Draw that can draw.
					foreach (var item in allElementsLookup.Keys)
						SetNeedsRedrawing(item, allInvalidated);
						
					allInvalidated = GraphicsTypes.None;
				}
			}
		}
		
		protected override void DoDraw()
		{
			// A null lookup means no elements; anything still drawn is then removed as unknown
			// below.
			allElementsLookup = CreateAllElementsLookup() ?? new Dictionary<T, bool>();
			
			// retrieve display options
			bool showEntities = IsEntityDisplayEnabled;
			bool showLabels = IsLabelDisplayEnabled;
			
			// ensure that all related layers are in the correct state of visibility			
			SetEntityLayerVisible(showEntities);
			SetLabelVisibility(showLabels);
			// Bulk requests must be expanded before InitialiseGraphics so new items and
			// invalidated items are both processed in this pass.
			ApplyBulkInvalidations(showLabels || showEntities);
			
			// deletions will accumulate here so that they are all done at once.
			var obsoleteGraphics = new GraphicsItems();
			
			// remove all graphics from deleted items; this must be performed outside of any of the
			// "is that item visible yet" conditionals because not-visible-at-all is a special case of not-yet-visible.
			obsoleteGraphics.Add(RemoveGraphicsForUnknownItems());
			
			// when drawing either labels or entities, to initialise the above items and do calculations on what to draw
			if (showLabels || showEntities)
			{
				InitialiseGraphics();
				if (itemsInvalid.Count > 0)
				{
					IEnumerable<T> drawOrder = GetCustomDrawOrder(itemsInvalid.Keys.ToArray());
					// The custom order must list every invalid item exactly once in count;
					// otherwise some would stay pending.
					if (drawOrder.Count() != itemsInvalid.Count)
						throw new Exception("Customised drawing order does not account for all items.");
					
					// The label count is recomputed from scratch before each pass so earlier
					// errors cannot accumulate.
					labelCount = itemGraphics.Sum(g => g.Value.Labels.Count());
					BeforeDraw();
					
					// An exception for one item is swallowed so the rest still draw; that item
					// stays in itemsInvalid and is retried next Draw.
					foreach (T item in drawOrder)
						try
						{
							var graphics = itemGraphics[item];
							GraphicsTypes limitToTypes = itemsInvalid[item];
							/* order is important; entities before labels, because labels are drawn on top of
							 * entities and will thus be obscured if the entities get drawn after the labels */
							var obsoleteItemGraphics = DrawItem(item, graphics, limitToTypes);
							obsoleteGraphics.Add(obsoleteItemGraphics);
						}
						catch (Exception) // often thrown when the scenario is closed out from underneath our feet
						{
						}
					AfterDraw();
					
					if (selectionInvalidated)
					{
						// Selection is refreshed only after items have been redrawn, so it refers
						// to the new entities.
						Canvas.UpdateSelection();
						selectionInvalidated = false;
					}
				}
			}
			
			// delete now obsolete graphics, if any
			obsoleteGraphics.Erase(Canvas);
		}

		private string GetDebugOutputGraphicsCounts()
		{
			var entFiltered = from pair in itemGraphics
			                  from e in pair.Value.Entities
			                  select e;
			var labFiltered = from pair in itemGraphics
			                  from l in pair.Value.Labels
			                  select l;
			var entView = View.Entities;
			var labView = View.Labels;
			
			return string.Format("  {0} - entities: {1}/{2}/{3}, labels: {4}/{5}/{6}",
			                     GetType().Name,
			                     entFiltered.Count(e => e.Visible), entFiltered.Count(), entView.Count(),
			                     labFiltered.Count(e => e.Visible), labFiltered.Count(), labView.Count());
		}
		
		/// <summary>
		/// Gets the draw order for a particular set of items.
		/// </summary>
		/// <param name="itemsToDraw">Items to draw.</param>
		/// <returns>A customised order in which the items are to be drawn.</returns>
		protected virtual IEnumerable<T> GetCustomDrawOrder(IEnumerable<T> itemsToDraw)
		{
			return itemsToDraw;
		}
		
		protected virtual void BeforeDraw()
		{
		}
		
		protected virtual void AfterDraw()
		{
		}

		private GraphicsItems DrawItem(T item, GraphicsItems graphics, GraphicsTypes limitToTypes)
		{
			// keep track of all deleted graphics - all at once is so much more performant than
			// deleting each one as we come across them.
			var obsoleteGraphics = new GraphicsItems();
			
			/* order is important here; drawing entities first means that labels will be drawn on top
			 * and not get obscured */
			
			bool drawEntities = IsEntityDisplayEnabled && (limitToTypes & (GraphicsTypes.Entities | GraphicsTypes.UpdateEntities)) > 0;
			// An item invalid only for types that are switched off does nothing here and stays
			// pending.
			bool drawLabels = IsLabelDisplayEnabled && (limitToTypes & GraphicsTypes.Labels) > 0;
			
			if (drawEntities || drawLabels)
			{
				GraphicsTypes oldItemState;
				bool wasInInvalidList = itemsInvalid.TryGetValue(item, out oldItemState);
				// Visibility before BeforeDrawItem runs, which may change it.
				bool wasVisible = GetItemVisibility(item);
				
				bool visible = BeforeDrawItem(item);
				
				// - check is here to ensure we only delete graphics if they haven't been deleted already,
				//   as might be the case when a new object is "invalid" for entity redrawing, but not for label redrawing.
				if (drawEntities)
					if (!visible)
					{
						// if the item is not visible then remove the graphics items
						obsoleteGraphics.Add(graphics.RemoveElements(GraphicsTypes.Entities));
					}
					else if (wasVisible)
					{
						// if it's not visible then no reason to recreate the graphics
						// if graphics already exist, and we're just trying to update them, then update them
						bool didUpdate = 
							(oldItemState & GraphicsTypes.UpdateEntities) > 0 &&
							graphics.Entities.Any() &&
							TryUpdateEntities(item, graphics);
						
						// otherwise it was the same drawing but we erased it to redraw
						if (!didUpdate)
						{
							obsoleteGraphics.Add(graphics.RemoveElements(GraphicsTypes.Entities));
							DrawEntities(item, graphics);
						}

						// when we drew the entities, we already updated them, so get rid of the "update" flag
						oldItemState &= ~(GraphicsTypes.Entities | GraphicsTypes.UpdateEntities);
					}
				
				// labels can get redrawn individually, just like entities
				// labels become hidden if we draw too many of them
				// start again by assuming we've hidden all of this drawer's labels, so we can update them with a new count
				// as we go along
				int originalLabelCount = labelCount - graphics.Labels.Count();
				if (drawLabels && originalLabelCount < MaxLabelsPerObject)
				{
					obsoleteGraphics.Add(graphics.RemoveElements(GraphicsTypes.Labels));
					// Own labels are removed before redrawing, so the count starts without them.
					labelCount = originalLabelCount;
					if (visible)
					{
						if (wasVisible)
						{
							DrawLabels(item, graphics);
							labelCount += graphics.Labels.Count();
						}
						// else label will be treated as "not visible" because it's got no labels
					}
					
					// XOR only when the bit is set, so it clears Labels without ever setting it.
					if ((oldItemState & GraphicsTypes.Labels) > 0)
						oldItemState ^= GraphicsTypes.Labels;
				}
				
				// An item with remaining bits stays pending for a later pass; a fully drawn item
				// is removed.
				if (wasInInvalidList)
				{
					// if there is more still to be drawn, then update its record of what we have done
					// otherwise if there's nothing left to be redrawn, remove it entirely
					if (oldItemState != GraphicsTypes.None)
						itemsInvalid[item] = oldItemState;
					else
						itemsInvalid.Remove(item);
				}
				
				AfterDrawItem(item);
			}
			
			return obsoleteGraphics;
		}
		
		protected virtual bool BeforeDrawItem(T item)
		{
			return true;
		}
		
		protected virtual void AfterDrawItem(T item)
		{
		}
		
		/// <summary>
		/// While drawing an item with entities being displayed, this method is invoked to attempt to
		/// update existing entities as opposed to deleting and redrawing them. If it returns true, then
		/// the item has already been updated and the entities need not be recreated.
		/// If it returns false then the existing graphics will be discarded, and the DrawEntities
		/// method will be invoked to create new graphics.
		/// 
		/// The base class version of this method always returns false.
		/// </summary>
		/// <param name="item">Item to update</param>
		/// <param name="graphics">Existing graphics to be updated</param>
		/// <returns>True if update has completed. If false, then DrawEntities method will be invoked.</returns>
		protected virtual bool TryUpdateEntities(T item, GraphicsItems graphics)
		{
			return false;
		}
		
		/// <summary>
		/// Given an object and graphics list, draw a representation of the object onto the graphics list.
		/// Do NOT try adding entities directly to the control, instead add them to the graphicsCollection 
		/// parameter; this parameter will take are of the setting up and binding of the entities to this 
		/// rendere in terms of position, colour and so on, and then add the entities to both the graphics
		/// and the control when all is done.
		/// </summary>
		protected virtual void DrawEntities(T item, GraphicsItems graphics)
		{
		}
		
		/// <summary>
		/// Given an object and graphics list, draw a representation of the object onto the graphics list.
		/// Do NOT try adding labels to the control, instead add them to the graphicsCollection parameter; this 
		/// parameter will take care of the setting up and binding of the labels to this renderer in terms
		/// of position, style and so on, and then add the entities to both the graphics and the control 
		/// when all is done.
		/// </summary>
		protected virtual void DrawLabels(T item, GraphicsItems graphics)
		{
		}
		#endregion
	}
}
