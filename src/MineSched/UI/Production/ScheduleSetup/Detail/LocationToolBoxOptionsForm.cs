/*
 * Lets the user edit the scenario's default settings for each kind of location: image, prefix,
 * start number and increment. The constructor builds one LocationDefaultSettings per LocationType,
 * each able to redraw its own default image. OnShown copies the scenario's defaults into these
 * objects and fills the grid with them. Focusing a grid row rebinds the detail editors to that
 * row's object. All edits stay on these objects, and OnClosing copies them back into the scenario
 * only when the dialog ends with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.Logic;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public partial class LocationToolBoxOptionsForm : DevExpress.XtraEditors.XtraForm
    {
        #region Private members

        /// <summary>
        /// Source of CurrentScenario, which is read when the form is shown and again when it
        /// closes.
        /// </summary>
        private IScenarioReference scenarioRef;
        /// <summary>
        /// Working copies shown in the grid; their order here is the row order.
        /// </summary>
        private List<LocationDefaultSettings> settingsList;
        /// <summary>
        /// Same objects keyed by type, so OnShown and OnClosing can pair each copy with its
        /// scenario default.
        /// </summary>
        private Dictionary<LocationType, LocationDefaultSettings> settingsLookup;

        #endregion

        public LocationToolBoxOptionsForm(IScenarioReference scenarioRef)
        {
            InitializeComponent();
            this.Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;

            this.scenarioRef = scenarioRef;

            // Each lambda receives the settings object itself, so the drawn image can use its
            // current values such as DefaultImageColor.
            this.settingsList = new List<LocationDefaultSettings>()
            {
                new LocationDefaultSettings(LocationType.SurfaceMiningLocation,
                                            s => ScenarioImageMaker.MakeMiningLocationImage(s, s.DefaultImageColor, LocationDefinition.LocationConfiguration.Surface)),
                new LocationDefaultSettings(LocationType.UndergroundMiningLocation,
                                            s => ScenarioImageMaker.MakeMiningLocationImage(s, s.DefaultImageColor, LocationDefinition.LocationConfiguration.Underground)),
                new LocationDefaultSettings(LocationType.FillLocation,
                                            s => ScenarioImageMaker.MakeFillLocationImage(s, s.DefaultImageColor)),
                new LocationDefaultSettings(LocationType.Stockpile,
                                            s => ScenarioImageMaker.MakeStockpileImage(s, s.DefaultImageColor)),
                new LocationDefaultSettings(LocationType.Process,
                                            s => ScenarioImageMaker.MakeProcessImage(s)),
                new LocationDefaultSettings(LocationType.DevelopmentLocation,
                                            s => ScenarioImageMaker.MakeDevelopmentCollectionImage(s, s.DefaultImageColor)),

            };

            // ToDictionary throws on a duplicate key, so each LocationType may appear only once in
            // the list. OnShown and OnClosing index all six types, so removing one here makes them
            // throw KeyNotFoundException.
            this.settingsLookup = this.settingsList.ToDictionary(s => s.LocationType, s => s);
        }

        #region Private properties

        private Scenario CurrentScenario
        {
            get { return this.scenarioRef.CurrentScenario; }
        }

        /// <summary>
        /// The `as` cast gives null when the focused row is not a LocationDefaultSettings, for
        /// example when no row is focused.
        /// </summary>
        private LocationDefaultSettings CurrentSettings
        {
            get { return this.gridView1.GetRow(this.gridView1.FocusedRowHandle) as LocationDefaultSettings; }
        }

        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Values are loaded here rather than in the constructor, so the scenario is read as it
            // stands when the dialog appears.
            this.settingsLookup[LocationType.SurfaceMiningLocation].
                Assign(this.CurrentScenario.DefaultSettings.SurfaceMiningLocation);
            this.settingsLookup[LocationType.UndergroundMiningLocation].
                Assign(this.CurrentScenario.DefaultSettings.UndergroundMiningLocation);
            this.settingsLookup[LocationType.FillLocation].
                Assign(this.CurrentScenario.DefaultSettings.FillLocation);
            this.settingsLookup[LocationType.Stockpile].
                Assign(this.CurrentScenario.DefaultSettings.Stockpile);
            this.settingsLookup[LocationType.Process].
                Assign(this.CurrentScenario.DefaultSettings.Process);
            // The DevelopmentLocation entry maps to the scenario's DevelopmentCollection default.
            this.settingsLookup[LocationType.DevelopmentLocation].
                Assign(this.CurrentScenario.DefaultSettings.DevelopmentCollection);

            // The grid is bound only after the copies are filled, so the first paint shows
            // scenario values.
            this.bindingSourceSettingsList.DataSource = this.settingsList;

            this.UpdateCurrentSettingsBindingSource();
            this.gridView1.SelectRow(0);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel or closing by other means writes nothing back; the local copies are simply
            // dropped.
            if (this.DialogResult == DialogResult.OK)
            {
                this.CurrentScenario.DefaultSettings.SurfaceMiningLocation.
                    Assign(this.settingsLookup[LocationType.SurfaceMiningLocation]);

                this.CurrentScenario.DefaultSettings.UndergroundMiningLocation.
                    Assign(this.settingsLookup[LocationType.UndergroundMiningLocation]);

                this.CurrentScenario.DefaultSettings.FillLocation.
                    Assign(this.settingsLookup[LocationType.FillLocation]);

                this.CurrentScenario.DefaultSettings.Stockpile.
                    Assign(this.settingsLookup[LocationType.Stockpile]);

                this.CurrentScenario.DefaultSettings.Process.
                    Assign(this.settingsLookup[LocationType.Process]);

                this.CurrentScenario.DefaultSettings.DevelopmentCollection.
                    Assign(this.settingsLookup[LocationType.DevelopmentLocation]);
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Points the detail editors at the settings of the focused grid row.
        /// </summary>
        private void UpdateCurrentSettingsBindingSource()
        {
            // Commits and validates the edit in progress, for example turning a zero increment
            // into 1, while it is still bound to the previous row. Only then is the data source
            // switched.
            this.Validate();

            var currentSettings = this.CurrentSettings;
            // With no row focused, the editors keep their previous object.
            if (currentSettings != null)
            {
                this.bindingSourceCurrentSettings.DataSource = currentSettings;
                this.bindingSourceCurrentSettings.ResetBindings(false);
            }
        }

        /// <summary>
        /// Returns true with a scaled-down image. It returns false with image null when the user
        /// cancels the file dialog or the file cannot be read; a read failure is first reported to
        /// the user with the file name.
        /// </summary>
        private bool DoLoadImage(out System.Drawing.Image image)
        {
            var fileName = string.Empty;
            image = null;
            if (
                FileDialogHelper.OpenFile(ref fileName, Localizer.Format(() => Resources.ChooseImageFile_Title),
                                          Util.FileTypes.Image))
            {
                try
                {
                    image = GraphicsHelper.CreateScaledDownImage(Image.FromFile(fileName));
                    return true;
                }
                catch (Exception)
                {
                    VistaDialog.ShowFromXML(() => DialogResources.ScheduleSetup_ErrorReadingImage, fileName);
                }
            }

            return false;
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            Image image;
            if (this.DoLoadImage(out image))
            {
                var currentSettings = this.CurrentSettings;

                // Setting UseCustomImage enables the Reset button through its designer binding.
                currentSettings.UseCustomImage = true;
                currentSettings.Image = image;
                // Refreshes the grid row's image, then the detail editors, so both show the new
                // picture.
                this.bindingSourceSettingsList.ResetCurrentItem();
                this.bindingSourceCurrentSettings.ResetBindings(false);
            }
        }

        private void butReset_Click(object sender, EventArgs e)
        {
            var currentSettings = this.CurrentSettings;

            // ResetImage clears UseCustomImage, which disables the Reset button again, and redraws
            // the default image.
            currentSettings.ResetImage();
            this.bindingSourceSettingsList.ResetCurrentItem();
            this.bindingSourceCurrentSettings.ResetBindings(false);
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.UpdateCurrentSettingsBindingSource();
        }

        /// <summary>
        /// Shows the surface row only when the scenario has a surface configuration. It shows the
        /// underground and development rows only when it has an underground configuration. Other
        /// types keep the e.Visible value they arrived with.
        /// </summary>
        private void gridView1_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            var setting = this.gridView1.GetRow(e.ListSourceRow) as LocationDefaultSettings;
            if (setting != null)
            {
                if (setting.LocationType == LocationType.SurfaceMiningLocation)
                {
                    e.Visible = CurrentScenario.Configuration.HasSurface();
                }
                else if (setting.LocationType == LocationType.UndergroundMiningLocation ||
                         setting.LocationType == LocationType.DevelopmentLocation)
                {
                    e.Visible = CurrentScenario.Configuration.HasUnderground();
                }

                // Handled tells the grid to use e.Visible instead of its own filtering for this
                // row.
                e.Handled = true;
            }
        }

        /// <summary>
        /// An empty or zero increment is replaced by 1, e.g. clearing the field gives null, which
        /// becomes 1. The comparison is with decimal 0, the spin edit's numeric value.
        /// </summary>
        private void spinIncrement_Validating(object sender, CancelEventArgs e)
        {
            if (spinIncrement.EditValue == null || spinIncrement.EditValue.Equals(0m))
                spinIncrement.EditValue = 1;
        }

        /// <summary>
        /// Grid row and detail data source in one: a SchemaItemDefault tagged with its
        /// LocationType, plus the function that draws its default image.
        /// </summary>
        public class LocationDefaultSettings : SchemaItemDefault
        {
            public LocationDefaultSettings(LocationType type, Func<SchemaItemDefault, System.Drawing.Image> defaultImageFunc)
            {
                LocationType = type;
                this.defaultImageFunc = defaultImageFunc;
            }

            public LocationType LocationType { get; set; }
            /// <summary>
            /// Localized name taken from the LocalDisplayName attribute on the enum value; the
            /// grid's DisplayValue column shows it.
            /// </summary>
            public string DisplayValue
            {
                get
                {
                    return EnumLocalizer.GetEnumDisplayValue(typeof(LocationType), LocationType, Resources.Culture,
                                                             Resources.ResourceManager,
                                                             Util.RuntimeResources.RuntimeResourceManager.Default);

                }                
            }

            /// <summary>
            /// Passes this object to the stored function, so the regenerated image reflects current
            /// values such as DefaultImageColor.
            /// </summary>
            public void ResetImage()
            {
                UseCustomImage = false;
                Image = defaultImageFunc.Invoke(this);
            }
            #region Private members
            private Func<SchemaItemDefault, System.Drawing.Image> defaultImageFunc;
            #endregion
        }

        /// <summary>
        /// Each attribute gives the English fallback text and the resource key for the localized
        /// name that DisplayValue uses.
        /// </summary>
        public enum LocationType
        {
            [LocalDisplayNameAttribute(@"Surface Mining Location", typeof(MineSched.UI.Properties.Resources), "LocationType_SurfaceMiningLocation")]    
            SurfaceMiningLocation,
            [LocalDisplayName(@"Underground Mining Location", typeof(MineSched.UI.Properties.Resources), "LocationType_UndergroundMiningLocation")]       
            UndergroundMiningLocation,
            [LocalDisplayName(@"Load and Place Location", typeof(MineSched.UI.Properties.Resources), "LocationType_FillLocation")]       
            FillLocation,
            [LocalDisplayName(@"Stockpile Destination", typeof(MineSched.UI.Properties.Resources), "LocationType_Stockpile")]       
            Stockpile,
            [LocalDisplayName(@"Process Destination", typeof(MineSched.UI.Properties.Resources), "LocationType_Process")]       
            Process,
            [LocalDisplayName(@"Development Location", typeof(MineSched.UI.Properties.Resources), "LocationType_DevelopmentLocation")]       
            DevelopmentLocation

        }
    }

}
