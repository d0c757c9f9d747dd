/*
 * Lists the current development design's profiles in an editable grid bound through
 * bindingSourceProfiles, and keeps that grid in step with the connected scenario. Connecting binds
 * the list, subscribes to profile and geological-model list changes, sizes the columns and adds a
 * GEMS import button when the design's geometry source is GEMS; disconnecting undoes each of
 * these. Grid events decide which cells may be edited for each profile type, rename duplicate
 * names when focus moves, confirm and perform deletion, and let the user pick a polygon file. The
 * import action picks a GEMS profile group and gives matching profiles a GEMS geometry source.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;

using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.GEMS;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using MineSched.Util.Shared.Geometry;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;


namespace MineSched.UI.Development
{
    public partial class ProfilesPanel : DevelopmentPanel
    {
        /// <summary>
        /// Profiles with this exact name are skipped both when checking a GEMS group for missing
        /// names and when assigning GEMS geometry.
        /// </summary>
        private const string DefaultProfile = "default";

        #region Private fields

        private BarButtonItem buttonImportFromGems = default(BarButtonItem);
        /// <summary>
        /// Set by ShowImportFromGemsButton on each connect; the import methods read it and run only
        /// from the button, which exists only when this is non-null.
        /// </summary>
        private GemsGeometrySource gemsGeometrySource;

        #endregion

        public ProfilesPanel()
        {
            // The enum lookup must be bound after InitializeComponent, because the repository item
            // it fills is created there.
            InitializeComponent();

            // Initialize enum lookups
            LookupControlUtils.SetEnumBindingSource(repositoryItemLookUpEditProfileType, typeof(ProfileType), Resources.Culture, MineSched.Model.Properties.Resources.ResourceManager, RuntimeResourceManager.Default);
        }

        #region Public and protected properties

        public Profile FocusedProfile
        {
            // Returns null when the focused row is not a Profile, for example when no row is
            // focused.
            get { return profilesGridView.GetRow(profilesGridView.FocusedRowHandle) as Profile; }
        }


        #endregion

        #region Private and protected methods

        protected override void OnConnectScenario()
        {
            DevelopmentHelper.EnsureProfilePoints(CurrentScenario);
            bindingSourceProfiles.DataSource = CurrentDevelopment.Design.Profiles;
            CurrentDevelopment.Design.Profiles.ListChanged += Profiles_ListChanged;
            CurrentSchedule.GeologicalModels.ListChanged += GeologicalModels_ListChanged;
            // Forces the grid to build its view and columns now, so BestFitColumns measures the
            // newly bound rows.
            profilesGrid.ForceInitialize();
            profilesGridView.BestFitColumns();

            colName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            // Applied after best fit so the pinned name column is at least 120 wide: a fitted 90
            // becomes 120, while 200 stays 200.
            colName.Width = Math.Max(colName.Width, 120);

            ShowImportFromGemsButton();
            UpdateVisibleColumns();
        }

        protected override void OnDisconnectScenario()
        {
            // Binding to the type instead of null drops the data but keeps the column schema. The
            // unsubscribes below must run while CurrentDevelopment and CurrentSchedule still refer
            // to the lists that were subscribed.
            bindingSourceProfiles.DataSource = typeof(Profile);
            CurrentDevelopment.Design.Profiles.ListChanged -= Profiles_ListChanged;
            CurrentSchedule.GeologicalModels.ListChanged -= GeologicalModels_ListChanged;
            // The import button belongs to this scenario's GEMS source; the next scenario adds it
            // again only if it has one.
            commonListControls1.RemoveItem("ImportFromGemsOption");
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // Reads the layout written by OnSaveSettings; the element names "ProfilesPanelGrid"
            // and "grid" must match in both methods.
            XElement profilesPanelSettings = settings["ProfilesPanelGrid"];
            XElement gridSettings = profilesPanelSettings.Element("grid");

            GridLayoutHelper.SetLayoutXML(profilesGridView, gridSettings);
        }
        
        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            XElement gridElement = new XElement("grid", GridLayoutHelper.GetLayoutXML(profilesGridView));
            settings.Set(new XElement("ProfilesPanelGrid", gridElement));
        }

        private void ShowImportFromGemsButton()
        {
            // Any other geometry source type yields null here, so no import button is added.
            gemsGeometrySource = CurrentDevelopment.Design.GeometrySource as GemsGeometrySource;
            if (gemsGeometrySource != null)
            {
                buttonImportFromGems = new BarButtonItem { Caption = string.Empty, PaintStyle = BarItemPaintStyle.CaptionGlyph, Visibility = BarItemVisibility.Always, Glyph = Resources.GEMS_ImportProfile, SuperTip = SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.ProfilePanel_ImportGemsSuperTip_Title))};
                // Appended after the existing items, under the key that OnDisconnectScenario
                // removes.
                commonListControls1.AddCustomItem("ImportFromGemsOption", buttonImportFromGems, ImportButtonClick, commonListControls1.ItemCount, false, false);
            }
        }

        private void repositoryItemButtonEditFilename_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            BaseEdit editor = sender as BaseEdit;
            if (editor != null)
            {
                // The current cell text is passed by ref as the starting path and is replaced by
                // the chosen file only when the dialog returns true.
                string filename = editor.Text;
                if (FileDialogHelper.OpenRelativeFile(CurrentScenario,
                                                      ref filename,
                                                      Resources.ChoosePolygonFileTitle,
                                                      FileTypes.PolygonFile))
                {
                    try
                    {
                        FileGeometrySource source = new FileGeometrySource(CurrentScenario.WorkingDirectory, filename);
                        Layer polList = StringFileReader.Read(source, null);
                        // The file is read first to count polylines: more than one group, or one
                        // group holding two polylines, triggers the warning, and cancelling it
                        // leaves the cell unchanged.
                        if (polList.PolylineGroups.Count > 1 || polList.PolylineGroups.Any(p => p.Value.Polylines.Count > 1))
                        {
                            if (VistaDialog.ShowWarning(Resources.ValidationProfilePanelPolygonFileSummary, Resources.ValidationProfilePanelPolygonFile, Resources.ContinueAnyway) != DialogResult.OK)
                                return;
                        }

                        // PostEditor commits the new geometry source to the bound Profile at once
                        // instead of waiting for the cell to lose focus. Any exception from
                        // reading or building the source only shows an error.
                        editor.EditValue = GeometrySourceFactory.FromSerialized(CurrentScenario.WorkingDirectory, filename);
                        profilesGridView.PostEditor();
                    }
                    catch (Exception ex)
                    {
                        VistaDialog.ShowError(Resources.GenericError, ex.Message);
                    }
                }
            }
        }

        private void profilesGridView_RowColumnEnabled(object sender, RowColumnEnabledEventArgs e)
        {
            Profile profile = profilesGridView.GetRow(e.RowHandle) as Profile;
            if(profile != null)
            {
                // The default profile is never editable. Columns not tested below keep whatever
                // enabled state the event arrived with.
                e.ColumnEditable = !(profile == Profile.Default); // You are not allowed to edit the default profile at all

                if(e.Column == colFilename)
                {
                    // A GEMS-sourced profile always keeps its file column disabled; otherwise only
                    // polygon profiles may choose a file.
                    if(profile.GeometrySource is GemsProfileGeometrySource)
                        e.ColumnEnabled = false;
                    else
                        e.ColumnEnabled = profile.Type == ProfileType.Polygon;
                }
                else if(e.Column == colWidth)
                    e.ColumnEnabled = profile.Type == ProfileType.Arch || profile.Type == ProfileType.Rectangle;
                else if(e.Column == colHeight)
                    e.ColumnEnabled = profile.Type == ProfileType.Arch;
            }
        }

        private void repositoryItemLookUpEditProfileType_EditValueChanged(object sender, EventArgs e)
        {
            // Committing at once lets RowColumnEnabled see the new type, so the width, height and
            // file cells switch state without the user leaving the row.
            profilesGridView.PostEditor();
        }

        private void profilesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Duplicate names are checked whenever focus leaves a row or a column, so a newly
            // typed name is corrected as soon as the user moves on.
            CheckForDuplicateNames();
        }

        /// <summary>
        /// Walks the profiles in list order: the first holder of a name keeps it, and each later
        /// duplicate is renamed against the profiles already seen. For "A", "B", "A", only the
        /// third is renamed. Empty names are never renamed, and if GetUniqueName throws
        /// ArgumentException the name stays as it is.
        /// </summary>
        private void CheckForDuplicateNames()
        {
            if (CurrentDevelopment != null)
            {
                Dictionary<string, Profile> nameMap = new Dictionary<string, Profile>();
                foreach (Profile profile in CurrentDevelopment.Design.Profiles)
                {
                    if (!string.IsNullOrEmpty(profile.Name) && nameMap.ContainsKey(profile.Name))
                    {
                        try
                        {
                            profile.Name = ScheduleDefinition.GetUniqueName(nameMap.Values, profile.Name);
                        }
                        catch (ArgumentException)
                        {
                        }
                    }
                    // The map is updated for every profile, so a renamed profile's new name also
                    // counts against the profiles after it.
                    nameMap[profile.Name] = profile;
                }
            }
        }

        private void profilesGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            CheckForDuplicateNames();
        }

        private void commonListControls1_ActionRemoving(object sender, CancelEventArgs e)
        {
            Profile profile = FocusedProfile;
            if(profile != null)
            {
                // Only the focused profile is named in the confirmation, even when several rows
                // are selected; any answer but Yes cancels the removal.
                if(VistaDialog.ShowFromXML(() => DialogResources.Profiles_ConfirmDelete, profile.Name) != DialogResult.Yes)
                    e.Cancel = true;
            }
        }
        
        private void commonListControls1_ActionRemove(object sender, EventArgs e)
        {
            if (CurrentDevelopment.Design.Profiles.Any())
            {
                int increment = 0;
                var profilesToDelete = GridHelper.GetSelectedListObjects<Profile>(profilesGridView, ref increment);
                // Heading work is done only when a canvas and schedule exist and headings or
                // heading geometry are being displayed.
                var sch = Canvas != null && CurrentSchedule != null && (CurrentDevelopment.DisplayOptions[DisplayOptions.Option.DesignHeadings] ||
                                                      CurrentDevelopment.DisplayOptions[DisplayOptions.Option.HeadingGeometry]);
                var headings = new List<Heading>();

                // The selection is materialised once so that removing profiles cannot change what
                // is being enumerated.
                IList<Profile> profileList = profilesToDelete as IList<Profile> ?? profilesToDelete.ToList();

                // Headings held on this profile must be recognised so that they can be updated
                if (sch)
                {
                    // Headings are gathered before removal, while the map from profile to headings
                    // still contains the profiles being deleted.
                    var dictionary = DevelopmentHelper.GetHeadingsByParameterProfile(CurrentSchedule);
                    foreach (Profile profile in profileList.Where(dictionary.ContainsKey))
                    {
                        headings.AddRange(dictionary[profile]);
                    }
                }

                // Delete the profile
                foreach (var profile in profileList)
                    DevelopmentHelper.RemoveProfile(CurrentSchedule, profile);
                
                if (sch)
                    CurrentDevelopment.Design.BroadcastHeadingsChanged(this, headings);
            }
        }

        private void Profiles_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any list change regenerates points only for profiles that still lack a preview, so
            // profiles that already have one are left alone.
            foreach(Profile profile in CurrentDevelopment.Design.Profiles)
            {
                if(profile.Preview == null)
                    WallGeneration.EnsureProfilePoints(CurrentScenario, profile);
            }
        }

        private void GeologicalModels_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateVisibleColumns();
        }

        private void UpdateVisibleColumns()
        {
            // The min and max height columns are shown only when at least one geological model is
            // a grid or string-polygon model.
            bool anyAreLogical = CurrentSchedule.GeologicalModels.Any(m => m is GridModelSource || m is StringPolygonModelSource);
            colMinHeight.Visible = anyAreLogical;
            colMaxHeight.Visible = anyAreLogical;
        }

        /// <summary>
        /// Load the gems profile groups into the Profile browser
        /// </summary>
        /// <returns>Name of the profile group selected by the user</returns>
        private string LoadProfilesGroup()
        {
            string selectedProfileGroupName = string.Empty;
            // Get first profile already in the list that is a GemsProfileGeometrySource to reopen profile chooser with same profile group
            Profile firProfileInProfileList = CurrentDevelopment.Design.Profiles.FirstOrDefault(p => p.GeometrySource is GemsProfileGeometrySource);
            if (firProfileInProfileList != null)
            {
                GemsProfileGeometrySource gemsProfile = firProfileInProfileList.GeometrySource as GemsProfileGeometrySource;
                if (gemsProfile != null)
                {
                    selectedProfileGroupName = gemsProfile.ProfileGroup;
                }
            }

            using (var chooserDlg = new ProfileGroupBrowser(gemsGeometrySource.AbsoluteAddress, selectedProfileGroupName))
            {
                // Exactly one entry is returned without showing the dialog; none or several show
                // it, and cancelling returns null.
                if (chooserDlg.AllProfiles.Count() > 1 || !chooserDlg.AllProfiles.Any())
                {
                    if (chooserDlg.ShowDialog() == DialogResult.OK)
                    {
                        return chooserDlg.SelectedProfile;
                    }
                }
                else
                {
                    return chooserDlg.AllProfiles.FirstOrDefault();
                }
            }
            return null;
        }

        /// <summary>
        /// Check if All profiles both profile list and profile group are the same
        /// </summary>
        /// <param name="profileNames">name of profile from profile group</param>
        /// <param name="missingProfiles">list of unmatched profile</param>
        /// <returns></returns>
        private bool IsAllProfilesExistInGemsProfileGroup(IList<string> profileNames, out List<string> missingProfiles)
        {
            missingProfiles = new List<string>();
            var allprofilesExist = true;
            // Compares every non-default profile name with the group's names; a profile absent
            // from the group is recorded and makes the result false. Names in the group with no
            // matching profile do not count.
            foreach (Profile profile in CurrentDevelopment.Design.Profiles.Where(profile => profile.Name != DefaultProfile))
            {
                if (profile != null && !profileNames.Contains(profile.Name))
                {
                    allprofilesExist = false;
                    missingProfiles.Add(profile.Name);

                }
            }
            return allprofilesExist;
        }

        private void LoadProfilesFromGems(IList<string> allProfiles, string selectedprofileGroup)
        {
            // Updates are batched so the grid repaints once. Only profiles whose names appear in
            // the group become polygons with a GEMS source; the rest are left unchanged.
            profilesGridView.BeginUpdate();
            foreach (Profile profile in CurrentDevelopment.Design.Profiles.Where(profile => profile.Name != DefaultProfile))
            {
                if (profile != null && allProfiles.Contains(profile.Name))
                {
                    profile.Type = ProfileType.Polygon;
                    profile.GeometrySource = new GemsProfileGeometrySource(CurrentSchedule.WorkingDirectory,
                        gemsGeometrySource.AbsoluteAddress,
                        selectedprofileGroup, profile.Name);
                }
            }

            profilesGridView.EndUpdate();
        }

        private void ImportButtonClick(object sender, EventArgs e)
        {
            // Commits any pending cell edit first, so name matching uses the values the user has
            // just typed.
            profilesGridView.PostEditor();

            string selectedprofileGroup = LoadProfilesGroup();

            // Null or empty means the user cancelled the browser or no group was found, so nothing
            // changes.
            if (string.IsNullOrEmpty(selectedprofileGroup))
                return;

            IList<string> allProfiles;

            try
            {
                allProfiles = ProfileLoader.GetProfileNames(gemsGeometrySource.AbsoluteAddress, selectedprofileGroup);
            }
            catch (SharedGeometryModelWrapper.GeometryException ex)
            {
                // A failure while reading the group's names is shown to the user, and no profile
                // is modified.
                VistaDialog.ShowError(Localizer.Format(() => Resources.ProfileBrowser_Error_Gems), ex.Message);
                return;
            }

            List<string> missingProfiles;
            if (IsAllProfilesExistInGemsProfileGroup(allProfiles, out missingProfiles))
            {
                LoadProfilesFromGems(allProfiles, selectedprofileGroup);
            }
            else
            {
                var profilegroupWarning = string.Format(Resources.ValidationProfilePanelProfileGroup,
                                                        string.Join(" ,", missingProfiles.Select(p => p)),
                                                        selectedprofileGroup);
                // Continuing after the warning still converts the matching profiles; the missing
                // ones keep their current geometry.
                if (VistaDialog.ShowWarning(Resources.ValidationProfilePanelTitle, profilegroupWarning, Resources.ContinueAnyway) ==
                    DialogResult.OK)
                {
                    LoadProfilesFromGems(allProfiles, selectedprofileGroup);
                }
            }
        }
        #endregion

    }
}
