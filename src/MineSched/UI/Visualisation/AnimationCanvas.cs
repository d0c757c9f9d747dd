/*
 * Shows schedule results as a 3D scene that can be stepped or played through one period at a time.
 * Items arrive on an observable stream: per-period meshes, static surface meshes, scaling meshes,
 * settings and version notices. Each is turned into a graphics entity on the UI context and filed
 * into maps keyed by period number and by colour. Whenever the time slider's selected period
 * boundary changes, from dragging, arrow keys or the play timer, every map is walked again and
 * visibility or scale is set from each category's visibility mode. Colouring is applied
 * separately, by period or by location. The Display options popup edits those modes, and
 * SaveSettings and LoadSettings store them as XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraEditors;
using MineSched.Graphics3D;
using MineSched.Graphics3DEyeshot;
using MineSched.Maths;
using MineSched.Reflection;
using MineSched.Results3D;
using MineSched.Results3D.IO;
using MineSched.UI.ErrorHandling;
using MineSched.UI.Visualisation.Tools;
using MineSched.UI.Visualisation.Tooltips;
using MineSched.Util.Localization;
using MineSched.WinForms;
using MineSched.WinForms.Animation;
using MineSched.WinForms.TimeSlider;
using MineSched.Util;
using System.Xml.Linq;

namespace MineSched.UI.Visualisation
{
  [ToolboxItem(true)]
  public partial class AnimationCanvas : UserControl, IToolTipControlClient
  {
    // ReSharper disable once ArrangeTypeMemberModifiers
    Color[] periodColours = new[]
    {
      Color.Red, 
      Color.Orange, 
      Color.Yellow, 
      Color.YellowGreen, 
      Color.Green, 
      Color.LightBlue, 
      Color.Blue, 
      Color.Violet
    };
    /// <summary>
    /// Play and pause images are loaded once in the constructor, and UpdateButtons swaps between
    /// them.
    /// </summary>
    private readonly Image buttonPlayImage;
    private readonly Image buttonPauseImage;
    /// <summary>
    /// The first point of the first drawn mesh is kept here and passed to graphics3D.Datum. It is
    /// null until then, and Clear sets it back to null.
    /// </summary>
    private Vector3? datum;
    /// <summary>
    /// Set when a VersionMismatch item arrives. It is read and reset once loading completes, so the
    /// alert is shown at most once for each load.
    /// </summary>
    private bool requireShowUpdateAlert;
    private bool stockpilesVisible;
    private bool activitiesVisible;
    /// <summary>
    /// Backing field for Periods, which may be null. The Periods getter turns null into an empty
    /// array.
    /// </summary>
    private Period[] periods;
    /// <summary>
    /// Runs the property animations for scaling meshes. It stays disabled until CreationCompleted,
    /// so scales set during loading are applied at once.
    /// </summary>
    private readonly AnimationManager animationManager;

    #region Public Items
    /// <summary>
    /// Captured in the constructor. Observe marshals stream items onto it, so the control must be
    /// constructed on the UI thread.
    /// </summary>
    public SynchronizationContext UISyncContext { get; private set; }

    public AnimationCanvas()
    {
      // Must run first, because every designer field used below is created here.
      InitializeComponent();
      ShowProductionOptions = true;
      ShowDevelopmentOptions = true;
      animationManager = new AnimationManager();
      // Each animation step only queues a regen and repaint; the view is not redrawn on the spot.
      animationManager.AnimationHappened += delegate { graphics3D.RegenAndRepaintViewLater(); };
      canvas3DViewportControls.UpdatePosition();
      buttonPlayImage = Properties.Resources.animation_play_32;
      buttonPauseImage = Properties.Resources.animation_pause_32;
      UpdateButtons();
      graphics3D.OrbitTool.ShowOverlayIcon = false;
      timerPlay.Enabled = false;
      timeSlider.SelectedPeriodBoundaryChanged += TimeSliderSelectedDayChanged;
      canvas3DViewportControls.Graphics3DControl = graphics3D;
      canvas3DViewportControls.ShowZoomToSelectedButton = false;
      // Registered for both this control and the inner 3D surface, so tooltips also appear while
      // the mouse is over the rendered scene.
      toolTipController.AddClientControl(this, this);
      toolTipController.AddClientControl(ClientControl, this);
      timeSlider.NoPeriodsDefinedText = Localizer.Format(() => Properties.Resources.AnimationCanvasNoResults);
      timeSlider.SetDefaultCursor(Cursors.Hand);
      // SynchronizationContext.Current is null off the UI thread, and ObserveOn would then have no
      // context to post to.
      UISyncContext = SynchronizationContext.Current;
    }

    /// <summary>
    /// Assigning rebuilds the per-period maps and colour palette, and then the slider ticks. A null
    /// value behaves like an empty array.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Period[] Periods
    {
      get { return periods ?? new Period[0]; }
      set { periods = value; SetupPerPeriodStructures(); SetupTimeSlider(); }
    }

    /// <summary>
    /// Playback state exists only as whether the timer is enabled. No separate flag is kept.
    /// </summary>
    protected bool IsPlayingAnimation
    {
      get { return timerPlay.Enabled; }
    }

    [DefaultValue(true)]
    public bool ShowProductionOptions { get; set; }

    [DefaultValue(true)]
    public bool ShowDevelopmentOptions { get; set; }
    #endregion
    
    public event EventHandler LayersItemClicked;
    
    public event EventHandler<LocaliseMenuItemEventArgs> LocaliseMenuItem;
    
    /// <summary>
    /// Raises LocaliseMenuItem with a one-item request. If no handler is attached, or the handler
    /// leaves slot 0 null, the designer caption passed in is used.
    /// </summary>
    public string OnLocaliseMenuItem(AnimationCanvasMenuItem item, string defaultText)
    {
      var handler = LocaliseMenuItem;
      if (handler != null)
      {
        var args = new LocaliseMenuItemEventArgs(new[] { item });
        handler(this, args);
        return args.LocalisedItems[0] ?? defaultText;
      }
      return defaultText;
    }
    
    /// <summary>
    /// Captions are localised once, when the control loads. The designer captions serve as the
    /// fallback text.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      menuColourBy.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.ColourByMenu, menuColourBy.Caption);
      itemCheckColourByLocation.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.ColourByLocation, itemCheckColourByLocation.Caption);
      itemCheckColourByPeriod.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.ColourByPeriod, itemCheckColourByPeriod.Caption);
      menuDevelopment.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayDevelopmentMenu, menuDevelopment.Caption);
      itemCheckDevelopmentAdd.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayDevelopmentAsAdd, itemCheckDevelopmentAdd.Caption);
      itemCheckDevelopmentRemove.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayDevelopmentAsRemove, itemCheckDevelopmentRemove.Caption);
      itemCheckDevelopmentIndividual.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayDevelopmentAsIndividual, itemCheckDevelopmentIndividual.Caption);
      itemCheckDevelopmentNone.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayDevelopmentNone, itemCheckDevelopmentNone.Caption);
      menuProduction.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayProductionMenu, menuProduction.Caption);
      itemCheckProductionAdd.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayProductionAsAdd, itemCheckProductionAdd.Caption);
      itemCheckProductionRemove.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayProductionAsRemove, itemCheckProductionRemove.Caption);
      itemCheckProductionIndividual.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayProductionAsIndividual, itemCheckProductionIndividual.Caption);
      itemCheckProductionNone.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.DisplayProductionNone, itemCheckProductionNone.Caption);
      itemCheckActivitiesVisible.Caption =  OnLocaliseMenuItem(AnimationCanvasMenuItem.ShowActivities, itemCheckActivitiesVisible.Caption);
      itemCheckStockpilesVisible.Caption =  OnLocaliseMenuItem(AnimationCanvasMenuItem.ShowStockpiles, itemCheckStockpilesVisible.Caption);
      itemLayersDialog.Caption = OnLocaliseMenuItem(AnimationCanvasMenuItem.Layers, itemLayersDialog.Caption);
    }
    
    /// <summary>
    /// Space plays or pauses, Right and Left step one boundary, Up jumps to the start and Down to
    /// the end. Returning true consumes the key, so child controls such as the 3D view never
    /// receive it.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == Keys.Space)
      {
        ToggleAnimation();
        timeSlider.HidePeriodTooltip();
        return true;
      }
      if (keyData == Keys.Right)
      {
        MoveToNextPeriod();
        timeSlider.ShowTooltipFromKeyboard();
        return true;
      }
      if (keyData == Keys.Left)
      {
        MoveToPreviousPeriod();
        timeSlider.ShowTooltipFromKeyboard();
        return true;
      }
      if (keyData == Keys.Up)
      {
        MoveToStart();
        timeSlider.ShowTooltipFromKeyboard();
        return true;
      }
      if (keyData == Keys.Down)
      {
        MoveToEnd();
        timeSlider.ShowTooltipFromKeyboard();
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// canvas3DViewportControls can be null if a resize happens during InitializeComponent, before
    /// the field is assigned.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      if (canvas3DViewportControls != null)
      {
        canvas3DViewportControls.UpdatePosition();
      }
    }

    /// <summary>
    /// Runs when the stream completes, and also after an error. Everything is made visible first;
    /// UpdatePeriodVisibility then hides what the selected boundary excludes. The animation manager
    /// is enabled only after that, so the first scale values for stockpiles are set directly rather
    /// than animated.
    /// </summary>
    private void CreationCompleted()
    {
      allEntities.ForEach(ent => ent.Visible = true);
      ZoomToExtents();
      UpdatePeriodVisibility();
      UpdateColouring();
      animationManager.Enabled = true;
      ShowUpdateViewerAlertIfNeeded();
    }

    /// <summary>
    /// Turns each period into a slider definition that starts at its start date and lasts its
    /// length in whole seconds. The int cast drops any fraction of a second.
    /// </summary>
    private void SetupTimeSlider()
    {
      timeSlider.ShowSelectedPeriod = false;
      timeSlider.ShowSelectedPeriodDefinition = false;
      timeSlider.ShowSelectedPeriodBoundary = true;
      timeSlider.EnableRescheduleRangeSlider = false;
      timeSlider.EnableResultsRangeSlider = false;
      timeSlider.ShowDuration = false;
      timeSlider.TickWidth = 0f;
      timeSlider.DataSource = Periods.Select(p =>
        new TimePeriodDefinition(p.StartDate, new Duration(Duration.UnitType.Seconds, (int)(p.EndDate - p.StartDate).TotalSeconds), 1)
      ).ToArray();
    }

    /// <summary>
    /// Empties every period and colour map, clears the scene and resets the datum. It then makes
    /// sure the "periods" layer exists and rebuilds the period-0 and per-period keys, so the next
    /// load can index into them.
    /// </summary>
    public void Clear()
    {
      periodMiningEntities.Clear();
      periodFillingEntities.Clear();
      periodDevelopmentEntities.Clear();
      periodActivityEntities.Clear();
      locationEntitiesByColour.Clear();
      activityEntitiesByColour.Clear();
      allEntities.Clear();
      datum = null;
      graphics3D.ClearScene();
      if (!graphics3D.LayerManager.Layers.Contains("periods"))
      {
        graphics3D.LayerManager.AddLayer("periods");
      }
      SetupPerPeriodStructures();
      UpdateColouring();
    }

    /// <summary>
    /// Entity lists keyed by period number, one map per category. Key 0 always exists after
    /// SetupPerPeriodStructures, and so does a key for each current period.
    /// </summary>
    private readonly Dictionary<int, List<EntityAndOptions>> periodMiningEntities = new Dictionary<int, List<EntityAndOptions>>();
    private readonly Dictionary<int, List<EntityAndOptions>> periodFillingEntities = new Dictionary<int, List<EntityAndOptions>>();
    private readonly Dictionary<int, List<EntityAndOptions>> periodDevelopmentEntities = new Dictionary<int, List<EntityAndOptions>>();
    private readonly Dictionary<int, List<EntityAndOptions>> periodActivityEntities = new Dictionary<int, List<EntityAndOptions>>();
    private readonly List<IGraphicsEntity> allEntities = new List<IGraphicsEntity>();
    /// <summary>
    /// Entities grouped by their location colour as it arrived, not the colour drawn. This lets
    /// by-location colouring restore the original colour after by-period colouring has replaced it.
    /// </summary>
    private readonly Dictionary<Color, List<IGraphicsEntity>> locationEntitiesByColour = new Dictionary<Color, List<IGraphicsEntity>>();
    private readonly Dictionary<Color, List<IGraphicsEntity>> activityEntitiesByColour = new Dictionary<Color, List<IGraphicsEntity>>();
    private readonly List<IGraphicsEntity> dtmEntities = new List<IGraphicsEntity>();
    /// <summary>
    /// Starting visibility modes for each category. LoadSettings falls back to these same values
    /// when a saved visibility cannot be read.
    /// </summary>
    private VisibilityEnum miningVisibility = VisibilityEnum.NewPiecesAreRemoved;
    private VisibilityEnum fillingVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
    private VisibilityEnum developmentVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
    private VisibilityEnum activityVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod;
    private ColourMode locationColouring = ColourMode.ByPeriod;
    private ColourMode activityColouring = ColourMode.ByLocation;
    private readonly List<StaticMesh> staticMeshes = new List<StaticMesh>();
    /// <summary>
    /// Maps each stockpile-style mesh to its entity. The entity's Scale is driven by the per-period
    /// factors in GetScale.
    /// </summary>
    private readonly Dictionary<ScalingMesh, ITransformableGraphicsEntity> scalingMeshes = new Dictionary<ScalingMesh, ITransformableGraphicsEntity>();

    private void SetupPerPeriodStructures()
    {
      // At most 12 distinct colours; GetColourForPeriod wraps period numbers onto them with a
      // modulo.
      var numPeriods = Math.Min(GetPeriodCount(), 12);
      // periodColours belongs to this AnimationCanvas, so this palette reflects only its own
      // periods.
      periodColours = new Color[numPeriods];
      for (var i = 0; i < periodColours.Length; i++)
      {
        // Hues are spread evenly over 0 to 240 at full saturation and mid luminance. For example,
        // 4 periods give hues 0, 60, 120 and 180. With 12 colours, period 13 wraps to index 1 and
        // so shares period 1's colour.
        var hslColor = new HSLColor(240.0 * i / periodColours.Length, 240, 120);
        periodColours[i] = hslColor.ToRGB();
      }

      // Keys above the last current period number are removed. For example, keys 0 to 10 with a
      // last period numbered 6 lose keys 7 to 10. The highest mining key bounds the loop, and all
      // four maps are pruned together.
      var maxNumMiningEntitiesPeriod = periodMiningEntities.Count > 0 ? periodMiningEntities.Keys.Max() : 0;
      var maxNumPesults3DPeriod = (Periods.Length > 0 ? Periods.Last().Number : 0);
      for (var i = maxNumPesults3DPeriod + 1; i <= maxNumMiningEntitiesPeriod; i++)
      {
        periodMiningEntities.Remove(i); // There's probably a more elegant delete from index to end of collection way of doing this
        periodFillingEntities.Remove(i);
        periodDevelopmentEntities.Remove(i);
        periodActivityEntities.Remove(i);
      }

      // Period 0 gets fresh empty lists on every call, unlike other periods, which keep their
      // existing entities.
      periodMiningEntities[0] = new List<EntityAndOptions>();
      periodFillingEntities[0] = new List<EntityAndOptions>();
      periodDevelopmentEntities[0] = new List<EntityAndOptions>();
      periodActivityEntities[0] = new List<EntityAndOptions>();
      foreach (var period in Periods)
      {
        // Only the mining map is checked, which relies on all four maps always gaining and losing
        // keys together.
        if (!periodMiningEntities.ContainsKey(period.Number))
        {
          periodMiningEntities[period.Number] = new List<EntityAndOptions>();
          periodFillingEntities[period.Number] = new List<EntityAndOptions>();
          periodDevelopmentEntities[period.Number] = new List<EntityAndOptions>();
          periodActivityEntities[period.Number] = new List<EntityAndOptions>();
        }
      }
    }
    
    private void OnLayersItemClicked()
    {
      var handler = LayersItemClicked;
      if (handler != null)
      {
        handler(this, EventArgs.Empty);
      }
    }
    
    /// <summary>
    /// Puts a per-period mesh into its category's list for its period. item.PeriodNumber must
    /// already be a key, or the dictionary indexer throws. Null, empty or failed-check meshes are
    /// skipped, and so is any type not matched below, which leaves periodEntities null.
    /// </summary>
    private void CreateEntitiesForMesh(MeshForPeriod item)
    {
      var drawMesh = false;
      var mesh = item.Mesh;
      List<EntityAndOptions> periodEntities = null;
      if (mesh != null && mesh.Triangles.Count > 0 && mesh.CheckMesh())
      {
        if (item.Type == AnimationTypeEnum.Filling)
        {
          periodEntities = periodFillingEntities[item.PeriodNumber];
        }
        else if (item.Type == AnimationTypeEnum.Development)
        {
          periodEntities = periodDevelopmentEntities[item.PeriodNumber];
        }
        else if (item.Type == AnimationTypeEnum.Activity)
        {
          periodEntities = periodActivityEntities[item.PeriodNumber];
        }
        else if (item.Type == AnimationTypeEnum.Mining)
        {
          periodEntities = periodMiningEntities[item.PeriodNumber];
        }
        drawMesh = periodEntities != null;
      }
      if (drawMesh)
      {
        SetDatumIfNeeded(mesh.Points[0]);
        // In by-period mode the period colour keeps the location colour's alpha. For example, a
        // half-transparent location colour stays half-transparent whatever its period.
        var colorToUse = locationColouring == ColourMode.ByLocation ? item.LocationColour :
          Color.FromArgb(item.LocationColour.A, GetColourForPeriod(item.PeriodNumber));
        // Activity meshes are grouped apart from other meshes, so activity colouring can differ
        // from location colouring.
        var entityMap = item.Type == AnimationTypeEnum.Activity ? activityEntitiesByColour : locationEntitiesByColour; 
        if (!entityMap.ContainsKey(item.LocationColour))
        {
          entityMap[item.LocationColour] = new List<IGraphicsEntity>();
        }
        var entity = graphics3D.CreateMeshEntity(mesh, colorToUse);
        entity.Data = item.Tag;
        // The alpha is stored so that later recolouring by period keeps each entity's
        // transparency.
        periodEntities.Add(new EntityAndOptions(entity, colorToUse.A, item.Visibility));
        allEntities.Add(entity);
        entityMap[item.LocationColour].Add(entity);
      }
    }
     
    /// <summary>
    /// Skips meshes without points. Otherwise it creates a movable entity at the mesh's location,
    /// starting at scale 1. Adding the same ScalingMesh again replaces its map entry.
    /// </summary>
    private void DrawScalingMesh(ScalingMesh scalingMesh)
    {
      var mesh = scalingMesh.Mesh;
      if (mesh == null || mesh.Points.Count == 0)
      {
        return;
      }    
      SetDatumIfNeeded(scalingMesh.Location);
      var entity = graphics3D.CreateTransformableMeshEntity(mesh, scalingMesh.Color);
      entity.AutoVisibility = true;
      entity.Scale = 1.0;
      entity.Translate = scalingMesh.Location;
      entity.Data = scalingMesh.Tag;
      scalingMeshes[scalingMesh] = entity;
    }

    /// <summary>
    /// Removes every previously drawn static entity and redraws the whole staticMeshes list. This
    /// makes each call a full rebuild rather than an append.
    /// </summary>
    private void DrawDTMLayersNow()
    {
      ClearDTMLayersNow();
      foreach (var staticMesh in StaticMeshes)
      {
        var mesh = staticMesh.Mesh;
        if (mesh == null || mesh.Points.Count <= 0)
        { 
          continue; 
        }
        SetDatumIfNeeded(mesh.Points[0]);
        // A single colour is used when both colours match, and the two-colour appearance only when
        // they differ.
        var options = staticMesh.Color == staticMesh.Color2 ? new MeshAppearanceOptions(staticMesh.Color) :
          new MeshAppearanceOptions(staticMesh.Color, staticMesh.Color2);
        var entity = graphics3D.CreateMeshEntity(mesh, options);
        dtmEntities.Add(entity);
      }
    }

    /// <summary>
    /// Returns a copy, so callers can enumerate it while the list is being changed.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IEnumerable<StaticMesh> StaticMeshes { get { return staticMeshes.ToArray(); } }

    /// <summary>
    /// Only the list changes. Entities already drawn stay in the scene until DrawDTMLayersNow or
    /// ReplaceStaticMeshes runs.
    /// </summary>
    public void RemoveStaticMeshes(IEnumerable<StaticMesh> meshesToRemove)
    {
      var set = new HashSet<StaticMesh>(meshesToRemove);
      staticMeshes.RemoveAll(set.Contains);
    }

    public Control ClientControl
    {
      get { return graphics3D.ClientControl; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string NoPeriodsDefinedText
    {
      get
      {
        return timeSlider.NoPeriodsDefinedText;
      }
      set
      {
        timeSlider.NoPeriodsDefinedText = value;
      }
    }

    public bool IsViewLoaded
    {
      get { return graphics3D.IsViewLoaded; }
    }

    public IGraphics3D Graphics3D { get { return graphics3D; } }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Tool3D DoubleClickTool
    {
      get { return graphics3D.DoubleClickTool; }
      set { graphics3D.DoubleClickTool = value; }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IZoomToPointToolFactory ZoomToPointFactory
    {
      get { return canvas3DViewportControls.ZoomToPointFactory; }
      set { canvas3DViewportControls.ZoomToPointFactory = value; }
    }

    /// <summary>
    /// Removes the static entities from the scene before forgetting them.
    /// </summary>
    private void ClearDTMLayersNow()
    {
      graphics3D.Remove(dtmEntities);
      dtmEntities.Clear();
    }

    /// <summary>
    /// The first point seen becomes the scene datum; later calls change nothing until Clear resets
    /// it.
    /// </summary>
    private void SetDatumIfNeeded(Vector3 centre)
    {
      if (datum == null)
      {
        datum = centre;
        graphics3D.Datum = centre;    
      }
    }

    /// <summary>
    /// Wraps on the palette length. For example, with 8 colours, period 9 gets the colour at index
    /// 1.
    /// </summary>
    private Color GetColourForPeriod(int number)
    {
      return periodColours[number%periodColours.Length];      
    }

    /// <summary>
    /// Returns early with no periods, since the palette is then empty. Location entities either get
    /// back their original key colour, or all four period maps are recoloured by period. Activities
    /// are handled after that, so their own mode overrides the per-period colour just applied to
    /// them.
    /// </summary>
    private void UpdateColouring()
    {
      if (Periods.Length == 0)
      {
        return;
      }
      var updateScenes = false;
      if (locationColouring == ColourMode.ByLocation)
      {
        foreach (var pair in locationEntitiesByColour)
        {
          foreach (var ent in pair.Value)
          {
            ent.Color = pair.Key;
          }
        }
      }
      else
      {
        updateScenes = true;
        foreach (var pair in periodMiningEntities)
        {
          SetEntityColoursForPeriod(pair);
        }
        foreach (var pair in periodFillingEntities)
        {
          SetEntityColoursForPeriod(pair);
        }
        foreach (var pair in periodDevelopmentEntities)
        {
          SetEntityColoursForPeriod(pair);
        }
        foreach (var pair in periodActivityEntities)
        {
          SetEntityColoursForPeriod(pair);
        }
      }
      // Slider tabs take the period colours only when some by-period colouring was applied.
      // Otherwise they get alpha 0 and show no colour.
      if (activityColouring == ColourMode.ByLocation)
      {
        foreach (var pair in activityEntitiesByColour)
        {
          foreach (var ent in pair.Value)
          {
            ent.Color = pair.Key;
          }
        }
      }
      else
      {
        updateScenes = true;
        foreach (var pair in periodActivityEntities)
        {
          SetEntityColoursForPeriod(pair);
        }
      }
      if (updateScenes)
      {
        foreach (var period in Periods)
        {
          // Tab indexes are zero-based, while period numbers start at 1. For example, period 1
          // colours tab 0.
          timeSlider.SetPeriodTabColor(period.Number - 1, GetColourForPeriod(period.Number));
        }
      }
      else
      {
        foreach (var period in Periods)
        {
          timeSlider.SetPeriodTabColor(period.Number - 1, Color.FromArgb(0, GetColourForPeriod(period.Number)));
        }
      }
    }

    private void SetEntityColoursForPeriod(KeyValuePair<int, List<EntityAndOptions>> pair)
    {
      foreach (var ent in pair.Value)
      {
        ent.Entity.Color = Color.FromArgb(ent.Alpha, GetColourForPeriod(pair.Key));
      }
    }

    /// <summary>
    /// A null boundary is treated as 0, the start before period 1. The call comes before "||
    /// updated" on each line, so short-circuiting never skips a map. The view is repainted only if
    /// some entity actually changed.
    /// </summary>
    private void UpdatePeriodVisibility()
    {
      if (Periods.Length == 0)
      {
        return;
      }
      var period = (timeSlider.SelectedPeriodBoundary ?? 0);
      var updated = false;
      updated = UpdatePeriodVisibility(periodMiningEntities, miningVisibility, period) || updated;
      updated = UpdatePeriodVisibility(periodFillingEntities, fillingVisibility, period) || updated;      
      updated = UpdatePeriodVisibility(periodDevelopmentEntities, developmentVisibility, period) || updated;
      updated = UpdatePeriodVisibility(scalingMeshes, period, stockpilesVisible) || updated;
      // Turning activities off forces mode None, which hides every activity entity whatever its
      // own Display value.
      updated = UpdatePeriodVisibility(periodActivityEntities, activitiesVisible ? activityVisibility : VisibilityEnum.None, period) || updated;
      if (updated)
      {
        graphics3D.UpdateCameraAndRepaintViewLater();
        graphics3D.RepaintViewNow();
      }
    }

    /// <summary>
    /// Hidden stockpiles go to scale 0. Once animation is enabled, Replace cancels any pending
    /// animation for the same mesh and animates toward the new scale. That path reports no update,
    /// because the animation manager repaints through AnimationHappened.
    /// </summary>
    private bool UpdatePeriodVisibility(Dictionary<ScalingMesh, ITransformableGraphicsEntity> entities, int selectedPeriod, bool stockpilesVisible)
    {
      var updated = false;
      foreach (var pair in entities)
      {
        var scale = stockpilesVisible ? GetScale(pair.Key, selectedPeriod) : 0.0;
        if (animationManager.Enabled)
        {
          animationManager.Replace(pair.Key, "scale", new FloatPropertyAnimator(400, pair.Value, "Scale", (float)scale));          
        }
        else if (scale != pair.Value.Scale)
        {
          pair.Value.Scale = scale;
          updated = true;
        }    
      }
      return updated;
    }

    /// <summary>
    /// Writes Visible only when it differs, so the result reports a real change and needless
    /// repaints are avoided.
    /// </summary>
    private bool SetEntityVisiblity(IEnumerable<EntityAndOptions> entities, Func<EntityAndOptions, bool> shouldBeVisible)
    {
      var updated = false;
      foreach (var ent in entities)
      {
        var visible = shouldBeVisible(ent);
        if (ent.Entity.Visible != visible)
        {
          ent.Entity.Visible = visible;
          updated = true;
        }
      }
      return updated;
    }

    /// <summary>
    /// Uses the last factor listed for exactly this period, or 1.0 if there is none. For example,
    /// factors (1, 0.5), (3, 0.8) and (3, 0.9) give 0.9 for period 3 and 1.0 for period 2.
    /// </summary>
    private double GetScale(ScalingMesh key, int selectedPeriod)
    {
      var pairing = key.ScaleFactors.LastOrDefault(pair => pair.Item1 == selectedPeriod);
      return pairing == null ? 1.0 : pairing.Item2;
    }

    private bool UpdatePeriodVisibility(Dictionary<int, List<EntityAndOptions>> periodAndEntities, VisibilityEnum visibilityType, int selectedPeriod)
    {
      var updated = false;
      foreach (var pair in periodAndEntities)
      {
        var entityPeriod = pair.Key;
        var entities = pair.Value;
        updated = SetEntityVisiblity(entities, ent =>
          ShouldItemBeVisible(selectedPeriod, entityPeriod, GetEntityVisibility(visibilityType, ent))) || updated;          
      }
      return updated;
    }

    /// <summary>
    /// Category None overrides everything. Otherwise an entity's own Display value wins over the
    /// category mode.
    /// </summary>
    private static VisibilityEnum GetEntityVisibility(VisibilityEnum visibilityType, EntityAndOptions ent)
    {
      return visibilityType == VisibilityEnum.None ? VisibilityEnum.None : ent.Display ?? visibilityType;
    }

    /// <summary>
    /// Selected period 0 is the start, before period 1. With period 3 selected,
    /// NewPiecesAreAdded shows periods 0 to 3. VisibleAtStartWithNewPiecesAdded shows 0 to 3, or everything at the
    /// start. VisibleAtStartWithNewPiecesOnSinglePeriod shows only period 3, or everything at the start. NewPiecesAreRemoved shows
    /// 4 onward. Under NewPiecesAreRemoved, period-0 entities are never shown.
    /// </summary>
    private static bool ShouldItemBeVisible(int selectedPeriod, int entityPeriod, VisibilityEnum visibilityType)
    {
      switch (visibilityType)
      {
        case VisibilityEnum.None:
          return false;
        case VisibilityEnum.NewPiecesAreAdded:
          return entityPeriod <= selectedPeriod;
        case VisibilityEnum.VisibleAtStartWithNewPiecesAdded:
          return !(selectedPeriod >= 1 && entityPeriod > selectedPeriod);
        case VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod:
          return !(selectedPeriod >= 1 && entityPeriod != selectedPeriod);
        // Every value not listed above lands here, not only NewPiecesAreRemoved.
        default: // assume NewPiecesAreRemoved
          return entityPeriod > selectedPeriod;
      }
    }

    /// <summary>
    /// Does nothing if already playing or if there are no periods, but always refreshes the button
    /// image. The slider first snaps to the end of the current boundary.
    /// </summary>
    private void StartAnimation()
    {
      if (!IsPlayingAnimation && GetPeriodCount() > 0)
      {
        timeSlider.SelectedDay = GetDateForEndOfPeriod(timeSlider.SelectedPeriodBoundary ?? 0);
        // The full run is spread over 15 seconds, with each step capped at 700 ms. For example, 10
        // periods give 1500 ms, capped to 700, while 30 periods give 500 ms.
        var duration = TimeSpan.FromSeconds(15.0 / GetPeriodCount());
        timerPlay.Interval = Math.Min((int)duration.TotalMilliseconds, 700);
        timerPlay.Enabled = true;
      }
      UpdateButtons();
    }

    private int GetPeriodCount()
    {
      return Periods.Length;
    }

    /// <summary>
    /// Boundary n is the end of period n, stored at index n-1. Any number out of range returns the
    /// first period's start. For example, with 5 periods, stepping to 6 wraps to the start, which
    /// makes playback loop. Periods must not be empty.
    /// </summary>
    private DateTime? GetDateForEndOfPeriod(int periodNumber)
    {
      var periods = Periods;
      if (periodNumber <= 0 || periodNumber - 1 >= periods.Length)
      {
        return periods[0].StartDate;
      }
      return periods[periodNumber - 1].EndDate;
    }

    /// <summary>
    /// Used for stepping back. From boundary 3 this returns the start of period 3. An out-of-range
    /// number, such as boundary 0, wraps to the last period's end. Periods must not be empty.
    /// </summary>
    private DateTime? GetDateForStartOfPeriod(int periodNumber)
    {
      var periods = Periods;
      if (periodNumber <= 0 || periodNumber - 1 >= periods.Length)
      {
        return periods[periods.Length - 1].EndDate;
      }
      return periods[periodNumber - 1].StartDate;
    }

    public void StopAnimation()
    {
      timerPlay.Enabled = false;
      UpdateButtons();
    }

    private void UpdateButtons()
    {
      butPlay.Image = IsPlayingAnimation ? buttonPauseImage : buttonPlayImage;
    }

    private void TimeSliderSelectedDayChanged(object sender, EventArgs e)
    {
      if (Periods.Length == 0)
      {
        return; // silly thing gets selected day changed properties when it is not really
      }
      UpdatePeriodVisibility();
    }

    private void ItemLayersDialogItemClick(object sender, ItemClickEventArgs e)
    {
      OnLayersItemClicked();
    }

    private void ButPlayClick(object sender, EventArgs e)
    {
      ToggleAnimation();
    }

    private void ToggleAnimation()
    {
      if (IsPlayingAnimation)
      {
        StopAnimation();
      }
      else
      {
        StartAnimation();
      }
    }

    /// <summary>
    /// The timer keeps running while the control is hidden or the slider is being dragged; it just
    /// does not advance.
    /// </summary>
    private void TimerPlayTick(object sender, EventArgs e)
    {
      UpdateButtons();
      if (IsPlayingAnimation && this.Visible && !timeSlider.MouseDragging)
      {
        MoveToNextPeriod();
      }
    }

    /// <summary>
    /// Each of these returns at once with no periods, because the date helpers index into the
    /// periods array.
    /// </summary>
    private void MoveToNextPeriod()
    {
      if (GetPeriodCount() == 0) return;
      timeSlider.SelectedDateTime = GetDateForEndOfPeriod((timeSlider.SelectedPeriodBoundary ?? 0) + 1);
    }

    private void MoveToPreviousPeriod()
    {
      if (GetPeriodCount() == 0) return;
      timeSlider.SelectedDateTime = GetDateForStartOfPeriod(timeSlider.SelectedPeriodBoundary ?? 0);
    }

    private void MoveToStart()
    {
      if (GetPeriodCount() == 0) return;
      timeSlider.SelectedDateTime = GetDateForStartOfPeriod(1);
    }

    private void MoveToEnd()
    {
      if (GetPeriodCount() == 0) return;
      timeSlider.SelectedDateTime = GetDateForEndOfPeriod(GetPeriodCount());
    }
    
    /// <summary>
    /// The error is reported and then loading is finished as normal, so entities received before
    /// the failure are still shown.
    /// </summary>
    private void OnError(Exception ex)
    {
      using (var builder = new ErrorLogBuilder(null, ex))
      {
        ErrorHandler.HandleException(builder, ex);
      }
      CreationCompleted();
    }

    public void Observe(IObservable<AnimationObject> source)
    {
      // Items are handled on the context captured in the constructor, so the control must be
      // created on the UI thread. CreationCompleted runs on completion, and after an error once
      // the error is reported, so what was loaded is still shown.
      source.ObserveOn(UISyncContext).Subscribe(LoadFromAnimationObject, OnError, CreationCompleted);
    }

    /// <summary>
    /// A version notice only sets the alert flag, and settings are applied without a recolour. For
    /// each StaticMesh a full static redraw is queued. Every other item also queues a recolour at
    /// lower priority.
    /// </summary>
    private void LoadFromAnimationObject(AnimationObject obj)
    {
      if (obj is VersionMismatch)
      {
        requireShowUpdateAlert = true;
        return;
      }
      if (obj is SettingsObject)
      {
        LoadSettings(((SettingsObject)obj).SettingsXML);
        return;
      }
      if (obj is MeshForPeriod)
      {
        CreateEntitiesForMesh((MeshForPeriod)obj);
      }
      else if (obj is StaticMesh)
      {
        staticMeshes.Add((StaticMesh)obj);
        // Each StaticMesh queues a full redraw of every static mesh, since DrawDTMLayersNow
        // rebuilds the whole list.
        graphics3D.RepaintLaterWithAction(ActionPriority.Low + 1, DrawDTMLayersNow);
      }
      else if (obj is ScalingMesh)
      {
        DrawScalingMesh((ScalingMesh)obj);
      }
      graphics3D.RepaintLaterWithAction(ActionPriority.Lower, UpdateColouring);
    }

    private enum ColourMode { ByPeriod, ByLocation }

    /// <summary>
    /// Recolouring is queued on the render side and does not run at once.
    /// </summary>
    private void itemCheckColourByLocation_ItemClick(object sender, ItemClickEventArgs e)
    {
      locationColouring = ColourMode.ByLocation;
      graphics3D.RepaintLaterWithAction(ActionPriority.Low + 1, UpdateColouring);
    }
    
    private void itemCheckColourByPeriod_ItemClick(object sender, ItemClickEventArgs e)
    {
      locationColouring = ColourMode.ByPeriod;
      graphics3D.RepaintLaterWithAction(ActionPriority.Low + 1, UpdateColouring);
    }

    /// <summary>
    /// Check marks and item visibility are rebuilt from the current state every time the popup
    /// opens. The Layers item appears only when something listens to LayersItemClicked.
    /// </summary>
    private void popupDisplayOptions_BeforePopup(object sender, CancelEventArgs e)
    {
      itemCheckColourByPeriod.Checked = locationColouring == ColourMode.ByPeriod;
      itemCheckColourByLocation.Checked = locationColouring == ColourMode.ByLocation;
      menuDevelopment.Visibility = ShowDevelopmentOptions ? BarItemVisibility.Always : BarItemVisibility.Never;
      menuProduction.Visibility = ShowProductionOptions ? BarItemVisibility.Always : BarItemVisibility.Never;
      itemCheckDevelopmentIndividual.Checked = developmentVisibility == VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod;
      itemCheckDevelopmentAdd.Checked = developmentVisibility == VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      itemCheckDevelopmentRemove.Checked = developmentVisibility == VisibilityEnum.NewPiecesAreRemoved;
      itemCheckDevelopmentNone.Checked = developmentVisibility == VisibilityEnum.None;
      itemCheckProductionIndividual.Checked = miningVisibility == VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod;
      itemCheckProductionAdd.Checked = miningVisibility == VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      itemCheckProductionRemove.Checked = miningVisibility == VisibilityEnum.NewPiecesAreRemoved;
      itemCheckProductionNone.Checked = miningVisibility == VisibilityEnum.None;
      itemCheckActivitiesVisible.Checked = activitiesVisible;
      itemCheckStockpilesVisible.Checked = stockpilesVisible;
      itemLayersDialog.Visibility = LayersItemClicked != null ? BarItemVisibility.Always : BarItemVisibility.Never;
    }

    public void ZoomToExtents()
    {
      // Queued, so zooming happens after pending entity creation has been processed.
      graphics3D.RepaintLaterWithAction(ActionPriority.Low + 1, graphics3D.ZoomToExtents); 
    }

    public void ChangeTimeToStart()
    {
      if (Periods.Length > 0)
      {
        timeSlider.SelectedDay = Periods[0].StartDate;
      }
    }

    //--- Tooltip ---//

    public ToolTipControlInfo GetObjectInfo(Point point)
    {
      // No tooltip while a mouse button is held, so orbiting or panning the view is not
      // interrupted.
      if (Control.MouseButtons != MouseButtons.None)
      {
        return null;
      }
      
      // The "delayed" text is a placeholder. If the object implements IDelayedTooltip,
      // ToolTipControllerBeforeShow lets it fill in the real content just before display.
      var info = new ToolTipControlInfo();
      info.Text = "delayed";
      info.Object = new AnimationCanvasToolTip(graphics3D, point);
      info.SuperTip = new SuperToolTip();
      info.SuperTip.Items.Add(new ToolTipTitleItem { Text = "delayed" });
      return info;
    }

    public bool ShowToolTips
    {
      get { return true; }
    }

    private void ToolTipControllerBeforeShow(object sender, ToolTipControllerShowEventArgs e)
    {
      if (e.SelectedObject is IDelayedTooltip)
      {
        var tooltip = (IDelayedTooltip)e.SelectedObject;
        tooltip.Process(e);
      }
    }

    /// <summary>
    /// The input is copied with ToArray before the list is cleared. A lazy query over the current
    /// static meshes would otherwise see an empty list.
    /// </summary>
    public void ReplaceStaticMeshes(IEnumerable<StaticMesh> meshes)
    {
      ClearDTMLayersNow();
      staticMeshes.Clear();
      staticMeshes.AddRange(meshes.ToArray());
      DrawDTMLayersNow();
      graphics3D.RepaintViewLater();
    }

    /// <summary>
    /// Each display option sets one mode and reapplies visibility at the current boundary straight
    /// away.
    /// </summary>
    private void itemCheckDevelopmentAdd_ItemClick(object sender, ItemClickEventArgs e)
    {
      developmentVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      UpdatePeriodVisibility();
    }

    private void itemCheckDevelopmentIndividual_ItemClick(object sender, ItemClickEventArgs e)
    {
      developmentVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod;
      UpdatePeriodVisibility();
    }

    private void itemCheckDevelopmentNone_ItemClick(object sender, ItemClickEventArgs e)
    {
      developmentVisibility = VisibilityEnum.None;
      UpdatePeriodVisibility();
    }

    private void itemCheckDevelopmentRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      developmentVisibility = VisibilityEnum.NewPiecesAreRemoved;
      UpdatePeriodVisibility();
    }

    private void itemCheckProductionAdd_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Production options also set filling. Add and None apply to both, while Individual and
      // Remove keep filling as VisibleAtStartWithNewPiecesAdded.
      miningVisibility = fillingVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      UpdatePeriodVisibility();
    }

    private void itemCheckProductionIndividual_ItemClick(object sender, ItemClickEventArgs e)
    {
      miningVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesOnSinglePeriod;
      fillingVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      UpdatePeriodVisibility();
    }

    private void itemCheckProductionNone_ItemClick(object sender, ItemClickEventArgs e)
    {
      miningVisibility = fillingVisibility = VisibilityEnum.None;
      UpdatePeriodVisibility();
    }

    private void itemCheckProductionRemove_ItemClick(object sender, ItemClickEventArgs e)
    {
      miningVisibility = VisibilityEnum.NewPiecesAreRemoved;
      fillingVisibility = VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      UpdatePeriodVisibility();
    }

    /// <summary>
    /// Toggles the stored flag, while the check mark is refreshed in BeforePopup. The stockpiles
    /// themselves scale to 0 rather than being hidden.
    /// </summary>
    private void itemCheckStockpilesVisible_ItemClick(object sender, ItemClickEventArgs e)
    {
      stockpilesVisible = !stockpilesVisible;
      UpdatePeriodVisibility();
    }
    
    private void itemCheckActivitiesVisible_ItemClick(object sender, ItemClickEventArgs e)
    {
      activitiesVisible = !activitiesVisible;
      UpdatePeriodVisibility();
    }

    /// <summary>
    /// Waits three seconds on a worker task, then shows the alert on the UI context captured here.
    /// This call must therefore run on the UI thread.
    /// </summary>
    private void ShowUpdateViewerAlertIfNeeded()
    {
      if (requireShowUpdateAlert)
      {
        requireShowUpdateAlert = false;
        
        // Hack to get dialog to show up sucessfully after animation completes
        var scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        Task.Factory.StartNew(() => { Thread.Sleep(3000); }).ContinueWith(result => ShowUpdateViewerAlert(), scheduler);
      }
    }

    private void ShowUpdateViewerAlert()
    {
      alertControl1.Show(FindForm(), Localizer.Format(() => Properties.Resources.AnimationCanvasNewVersionAlert_Title), Localizer.Format(() => Properties.Resources.AnimationCanvasNewVersionAlert_Text), Localizer.Format(() => Properties.Resources.AnimationCanvasNewVersionAlert_HotTracked));
    }

    /// <summary>
    /// Puts the alert inside the bottom-right corner of the 3D view, 1 pixel from each edge, in
    /// screen coordinates.
    /// </summary>
    private void AlertControl1OnFormLoad(object sender, AlertFormLoadEventArgs e)
    {
      var point = new Point(graphics3D.Right - e.AlertForm.Width - 1,graphics3D.Bottom - e.AlertForm.Height - 1);
      e.AlertForm.Location = PointToScreen(point);
    }

    private void AlertGetDesiredAlertFormWidth(object sender, AlertFormWidthEventArgs e)
    {
      e.Width = 400;
    }

    /// <summary>
    /// Opens the company URL from the calling assembly's product info. If starting the browser
    /// fails, a message with the URL is shown instead.
    /// </summary>
    private void AlertOnClick(object sender, AlertClickEventArgs e)
    {
      e.AlertForm.Hide();
      var info = ProductInfo.FromCallingAssembly();
      try
      {
        System.Diagnostics.Process.Start(info.CompanyURL);
      }
      catch
      {
        XtraMessageBox.Show(Localizer.Format(() => Properties.Resources.AnimationCanvas_CannotStartBrowser_Format, info.CompanyURL));
      }
    }

    // Loading/Saving Settings

    public XObject[] SaveSettings()
    {
      // Element names and the colouring text match what LoadSettings and ReadColouring read back.
      return new XObject[]
      {
        new XElement("locations", new XElement("colouring", WriteColouring(locationColouring))),
        new XElement("mining", new XElement("visibility", VisibilityEnumHelper.WriteVisibility(miningVisibility))),
        new XElement("filling", new XElement("visibility", VisibilityEnumHelper.WriteVisibility(fillingVisibility))),
        new XElement("development", new XElement("visibility", VisibilityEnumHelper.WriteVisibility(developmentVisibility))),
        new XElement("activities", new XElement("visible", activitiesVisible)),
        new XElement("stockpiles", new XElement("visible", stockpilesVisible))
      };
    }

    /// <summary>
    /// A missing section keeps the current value. A section with a missing or unreadable visibility
    /// falls back to the same defaults as the fields. The view is not refreshed here.
    /// </summary>
    public void LoadSettings(XElement x)
    {
      if (x == null) return;

      var locations = x.Element("locations"); // NULLABLE
      var mining = x.Element("mining"); // NULLABLE
      var filling = x.Element("filling"); // NULLABLE
      var development = x.Element("development"); // NULLABLE
      var stockpiles = x.Element("stockpiles"); // NULLABLE
      var activities = x.Element("activities"); // NULLABLE

      if (locations != null)
        locationColouring = ReadColouring(locations.Element("colouring")); // NULLABLE

      if (mining != null)
        miningVisibility = VisibilityEnumHelper.LoadVisibility(mining.Element("visibility")) ?? VisibilityEnum.NewPiecesAreRemoved;
      if (filling != null)
        fillingVisibility = VisibilityEnumHelper.LoadVisibility(filling.Element("visibility")) ?? VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      if (development != null)
        developmentVisibility = VisibilityEnumHelper.LoadVisibility(development.Element("visibility")) ?? VisibilityEnum.VisibleAtStartWithNewPiecesAdded;
      // The explicit bool cast needs a "visible" element holding a boolean. A missing element or
      // bad text makes the cast throw.
      if (activities != null)
        activitiesVisible = (bool)activities.Element("visible");

      if (stockpiles != null)
        stockpilesVisible = (bool)stockpiles.Element("visible");
    }

    private string WriteColouring(ColourMode colourMode)
    {
      switch (colourMode)
      {
        case ColourMode.ByLocation:
          return "by location";
        default:
          return "by period";
      }
    }

    /// <summary>
    /// A missing element or unknown text gives by-period colouring.
    /// </summary>
    private ColourMode ReadColouring(XElement x)
    {
      if (x == null) return ColourMode.ByPeriod;
      switch ((string)x)
      {
        case "by period":
          return ColourMode.ByPeriod;
        case "by location":
          return ColourMode.ByLocation;
        default:
          return ColourMode.ByPeriod;
      }
    }
    
    // Nested Types
    
    private class EntityAndOptions
    {
      /// <summary>
      /// Pairs a drawn entity with the alpha it was created with and an optional visibility
      /// override. A null Display means the category's mode applies.
      /// </summary>
      public readonly IGraphicsEntity Entity;
      public readonly int Alpha;
      public readonly VisibilityEnum? Display;
      
      public EntityAndOptions(IGraphicsEntity entity, int alpha, VisibilityEnum? display = null)
      {
        Entity = entity;
        Alpha = alpha;
        Display = display;
      }
    }
  }
}
