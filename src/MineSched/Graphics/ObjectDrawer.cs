using System;
using System.Linq;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleSetup;
using MineSched.Maths;
using MineSched.Model;
using static MineSched.Model.DisplayOptions;
using MineSched.Model.Development;
using MineSched.Util.Localization;
using MineSched.Logic.ScheduleSetup.Filtering;

namespace MineSched.Graphics
{
	/// <summary>
	/// Defines something that draws elements of some kind onto a canvas. 
	/// The individual drawing method for each element is free to be whatever it likes. 
	/// This is the non-generic base class that handles system-level interactions with this object's concrete subclasses.
	/// </summary>
	public abstract class ObjectDrawer: IDisposable, ICanvasViewMonitor
	{
		/// <summary>Occurs when any item or set of items needs redrawing.</summary>
		public event Action NeedsRedrawing;
		
		/// <summary>Name of the drawer.</summary>
		public string Name {get;set;}
		
		/// <summary>
		/// Is invoked when some kind of change occurs to the viewable items it represents, and that change
		/// requires the Draw method to be invoked again to make the changes visible (where appropriate). 
		/// So for example if the section outines are changed then it will request a redraw. If the section outlines
		/// are not actually being displayed, then a redraw will be requested but it will essentially do nothing,
		/// but the Draw method needs to be called at least once to be initialised so it can react to display option 
		/// changes.
		/// </summary>
		protected void OnNeedsRedrawing()
		{
			// With no subscribers the event is null, so this check keeps an unobserved drawer from
			// throwing.
			if (NeedsRedrawing != null)
				NeedsRedrawing();
		}
		
		#region Construction
		
		/// <summary>
		/// Initialises a new instance.
		/// </summary>
		/// <param name="canvas">Canvas.</param>
		/// <param name="layer">3d graphics layer.</param>
		protected ObjectDrawer(ICanvasView canvas, string layer)
		{
			this.Canvas = canvas;
			this.entityLayerName = layer;
			// The layer must exist before any subclass code asks for it; Draw and
			// IsEntityLayerVisible check again in case it was removed from the canvas.
			EnsureLayerExists();
		}
		
		/// <summary>
		/// Connects to the various objects from which this object draws
		/// </summary>
		public virtual void Connect()
		{
		}
		
		/// <summary>
		/// Disconnects from the various data sours
		/// </summary>
		public virtual void Disconnect()
		{
		}
		
		public virtual void OnDisplayOptionChanged(Option option)
		{
		}
		
		public virtual void OnDisplayOptionParametersChanged()
		{
		}
		
		public virtual void OnHeadingPropertiesChanged(Heading[] headings)
		{
		}
		
		public virtual void OnFilteredScheduleSetupChanged()
		{
		}

		public virtual void OnVisibleSceneChanged()
		{
		}

		public virtual void OnHeadingParametersReset()
		{
		}
		
		/// <summary>
		/// Sets the canvas associated with this drawer.
		/// </summary>
		public ICanvasView Canvas { get; private set; }
		
		/// <summary>Preferred camera origin to be considered for use.</summary>
		public virtual Vector3? PreferredDatum
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>Gets the scenario.</summary>
		protected Scenario Scenario
		{
			get
			{
				// Canvas is cleared on Dispose, so a disposed drawer reports no scenario instead
				// of throwing.
				if (Canvas == null)
					return null;
				
				return Canvas.Scenario;
			}
		}
		
		/// <summary>Gets the development setup.</summary>
		protected DevelopmentSetup DevelopmentSetup
		{
			get
			{
				// Like Scenario, this returns null once the drawer is disposed.
				if (Canvas == null)
					return null;
				
				return Canvas.DevelopmentSetup;
			}
		}
		
		/// <summary>
		/// A plane-based filter that reports back of a point is visible or not.
		/// </summary>
		protected PlaneFilter frustumFilter;
		
		/// <summary>
		/// Indicates whether or not the given point is inside the current view frustum. 
		/// The frustum is defined in terms of a set of planes, and checking involves 
		/// binary classifying the point with respect to each of those planes. If the point
		/// lies behind all of those planes then it is inside the frustum and is visible.
		/// Note that the frustum usually extends out to infinity.
		/// </summary>
		/// <param name="point">Point.</param>
		/// <returns><c>true</c> if point visible, <c>false</c> otherwise.</returns>
		public bool IsPointVisible(Vector3 point)
		{
			// Before the first Draw there is no filter, so every point counts as not visible.
			return frustumFilter != null && frustumFilter.AcceptItem(point);
		}
		
		/// <summary>Name of the layer where this object will draw to. Each object drawer must have one
		/// dedicated layer to draw to; if multiple object drawers use the same layer then that will result in
		/// unexpected results.
		/// </summary>
		public string EntityLayerName
		{
			get
			{
				return entityLayerName;
			}
		}
		
		public void Draw()
		{
			EnsureLayerExists();
			
			// The frustum is rebuilt on every Draw so visibility tests follow the current camera;
			// items touching a plane count as visible.
			var frustumInWorldCoords = View.ScreenToFrustum(CoordinateSpace.World);
			frustumFilter = new PlaneFilter(frustumInWorldCoords.Planes, selectCrossing: true);
						
			// DoDraw runs only after the layer exists and the frustum filter is current.
			DoDraw();
		}
		
		
		protected virtual void DoDraw()
		{
		}

		private readonly string entityLayerName;
		#endregion

		#region OpenTK view related methods

		protected IGraphics3D View { get { return Canvas.View; } }

		/// <summary>
		/// Removes all drawn items, then marks everything as being in need of a full redraw next time Draw is called.
		/// Typically this should only be invoked if there is a good reason to believe that there won't be many items
		/// to redraw; otherwise they'll be drawn again on screen the next time the relevant filtering method is invoked.
		/// </summary>
		public virtual void ClearGraphics()
		{
		}

		public virtual void Dispose()
		{
			// Graphics are cleared while Canvas is still set, because erasing them needs the
			// canvas.
			ClearGraphics();
			NeedsRedrawing = null;
			
			// After this, View, Scenario and DevelopmentSetup can no longer reach the canvas; View
			// throws, the other two return null.
			Canvas = null;
		}

		#endregion

		protected void EnsureLayerExists()
		{
			// Layer names are shared across the canvas, so two drawers given the same name would
			// draw into the same layer.
			if(!View.LayerManager.Layers.Contains(EntityLayerName))
				View.LayerManager.AddLayer(EntityLayerName);
		}
	}
}
