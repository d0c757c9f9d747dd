/*
 * Edits one location, or several at once, held as a MultipleLocations object in
 * locationDefinitionBindingSource. The property editors and error provider bind to that source,
 * and connecting a scenario points the geological-source and collection lookups at that scenario's
 * lists. UpdateDisplay is the central refresh: it rebuilds the per-activity tabs, shows or hides
 * fields, applies read-only state and validates. Editor changes queue it on the idle queue instead
 * of calling it directly. The picture's context menu recolours, randomises, loads or resets
 * location images. Before a tab rebuild the selected activity is recorded in lastActivity, and the
 * rebuild's update block reselects it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.UI.DX;
using MineSched.UI.Production.ScheduleSetup;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Activities;
using MineSched.UI.Spreadsheet;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.WinForms;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    [DetailEditor(SourceType = typeof(MultipleLocations))]
    public partial class LocationOverallEditor : ScenarioAwareControl
    {
        /// <summary>
        /// Created afresh in OnConnectScenario and indexed by activity type and colour. It supplies
        /// a tab icon for activities that have no image of their own.
        /// </summary>
        private ActivitiesImageCache activitiesImageCache;
        /// <summary>
        /// When true, each generated activity tab gets a 16x16 icon.
        /// </summary>
        private bool showIconsInTab = true;
        /// <summary>
        /// Indexed by image, width and height to give a scaled copy; used here at 16x16 for tab
        /// icons.
        /// </summary>
        private ScaledImageCache scaledImageCache;
        /// <summary>
        /// Set on scenario connect and cleared only once the mining tab has actually been selected,
        /// so the first successful tab rebuild after a connect lands on the mining activity.
        /// </summary>
        private bool switchToMiningActivity = false;

        /// <summary>
        /// UpdateActivityTabs wraps its rebuild in this updater's UpdateBlock; the callback it is
        /// built with reselects the page of lastActivity.
        /// </summary>
        private BeginEndUpdater selectedPagePersistor;
        /// <summary>
        /// Written by the SelectedPageChanging handler; null makes reselection fall back to the
        /// mining activity.
        /// </summary>
        private Activity lastActivity;

        public LocationOverallEditor()
        {
            InitializeComponent();
            // Tightens every layout item in the properties panel to 2-pixel padding on each side.
            LayoutControlHelper.ShrinkItemPaddingRecursively(layoutControlLocationProperties,
                                                             new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2));

            // Tab captions are set from activity names at run time, so runtime translation is
            // switched off for this tab control.
            runTimeCustomisationComponent1.DisableRuntimeTranslation(activitiesTabControl,
                                                                               "These tabs are based off the scenarios activity names");

            // Built after InitializeComponent because the callback uses activitiesTabControl.
            selectedPagePersistor = new BeginEndUpdater(() =>
            {
                SetSelectedTabPageByActivity(lastActivity);
            });
        }

        /// <summary>
        /// Disconnect stores a Type in the binding source, so the as-cast yields null whenever no
        /// locations are bound.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultipleLocations CurrentLocation
        {
            get
            {
                return locationDefinitionBindingSource.DataSource as MultipleLocations;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultipleLocations DataSource
        {
            get
            {
                return locationDefinitionBindingSource.DataSource as MultipleLocations;
            }
            // The binding source is switched first, so UpdateDisplay already sees the new
            // CurrentLocation; the mining activity editor then gets the same value, null included.
            set
            {
                if (value != null)
                {
                    Connect(value);
                }
                else
                {
                    Disconnect();
                }
                UpdateDisplay();
                miningActivityEditor.DataSource = value;
            }
        }

        /// <summary>
        /// The fixed category shared by the spreadsheet, the advanced-mode controller and the
        /// read-only check.
        /// </summary>
        protected Model.AdvancedSettings.Category AdvancedSettingsCategory
        {
            get { return Model.AdvancedSettings.Category.Locations; }
        }

        private void Disconnect()
        {
            // A Type as data source keeps the bound editors' property schema while holding no
            // item.
            locationDefinitionBindingSource.DataSource = typeof(MultipleLocations);
            // Unbinding the error provider stops it showing errors from the previous locations.
            dxErrorProvider1.BindToDataAndErrors(null, String.Empty);
        }

        private void Connect(MultipleLocations value)
        {
            locationDefinitionBindingSource.DataSource = value;
            // Errors reported by the bound object now appear beside the bound editors.
            dxErrorProvider1.BindToDataAndErrors(locationDefinitionBindingSource, String.Empty);
        }

        /// <summary>
        /// Passes the scenario reference to the spreadsheet and the mining activity editor;
        /// generated activity editors take it when they are created.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            locationsSpreadsheet.Category = AdvancedSettingsCategory;
            locationsSpreadsheet.ScenarioReference = ScenarioReference;

            miningActivityEditor.ScenarioReference = ScenarioReference;
        }

        protected override void OnConnectScenario()
        {
            // New caches per scenario, so icons from another scenario are not reused.
            activitiesImageCache = new ActivitiesImageCache(CurrentScenario);
            scaledImageCache = new ScaledImageCache();

            locationsSpreadsheet.Category = AdvancedSettingsCategory;
            advancedModeController1.Category = AdvancedSettingsCategory;
            // Makes the next tab rebuild select the mining activity's tab.
            switchToMiningActivity = true;

            // Lookup lists now come from this scenario's schedule definition.
            geologicalModelSourceBindingSource.DataSource = CurrentScenario.ScheduleDefinition.GeologicalModels;
            collectionBindingSource.DataSource = CurrentScenario.ScheduleDefinition.Collections;

            // Lets the controller choose between the normal editor page and the spreadsheet page
            // for the Locations category.
            advancedModeController1.UpdateActiveTab();
        }
        
        protected override void OnDisconnectScenario()
        {
            // Resetting to Types empties both lookups so they hold no items from the old scenario.
            geologicalModelSourceBindingSource.DataSource = typeof(GeologicalModelSource);
            collectionBindingSource.DataSource = typeof(MiningLocationsCollection);
        }

        protected override void OnConfigurationChanged()
        {
            UpdateDisplay();
        }

        protected override void OnAdvancedSettingsChanged()
        {
            // The active page may switch to or from the spreadsheet; the form is refreshed only
            // while the category is not spreadsheet-driven.
            advancedModeController1.UpdateActiveTab();
            if (!advancedModeController1.ScenarioAwareControl.CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(AdvancedSettingsCategory))
            {
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Shows or hides the collection row in the properties layout.
        /// </summary>
        public void SetCollectionFieldVisibility(bool visible)
        {
            if (visible)
            {
                layoutControlItem18.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                layoutControlItem18.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            layoutControlLocationProperties.AutoSize = false; // we have to reset this to false and then back to true for it to reset its pixel size correctly
            layoutControlLocationProperties.AutoSize = true;

        }

        /// <summary>
        /// Applies the flag to this control and everything nested in it, including the activity tab
        /// editors.
        /// </summary>
        private void SetAllReadOnly(bool read_only)
        {
            SetAllReadOnly(this, read_only);
        }

        /// <summary>
        /// Depth-first: a BaseEdit gets ReadOnly, a SimpleButton gets the inverse as Enabled, and
        /// the children of every control are visited whatever its type.
        /// </summary>
        private void SetAllReadOnly(Control c, bool read_only)
        {
            if (c is BaseEdit)
            {
                (c as BaseEdit).Properties.ReadOnly = read_only;
            }
            else if (c is SimpleButton)
            {
                (c as SimpleButton).Enabled = !read_only;
            }

            foreach (Control child in c.Controls)
            {
                SetAllReadOnly(child, read_only);
            }
        }

        protected override void OnWorkflowChanged()
        {
            if (CurrentScenario != null)
            {
                // Makes the bound editors re-read the current item before the queued refresh.
                locationDefinitionBindingSource.ResetCurrentItem();
                DoDelayedUpdate();
            }
        }

        private void EditValueChanged_UpdateDisplay(object sender, EventArgs e)
        {
            DoDelayedUpdate();
        }

        /// <summary>
        /// Nothing is queued when no locations are bound; otherwise UpdateDisplay runs later on the
        /// idle queue rather than inside the event being handled.
        /// </summary>
        private void DoDelayedUpdate()
        {
            if (CurrentLocation != null)
            {
                IdleActionQueue.Default.Add(UpdateDisplay);
            }
        }
        
        /// <summary>
        /// UpdateDisplay does nothing while hidden, so becoming visible triggers the refresh it
        /// skipped.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateDisplay();
        }

        /// <summary>
        /// Tabs and validation run even with no location bound; the field-level work follows only
        /// when a location is bound.
        /// </summary>
        private void UpdateDisplay()
        {
            if (!Visible || CurrentScenario == null)
            {
                return;
            }
            UpdateActivityTabs();
            // Runs standard container validation on the focused control before the fields are
            // recomputed.
            Validate();

            if (CurrentLocation != null)
            {
              layoutControlLocationProperties.BeginUpdate();
              try
              {
                  // The collection field shows only for an underground mining location; for
                  // example, a surface mining or fill location hides it.
                  SetCollectionFieldVisibility(CurrentLocation.LocationType!= null && CurrentLocation.LocationType == Model.LocationDefinition.LocationTypes.Mining
                                              && CurrentLocation.Configuration == Model.LocationDefinition.LocationConfiguration.Underground);
                  SetFieldAppearance(gridLookUpEditCollection);
                  SetFieldAppearance(GridLookUpEditGeologicalSource);
                  // Everything becomes read-only when Locations is spreadsheet-driven.
                  SetAllReadOnly(CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Model.AdvancedSettings.Category.Locations));
                  // This runs after SetAllReadOnly, so it decides the name field: with three
                  // locations selected Count is 3 and the name cannot be edited.
                  TextEditName.Properties.ReadOnly = CurrentLocation.Count != 1;

                  if(this.CurrentLocation != null)
                  {
                      ValidateValues();
                  }
              }
              finally
              {
                  // Shrinks the panel to its root group's minimum size before layout resumes.
                  layoutControlLocationProperties.Size = layoutControlLocationProperties.Root.MinSize;
                  layoutControlLocationProperties.EndUpdate();
              }
            }
        }

        /// <summary>
        /// Null when no schedule is current.
        /// </summary>
        private ActivitySetup ActivitySetup
        {
            get
            {
                if (CurrentSchedule == null)
                    return null;
                return CurrentSchedule.ActivitySetup;
            }
        }

        /// <summary>
        /// First activity of type Mining, or null when the setup has none.
        /// </summary>
        private Activity GetMiningActivity()
        {
            return ActivitySetup.Activities.FirstOrDefault(a => a.Type == ActivityType.Mining);
        }

        /// <summary>
        /// Acts only while a switch is pending and at least one generated page exists; the flag
        /// stays set until a page tagged with the mining activity is found.
        /// </summary>
        private void UpdateSelectedActivityEditor()
        {
            if (switchToMiningActivity)
            {
                // Select first activity that is a mining activity
                if (tabPageToActivityEditor.Any())
                {
                    var miningActivity = GetMiningActivity();
                    var page = activitiesTabControl.TabPages.FirstOrDefault(p => p.Tag == miningActivity);
                    if (page != null)
                    {
                        activitiesTabControl.SelectedTabPage = page;
                        switchToMiningActivity = false;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a tab for every activity of the schedule. The designer's mining page stands for
        /// the first mining activity and holds the location editor; every other activity gets a
        /// page with its own properties editor, and pages whose activity has gone are removed.
        /// The tab selected before the rebuild is selected again afterwards.
        /// </summary>
        private void UpdateActivityTabs()
        {
            using (selectedPagePersistor.UpdateBlock())
            {
                // The designer's mining page is tagged with this activity, or with null, and keeps
                // its designer caption when there is none.
                var miningActivity = GetMiningActivity();
                tabPageMiningActivity.Tag = miningActivity;
                if (miningActivity != null)
                    tabPageMiningActivity.Text = miningActivity.Name;

                // Everything except that one activity, so any further Mining-type activities get
                // generated pages of their own.
                var otherActivities = ActivitySetup.Activities.Where(a => a != miningActivity).ToList();
                // ToList materialises the stale pages before removal changes the collection being
                // queried.
                RemovePages(GetNonMiningPages().Where(p => !otherActivities.Contains(p.Tag as Activity)).ToList());
                foreach (var activity in otherActivities)
                {
                    // An existing page for the activity is reused, keeping its editor.
                    var page = GetNonMiningPages().FirstOrDefault(p => p.Tag == activity);
                    if (page == null)
                    {
                        // A new page gets a docked editor for this activity and is registered in
                        // tabPageToActivityEditor, which later passes it the current location.
                        page = new DevExpress.XtraTab.XtraTabPage { Tag = activity };
                        var editor = new ActivityLocationPropertiesEditor { Dock = DockStyle.Fill, ScenarioReference = ScenarioReference, ActivityType = activity };
                        page.Controls.Add(editor);
                        activitiesTabControl.TabPages.Add(page);
                        tabPageToActivityEditor[page] = editor;
                    }
                    // The caption is refreshed on every pass so renamed activities show their new
                    // name.
                    page.Text = activity.Name;
                }

                EnsureTabPagesConnectedToActivities();
                UpdateSelectedActivityEditor();
            }
        }

        /// <summary>
        /// Generated pages and their editors; the designer's mining page is never in it.
        /// </summary>
        private readonly Dictionary<DevExpress.XtraTab.XtraTabPage, ActivityLocationPropertiesEditor>
            tabPageToActivityEditor = new Dictionary
                <DevExpress.XtraTab.XtraTabPage, ActivityLocationPropertiesEditor>();

        private void EnsureTabPagesConnectedToActivities()
        {

            // True only for a bound location whose type is Mining.
            var isMining = CurrentLocation != null &&
                           CurrentLocation.LocationType != null &&
                           CurrentLocation.LocationType.Value == Model.LocationDefinition.LocationTypes.Mining;

            foreach (var controlToActivity in tabPageToActivityEditor)
            {
                var tabPage = controlToActivity.Key;
                var activityEditor = controlToActivity.Value;

                var activity = tabPage.Tag as Activity;

                if (showIconsInTab && activity != null)
                {
                    // The activity's own image if set, otherwise the cached image for its type and
                    // colour, scaled to 16x16.
                    tabPage.Image = scaledImageCache[(activity.Image ??
                                                      activitiesImageCache[activity.Type, activity.ImageColor]), 16,
                                                     16];
                }
                if (activity != null)
                {
                    // Mining-type activity tabs always show; other activity tabs show only for
                    // mining locations. For a fill location only Mining-type tabs remain.
                    tabPage.PageVisible = activity.Type == ActivityType.Mining ||
                                          isMining; // only need page visible for non mining to mining location type or vica-verser
                }

                // Every editor receives the current location, null included, whether or not its
                // page is visible.
                activityEditor.CurrentLocation = CurrentLocation;
                activityEditor.Enabled = true;
            }
        }

        /// <summary>
        /// Each page leaves the tab control and the map before it is disposed along with the editor
        /// it holds.
        /// </summary>
        private void RemovePages(IEnumerable<DevExpress.XtraTab.XtraTabPage> pagesToRemove)
        {
            foreach (var page in pagesToRemove)
            {
                activitiesTabControl.TabPages.Remove(page);
                tabPageToActivityEditor.Remove(page);
                page.Dispose();
            }
        }

        /// <summary>
        /// A lazy query, so each call reflects the tab pages as they are at that moment.
        /// </summary>
        private IEnumerable<DevExpress.XtraTab.XtraTabPage> GetNonMiningPages()
        {
            return from t in activitiesTabControl.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>() where t != tabPageMiningActivity select t;
        }

        private static Dictionary<object, Color> defaultColor = new Dictionary<object, Color>();

        /// <summary>
        /// When the displayed text equals the placeholder NullText, the field is drawn in dark grey
        /// italics, otherwise in regular black; a new Font is derived from the current one each
        /// time.
        /// </summary>
        private static void SetFieldAppearance(DevExpress.XtraEditors.PopupBaseAutoSearchEdit field)
        {
            if (field.Text.Equals(field.Properties.NullText))
            {
                field.Properties.Appearance.Font = new Font(field.Properties.Appearance.Font, FontStyle.Italic);
                field.Properties.Appearance.ForeColor = Color.DarkGray;
            }
            else
            {
                field.Properties.Appearance.Font = new Font(field.Properties.Appearance.Font, FontStyle.Regular);
                field.Properties.Appearance.ForeColor = Color.Black;
            }
            field.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        }

        /// <summary>
        /// Clears the error first, so a fixed value leaves no message. A missing source and a
        /// string-polygon source each get their own message.
        /// </summary>
        private void ValidateValues()
        {
            GridLookUpEditGeologicalSource.ErrorText = null;
            if (CurrentLocation.GeologicalSource == null)
            {
                GridLookUpEditGeologicalSource.ErrorText = Localizer.Format(() => Resources.LocationError_NoGeologicalSource);
            }
            else
            {
                if (CurrentLocation.GeologicalSource is StringPolygonModelSource)
                {
                    GridLookUpEditGeologicalSource.ErrorText = Localizer.Format(() => Resources.LocationError_InvalidGeologicalSource);
                }
            }
        }

        /// <summary>
        /// Validation here is limited to a single bound location.
        /// </summary>
        private void TextEditName_EditValueChanged(object sender, EventArgs e)
        {
            if (CurrentLocation != null && CurrentLocation.Count == 1)
            {
                ValidateValues();
            }
        }
        
        /// <summary>
        /// Shared Validating handler for both lookup editors.
        /// </summary>
        private void buttonEdit1_Validating(object sender, CancelEventArgs e)
        {
            if (CurrentLocation != null)
            {
                ValidateValues();
            }
        }

        private void GridLookUpEditGeologicalSource_Popup(object sender, EventArgs e)
        {
            // The popup keeps its width but is fixed at 200 pixels high.
            Control popup = (sender as IPopupControl).PopupWindow;
            popup.Size = new Size(popup.Size.Width, 200);
        }

        private void checkEditActive_EditValueChanged(object sender, EventArgs e)
        {
            DoDelayedUpdate();
        }

        private void layoutControl3_GroupExpandChanged(object sender, DevExpress.XtraLayout.Utils.LayoutGroupEventArgs e)
        {
            DoDelayedUpdate();
        }

        private void TextEditName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape reverts the name to the bound value by cancelling the pending edit.
                TextEditName.BindingManager.CancelCurrentEdit();
            }
        }
        
        private SchemaItemDefault GetMiningLocationDefaults()
        {
            // Underground uses the underground defaults; any other configuration, null included,
            // uses the surface defaults.
            var locationDefaults = CurrentLocation.Configuration == Model.LocationDefinition.LocationConfiguration.Underground
                                            ? CurrentScenario.DefaultSettings.UndergroundMiningLocation
                                            : CurrentScenario.DefaultSettings.SurfaceMiningLocation;
            return locationDefaults;
        }

        private void itemImageColourEdit_HiddenEditor(object sender, ItemClickEventArgs e)
        {
            // Runs when the colour editor closes, applying the value it was left holding.
            var item = (BarEditItem)sender;
            UpdateColor((Color)item.EditValue);
        }

        private void UpdateColor(Color color)
        {
            SetLocationsColor(color);
            // The manual reset pushes the changed item to bound views such as the spreadsheet.
            locationDefinitionBindingSource.ResetCurrentItem(); // force update to spreadsheet manually
        }

        private void itemRandomiseColors_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Changes are grouped in one UpdateProperties block. Mining locations draw from the
            // mining defaults and fill locations from the fill defaults; locations of any other
            // type keep their colours.
            using (CurrentLocation.UpdateProperties())
            {
                var miningLocations = CurrentLocation.Items.Where(l => l.LocationType == MineSched.Model.LocationDefinition.LocationTypes.Mining).ToArray();
                var fillLocations = CurrentLocation.Items.Where(l => l.LocationType == MineSched.Model.LocationDefinition.LocationTypes.Fill).ToArray();
                LocationEditorHelper.RandomiseLocationsColor(miningLocations, GetMiningLocationDefaults());
                LocationEditorHelper.RandomiseLocationsColor(fillLocations, CurrentScenario.DefaultSettings.FillLocation);
            }
            // false refreshes values only, not the binding schema.
            locationDefinitionBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Sets the aggregate colour, then regenerates images for items without a custom image; any
        /// non-mining item is treated as fill.
        /// </summary>
        private void SetLocationsColor(Color newColor)
        {
            CurrentLocation.ImageColor = newColor;
            foreach (var location in CurrentLocation.Items)
            {
                if (!location.UseCustomImage)
                {
                    if (location.LocationType == MineSched.Model.LocationDefinition.LocationTypes.Mining)
                    {
                        SetMiningLocationImageColour(location, newColor, true);
                    }
                    else
                    {
                        SetFillLocationImageColour(location, newColor, true);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike SetLocationsColor, this also replaces custom images. Mining items take the
        /// surface default colour when the configuration is null or Surface, else the underground
        /// default; all others take the fill default.
        /// </summary>
        private void ResetLocationImageToDefault()
        {
            foreach (var location in CurrentLocation.Items)
            {
                if (location.LocationType == MineSched.Model.LocationDefinition.LocationTypes.Mining)
                {
                    var configuration = CurrentLocation.Configuration ?? Model.LocationDefinition.LocationConfiguration.Surface;
                    var imageColor = configuration == Model.LocationDefinition.LocationConfiguration.Surface
                        ? CurrentScenario.DefaultSettings.SurfaceMiningLocation.DefaultImageColor
                        : CurrentScenario.DefaultSettings.UndergroundMiningLocation.DefaultImageColor;
                    SetMiningLocationImageColour(location, imageColor, true);
                }
                else
                {
                    SetFillLocationImageColour(location, CurrentScenario.DefaultSettings.FillLocation.DefaultImageColor, true);
                }
            }
        }

        private void SetMiningLocationImageColour(MineSched.Model.LocationDefinition location, Color colour, bool resetToDefaultImage)
        {
            var defaults = GetMiningLocationDefaults();

            CurrentLocation.ImageColor = colour;

            // UseCustomImage on the shared defaults is flipped only for the call below and put
            // back afterwards, so the scenario defaults are left as they were.
            var existing = defaults.UseCustomImage; // preserve state
            defaults.UseCustomImage = !resetToDefaultImage;

            // A null configuration is drawn as surface.
            var configuration = CurrentLocation.Configuration ?? Model.LocationDefinition.LocationConfiguration.Surface;
            location.SetImage(
                ScenarioImageMaker.MakeMiningLocationImage(defaults, colour, configuration)
                , defaults.UseCustomImage);

            defaults.UseCustomImage = existing; // restore
        }

        private void SetFillLocationImageColour(MineSched.Model.LocationDefinition location, Color colour, bool resetToDefaultImage)
        {
            // Same temporary flip as for mining images, applied to the fill defaults.
            var existing = CurrentScenario.DefaultSettings.FillLocation.UseCustomImage;

            CurrentLocation.ImageColor = colour;

            CurrentScenario.DefaultSettings.FillLocation.UseCustomImage = !resetToDefaultImage;
            location.SetImage(
                ScenarioImageMaker.MakeFillLocationImage(CurrentScenario.DefaultSettings.FillLocation, colour), CurrentScenario.DefaultSettings.FillLocation.UseCustomImage);
            CurrentScenario.DefaultSettings.FillLocation.UseCustomImage = existing;
        }

        private void itemImageLoadImage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The loaded image is applied to every selected location.
            LocationEditorHelper.LoadCustomImage(CurrentLocation.Items);
        }

        private void itemImageResetToDefault_ItemClick(object sender, ItemClickEventArgs e)
        {
            ResetLocationImageToDefault();
        }

        private void popupMenu1_BeforePopup(object sender, CancelEventArgs e)
        {
            // Loading an image is offered only when the configuration is known to be Surface.
            itemImageLoadImage.Enabled = CurrentLocation.Configuration != null && CurrentLocation.Configuration.Value == Model.LocationDefinition.LocationConfiguration.Surface;
            itemImageResetToDefault.Visibility  = BarItemVisibility.Always;
            itemImageResetToDefault.Enabled = true;
            itemRandomiseColors.Enabled = true;
            
            // if the palette or global colour is accessible then the image colours only apply to 
            // surface locations and fill locations which flow through to the underground/fill location
            // defaults, not to real individual locations
            if (!((CurrentLocation.UseDefaultImage) ?? true))
            {
                itemImageColourEdit.Visibility = BarItemVisibility.Never;
            }
            else
            {
                itemImageColourEdit.Enabled = true;
                itemImageColourEdit.Visibility = BarItemVisibility.Always;
                // Seeds the editor with the current colour so closing it unchanged reapplies that
                // colour.
                itemImageColourEdit.EditValue = CurrentLocation.ImageColor;
            }
        }

        private void repositoryItemColorEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var edit = sender as BaseEdit;
            // The Plus button sets the editor's value to SandyBrown.
            if (edit != null && e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                edit.EditValue = Color.SandyBrown;
            }
        }

        /// <summary>
        /// Null or empty counts as valid; otherwise the file must exist either resolved against the
        /// scenario working directory or at the path as given.
        /// </summary>
        public bool IsValidFilePath(string filePath)
        {
            var path = FileTools.GetAbsolutePath(CurrentScenario.WorkingDirectory, filePath);
            return string.IsNullOrEmpty(filePath) || (File.Exists(path)) || (File.Exists(filePath));
        }

        /// <summary>
        /// Null for a missing page or one not tagged with an activity.
        /// </summary>
        private Activity GetTabPageActivity(DevExpress.XtraTab.XtraTabPage page)
        {
            if (page == null)
            {
                return null;
            }
            return page.Tag as Activity;
        }

        private void SetSelectedTabPageByActivity(Activity activity)
        {
            // No remembered activity means the mining activity; if no page carries the activity,
            // the selection is left as it is.
            activity = activity ?? GetMiningActivity();
            if (activity != null)
            {
                var page = activitiesTabControl.TabPages.FirstOrDefault(p => p.Tag == activity);
                if (page != null)
                {
                    activitiesTabControl.SelectedTabPage = page;
                }
            }
        }
        
        private void ActivitiesTabControlOnSelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            // Records the activity of the page about to be selected, so a later tab rebuild can
            // restore it.
            lastActivity = GetTabPageActivity(e.Page);
        }
    }
}
