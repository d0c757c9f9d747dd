/*
 * Shows a scenario's development data in an interactive 3D viewport, with a display-options popup
 * menu, a tool-feedback strip at the bottom and a centred overlay message. The base class's
 * scenario hooks build the display-menu table, create a per-scenario image cache and reset
 * per-scenario zoom state. DoCreateGraphics builds the ScenarioScene, which asks for redraws
 * through queued high-priority repaint actions. Selection flows from a FilteredSelection into
 * ObjectsToDrawSelected, which keeps the lookup behind IsSelected and pushes the objects to the
 * view. Key presses, the first zoom after entities appear, and mining resources dropped onto
 * headings or locations become events or rate rules for the hosting code.
 */
namespace MineSched.UI.Development
{
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using MineSched.Graphics;
	using MineSched.Graphics3D;
	using MineSched.Graphics3DEyeshot;
	using MineSched.Logic;
	using MineSched.Logic.ScheduleDefinitionHelpers;
	using MineSched.Logic.ScheduleSetup;
	using MineSched.Model;
	using MineSched.Model.Development;
	using MineSched.UI.Development.Tools;
	using MineSched.UI.Properties;
	using MineSched.UI.Visualisation;
	using MineSched.UI.Visualisation.Tools;
	using MineSched.UI.Visualisation.Tooltips;
	using MineSched.Util;
	using MineSched.Util.Localization;
	using MineSched.WinForms;
	using MineSched.WinForms.Animation;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using LayoutControl = DevExpress.XtraLayout.LayoutControl;

	/// <summary>
	/// A Development canvas.
	/// </summary>
	[ToolboxItem(true)]
	public class DevelopmentCanvas : ScenarioAwareControl, IToolTipControlClient, ICanvasView
	{
		#region Events

		/// <summary>
		/// Handlers of FirstZoomAll get a ZoomAllEventArgs they can use to cancel the zoom or to
		/// ask for specific objects instead of the full extents; OnFirstZoomAll reads it back after
		/// raising the event.
		/// </summary>
		public delegate void ZoomAllEventHandler(object sender, ZoomAllEventArgs e);

		/// <summary>
		/// Raised when the scene has been drawn for the first time for the current scenario.
		/// </summary>
		public event ZoomAllEventHandler FirstZoomAll;

		/// <summary>
		/// Raised when the delete key is pressed.
		/// </summary>
		public event EventHandler DeleteKeyPressed;

		/// <summary>
		/// Raised when control + a is pressed.
		/// </summary>
		public event EventHandler SelectAll;

		/// <summary>
		/// Raised when control + shift + a is pressed.
		/// </summary>
		public event EventHandler SelectNone;

		/// <summary>
		/// Raised when alt left(previous) history arrow is pressed.
		/// </summary>
		public event EventHandler UndoSelectionHistory;

		/// <summary>
		/// Raised when alt right(next) history arrow is pressed.
		/// </summary>
		public event EventHandler RedoSelectionHistory;

		/// <summary>
		/// Raised when development rates are added
		/// </summary>
		public event EventHandler DevelopmentRatesAdded;

		/// <summary>
		/// Raised when the Layers form is to be shown, so the hosting application can customize it if needed.
		/// </summary>
		public event EventHandler<LayersFormCustomisationEventArgs> CustomiseLayersForm;

		/// <summary>
		/// Raised context menu is popped up, to allow client code to customise what display options are available.
		/// </summary>
		public event EventHandler<PopulatingDisplayOptionsArgs> PopulatingDisplayOptions;

		#endregion Events

		#region Fields

		/// <summary>
		/// Replaced by each DoCreateGraphics call and set to null by DestroyScene, so every use of
		/// it is guarded or reached only after a scene exists.
		/// </summary>
		private ScenarioScene scene;
		/// <summary>
		/// Entities hot-tracked as possible drop targets; they are kept so the next drag update can
		/// switch their highlight off first.
		/// </summary>
		private readonly List<IGraphicsHotTrackedEntity> dragDropFocusedEntities;
		/// <summary>
		/// Built by InitDisplayMenuItemInfo when the scenario reference connects;
		/// UpdateDisplayMenuItems iterates it, so that connection must come before any menu
		/// refresh.
		/// </summary>
		private List<DisplayMenuItemInfo> displayMenuInfo;
		/// <summary>
		/// Selection array captured when a retain-selection block opens and reapplied when it
		/// closes.
		/// </summary>
		private object[] objectsToRetainForSelectionDrawing;
		private readonly EntityPicker entityPicker;
		/// <summary>
		/// Entity count from the previous SceneDrawn; a change from zero to non-zero marks the
		/// arrival of the first entities.
		/// </summary>
		private int previousEntityCount;
		/// <summary>
		/// Set once the first zoom has been queued for the current scenario, so later arrivals of
		/// entities only refresh the camera; reset on disconnect.
		/// </summary>
		private bool haveAddedFirstEntityForScenario;
		/// <summary>
		/// Backs RetainSelection and RetainedSelectionUpdater.
		/// </summary>
		private readonly BeginEndUpdater selectionUpdateBlock;
		/// <summary>
		/// Created per scenario in OnConnectScenario and handed to each new ScenarioScene.
		/// </summary>
		private IResourceAllocationImageCache resourceAllocationImageCache;

		#endregion Fields

		#region Constructors and Initialization

		public DevelopmentCanvas()
		{
			// Created before InitializeComponent so that IsUpdating and UpdateBlock have an
			// updater to use; its action is Scene_NeedsRedrawing.
			updater = new BeginEndUpdater(Scene_NeedsRedrawing);
			// The first action copies the current selection array and the second pushes that copy
			// back to the view through RefreshSelection, so selection changes made inside the
			// block are replaced by the captured array.
			selectionUpdateBlock = new BeginEndUpdater(() => objectsToRetainForSelectionDrawing = objectsToDrawSelected, () => RefreshSelection(objectsToRetainForSelectionDrawing));
			InitializeComponent();
			// Must follow InitializeComponent, because the overlay label reads its background
			// colours from the graphics control created there.
			CreateOverlayLabel();
			canvas3DViewportControls1.ZoomToPointFactory = new ScenarioZoomToPointToolFactory();
			// Positioned before Graphics3DControl is assigned below; OnSizeChanged calls
			// UpdatePosition again on every resize.
			canvas3DViewportControls1.UpdatePosition();

			// Hook up EntityPicker
			entityPicker = new EntityPicker(this, barManager1);

			// UpdateDisplayMenuItems does nothing until the view reports it is loaded, so the menu
			// is first filled here.
			graphics3DEyeShotControl1.ViewLoaded += (s, e) => UpdateDisplayMenuItems();
			// Starting value only; UpdateToolFeedbackPosition later raises the vertical offset so
			// the axis indicator sits above the feedback strip.
			graphics3DEyeShotControl1.GridAxisOffset = new Point(2, 2);
			graphics3DEyeShotControl1.CurrentToolChanged += Graphics3DEyeShotControl1_CurrentToolChanged;
			graphics3DEyeShotControl1.ToolFeedbackChanged += Graphics3DEyeShotControl1_ToolFeedbackChanged;
			graphics3DEyeShotControl1.CommandKeyPressed += Graphics3DEyeshotControl_CommandKeyPressed;
			// A double click zooms towards the clicked point, whatever the current tool is.
			graphics3DEyeShotControl1.DoubleClickTool = new MineSched.UI.Development.Tools.ScenarioZoomToPointTool(null);

			canvas3DViewportControls1.Graphics3DControl = graphics3DEyeShotControl1;
			var toolTipController = toolTipControllerDevelopmentCanvas;
			// Both the graphics control and its inner client control are registered, so the
			// pointer over either one reaches GetObjectInfo.
			toolTipController.AddClientControl(graphics3DEyeShotControl1, this);
			toolTipController.AddClientControl(graphics3DEyeShotControl1.ClientControl, this);

			dragDropMiningRates = new List<MiningRateRule>();
			dragDropFocusedEntities = new List<IGraphicsHotTrackedEntity>();

			// Sets the feedback label's first state: hidden and moved out of view when the control
			// has no feedback text yet.
			UpdateToolFeedback();
		}

		#endregion Constructors and Initialization

		#region Overlay Text Label

		/// <summary>
		/// Text shown in a large label over the viewport; an empty string hides the label.
		/// </summary>
		public string OverlayLabelText
		{
			// Returns an empty string until CreateOverlayLabel has run.
			get { return overlayLabel == null ? string.Empty : overlayLabel.Text; }
			set
			{
				// Layout and repaint only happen when the text actually changes.
				if (OverlayLabelText != value)
				{
					// The setter needs the label, so it can only run after CreateOverlayLabel.
					overlayLabel.Text = value;
					UpdateOverlayLabel();
				}
			}
		}

		#endregion Overlay Text Label

		#region Properties

		/// <summary>
		/// Whether an update is in progress.
		/// </summary>
		public bool IsUpdating
		{
			// True while an update block on this canvas is open or while the view is rebuilding
			// its scene.
			get { return updater.IsUpdating || View.IsUpdatingScene; }
		}

		/// <summary>
		/// Gets the Entity Picker.
		/// </summary>
		public EntityPicker EntityPicker
		{
			get { return entityPicker; }
		}

		#endregion Properties

		/// <summary>
		/// Focuses the canvas and brings its parent form to the front.
		/// </summary>
		public void BringFormToFront()
		{
			// The canvas takes focus first so that, once its form comes forward, key presses reach
			// the canvas.
			Focus();
			var form = ParentForm;
			if (form != null)
			{
				// TopMost is switched on and straight back off: the form is lifted above other
				// windows without staying pinned on top.
				form.TopMost = true;
				form.Focus();
				form.BringToFront();
				form.TopMost = false;
			}
		}

		#region Tool feedback

		/// <summary>
		/// The running slide animation of the feedback label; Replace swaps it out so that only one
		/// slide drives the offset at a time.
		/// </summary>
		private MineSched.WinForms.Animation.Animator toolFeedbackAnimation;
		/// <summary>
		/// Vertical pixels the feedback label is pushed down from its resting place at the bottom
		/// edge; 0 means fully visible.
		/// </summary>
		private float toolFeedbackOffset;

		/// <summary>
		/// The animators below reach this property through the name string "ToolFeedbackOffset", so
		/// the name must stay the same; each set moves the label at once.
		/// </summary>
		private float ToolFeedbackOffset
		{
			get { return toolFeedbackOffset; }
			set
			{
				toolFeedbackOffset = value;
				UpdateToolFeedbackPosition();
			}
		}

		/// <summary>
		/// Copies the graphics control's feedback text into the label, slides the label in or out,
		/// and stretches it to the canvas width.
		/// </summary>
		private void UpdateToolFeedback()
		{
			var currentToolFeedback = graphics3DEyeShotControl1.ToolFeedback;
			labelControlToolFeedback.Text = currentToolFeedback;

			// Empty feedback hides the label and snaps the offset to the label height plus 5,
			// which puts its top below the bottom edge (the duration argument is 1 against 250 for
			// showing).
			if (string.IsNullOrEmpty(currentToolFeedback))
			{
				labelControlToolFeedback.Visible = false;
				// now out of view
				toolFeedbackAnimation = animationManager1.Replace(toolFeedbackAnimation, new FloatPropertyAnimator(1, this, "ToolFeedbackOffset", (float)(labelControlToolFeedback.Height + 5)));
			}
			else if (!labelControlToolFeedback.Visible)
			{
				labelControlToolFeedback.Visible = true;
				// The slide brings the offset from its current value to 0 with cubic ease-out.
				toolFeedbackAnimation = animationManager1.Replace(toolFeedbackAnimation, new FloatPropertyAnimator(250, this, "ToolFeedbackOffset", 0f, EasingAnimator.Easings.OutCubic));
			}
			// Set the width with auto-sizing switched off, then restore the default auto-sizing
			labelControlToolFeedback.AutoSizeMode = LabelAutoSizeMode.None;
			// With auto-sizing off, the width can be set to the full client width before
			// auto-sizing takes over again, so the wrapping label spans the canvas.
			labelControlToolFeedback.Width = ClientSize.Width;
			labelControlToolFeedback.AutoSizeMode = LabelAutoSizeMode.Default;

			UpdateToolFeedbackPosition();
		}

		/// <summary>
		/// Example: canvas height 400, label height 30, offset 0 gives label top 369 and grid-axis
		/// offset 400 - 369 + 2 = 33; with offset 35 the top is 404 and the offset falls back to
		/// its floor of 2.
		/// </summary>
		private void UpdateToolFeedbackPosition()
		{
			labelControlToolFeedback.Location = new Point(1, Size.Height - labelControlToolFeedback.Height - 1 + (int)toolFeedbackOffset);
			graphics3DEyeShotControl1.GridAxisOffset = new Point(2, Math.Max(Height - (labelControlToolFeedback.Top) + 2, 2));
		}

		private void Graphics3DEyeShotControl1_ToolFeedbackChanged(object sender, EventArgs e)
		{
			UpdateToolFeedback();
		}

		#endregion Tool feedback

		#region Scene Events

		/// <summary>
		/// Shortcut for ScenarioScene.
		/// </summary>
		public ScenarioScene Graphics { get { return scene; } }

		/// <summary>
		/// Redraws are queued at High priority instead of drawing at once, so several requests
		/// before the next repaint are all handled by that queued work.
		/// </summary>
		private void Scene_NeedsRedrawing()
		{
			RepaintLaterWithAction(RedrawGraphics);
		}

		private void RedrawGraphics()
		{
			// The scene may have been destroyed between queuing and running.
			if (scene != null)
				scene.Draw();
		}

		/// <summary>
		/// Runs after every scene draw and spots the move from an empty view to a view with
		/// entities.
		/// </summary>
		private void OnSceneDrawn()
		{
			int entityCount = View.Entities.Count();
			// Example: draws that see 0, 0 and 12 entities fire on the third draw; a later 12, 0,
			// 5 run fires again on the draw with 5.
			bool firstEntitiesForCurrentScenario = previousEntityCount == 0 && entityCount > 0;
			previousEntityCount = entityCount;

			// When first entities added for scenario, 
			if (firstEntitiesForCurrentScenario)
			{
				// Only the first such arrival per scenario gets the full zoom; later ones, such as
				// after the entities are cleared and reloaded, keep the camera and just refresh
				// it.
				if (!haveAddedFirstEntityForScenario)
				{
					haveAddedFirstEntityForScenario = true;
					// not safe before entities are drawn, show the first time for each scenario.
					ActionQueue.Add(OnFirstZoomAll);
				}
				else
				{
					View.UpdateCameraAndRepaintViewLater();
				}
			}
		}

		/// <summary>
		/// Handlers may cancel the zoom or ask for specific objects; SpecificObjects with an empty
		/// list falls back to the full extents.
		/// </summary>
		private void OnFirstZoomAll()
		{
			var handlerArgs = new ZoomAllEventArgs();

			if (FirstZoomAll != null)
				FirstZoomAll(this, handlerArgs);

			if (!handlerArgs.Cancel)
			{
				if (handlerArgs.ZoomToExtentsMode == ZoomToExtentsMode.SpecificObjects && handlerArgs.ZoomObjects.Any())
					View.ZoomToObjects(handlerArgs.ZoomObjects);
				else
					View.ZoomToExtents();
			}
		}

		#endregion Scene Events

		#region Scenario Events

		protected override void Dispose(bool disposing)
		{
			// Setting the two properties to null runs their setters, which disconnect the filtered
			// development and unhook the selection's change handler.
			DestroyScene();
			FilteredScheduleSetup = null;
			Selection = null;

			// Disposed whatever the value of the disposing flag.
			entityPicker.Dispose();

			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The canvas pre-disposes before the step that shares its filter and scenario, so the scene
		/// lets go of them here, while the canvas still has its scenario; Dispose then destroys it.
		/// </summary>
		internal override void OnPreDispose()
		{
			if (scene != null)
				scene.Dispose();
			base.OnPreDispose();
		}

		private void DestroyScene()
		{
			if (scene != null)
			{
				scene.Dispose();
				scene = null;
			}
		}

		/// <summary>
		/// Builds the display-menu table before any scenario is connected, because
		/// OnConnectScenario refreshes the menu straight away.
		/// </summary>
		protected override void OnConnectScenarioReference()
		{
			InitDisplayMenuItemInfo();
		}

		protected override void OnConnectScenario()
		{
			// The cache is tied to this scenario and is disposed in OnDisconnectScenario.
			resourceAllocationImageCache = new ResourceAllocationImageCache(CurrentScenario);
			CurrentDevelopment.DisplayOptions.DisplayOptionsChanged += DisplayOptionsChanged;
			// Passing true clears the record of auto options the user switched off, so those
			// choices do not carry over into a new scenario.
			UpdateDisplayMenuItems(true);
		}

		/// <summary>
		/// Needs the image cache from OnConnectScenario, since the new scene gets that instance.
		/// </summary>
		internal void DoCreateGraphics()
		{
			DestroyScene();
			scene = new ScenarioScene(this, resourceAllocationImageCache);
			// The old scene, along with its handlers, goes away in DestroyScene first, so only the
			// new scene's events reach this canvas.
			scene.NeedsRedrawing += Scene_NeedsRedrawing;
			scene.SceneDrawn += OnSceneDrawn;
			// Queues the first draw, which leads to OnSceneDrawn and then to the first zoom.
			ActionQueue.Add(RedrawGraphics);
		}

		protected override void OnDisconnectScenario()
		{
			// The per-scenario counters are reset so that the next scenario gets its own first
			// zoom. The image cache stops listening to this scenario's lists.
			((ResourceAllocationImageCache)resourceAllocationImageCache).Dispose();
			// The cast matches OnConnectScenario, which always creates a
			// ResourceAllocationImageCache.
			resourceAllocationImageCache = null;
			// Unhooks the same handler OnConnectScenario hooked, on the same development's
			// options.
			CurrentDevelopment.DisplayOptions.DisplayOptionsChanged -= DisplayOptionsChanged;
			Graphics.ClearGraphics();
			previousEntityCount = 0;
			haveAddedFirstEntityForScenario = false;
		}

		/// <summary>
		/// Workflow changes rebuild shadows; a layers form left open while the canvas is hidden is
		/// closed as well.
		/// </summary>
		protected override void OnWorkflowChanged()
		{
			if (CurrentScenario != null)
			{
				RecreateShadowAndRepaintLater();
				if (layersForm != null && layersForm.Visible && !Visible)
				{
					layersForm.Close();
				}
			}
		}

		internal void RecreateShadowAndRepaintLater()
		{
			graphics3DEyeShotControl1.RecreateShadowAndRepaintLater();
		}

		#endregion Scenario Events

		#region Cleanup

		/// <summary>
		/// Hook for subclasses, called by the FilteredScheduleSetup setter after a non-null value
		/// is set.
		/// </summary>
		protected virtual void OnConnectFilteredDevelopment()
		{
		}

		/// <summary>
		/// Hook for subclasses, called by the FilteredScheduleSetup setter before a non-null value
		/// is replaced.
		/// </summary>
		protected virtual void OnDisconnectFilteredDevelopment()
		{
		}

		#endregion Cleanup

		#region Canvas

		/// <summary>
		/// Gets the graphics 3d viewport.
		/// </summary>
		public IGraphics3D View { get { return graphics3DEyeShotControl1; } }

		#endregion Canvas

		#region Tools

		/// <summary>
		/// Gets or sets the tool on the 3D canvas. Null uses base default (orbit tool)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Tool3D CurrentTool
		{
			get
			{
				return graphics3DEyeShotControl1.CurrentTool;
			}
			set
			{
				graphics3DEyeShotControl1.CurrentTool = value;
			}
		}

		/// <summary>
		/// Raised after a null tool has already been swapped for the orbit tool, so subscribers
		/// never see a null CurrentTool.
		/// </summary>
		public event EventHandler CurrentToolChanged;

		private void OnCurrentToolChanged()
		{
			// If the graphics control raises CurrentToolChanged again for this assignment, that
			// nested call finds a non-null tool and only raises the event.
			if (CurrentTool == null)
				CurrentTool = View.OrbitTool;

			if (CurrentToolChanged != null)
				CurrentToolChanged(this, EventArgs.Empty);
		}

		private void Graphics3DEyeShotControl1_CurrentToolChanged(object sender, EventArgs e)
		{
			OnCurrentToolChanged();
		}

		#endregion Tools

		/// <summary>
		/// A seperate filtered view of the scenario, used for reverse selection etc
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FilteredSelection Selection
		{
			get { return selection; }
			// The handler moves from the old selection to the new one, so only the current
			// selection drives ObjectsToDrawSelected.
			set
			{
				if (selection != null) selection.SelectionChanged -= Selection_SelectionChanged;
				selection = value;
				if (selection != null) selection.SelectionChanged += Selection_SelectionChanged;
			}
		}

		public FilteredScheduleSetup FilteredScheduleSetup
		{
			get { return filteredScheduleSetup; }
			// Setting the same non-null instance again disconnects and then reconnects it.
			set
			{
				if (filteredScheduleSetup != null) OnDisconnectFilteredDevelopment();
				filteredScheduleSetup = value;
				if (filteredScheduleSetup != null) OnConnectFilteredDevelopment();
			}
		}

		#region Object Selection

		private FilteredSelection selection;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectionColor
		{
			get { return graphics3DEyeShotControl1.SelectionColor; }
			set { graphics3DEyeShotControl1.SelectionColor = value; }
		}

		/// <summary>
		/// Gets or sets the font size of the tool feedback text.
		/// </summary>
		public float FeedbackFontSize
		{
			get { return labelControlToolFeedback.Font.Size; }
			set
			{
				// Zero or negative sizes are ignored and keep the current font.
				if (value > 0d)
				{
					labelControlToolFeedback.Font = new Font("Segoe UI", value);
				}
			}
		}

		public Color BackgroundColorTop
		{
			get { return graphics3DEyeShotControl1.BackgroundColorTop; }
		}

		public Color BackgroundColorBottom
		{
			get { return graphics3DEyeShotControl1.BackgroundColorBottom; }
		}

		private object[] objectsToDrawSelected;
		private readonly BeginEndUpdater updater;
		/// <summary>
		/// Set of the objects to draw selected, with nulls and duplicates removed; IsSelected reads
		/// it.
		/// </summary>
		private IDictionary<object, bool> selectedObjectsLookup = new Dictionary<object, bool>();
		private FilteredScheduleSetup filteredScheduleSetup;
		private LayerPropertiesForm layersForm;
		/// <summary>
		/// Rate rules made by the last drop, edited together in the max-rate popup and cleared when
		/// that popup closes.
		/// </summary>
		private readonly List<MiningRateRule> dragDropMiningRates;
		/// <summary>
		/// Checked state worked out for each option in the last UpdateDisplayMenuItems run;
		/// IsDisplayOptionChecked reads it.
		/// </summary>
		private readonly Dictionary<MineSched.Model.DisplayOptions.Option, bool> itemCheckedInMenu = new Dictionary<MineSched.Model.DisplayOptions.Option, bool>();
		/// <summary>
		/// Options whose menu item the user has clicked; once an option is in here it stops being
		/// switched on automatically, until a scenario connect clears the dictionary.
		/// </summary>
		private readonly Dictionary<MineSched.Model.DisplayOptions.Option, bool> preventAutoOn = new Dictionary<MineSched.Model.DisplayOptions.Option, bool>();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object[] ObjectsToDrawSelected
		{
			// Returns the array exactly as it was assigned, nulls and duplicates included.
			get
			{
				return objectsToDrawSelected;
			}

			set
			{
				objectsToDrawSelected = value;

				// Example: [a, null, a, b] gives a lookup and a view selection of a and b; null
				// clears both.
				if (objectsToDrawSelected != null)
					selectedObjectsLookup = ListTools.SafeToDictionary(objectsToDrawSelected.Where(v => v != null).Distinct(), true);
				else
					selectedObjectsLookup = new Dictionary<object, bool>();

				graphics3DEyeShotControl1.SetEntitySelection(selectedObjectsLookup.Keys.ToArray());
				// Repaints the canvas so the new selection is drawn.
				Invalidate();
			}
		}

		#endregion Object Selection

		#region Handle Controls

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Override - for performance and to not mess with 3DEyeshot graphic settings.
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// The field is null until InitializeComponent creates it, and a size change can arrive
			// before that.
			if (canvas3DViewportControls1 != null)
				canvas3DViewportControls1.UpdatePosition();

			UpdateOverlayLabel();
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			var profile = drgevent.Data.GetData(typeof(Profile)) as Profile;
			if (profile != null)
			{
				// base.OnDragOver then raises the DragOver event, so Panel1_DragOver runs after
				// this assignment and also sets the effect.
				drgevent.Effect = DragDropEffects.Link;
			}
			base.OnDragOver(drgevent);
		}

		#endregion Handle Controls

		#region Zoom to extents

		private void OnDevelopmentRatesAdded()
		{
			if (DevelopmentRatesAdded != null)
				DevelopmentRatesAdded(this, EventArgs.Empty);
		}

		/// <summary>
		/// Queues the action with high priority and repaints later.
		/// </summary>
		public void RepaintLaterWithAction(Action action)
		{
			// Used for scene redraws and selection refreshes.
			graphics3DEyeShotControl1.RepaintLaterWithAction(ActionPriority.High, action);
		}

		/// <summary>
		/// Queues the action with the highest priority and repaints later.
		/// </summary>
		public void RepaintLaterWithViewAction(Action action)
		{
			// Used for camera changes such as zooming; its priority is above that of
			// RepaintLaterWithAction.
			graphics3DEyeShotControl1.RepaintLaterWithAction(ActionPriority.Highest, action);
		}

		#endregion Zoom to extents

		private void Selection_SelectionChanged(object sender, EventArgs e)
		{
			// Each selection change goes through the ObjectsToDrawSelected setter, which rebuilds
			// the lookup and updates the view.
			ObjectsToDrawSelected = selection.SelectedObjects;
		}

		/// <summary>
		/// Force selection refresh. Used by tools that change multiple object's selection before doing work
		/// </summary>
		public void RefreshSelection(object[] objects)
		{
			// Sends the array to the view as given; objectsToDrawSelected and the lookup behind
			// IsSelected stay unchanged.
			graphics3DEyeShotControl1.SetEntitySelection(objects);
		}

		public ToolTipControlInfo GetObjectInfo(Point point)
		{
			//Don't show tooltip when a mouse is down (for example: dragging, zooming, panning, etc)
			if (Control.MouseButtons != MouseButtons.None)
				return null;

			// No tooltip text is worked out here; ToolTipController1_BeforeShow hands the event to
			// CanvasDelayedTooltip.Process, which uses the view, the pointer position and the
			// schedule captured now.
			var info = new ToolTipControlInfo();
			info.Text = "delayed";
			info.Object = new CanvasDelayedTooltip(View, point, CurrentSchedule);
			info.SuperTip = new SuperToolTip();
			info.SuperTip.Items.Add(new ToolTipTitleItem() { Text = "delayed" });
		
			return info;
		}

		public bool ShowToolTips
		{
			get { return true; }
		}

		public void ZoomToExtents(bool selectedOnly = false)
		{
			// The object array is built now and the zoom runs later at Highest priority. Without
			// selectedOnly it combines the filtered schedule items with the schedule's sequenced
			// objects.
			object[] objectsToZoomTo = selectedOnly
				? Selection.SelectedObjects
				: filteredScheduleSetup.ScheduleItems.Concat(CurrentSchedule.SequencedObjects.Cast<object>()).ToArray();
			RepaintLaterWithViewAction(() => graphics3DEyeShotControl1.ZoomToObjects(objectsToZoomTo));
		}

		#region Keyboard handling

		private void Graphics3DEyeshotControl_CommandKeyPressed(object sender, KeyEventArgs e)
		{
			bool handled = true;
			// Keys handled here are marked handled; any other key is left for the graphics
			// control.
			if (e.KeyCode == Keys.Escape)
			{
				CancelTool();
			}
			else if(e.KeyCode == Keys.Delete)
			{
				OnDeleteKeyPressed();
			}
			else if (e.KeyCode == Keys.Left && e.Alt)
			{
				OnUndoSelectionHistory(e.KeyCode);
			}
			else if (e.KeyCode == Keys.Right && e.Alt)
			{
				OnRedoSelectionHistory(e.KeyCode);
			}
			else if (CurrentTool is SelectTool && e.KeyCode == Keys.A && e.Control && e.Shift)
			{
				OnSelectNone();
			}
			else if (CurrentTool is SelectTool && e.KeyCode == Keys.A && e.Control)
			{
				OnSelectAll();
			}
			else
			{
				handled = false;
			}

			e.Handled = handled;
		}

		private void OnDeleteKeyPressed()
		{
			if (this.DeleteKeyPressed != null)
				this.DeleteKeyPressed(this, EventArgs.Empty);
		}

		private void OnSelectAll()
		{
			if (SelectAll != null)
				SelectAll(this, EventArgs.Empty);
		}

		private void OnSelectNone()
		{
			if (SelectNone != null)
				SelectNone(this, EventArgs.Empty);
		}

		/// <summary>
		/// The pressed key reaches handlers as KeyEventArgs carried in the EventArgs parameter.
		/// </summary>
		private void OnUndoSelectionHistory(Keys key)
		{
			if (UndoSelectionHistory != null)
				UndoSelectionHistory(this, new KeyEventArgs(key));
		}

		private void OnRedoSelectionHistory(Keys key)
		{
			if (RedoSelectionHistory != null)
				RedoSelectionHistory(this, new KeyEventArgs(key));
		}

		#endregion Keyboard handling

		#region Standard View Types

		// XY plane
		public void ViewXY()
		{
			graphics3DEyeShotControl1.ViewXY();
		}

		// XZ Plane
		public void ViewXZ()
		{
			graphics3DEyeShotControl1.ViewXZ();
		}

		// YZ Plane
		public void ViewYZ()
		{
			graphics3DEyeShotControl1.ViewYZ();
		}

		// Switch to the closest major plane
		public void ViewClosestMajorPlane()
		{
			graphics3DEyeShotControl1.ViewClosestMajorPlane();
		}

		public void ViewIsometric()
		{
			// Isometric projections are only valid in the perspective mode
			graphics3DEyeShotControl1.PerspectiveProjection = true;

			// No need to show the grid in Isometric projection
			graphics3DEyeShotControl1.GridVisible = false;

			// Specify direction view
			graphics3DEyeShotControl1.ViewIsometric();
		}

		#endregion Standard View Types

		#region Take a Screenshot

		/// <summary>
		/// Copies the screenshot to the system clipboard.
		/// </summary>
		public void CopyScreenshotToClipboard()
		{
			View.CopyScreenshotToClipboard();
		}

		#endregion Take a Screenshot

		/// <summary>
		/// Gets a block on updates of the object. Inside the block you can modify the objet. Only when the last block
		/// dispose has been called the app knows about the modification and can update stuff.
		/// </summary>
		public IDisposable UpdateBlock() { return updater.UpdateBlock(); }

		/// <summary>
		/// When cancelling the tool undid no zoom, Escape clears the whole selection instead.
		/// </summary>
		internal void CancelTool()
		{
			var zoomed = graphics3DEyeShotControl1.CancelTool();
			if (!zoomed)
			{
				Selection.SetSelection(null, SelectionAction.Set); // deselect all
			}
			graphics3DEyeShotControl1.RepaintViewLater();
		}

		internal bool IsSelected(object p)
		{
			// Reads the lookup built by ObjectsToDrawSelected, not the array last passed to
			// RefreshSelection.
			return selectedObjectsLookup != null && selectedObjectsLookup.ContainsKey(p);
		}

		/// <summary>
		/// Updates tool feedback position every time the label is resized.
		/// </summary>
        private void LabelControlToolFeedback_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the label's bottom edge in place when wrapping changes its height.
            UpdateToolFeedbackPosition();
        }

		private void ToolTipController1_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
		{
			// Only tooltips made by GetObjectInfo carry an IDelayedTooltip; others are shown
			// unchanged.
			if (e.SelectedObject is IDelayedTooltip)
			{
				var delayedTooltip = (IDelayedTooltip)e.SelectedObject;
				delayedTooltip.Process(e);
			}
		}

        private void BarButtonItemDisplayParameters_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog works on the current scenario reference and filtered setup; its changes
            // are applied only when it closes with OK.
            using (var form = new ParametersDisplayOptionsForm(ScenarioReference, FilteredScheduleSetup))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.ApplyParameterDisplayOptions();
                }
            }
        }

		private void DisplayMenuItemInfo_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			// Each display-menu check item has its DisplayMenuItemInfo in Tag, set by CreateInfo.
			var item = e.Item as BarCheckItem;
			if (item != null)
			{
				var info = item.Tag as DisplayMenuItemInfo;
				if (info != null)
				{
					// A change that comes with a link is taken as a user click and stored in the
					// user's display options. The option is also marked so automatic display no
					// longer overrides the user's choice.
					if (e.Link != null)
					{
						// clicked
						info.DisplayOptionSetter(this.CurrentDevelopment.UserDisplayOptions, item.Checked);
						preventAutoOn[info.DisplayOption] = true;
					}

					// update local view
					info.DisplayOptionSetter(this.CurrentDevelopment.DisplayOptions, item.Checked);
				}
			}
		}

		private void BarButtonItemLayers_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Only one layers form exists per canvas; the FormClosed handler clears the field, so
			// the next click creates a new form.
			if (layersForm == null)
			{
				layersForm = new LayerPropertiesForm();
				layersForm.ScenarioReference = ScenarioReference;
				layersForm.FormClosed += (s, ev) => layersForm = null;
				var customisationArgs = OnCustomiseLayersForm(layersForm);
				layersForm.ShowDesignOptions = customisationArgs.ShowDesignOptions;
				layersForm.ShowDTMOptions = customisationArgs.ShowDTMOptions;
				// Shown modeless and owned by the top-level control.
				layersForm.Show(base.TopLevelControl);
			}
			else
			{
				// A second click on an open form just restores it if it is minimised.
				if (layersForm.WindowState == FormWindowState.Minimized)
				{
					layersForm.WindowState = FormWindowState.Normal;
				}
			}
		}

		private LayersFormCustomisationEventArgs OnCustomiseLayersForm(LayerPropertiesForm form)
		{
			// Starts from the form's own defaults, so with no subscriber the form keeps them.
			var args = new LayersFormCustomisationEventArgs(form.ShowDesignOptions, form.ShowDTMOptions);
			if (CustomiseLayersForm != null)
			{
				CustomiseLayersForm(this, args);
			}
			return args;
		}

		private void DisplayOptionsChanged(object sender, DisplayOptionsChangedArgs e)
		{
			// Fast transparency is used only for more than 300 estimated meshes: 301 turns it on,
			// 300 leaves it off.
			graphics3DEyeShotControl1.UseFastTransparency = (Graphics != null) && (Graphics.EstimatedMeshCount > 300);
			RecreateShadowAndRepaintLater();
			// Passes false so the user's opt-outs of automatic options survive ordinary option
			// changes.
			UpdateDisplayMenuItems(false);
		}

		internal bool IsDisplayOptionChecked(MineSched.Model.DisplayOptions.Option option)
		{
			bool correspondingControlIsChecked;
			// False for an option that has no check item or before the first menu update.
			return itemCheckedInMenu.TryGetValue(option, out correspondingControlIsChecked) ? correspondingControlIsChecked : false;
		}

		internal void UpdateSelection()
		{
			// Runs the selection refresh as queued High-priority work, not at once.
			RepaintLaterWithAction(Selection.RefreshSelection);
		}

		protected override void OnConfigurationChanged()
		{
			base.OnConfigurationChanged();
			// Enabled states depend on the scenario configuration, for example whether it has
			// underground data, so the menu is refreshed.
			UpdateDisplayMenuItems();
		}

		/// <summary>
		/// Sets visibility, enabled and checked state of each display-menu item from the event
		/// handlers' answers, the scenario's contents and the stored user choices.
		/// </summary>
		internal void UpdateDisplayMenuItems(bool resetAutoOptions = false)
		{
			if (DesignMode) return;
			if (View.IsViewLoaded)
			{
				if (resetAutoOptions)
				{
					// clear history of disabling of
					preventAutoOn.Clear();
				}
				itemCheckedInMenu.Clear();
				PopulatingDisplayOptionsArgs args = OnPopulatingDisplayOptions();

				// ParameterValues is listed twice, but only the hide-parameters item is a check
				// item, so the itemCheckedInMenu entry for that option follows that item.
				foreach (var info in displayMenuInfo)
				{
					// set visibility
					info.MenuItem.Visibility = args.IsAvailable(info.DisplayOption) ? BarItemVisibility.Always : BarItemVisibility.Never;
					// set enabled
					info.MenuItem.Enabled = info.EnabledGetter();

					// set checked status where item is a toggleable BarCheckItem
					var menuAsCheckItem = info.MenuItem as BarCheckItem;
					if (menuAsCheckItem != null)
					{
						// Example: an automatic option the user never clicked counts as automatic.
						// After a click it does not, and its check follows the user options. An
						// automatic option that is not available counts as automatic whatever the
						// history.
						bool isAutomaticDisplayOption = args.IsAuto(info.DisplayOption) && (!args.IsAvailable(info.DisplayOption) || !AutoOptionWasDisabled(info.DisplayOption));
						// checked if enabled and (automatically or the user has selected this display option)
						bool correspondingControlIsChecked = info.MenuItem.Enabled && (isAutomaticDisplayOption || (args.IsAvailable(info.DisplayOption) && info.DisplayOptionGetter(CurrentDevelopment.UserDisplayOptions)));
						itemCheckedInMenu[info.DisplayOption] = correspondingControlIsChecked;
						menuAsCheckItem.Checked = correspondingControlIsChecked;
					}
				}
			}
		}

		private bool AutoOptionWasDisabled(MineSched.Model.DisplayOptions.Option option)
		{
			// Options the user never clicked count as not disabled.
			return preventAutoOn.ContainsKey(option) ? preventAutoOn[option] : false;
		}

		private PopulatingDisplayOptionsArgs OnPopulatingDisplayOptions()
		{
			// Subscribers fill the args to say which options are available and which are
			// automatic.
			var args = new PopulatingDisplayOptionsArgs();

			if (PopulatingDisplayOptions != null)
				PopulatingDisplayOptions(this, args);
			return args;
		}

		#region Drag and Drop

		private void PopupMenuMaxRate_CloseUp(object sender, EventArgs e)
		{
			// Rules from one drop must not be edited again by the next drop.
			dragDropMiningRates.Clear();
		}

		private void ItemEditMaxRate_HiddenEditor(object sender, ItemClickEventArgs e)
		{
			try
			{
				// All edited rules are changed inside one update block on the rate-rule list, so
				// its listeners get the change as a batch.
				using (CurrentDevelopment.DevelopmentRateRules.UpdateBlock(true))
				{
					foreach (var rule in dragDropMiningRates)
					{
						// The text goes through a decimal conversion and back, so the stored
						// string is in decimal form, for example "0012.5" becomes "12.5".
						rule.Value = Convert.ToDecimal(itemEditMaxRate.EditValue).ToString();
					}
				}
			}
			catch (Exception)
			{
				// Bad things happened. Just ignore this edit hidden event.
			}
		}

		/// <summary>
		/// Works out which sequence nodes a dragged mining resource would go to and highlights
		/// them. Data that is not a mining resource gives an empty list and leaves the highlights
		/// as they are.
		/// </summary>
		private IEnumerable<ISequenceNode> GetResourceDropTarget(DragEventArgs e)
		{
			List<ISequenceNode> targets = new List<ISequenceNode>();
			MiningResource resource = e.Data.GetMiningResourceData();

			if (resource != null)
			{
				// DragEventArgs gives screen coordinates, while the entity lookup needs client
				// coordinates.
				Point point = PointToClient(new Point(e.X, e.Y));
				IGraphicsEntity entity = View.GetEntityUnderMouse(point);
				var sequenceNode = entity != null ? entity.Data as ISequenceNode : null;
				if (sequenceNode != null && !string.IsNullOrEmpty(sequenceNode.Name))
				{
					// Dropping on a selected node targets every selected named node. Example: with
					// selection H1, H2 and an unnamed node, a drop on H1 targets H1 and H2, and a
					// drop on an unselected H4 targets only H4.
					var hash = Selection.SelectedObjects.OfType<ISequenceNode>().ToDictionary(h => h, h => true);
					if (hash.ContainsKey(sequenceNode))
						targets.AddRange(hash.Keys.Where(h => !string.IsNullOrEmpty(h.Name)));
					else
						targets.Add(sequenceNode);
				}

				SetFocusedSequenceNodes(targets);
			}

			return targets;
		}

		/// <summary>
		/// Clears the previous drop highlight, then hot-tracks every view entity whose data is one
		/// of the given nodes; null or empty input only clears.
		/// </summary>
		private void SetFocusedSequenceNodes(IEnumerable<ISequenceNode> sequenceNodes)
		{
			foreach (var entity in dragDropFocusedEntities)
			{
				entity.IsHotTracked = false;
			}

			dragDropFocusedEntities.Clear();

			if (sequenceNodes != null && sequenceNodes.Any())
			{
				// Only hot-trackable entities can show the highlight.
				var evs = View.Entities.Where(e => e is IGraphicsHotTrackedEntity).Select(e => (IGraphicsHotTrackedEntity)e);
                var focusedNodesLookup = sequenceNodes.SafeToDictionary(true);
				var nodesToFocus = evs.Where(ent => ent.Data is ISequenceNode && focusedNodesLookup.ContainsKey(ent.Data as ISequenceNode));

				foreach (var entity in nodesToFocus)
				{
					entity.IsHotTracked = true;
				}

				// Kept so the next call can switch these highlights off.
				dragDropFocusedEntities.AddRange(nodesToFocus);
			}

			// Repaints even when only highlights were cleared.
			View.UpdateCameraAndRepaintViewLater();
		}
		/// <summary>
		/// Generic method to route OnDragEnter to the correct handler.
		/// </summary>
		/// <param name="e"></param>
		private void Panel1_DragEnter(object sender, DragEventArgs e)
		{
			// Mining resources are linked to headings or locations; any other data gets the copy
			// effect.
			if (e.Data.GetMiningResourceData() != null)
			{
				e.Effect = DragDropEffects.Link;
			}
			else
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void Panel1_DragDrop(object sender, DragEventArgs e)
		{
			var resource = e.Data.GetMiningResourceData();

			if (resource != null)
			{
				// Computing the targets also refreshes the highlight, which is cleared at the end
				// of the drop.
				ISequenceNode[] targets = GetResourceDropTarget(e).ToArray();

				if (targets.Any())
				{
					// Targets must all be headings or all be locations; mixed drops create no
					// rules.
					if (targets.All(o => o is Heading) || targets.All(o => o is LocationDefinition))
					{
						dragDropMiningRates.AddRange(MiningResourceHelper.CreateResourceAllocations(CurrentScenario, targets, resource));
						e.Effect = dragDropMiningRates.Any() ? DragDropEffects.Link : DragDropEffects.None;

						// A single target that is not selected becomes the selection, so the user
						// sees which node the rule was added to.
						if (targets.Count() == 1 && !IsSelected(targets[0]))
							Selection.SetSelectionSingle(targets[0], SelectionAction.Set);

						if (dragDropMiningRates.Any())
						{
							OnDevelopmentRatesAdded();
							// The editor starts from the first new rule's value; the HiddenEditor
							// handler later writes the edited value to every rule in the list.
							itemEditMaxRate.EditValue = dragDropMiningRates[0].Value;

							popupMenuMaxRate.ShowPopup(new Point(e.X, e.Y));

							// Set focus to the contained editor so user can edit max rate
							// after the menu has been shown
							this.BeginInvoke(new MethodInvoker(FocusMaxRatePopup));
						}
					}
				}
			}

			// The effect is left as None once the drop has been handled.
			e.Effect = DragDropEffects.None;

			// Unhighlight
			SetFocusedSequenceNodes(null);
		}

		/// <summary>
		/// Sets focus to the max rate repository item, selects the
		/// contents and shows the editor.
		/// </summary>
		private void FocusMaxRatePopup()
		{
			// Selecting all of the editor's text lets the user type over the suggested rate at
			// once.
			foreach (BarEditItemLink link in itemEditMaxRate.Links)
			{
				link.ShowEditor();
				link.Focus();

				if (barManager1.ActiveEditor != null)
				{
					barManager1.ActiveEditor.SelectAll();
				}
			}
		}

		private void Panel1_DragOver(object sender, DragEventArgs e)
		{
			MiningResource resource = e.Data.GetMiningResourceData();

			if (resource != null)
			{
				var targets = GetResourceDropTarget(e);

				// Linking is allowed when at least one target does not yet hold an allocation of
				// this resource. Example: over H1, which already has it, and H2, which has not,
				// the effect is Link; with no targets it is None.
				if (targets.Where(h => !MiningResourceHelper.ResourceAllocationExists(CurrentSchedule, h, resource)).Any())
				{
					e.Effect = DragDropEffects.Link;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		#endregion Drag and Drop

		#region Save Visualisation (Picture) as File

		/// <summary>
		/// Static, so every canvas shares the last folder for the life of the process; until the
		/// first save, the scenario's working directory is used.
		/// </summary>
		private static string lastImageSaveDirectory = null;

		private void BarButtonSaveAsImage_ItemClick(object sender, ItemClickEventArgs e)
		{
			string saveDir;
			if (lastImageSaveDirectory == null)
			{
				saveDir = (string)CurrentScenario.WorkingDirectory;
			}
			else
			{
				// This is used to help us remember where the last save directory was
				saveDir = lastImageSaveDirectory;
			}

			// FilterIndex is 1-based; 2 selects the second filter entry, so JPEG is offered first.
			using (var saveDialog = new SaveFileDialog { InitialDirectory = saveDir, Filter = "(*.bmp)|*.bmp|(*.jpg)|*.jpg|(*.png)|*.png|(*.tiff)|*.tiff", FilterIndex = 2, RestoreDirectory = true })
			{
				if (saveDialog.ShowDialog() == DialogResult.OK)
				{
					// The image is rendered at twice its current size
					// to give a high-resolution picture.

					float resolutionFactor = 2f;
					string file = saveDialog.FileName;
					// This is used to help us remember where the last save directory was
					lastImageSaveDirectory = new FileInfo(file).DirectoryName;


					// JPEG is also the fallback for any FilterIndex outside 1 to 4.
					ImageFormat saveFormat = ImageFormat.Jpeg;
					switch (saveDialog.FilterIndex)
					{
						case 1:
							saveFormat = ImageFormat.Bmp;
							break;

						case 2:
							saveFormat = ImageFormat.Jpeg;
							break;

						case 3:
							saveFormat = ImageFormat.Png;
							break;

						case 4:
							saveFormat = ImageFormat.Tiff;
							break;
					}

					// With factor 2, an 800 by 600 view gives a 1600 by 1200 image.
					this.graphics3DEyeShotControl1.RenderToFile(resolutionFactor, file, saveFormat);
				}
			}
		}

		#endregion Save Visualisation (Picture) as File

		#region Display menu

		/// <summary>
		/// Builds the table that ties each display-menu item to a display option, an enabled test
		/// and how that option is read and written. The tests are lambdas, so each menu refresh
		/// reads the scenario's state at that moment.
		/// </summary>
		private void InitDisplayMenuItemInfo()
		{
			// Functions to determine whether the concept is visible in development
			Func<bool> funcVisLocations = () => CurrentScenario.Configuration.HasUnderground() && FilteredScheduleSetup != null && FilteredScheduleSetup.Locations.Any();
			Func<bool> funcVisHeadings = () => CurrentScenario.Configuration.HasUnderground() && FilteredScheduleSetup != null && FilteredScheduleSetup.Headings.Any();
			Func<bool> funcVisLines = () => CurrentScenario.ScheduleDefinition.HaulLines.Any();
			Func<bool> funcVisResultsLines = () => CurrentScenario.ScheduleDefinition.HaulageResultLines.Any();
			Func<bool> funcVisUnderground = () => CurrentScenario.Configuration.HasUnderground();
			Func<bool> funcVisPrecedence = () => funcVisLocations() || funcVisHeadings();
			Func<bool> funcVisObjects = () => true;
			// Parameter items are enabled when optional parameters are shown, or when headings are
			// present and any standard parameter is switched on.
			Func<bool> funcVisParameters = () => (CurrentDevelopment.DisplayOptions.DisplayedOptionalParameters.Any() ||
					(funcVisHeadings() && MineSched.Model.DisplayOptions.AllStandardParameters.Any(p => CurrentDevelopment.DisplayOptions[p]))
				);
			Func<bool> funcVisDTMs = () => CurrentDevelopment != null && CurrentDevelopment.DTMDefinitions.Any();

			// The two hide items use inverted accessors: checking the hide-parameters item sets
			// ParameterValues to false, and it shows as checked while that option is false.
			displayMenuInfo = new List<DisplayMenuItemInfo>
			{
				// Heading menu
				CreateInfo(barCheckItemHeadingNames, Model.DisplayOptions.Option.HeadingNames, funcVisHeadings),
				CreateInfo(barCheckItemDirection, Model.DisplayOptions.Option.Directions, funcVisHeadings),
				CreateInfo(barCheckItemWalls, Model.DisplayOptions.Option.WallOutlines, funcVisHeadings),
				CreateInfo(barCheckItemSolids, Model.DisplayOptions.Option.WallSolids, funcVisHeadings),
				CreateInfo(barCheckItemStartPoints, Model.DisplayOptions.Option.StartPoints, funcVisHeadings),
				CreateInfo(barCheckItemParameterChanges, Model.DisplayOptions.Option.ParameterChanges, funcVisHeadings),
				CreateInfo(barCheckItemTrackingDates, Model.DisplayOptions.Option.TrackingDates, funcVisHeadings),
				CreateInfo(barCheckItemConnections, Model.DisplayOptions.Option.Connections, funcVisHeadings),
				CreateInfo(barCheckItemPrecedences, Model.DisplayOptions.Option.Precedences, funcVisPrecedence),
				CreateInfo(barCheckItemHeadingResources, Model.DisplayOptions.Option.HeadingResources, funcVisHeadings),
				CreateInfo(barCheckItemHeadingRates, Model.DisplayOptions.Option.HeadingRates, funcVisHeadings),
				CreateInfo(barCheckItemHeadingPriorities, Model.DisplayOptions.Option.HeadingPriorities, funcVisHeadings),
				CreateInfo(barCheckItemRateChanges, Model.DisplayOptions.Option.RateChanges, funcVisHeadings),
				CreateInfo(barButtonItemDisplayParameters, Model.DisplayOptions.Option.ParameterValues, funcVisPrecedence),
				// Location menu
				CreateInfo(barCheckItemLocations, Model.DisplayOptions.Option.Locations, funcVisLocations),
				CreateInfo(barCheckItemLocationNames, Model.DisplayOptions.Option.LocationNames, funcVisLocations),
				CreateInfo(barCheckItemLocationResources, Model.DisplayOptions.Option.LocationResources, funcVisLocations),
				CreateInfo(barCheckItemLocationRates, Model.DisplayOptions.Option.LocationRates, funcVisLocations),
				CreateInfo(barCheckItemLocationPriorities, Model.DisplayOptions.Option.LocationPriorities, funcVisLocations),
				// Sequenced Objects
				CreateInfo(barCheckItemSequencedObjects, Model.DisplayOptions.Option.GraphicalSequenceObjects, funcVisObjects),
				CreateInfo(barCheckItemSequencedSeqNumbers, Model.DisplayOptions.Option.GraphicalSequenceNumbers, funcVisObjects),
				CreateInfo(barCheckItemSequencedStringNumbers, Model.DisplayOptions.Option.GraphicalSequenceStringNumbers, funcVisObjects),
				// Haulage
				CreateInfo(barCheckItemLineGeometry, Model.DisplayOptions.Option.HaulLines, funcVisLines),
				CreateInfo(barCheckItemLineNames, Model.DisplayOptions.Option.HaulLineNames, funcVisLines),
				CreateInfo(barCheckItemHaulageResults, Model.DisplayOptions.Option.HaulageResults, funcVisResultsLines),
				// layer menu
				CreateInfo(barCheckItemHeadings, Model.DisplayOptions.Option.LevelHeadings, funcVisUnderground),
				CreateInfo(barCheckItemHideParameters, Model.DisplayOptions.Option.ParameterValues, funcVisParameters, (o, b) => o[Model.DisplayOptions.Option.ParameterValues] = !b, o => !o[Model.DisplayOptions.Option.ParameterValues]),
				CreateInfo(barCheckItemHideDTMLayers, Model.DisplayOptions.Option.DTMTriangulation, funcVisDTMs, (o, b) => o[Model.DisplayOptions.Option.DTMTriangulation] = !b, o => !o[Model.DisplayOptions.Option.DTMTriangulation]),
			};
		}

		private DisplayMenuItemInfo CreateInfo(BarItem item, Model.DisplayOptions.Option option, Func<bool> enabledGetter)
		{
			// The default accessors read and write the option's own value without changing it.
			return CreateInfo(item, option, enabledGetter, (o, b) => o[option] = b, o => o[option]);
		}

		private DisplayMenuItemInfo CreateInfo(BarItem item, Model.DisplayOptions.Option option, Func<bool> enabledGetter, Action<MineSched.Model.DisplayOptions, bool> optionSetter, Func<MineSched.Model.DisplayOptions, bool> optionGetter)
		{
			var info = new DisplayMenuItemInfo { MenuItem = item, DisplayOption = option, EnabledGetter = enabledGetter, DisplayOptionSetter = optionSetter, DisplayOptionGetter = optionGetter };
			// Only check items get the CheckedChanged handler; button items get the Tag link but
			// handle their own clicks.
			if (item is BarCheckItem)
				(item as BarCheckItem).CheckedChanged += DisplayMenuItemInfo_CheckedChanged;
			item.Tag = info;
			return info;
		}

		#endregion Display menu

		/// <summary>
		/// Retain the gizmo selection after loading from file
		/// </summary>
		/// <returns></returns>
		internal IDisposable RetainSelection()
		{
			// Inside the block the selection is held at what it was when the first block opened,
			// and that selection is pushed to the view again when the block ends.
			return selectionUpdateBlock.UpdateBlock();
		}

		/// <summary>
		/// Retain the gizmo selection after loading from file
		/// </summary>
		/// <returns></returns>
		public IDisposable RetainedSelectionUpdater()
		{
			return selectionUpdateBlock.UpdateBlock();
		}

		/// <summary>
		/// Climbs up the parent chain until it finds a DevelopmentCanvas
		/// </summary>
		public static DevelopmentCanvas GetForGraphics3D(IGraphics3D viewport)
		{
			// The viewport must be a Control; the walk stops at the first DevelopmentCanvas and
			// returns null at the top of the chain.
			var p = (Control)viewport;
			DevelopmentCanvas result = p as DevelopmentCanvas;

			while (result == null && p != null)
			{
				p = p.Parent;
				result = p as DevelopmentCanvas;
			}

			return result;
		}

		#region ICanvasView implementation

		IGraphics3D ICanvasView.View
		{
			get { return View; }
		}

		Scenario ICanvasView.Scenario
		{
			get { return CurrentScenario; }
		}

		Workflow ICanvasView.Workflow
		{
			get { return Workflow; }
		}

		DevelopmentSetup ICanvasView.DevelopmentSetup
		{
			get { return this.CurrentDevelopment; }
		}

		FilteredScheduleSetup ICanvasView.FilteredScheduleSetup
		{
			get { return filteredScheduleSetup; }
		}

		ISelectionList ICanvasView.Selection
		{
			get { return selection; }
		}

		void ICanvasView.UpdateDisplayMenuItems()
		{
			UpdateDisplayMenuItems();
		}

		void ICanvasView.UpdateSelection()
		{
			UpdateSelection();
		}

		bool ICanvasView.IsSelected(IGraphicsEntity entity)
		{
			// Selection is checked on the entity's model data, not on the graphics entity.
			return IsSelected(entity.Data);
		}

		void ICanvasView.RepaintLaterWithAction(Action action)
		{
			RepaintLaterWithAction(action);
		}

		#endregion ICanvasView implementation

		private void PopupMenuDrawOptions_BeforePopup(object sender, CancelEventArgs e)
		{
            // Only a visible item gets a caption.
            if (barCheckItemSequencedStringNumbers.Visibility == BarItemVisibility.Always)
            {
                // The first sequenced object decides the caption; an empty list gives no object
                // and so the polygon caption.
                if (CurrentSchedule.SequencedObjects.FirstOrDefault() is SequencedSolid)
                {
                    barCheckItemSequencedStringNumbers.Caption = Localizer.Format(() => Resources.DisplayOptionsMenu_SequencedObjectNumber_Solid);
                }
                else
                {
                    barCheckItemSequencedStringNumbers.Caption = Localizer.Format(() => Resources.DisplayOptionsMenu_SequencedObjectNumber_Polygon);
                }
            }
		}

		#region Overlay Text Label

		private LabelControl overlayLabel;

		/// <summary>
		/// Created by code rather than by the designer, and added to Controls at once; its starting
		/// gradient is the canvas's top and bottom background colours.
		/// </summary>
		private void CreateOverlayLabel()
		{
			overlayLabel = new LabelControl();
            overlayLabel.Font = new System.Drawing.Font(SystemFonts.IconTitleFont.Name, 14);
            overlayLabel.Visible = false;
            overlayLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            overlayLabel.ForeColor = Color.FromArgb(30, 30, 30);
            overlayLabel.Appearance.BackColor = BackgroundColorTop;
            overlayLabel.Appearance.BackColor2 = BackgroundColorBottom;
            overlayLabel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			Controls.Add(overlayLabel);
			// If the new label's text already equals this value, the setter changes nothing and
			// the label stays hidden.
			OverlayLabelText = string.Empty;
		}

		/// <summary>
		/// Spans the width less 10 pixels on each side, with its top one third of the way down the
		/// free height. Example: height 600 and label height 30 give top (600 - 30) / 3 = 190.
		/// </summary>
		private void UpdateOverlayLabel()
		{
			if (overlayLabel == null)
				return;

			if (string.IsNullOrEmpty(OverlayLabelText))
			{
				overlayLabel.Visible = false;
			}
			else
			{
				overlayLabel.Visible = true;

				// Force the label to grow vertically to fit its text.
				overlayLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;

				overlayLabel.Left = 10;
				overlayLabel.Width = Width - 20;
				overlayLabel.Top = (Height - overlayLabel.Height) / 3;

				// The label's gradient samples the background between its top and bottom, 190/600
				// and 220/600 in the example above, so it blends with the viewport; the guard
				// avoids dividing by a zero height.
				if (Height > 0)
				{
					overlayLabel.Appearance.BackColor = GraphicsHelper.Mix(BackgroundColorTop, BackgroundColorBottom, overlayLabel.Top / (float)Height);
					overlayLabel.Appearance.BackColor2 = GraphicsHelper.Mix(BackgroundColorTop, BackgroundColorBottom, overlayLabel.Bottom / (float)Height);
				}

				// Raised above the graphics control and redrawn at once.
				overlayLabel.BringToFront();
				overlayLabel.Refresh();
			}
		}

		#endregion Overlay Text Label

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private MineSched.Graphics3DEyeshot.Graphics3DEyeshotControl graphics3DEyeShotControl1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
		private DevExpress.XtraBars.PopupMenu popupMenuDrawOptions;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHeadingNames;
		private DevExpress.XtraBars.BarCheckItem barCheckItemLocationNames;
		private DevExpress.XtraBars.BarCheckItem barCheckItemDirection;
		private DevExpress.XtraBars.BarCheckItem barCheckItemWalls;
		private DevExpress.XtraEditors.LabelControl labelControlToolFeedback;
		private DevExpress.Utils.ToolTipController toolTipControllerDevelopmentCanvas;
		private MineSched.WinForms.Animation.AnimationManager animationManager1;
		private DevExpress.XtraBars.BarCheckItem barCheckItemSolids;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDisplayParameters;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHideParameters;
		private DevExpress.XtraBars.BarCheckItem barCheckItemStartPoints;
		private DevExpress.XtraBars.BarCheckItem barCheckItemParameterChanges;
		private DevExpress.XtraBars.BarCheckItem barCheckItemTrackingDates;
		private DevExpress.XtraBars.BarCheckItem barCheckItemConnections;
		private DevExpress.XtraBars.BarCheckItem barCheckItemPrecedences;
		private DevExpress.XtraBars.BarButtonItem barButtonItemLayers;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHideDTMLayers;
		private DevExpress.XtraBars.PopupMenu popupMenuMaxRate;
		private DevExpress.XtraBars.BarEditItem itemEditMaxRate;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHeadingResources;
		private DevExpress.XtraBars.BarCheckItem barCheckItemLocationResources;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHeadingRates;
		private DevExpress.XtraBars.BarCheckItem barCheckItemLocationRates;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHeadingPriorities;
		private DevExpress.XtraBars.BarCheckItem barCheckItemLocationPriorities;
		private DevExpress.XtraBars.BarCheckItem barCheckItemRateChanges;
		private DevExpress.XtraBars.BarCheckItem barCheckItemLocations;
		private DevExpress.XtraBars.BarButtonItem buttSaveAsImage;
		private DevExpress.XtraBars.BarButtonItem barButtonSaveAsImage;
		private MineSched.UI.Visualisation.Canvas3DViewportControls canvas3DViewportControls1;
		private DevExpress.XtraBars.BarCheckItem barCheckItemSequencedObjects;
		private DevExpress.XtraBars.BarCheckItem barCheckItemSequencedSeqNumbers;
		private DevExpress.XtraBars.BarCheckItem barCheckItemSequencedStringNumbers;
		private DevExpress.XtraBars.BarCheckItem barCheckItemLineGeometry;
		private DevExpress.XtraBars.BarCheckItem barCheckItemLineNames;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHaulageResults;
		private DevExpress.XtraBars.BarCheckItem barCheckItemHeadings;

		/// <summary>
		/// Creates the graphics control, the bar manager with its menu items, both popup menus, the
		/// feedback label and the tooltip controller, and wires their handlers. The link order in
		/// popupMenuDrawOptions is the order in the display menu, and a link created with true
		/// starts a new group.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevelopmentCanvas));
			this.graphics3DEyeShotControl1 = new MineSched.Graphics3DEyeshot.Graphics3DEyeshotControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barCheckItemLineGeometry = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemLineNames = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemHaulageResults = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemHeadings = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemHeadingNames = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemLocationNames = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemDirection = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemWalls = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemSolids = new DevExpress.XtraBars.BarCheckItem();
			this.barButtonItemDisplayParameters = new DevExpress.XtraBars.BarButtonItem();
			this.barCheckItemHideParameters = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemStartPoints = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemParameterChanges = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemTrackingDates = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemConnections = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemPrecedences = new DevExpress.XtraBars.BarCheckItem();
			this.barButtonItemLayers = new DevExpress.XtraBars.BarButtonItem();
			this.barCheckItemHideDTMLayers = new DevExpress.XtraBars.BarCheckItem();
			this.itemEditMaxRate = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.barCheckItemHeadingResources = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemLocationResources = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemHeadingRates = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemLocationRates = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemHeadingPriorities = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemLocationPriorities = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemRateChanges = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemSequencedSeqNumbers = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemLocations = new DevExpress.XtraBars.BarCheckItem();
			this.buttSaveAsImage = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonSaveAsImage = new DevExpress.XtraBars.BarButtonItem();
			this.barCheckItemSequencedStringNumbers = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemSequencedObjects = new DevExpress.XtraBars.BarCheckItem();
			this.popupMenuDrawOptions = new DevExpress.XtraBars.PopupMenu(this.components);
			this.labelControlToolFeedback = new DevExpress.XtraEditors.LabelControl();
			this.toolTipControllerDevelopmentCanvas = new DevExpress.Utils.ToolTipController(this.components);
			this.animationManager1 = new MineSched.WinForms.Animation.AnimationManager();
			this.popupMenuMaxRate = new DevExpress.XtraBars.PopupMenu(this.components);
			this.canvas3DViewportControls1 = new MineSched.UI.Visualisation.Canvas3DViewportControls();
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDrawOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuMaxRate)).BeginInit();
			this.SuspendLayout();
			// 
			// graphics3DEyeShotControl1
			// 
			resources.ApplyResources(this.graphics3DEyeShotControl1, "graphics3DEyeShotControl1");
			this.graphics3DEyeShotControl1.Name = "graphics3DEyeShotControl1";
			this.graphics3DEyeShotControl1.OrthographicProjection = false;
			this.graphics3DEyeShotControl1.PerspectiveProjection = true;
			this.graphics3DEyeShotControl1.UseFastTransparency = false;
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.Controller = this.barAndDockingController1;
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barCheckItemLineGeometry,
			this.barCheckItemLineNames,
			this.barCheckItemHaulageResults,
			this.barCheckItemHeadings,
			this.barCheckItemHeadingNames,
			this.barCheckItemLocationNames,
			this.barCheckItemDirection,
			this.barCheckItemWalls,
			this.barCheckItemSolids,
			this.barButtonItemDisplayParameters,
			this.barCheckItemHideParameters,
			this.barCheckItemStartPoints,
			this.barCheckItemParameterChanges,
			this.barCheckItemTrackingDates,
			this.barCheckItemConnections,
			this.barCheckItemPrecedences,
			this.barButtonItemLayers,
			this.barCheckItemHideDTMLayers,
			this.itemEditMaxRate,
			this.barCheckItemHeadingResources,
			this.barCheckItemLocationResources,
			this.barCheckItemHeadingRates,
			this.barCheckItemLocationRates,
			this.barCheckItemHeadingPriorities,
			this.barCheckItemLocationPriorities,
			this.barCheckItemRateChanges,
			this.barCheckItemSequencedSeqNumbers,
			this.barCheckItemLocations,
			this.buttSaveAsImage,
			this.barButtonSaveAsImage,
			this.barCheckItemSequencedStringNumbers,
			this.barCheckItemSequencedObjects});
			this.barManager1.MaxItemId = 56;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemTextEdit1});
			this.barManager1.TransparentEditors = true;
			// 
			// barAndDockingController1
			// 
			this.barAndDockingController1.AppearancesBar.Dock.Image = global::MineSched.UI.Properties.Resources._3d_toolbar_background;
			this.barAndDockingController1.AppearancesBar.Dock.Options.UseImage = true;
			this.barAndDockingController1.AppearancesBar.MainMenuAppearance.Normal.Image = global::MineSched.UI.Properties.Resources._3d_toolbar_background;
			this.barAndDockingController1.AppearancesBar.MainMenuAppearance.Normal.Options.UseImage = true;
			this.barAndDockingController1.LookAndFeel.SkinName = "Office 2007 Blue";
			this.barAndDockingController1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.barAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.barAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
			this.barAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// barCheckItemLineGeometry
			// 
			resources.ApplyResources(this.barCheckItemLineGeometry, "barCheckItemLineGeometry");
			this.barCheckItemLineGeometry.CloseSubMenuOnClick = false;
			this.barCheckItemLineGeometry.Id = 50;
			this.barCheckItemLineGeometry.Name = "barCheckItemLineGeometry";
			// 
			// barCheckItemLineNames
			// 
			resources.ApplyResources(this.barCheckItemLineNames, "barCheckItemLineNames");
			this.barCheckItemLineNames.CloseSubMenuOnClick = false;
			this.barCheckItemLineNames.Id = 52;
			this.barCheckItemLineNames.Name = "barCheckItemLineNames";
			// 
			// barCheckItemHaulageResults
			// 
			resources.ApplyResources(this.barCheckItemHaulageResults, "barCheckItemHaulageResults");
			this.barCheckItemHaulageResults.CloseSubMenuOnClick = false;
			this.barCheckItemHaulageResults.Id = 53;
			this.barCheckItemHaulageResults.Name = "barCheckItemHaulageResults";
			// 
			// barCheckItemHeadings
			// 
			resources.ApplyResources(this.barCheckItemHeadings, "barCheckItemHeadings");
			this.barCheckItemHeadings.CloseSubMenuOnClick = false;
			this.barCheckItemHeadings.Id = 54;
			this.barCheckItemHeadings.Name = "barCheckItemHeadings";
			// 
			// barCheckItemHeadingNames
			// 
			resources.ApplyResources(this.barCheckItemHeadingNames, "barCheckItemHeadingNames");
			this.barCheckItemHeadingNames.CloseSubMenuOnClick = false;
			this.barCheckItemHeadingNames.Id = 14;
			this.barCheckItemHeadingNames.Name = "barCheckItemHeadingNames";
			// 
			// barCheckItemLocationNames
			// 
			resources.ApplyResources(this.barCheckItemLocationNames, "barCheckItemLocationNames");
			this.barCheckItemLocationNames.CloseSubMenuOnClick = false;
			this.barCheckItemLocationNames.Id = 45;
			this.barCheckItemLocationNames.Name = "barCheckItemLocationNames";
			// 
			// barCheckItemDirection
			// 
			resources.ApplyResources(this.barCheckItemDirection, "barCheckItemDirection");
			this.barCheckItemDirection.CloseSubMenuOnClick = false;
			this.barCheckItemDirection.Id = 15;
			this.barCheckItemDirection.Name = "barCheckItemDirection";
			// 
			// barCheckItemWalls
			// 
			this.barCheckItemWalls.AllowAllUp = true;
			resources.ApplyResources(this.barCheckItemWalls, "barCheckItemWalls");
			this.barCheckItemWalls.CloseSubMenuOnClick = false;
			this.barCheckItemWalls.Id = 16;
			this.barCheckItemWalls.Name = "barCheckItemWalls";
			// 
			// barCheckItemSolids
			// 
			this.barCheckItemSolids.AllowAllUp = true;
			resources.ApplyResources(this.barCheckItemSolids, "barCheckItemSolids");
			this.barCheckItemSolids.CloseSubMenuOnClick = false;
			this.barCheckItemSolids.Id = 18;
			this.barCheckItemSolids.Name = "barCheckItemSolids";
			// 
			// barButtonItemDisplayParameters
			// 
			resources.ApplyResources(this.barButtonItemDisplayParameters, "barButtonItemDisplayParameters");
			this.barButtonItemDisplayParameters.Id = 19;
			this.barButtonItemDisplayParameters.Name = "barButtonItemDisplayParameters";
			this.barButtonItemDisplayParameters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemDisplayParameters_ItemClick);
			// 
			// barCheckItemHideParameters
			// 
			resources.ApplyResources(this.barCheckItemHideParameters, "barCheckItemHideParameters");
			this.barCheckItemHideParameters.CloseSubMenuOnClick = false;
			this.barCheckItemHideParameters.Id = 20;
			this.barCheckItemHideParameters.Name = "barCheckItemHideParameters";
			// 
			// barCheckItemStartPoints
			// 
			resources.ApplyResources(this.barCheckItemStartPoints, "barCheckItemStartPoints");
			this.barCheckItemStartPoints.CloseSubMenuOnClick = false;
			this.barCheckItemStartPoints.Id = 21;
			this.barCheckItemStartPoints.Name = "barCheckItemStartPoints";
			// 
			// barCheckItemParameterChanges
			// 
			resources.ApplyResources(this.barCheckItemParameterChanges, "barCheckItemParameterChanges");
			this.barCheckItemParameterChanges.CloseSubMenuOnClick = false;
			this.barCheckItemParameterChanges.Id = 22;
			this.barCheckItemParameterChanges.Name = "barCheckItemParameterChanges";
			// 
			// barCheckItemTrackingDates
			// 
			resources.ApplyResources(this.barCheckItemTrackingDates, "barCheckItemTrackingDates");
			this.barCheckItemTrackingDates.CloseSubMenuOnClick = false;
			this.barCheckItemTrackingDates.Id = 23;
			this.barCheckItemTrackingDates.Name = "barCheckItemTrackingDates";
			// 
			// barCheckItemConnections
			// 
			resources.ApplyResources(this.barCheckItemConnections, "barCheckItemConnections");
			this.barCheckItemConnections.CloseSubMenuOnClick = false;
			this.barCheckItemConnections.Id = 25;
			this.barCheckItemConnections.Name = "barCheckItemConnections";
			// 
			// barCheckItemPrecedences
			// 
			resources.ApplyResources(this.barCheckItemPrecedences, "barCheckItemPrecedences");
			this.barCheckItemPrecedences.CloseSubMenuOnClick = false;
			this.barCheckItemPrecedences.Id = 26;
			this.barCheckItemPrecedences.Name = "barCheckItemPrecedences";
			// 
			// barButtonItemLayers
			// 
			resources.ApplyResources(this.barButtonItemLayers, "barButtonItemLayers");
			this.barButtonItemLayers.Id = 27;
			this.barButtonItemLayers.Name = "barButtonItemLayers";
			this.barButtonItemLayers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItemLayers_ItemClick);
			// 
			// barCheckItemHideDTMLayers
			// 
			resources.ApplyResources(this.barCheckItemHideDTMLayers, "barCheckItemHideDTMLayers");
			this.barCheckItemHideDTMLayers.CloseSubMenuOnClick = false;
			this.barCheckItemHideDTMLayers.Id = 29;
			this.barCheckItemHideDTMLayers.Name = "barCheckItemHideDTMLayers";
			// 
			// itemEditMaxRate
			// 
			resources.ApplyResources(this.itemEditMaxRate, "itemEditMaxRate");
			this.itemEditMaxRate.Edit = this.repositoryItemTextEdit1;
			this.itemEditMaxRate.Id = 1;
			this.itemEditMaxRate.Name = "itemEditMaxRate";
			this.itemEditMaxRate.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.ItemEditMaxRate_HiddenEditor);
			// 
			// repositoryItemTextEdit1
			// 
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Mask.EditMask = resources.GetString("repositoryItemTextEdit1.Mask.EditMask");
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			this.repositoryItemTextEdit1.ValidateOnEnterKey = true;
			// 
			// barCheckItemHeadingResources
			// 
			resources.ApplyResources(this.barCheckItemHeadingResources, "barCheckItemHeadingResources");
			this.barCheckItemHeadingResources.CloseSubMenuOnClick = false;
			this.barCheckItemHeadingResources.Id = 33;
			this.barCheckItemHeadingResources.Name = "barCheckItemHeadingResources";
			// 
			// barCheckItemLocationResources
			// 
			resources.ApplyResources(this.barCheckItemLocationResources, "barCheckItemLocationResources");
			this.barCheckItemLocationResources.CloseSubMenuOnClick = false;
			this.barCheckItemLocationResources.Id = 46;
			this.barCheckItemLocationResources.Name = "barCheckItemLocationResources";
			// 
			// barCheckItemHeadingRates
			// 
			resources.ApplyResources(this.barCheckItemHeadingRates, "barCheckItemHeadingRates");
			this.barCheckItemHeadingRates.CloseSubMenuOnClick = false;
			this.barCheckItemHeadingRates.Id = 34;
			this.barCheckItemHeadingRates.Name = "barCheckItemHeadingRates";
			// 
			// barCheckItemLocationRates
			// 
			resources.ApplyResources(this.barCheckItemLocationRates, "barCheckItemLocationRates");
			this.barCheckItemLocationRates.CloseSubMenuOnClick = false;
			this.barCheckItemLocationRates.Id = 47;
			this.barCheckItemLocationRates.Name = "barCheckItemLocationRates";
			// 
			// barCheckItemHeadingPriorities
			// 
			resources.ApplyResources(this.barCheckItemHeadingPriorities, "barCheckItemHeadingPriorities");
			this.barCheckItemHeadingPriorities.CloseSubMenuOnClick = false;
			this.barCheckItemHeadingPriorities.Id = 35;
			this.barCheckItemHeadingPriorities.Name = "barCheckItemHeadingPriorities";
			// 
			// barCheckItemLocationPriorities
			// 
			resources.ApplyResources(this.barCheckItemLocationPriorities, "barCheckItemLocationPriorities");
			this.barCheckItemLocationPriorities.CloseSubMenuOnClick = false;
			this.barCheckItemLocationPriorities.Id = 48;
			this.barCheckItemLocationPriorities.Name = "barCheckItemLocationPriorities";
			// 
			// barCheckItemRateChanges
			// 
			resources.ApplyResources(this.barCheckItemRateChanges, "barCheckItemRateChanges");
			this.barCheckItemRateChanges.CloseSubMenuOnClick = false;
			this.barCheckItemRateChanges.Id = 36;
			this.barCheckItemRateChanges.Name = "barCheckItemRateChanges";
			// 
			// barCheckItemSequencedSeqNumbers
			// 
			resources.ApplyResources(this.barCheckItemSequencedSeqNumbers, "barCheckItemSequencedSeqNumbers");
			this.barCheckItemSequencedSeqNumbers.CloseSubMenuOnClick = false;
			this.barCheckItemSequencedSeqNumbers.Id = 38;
			this.barCheckItemSequencedSeqNumbers.Name = "barCheckItemSequencedSeqNumbers";
			// 
			// barCheckItemLocations
			// 
			resources.ApplyResources(this.barCheckItemLocations, "barCheckItemLocations");
			this.barCheckItemLocations.CloseSubMenuOnClick = false;
			this.barCheckItemLocations.Id = 38;
			this.barCheckItemLocations.Name = "barCheckItemLocations";
			// 
			// buttSaveAsImage
			// 
			this.buttSaveAsImage.Glyph = global::MineSched.UI.Properties.Resources.save_16;
			this.buttSaveAsImage.Id = 38;
			this.buttSaveAsImage.Name = "buttSaveAsImage";
			// 
			// barButtonSaveAsImage
			// 
			resources.ApplyResources(this.barButtonSaveAsImage, "barButtonSaveAsImage");
			this.barButtonSaveAsImage.Id = 39;
			this.barButtonSaveAsImage.Name = "barButtonSaveAsImage";
			this.barButtonSaveAsImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonSaveAsImage_ItemClick);
			// 
			// barCheckItemSequencedStringNumbers
			// 
			resources.ApplyResources(this.barCheckItemSequencedStringNumbers, "barCheckItemSequencedStringNumbers");
			this.barCheckItemSequencedStringNumbers.CloseSubMenuOnClick = false;
			this.barCheckItemSequencedStringNumbers.Id = 44;
			this.barCheckItemSequencedStringNumbers.Name = "barCheckItemSequencedStringNumbers";
			// 
			// barCheckItemSequencedObjects
			// 
			resources.ApplyResources(this.barCheckItemSequencedObjects, "barCheckItemSequencedObjects");
			this.barCheckItemSequencedObjects.CloseSubMenuOnClick = false;
			this.barCheckItemSequencedObjects.Id = 49;
			this.barCheckItemSequencedObjects.Name = "barCheckItemSequencedObjects";
			// 
			// popupMenuDrawOptions
			// 
			this.popupMenuDrawOptions.AllowRibbonQATMenu = false;
			this.popupMenuDrawOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLineGeometry),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLineNames),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHaulageResults),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHeadings, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHeadingNames),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemDirection),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemWalls, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSolids),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemStartPoints, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemParameterChanges),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemTrackingDates),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemConnections, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemPrecedences),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDisplayParameters, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHideParameters),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHeadingResources, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHeadingRates),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHeadingPriorities),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemRateChanges),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLocations, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLocationNames),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLocationResources),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLocationRates),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemLocationPriorities),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSequencedSeqNumbers),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSequencedStringNumbers),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemSequencedObjects),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLayers, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemHideDTMLayers),
			new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSaveAsImage, true)});
			this.popupMenuDrawOptions.Manager = this.barManager1;
			this.popupMenuDrawOptions.Name = "popupMenuDrawOptions";
			this.popupMenuDrawOptions.BeforePopup += new System.ComponentModel.CancelEventHandler(this.PopupMenuDrawOptions_BeforePopup);
			// 
			// labelControlToolFeedback
			// 
			this.labelControlToolFeedback.AllowHtmlString = true;
			resources.ApplyResources(this.labelControlToolFeedback, "labelControlToolFeedback");
			this.labelControlToolFeedback.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelControlToolFeedback.Appearance.BackColor")));
			this.labelControlToolFeedback.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControlToolFeedback.Appearance.Font")));
			this.labelControlToolFeedback.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlToolFeedback.Appearance.ForeColor")));
			this.labelControlToolFeedback.Appearance.Image = global::MineSched.UI.Properties.Resources.canvas_feedback_background;
			this.labelControlToolFeedback.Appearance.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.labelControlToolFeedback.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControlToolFeedback.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.labelControlToolFeedback.Name = "labelControlToolFeedback";
			this.labelControlToolFeedback.SizeChanged += new System.EventHandler(this.LabelControlToolFeedback_SizeChanged);
			// 
			// toolTipControllerDevelopmentCanvas
			// 
			this.toolTipControllerDevelopmentCanvas.ShowShadow = false;
			this.toolTipControllerDevelopmentCanvas.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			this.toolTipControllerDevelopmentCanvas.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.ToolTipController1_BeforeShow);
			// 
			// popupMenuMaxRate
			// 
			this.popupMenuMaxRate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.itemEditMaxRate)});
			this.popupMenuMaxRate.Manager = this.barManager1;
			this.popupMenuMaxRate.MenuCaption = "Max Rate";
			this.popupMenuMaxRate.Name = "popupMenuMaxRate";
			this.popupMenuMaxRate.CloseUp += new System.EventHandler(this.PopupMenuMaxRate_CloseUp);
			// 
			// canvas3DViewportControls1
			// 
			resources.ApplyResources(this.canvas3DViewportControls1, "canvas3DViewportControls1");
			this.canvas3DViewportControls1.DisplayOptionsDropDown = this.popupMenuDrawOptions;
			this.canvas3DViewportControls1.Graphics3DControl = null;
			this.canvas3DViewportControls1.Name = "canvas3DViewportControls1";
			// 
			// DevelopmentCanvas
			// 
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.canvas3DViewportControls1);
			this.Controls.Add(this.labelControlToolFeedback);
			this.Controls.Add(this.graphics3DEyeShotControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "DevelopmentCanvas";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Panel1_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Panel1_DragEnter);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.Panel1_DragOver);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuDrawOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuMaxRate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Component Designer generated code
	}
}
