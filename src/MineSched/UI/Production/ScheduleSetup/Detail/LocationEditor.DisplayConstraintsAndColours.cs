using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Model.Constraints;
using MineSched.UI.DX;
using MineSched.UI.GEMS;
using MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor;
using MineSched.UI.Properties;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using GeometrySourceTypes = MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public partial class LocationEditor : ScenarioAwareControl
    {
        /// <summary>
        /// Makes the visibility of the location attributes contextual upon their applicability
        /// to the current selection and the resized the layout control to avoid controls
        /// spilling over the bottom.
        /// </summary>
        private void UpdateDisplay()
        {
            // With nothing selected the layout is left as it is, because every step below
            // dereferences CurrentLocation.
            if (CurrentLocation == null)
            {
                return;
            }

            // Make sure all the controls are in a valid state before hiding anything. '
            // This ensures all the traversing of the parent control focus
            // and hide sequence below do not detect an invalid control.
            Validate();

            if (CurrentLocation != null)
            {
                try
                {
                    // BeginUpdate batches the many visibility changes below into a single
                    // relayout. The finally block pairs it with EndUpdate, so an exception
                    // part-way through cannot leave layout updates suspended.
                    layoutControl3.BeginUpdate();

                    // Fields that currently show their null text are drawn grey and italic, and
                    // the rest black and regular, so unset lookups stand out from chosen values.
                    SetFieldAppearance(imageComboBoxEditStringPosition);
                    SetFieldAppearance(lookUpEditMethod);
                    SetFieldAppearance(imageComboBoxEditBenchesPosition);
                    SetFieldAppearance(imageComboBoxEditStringPosition);
                    SetFieldAppearance(lookUpEditDirection);
                    SetFieldAppearance(lookUpEditStartPosition);
                    SetFieldAppearance(lookUpEditPartialConstraint);

                    // Only the Mining type gets the mining caption; every other location type gets
                    // the filling caption on the same group.
                    if (CurrentLocation.LocationType == LocationDefinition.LocationTypes.Mining)
                    {
                        layoutControlGroupMining.Text = Localizer.Format(() => Resources.LocationEditor_GroupBoxLabel_Mining);
                    }
                    else
                    {
                        layoutControlGroupMining.Text = Localizer.Format(() => Resources.LocationEditor_GroupBoxLabel_Filling);
                    }

                    // CurrentLocation can stand for several selected locations, but constraints
                    // belong to one location. The constraint panel, grid and toolbar are therefore
                    // usable, and the grid visible, only when Count is exactly 1. The grid is
                    // never directly editable; edits go through the cell button and
                    // EditConstraint.
                    bool enabled = CurrentLocation.Count == 1;
                    constraintPanel.Enabled = enabled;
                    constraintGridControl.Enabled = enabled;
                    constraintBarDockControl.Enabled = enabled;
                    constraintGridView.OptionsBehavior.Editable = false;
                    constraintGridControl.Visible = enabled;

                    // Every bar item registered with the toolbar's manager follows the same
                    // single-selection rule as the dock control.
                    foreach (var item in constraintBarDockControl.Manager.Items)
                    {
                        ((BarItem)item).Enabled = enabled;
                    }

                    // BenchContouring is listed for both the benches group and the polygons group,
                    // so both show for that method, while Slice and Gantry share the solids group
                    // and Whole has its own group.
                    SetLayoutItemVisible(layoutControlGroupBenches,
                        CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.Benches ||
                        CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.BenchContouring);


                    SetLayoutItemVisible(layoutControlGroupSolids,
                                         CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.Slice ||
                                         CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.Gantry);

                    SetLayoutItemVisible(layoutControlGroupWhole,
                                         CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.Whole);

                    SetLayoutItemVisible(layoutControlGroupPolygons,
                                         CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.Polygons ||
                                         CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.BenchContouring);

                    // The map returned here says, for each scheduling attribute, whether it
                    // applies to the current location. Each layout item below is shown only when
                    // its attribute's entry is true.
                    var editEnable = LocationHelper.GetLocationAttributeEnabledStatus(CurrentLocation);

                    SetLayoutItemVisible(layoutControlDTMFilePath,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.DTMFilePath]);

                    SetLayoutItemVisible(layoutControlDTMObject,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.DTMObject]);

                    SetLayoutItemVisible(layoutControlItemAzimuth,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.DirectionNumber]);

                    SetLayoutItemVisible(layoutControlItemDirectionDField,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.Direction]);

                    SetLayoutItemVisible(layoutControlItemBlockSizeZ,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.BlockSizeZ]);

                    SetLayoutItemVisible(layoutControlItemStringPosition,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.StringPosition]);

                    SetLayoutItemVisible(layoutControlItemStartPosition,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.StartPosition]);

                    SetLayoutItemVisible(layoutControlItemStartPositionStringNumber,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.StartPositionStringNumber]);

                    SetLayoutItemVisible(layoutControlItemStartPositionX,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.StartPositionX]);

                    SetLayoutItemVisible(layoutControlItemStartPositionY,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.StartPositionY]);

                    SetLayoutItemVisible(layoutControlItemStartPositionCSVFile,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.StartPositionCSVFile]);

                    SetLayoutItemVisible(layoutControlItemStartPositionStringFile,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.StartPositionStringFile]);

                    SetLayoutItemVisible(layoutControlItemConsolidateBlocks,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.AllowConsolidateBlocks]);

                    SetLayoutItemVisible(layoutControlItemConsolidatedBenchStringFile,
                                         editEnable[LocationHelper.LocationSchedulingAttributes.ConsolidateBlocksBenchStringFile]);
            
                    // The partial constraint lookup and the precision spinner follow the checkbox
                    // state whether or not the partial-percentages group is visible.
                    lookUpEditPartialConstraint.Enabled = checkEditUsePartialPercentages.Checked;

                    spinEditPartialPrecision.Enabled = checkEditUsePartialPercentages.Checked;
                    // The delays group only makes sense when there is more than one activity to
                    // delay between.
                    RefreshDelaysGroupVisibility();

                    if (editEnable[LocationHelper.LocationSchedulingAttributes.AllowPartialPercentages])
                    {
                        layoutControlGroupPartialPercentages.Visibility = LayoutVisibility.Always;

                        // When the location uses partial percentages, the group is expanded so its
                        // active options can be seen. This code only ever expands the group and
                        // never collapses it, so a group the user opened stays open.
                        if (CurrentLocation.UsePartialPercentages.HasValue && 
                            CurrentLocation.UsePartialPercentages.Value && !layoutControlGroupPartialPercentages.Expanded)
                            layoutControlGroupPartialPercentages.Expanded = true;

                        // Refreshes the options inside the group only when the group is shown.
                        UpdatePartialPercentagesOptions();
                    }
                    else
                    {
                        // When the attribute does not apply, the whole group is removed from the
                        // layout rather than just collapsed.
                        layoutControlGroupPartialPercentages.Visibility = LayoutVisibility.Never;
                    }

                    // Unlike the items above, which are hidden, the block size X and Y editors
                    // stay visible and are only enabled or disabled.
                    SpinEditBlockSizeX.Enabled = editEnable[LocationHelper.LocationSchedulingAttributes.BlockSizeX];
                    SpinEditBlockSizeY.Enabled = editEnable[LocationHelper.LocationSchedulingAttributes.BlockSizeY];

                    // When locations are spreadsheet driven in the scenario's advanced settings,
                    // every field becomes read-only after the visibility pass has run.
                    SetAllReadOnly(CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Locations));
                    if (CurrentLocation != null)
                    {
                        // Error texts are recomputed on every refresh, so they follow the geometry
                        // sources as they stand after any edit.
                        ValidateValues();
                    }
                }
                finally
                {
                    // Keep the layout control just visible enough to show all the items.
                    layoutControl3.Size = layoutControl3.Root.MinSize;
                    // The size is set before EndUpdate, so the shrink to the root group's minimum
                    // size is applied in the same relayout as the visibility changes.
                    layoutControl3.EndUpdate();
                }

                // Graphical selection needs a single underlying location; a null result from
                // SingleOrNothing disables both buttons. Each button also needs text in its own
                // file box. For example, a single location whose string file box is empty has the
                // polygons button disabled, while the solids button can still be enabled.
                var enableGraphicalSelectionButtons = ListTools.SingleOrNothing(CurrentLocation.Items) != null;
                butChooseGraphicallyPolygons.Enabled = !string.IsNullOrEmpty(buttonEditStringFile.Text) && enableGraphicalSelectionButtons;
                butChooseGraphicallySolids.Enabled = !string.IsNullOrEmpty(buttonEditSolidsFile.Text) && enableGraphicalSelectionButtons;
            }
        }

        private void RefreshDelaysGroupVisibility()
        {
            // With two or more activities the group is shown; with one or none it is hidden.
            SetLayoutItemVisible(layoutGroupDelays, CurrentSchedule.ActivitySetup.Activities.Count > 1);
        }

        private static void SetFieldAppearance(PopupBaseAutoSearchEdit field)
        {
            // The comparison is exact and case-sensitive, so the grey italic style applies only
            // when the displayed text equals the configured NullText. Each branch builds a new
            // Font from the current one with the chosen style.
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
            
            // Left alignment is applied on every call, whichever branch ran.
            field.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
        }

        private bool ValidFile(FileReference f)
        {
            return f != null && !(string.IsNullOrEmpty((string)f));
        }
        
        
        private void ValidateValues()
        {
            // Only Slice and Gantry locations are checked. For every other method, any existing
            // error texts are left as they are.
            if (CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.Slice ||
                CurrentLocation.MiningMethod == LocationDefinition.MiningMethods.Gantry)
            {
                // Each error is cleared first, so a source chosen since the last check removes the
                // earlier message.
                buttonEditSolidsFile.ErrorText = null;
                if (CurrentLocation.SolidsGeometrySource == null)
                {
                    buttonEditSolidsFile.ErrorText = Localizer.Format(() => Resources.LocationError_InvalidSolidsFile);
                }

                buttonEditSolidsStringFile.ErrorText = null;
                if (CurrentLocation.StringGeometrySource == null)
                {
                    // A missing string source gets a different message when block consolidation is
                    // on; a null ConsolidateBlocks counts as off.
                    if (CurrentLocation.ConsolidateBlocks.HasValue &&
                        CurrentLocation.ConsolidateBlocks.Value)
                    {
                        buttonEditSolidsStringFile.ErrorText = Localizer.Format(() => Resources.LocationError_InvalidSolidsStringFileConsolidated);
                    }
                    else
                    {
                        buttonEditSolidsStringFile.ErrorText = Localizer.Format(() => Resources.LocationError_InvalidSolidsStringFile);
                    }
                }
            }
            
        }

        /// <summary>
        /// Skips validation when nothing is selected, because ValidateValues reads CurrentLocation
        /// without checking it for null.
        /// </summary>
        private void buttonEdit1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (CurrentLocation != null)
            {
                ValidateValues();
            }
        }

        private void buttonEditStringFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The dialog starts from the scenario's working directory and the location's current
            // string source, and it offers the string types that support write-back. A null result
            // leaves the existing source in place.
            var tin = FileDialogHelper.OpenGeometrySource(
                CurrentScenario.WorkingDirectory,
                CurrentLocation.StringGeometrySource,
                Resources.Solid_FileDialog_Title,
                WorkspaceTypes.StringTypesForWriteBack,
                GeometrySourceTypes.GeometryDataType.Polyline);

            if (tin != null)
            {
                CurrentLocation.StringGeometrySource = tin;
            }
        }
        
        private void buttonEditSolidsFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // A triangulation source is stored only when it is non-null and
            // ConstraintEditorHelper's solids validation agrees to continue; otherwise the current
            // solids source is kept.
            var tin = FileDialogHelper.OpenGeometrySource(
                CurrentScenario.WorkingDirectory,
                CurrentLocation.SolidsGeometrySource,
                Resources.Solid_FileDialog_Title,
                WorkspaceTypes.Tin,
                GeometrySourceTypes.GeometryDataType.Triangulation);

            if (tin != null && ConstraintEditorHelper.ContinueLoadingAfterSolidsValidation(tin, true))
            {
                CurrentLocation.SolidsGeometrySource = tin;
            }
        }

        private void buttonEditSolidsStringFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Writes to the same StringGeometrySource as the polygons string button. It offers the
            // general StringTypes list instead of the write-back list and passes an explicit null
            // last argument.
            var solidsString =
                FileDialogHelper.OpenGeometrySource(CurrentScenario.WorkingDirectory,
                                                  CurrentLocation.StringGeometrySource,
                                                  Resources.SolidStringFile_FileDialog_Title,
                                                  WorkspaceTypes.StringTypes,
                                                  GeometrySourceTypes.GeometryDataType.Polyline, null);

            if (solidsString != null)
            {
                CurrentLocation.StringGeometrySource = solidsString;
            }
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The sender is the grid cell's in-place editor, and its EditValue is replaced by
            // whatever EditConstraint returns.
            var button = sender as BaseEdit;

            if (button != null)
            {
                // EditConstraint returns an edited copy after OK, the passed constraint after any
                // other result, and null unless exactly one location is selected.
                button.EditValue = EditConstraint(button.EditValue as LocationConstraint);
                // Closing the editor commits the new value to the grid row before the display is
                // refreshed.
                constraintGridView.CloseEditor();
                UpdateDisplay();
            }
        }

        private LocationConstraint EditConstraint(LocationConstraint constraint)
        {
            if (CurrentLocation.Count == 1)
            {
                var location = CurrentLocation.Items[0];
                // The constraint form is shared, so on every call its editor is pointed at this
                // location and its allowed constraint types are set again.
                ConstraintForm.ConstraintEditor.LocationDefinition = location;
                LocationConstraint constraintToEdit = null;

                // The geological source decides both the allowed types and the blank constraint a
                // new entry starts from. Block models also allow constraint files and the general
                // plane and start from a ConstraintFileConstraint. String and CSV models start
                // from a BlockConstraint. Grid models allow only surface, string, Z-plane and grid
                // constraints and start from a GridConstraint. Any other source type throws.
                if (location.GeologicalSource != null)
                {
                    if (location.GeologicalSource is BlockModelSource)
                    {
                        ConstraintForm.ConstraintEditor.AllowedConstraints =
                            ConstraintTypes.ConstraintFile |
                            ConstraintTypes.Surface |
                            ConstraintTypes.Solid |
                            ConstraintTypes.String |
                            ConstraintTypes.Block |
                            ConstraintTypes.XPlane |
                            ConstraintTypes.YPlane |
                            ConstraintTypes.ZPlane |
                            ConstraintTypes.Plane;

                        constraintToEdit = new ConstraintFileConstraint();
                    }
                    else if (location.GeologicalSource is StringModelSource ||
                             location.GeologicalSource is CSVModelSource)
                    {
                        ConstraintForm.ConstraintEditor.AllowedConstraints =
                            ConstraintTypes.Surface |
                            ConstraintTypes.Solid |
                            ConstraintTypes.String |
                            ConstraintTypes.Block |
                            ConstraintTypes.XPlane |
                            ConstraintTypes.YPlane |
                            ConstraintTypes.ZPlane;

                        constraintToEdit = new BlockConstraint();
                    }
                    else if (location.GeologicalSource is GridModelSource)
                    {
                        ConstraintForm.ConstraintEditor.AllowedConstraints =
                            ConstraintTypes.Surface |
                            ConstraintTypes.String |
                            ConstraintTypes.ZPlane |
                            ConstraintTypes.Grid;

                        constraintToEdit = new GridConstraint();
                    }
                    else
                        throw new Exception("Cant get constraints for unknown model source type " + location.GeologicalSource.GetType().Name);
                }
                else
                {
                    // With no geological source every type is allowed and constraintToEdit stays
                    // null, so a new entry opens with no starting constraint.
                    ConstraintForm.ConstraintEditor.AllowedConstraints = ConstraintTypes.All;
                }

                // An existing constraint is edited as a clone, so cancelling the dialog leaves the
                // stored one untouched.
                ConstraintForm.ConstraintEditor.EditValue = (constraint != null) ? (LocationConstraint)constraint.Clone() : constraintToEdit;

                // The result is cloned again, so the stored constraint is not the object held by
                // the shared editor, which later calls reuse.
                if (ConstraintForm.ShowDialog(this) == DialogResult.OK && ConstraintForm.ConstraintEditor.EditValue != null) {
                    constraint = (LocationConstraint)ConstraintForm.ConstraintEditor.EditValue.Clone();
                }

                return constraint;
            }

            // With zero or several locations selected no dialog is shown.
            return null;
        }

        private static string GetDisplayText(LocationConstraint con)
        {
            // An empty cell shows the localized null text; any other cell shows the constraint's
            // own Summary.
            if (con == null)
                return Localizer.Format(() => Resources.LocationEditor_ConstraintNullText);

            return con.Summary;
        }

        private void repositoryItemButtonEdit1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = GetDisplayText(e.Value as LocationConstraint);
        }

        private void lookUpEditStartPosition_EditValueChanged(object sender, EventArgs e)
        {
            // Start position changes use the delayed update path rather than calling UpdateDisplay
            // directly.
            DoDelayedUpdate();
        }

        private void layoutControl3_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            // Expanding or collapsing a group changes the layout's minimum size, so the display is
            // refreshed through the same delayed path.
            DoDelayedUpdate();
        }

        /// <summary>
        /// Underground and Both map to the underground defaults. Every other configuration, null
        /// included, maps to the surface defaults.
        /// </summary>
        private SchemaItemDefault GetMiningLocationDefaults()
        {
            if(CurrentLocation.Configuration == LocationDefinition.LocationConfiguration.Underground ||
               CurrentLocation.Configuration == LocationDefinition.LocationConfiguration.Both)
                return CurrentScenario.DefaultSettings.UndergroundMiningLocation;
            else
                return CurrentScenario.DefaultSettings.SurfaceMiningLocation;
        }

        private void UpdateColor(Color color)
        {
            // ResetCurrentItem makes bound controls re-read the current item, so the new colour
            // and images appear, and it also raises the current-item-changed handler below.
            SetLocationsColor(color);
            locationDefinitionBindingSource.ResetCurrentItem();
        }

        /// <summary>
        /// Moved this into the codebehind so schedule generation doesn't need 
        /// to access the 3D shapes.
        /// </summary>
        private void SetLocationsColor(Color newColor)
        {
            CurrentLocation.ImageColor = newColor;

            // Locations with a custom image keep it. Every other location gets an image
            // regenerated in the new colour, with the image builder chosen by its location type.
            foreach (var location in CurrentLocation.Items)
            {
                // Only change the mining location image if we're not using a custom image.
                // (Otherwise we'll ruin it)
                if (!location.UseCustomImage)
                {
                    if (location.LocationType == LocationDefinition.LocationTypes.Mining)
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

        private void SetMiningLocationImageColour(
            LocationDefinition location, Color colour, bool resetToDefaultImage)
        {
            // The defaults are shared scenario settings. Their UseCustomImage is saved, set to the
            // negation of resetToDefaultImage while the image is built, then restored. For
            // example, callers here pass true, so the image is built and set with false, and the
            // shared flag afterwards holds its earlier value.
            var defaults = GetMiningLocationDefaults();
            CurrentLocation.ImageColor = colour;
            var usedefault = defaults.UseCustomImage;

            defaults.UseCustomImage = !resetToDefaultImage;

            // A null Configuration is drawn as Surface. GetMiningLocationDefaults treats anything
            // other than Underground or Both, null included, as a surface location.
            location.SetImage(ScenarioImageMaker.MakeMiningLocationImage(
                defaults, colour, CurrentLocation.Configuration ?? LocationDefinition.LocationConfiguration.Surface), defaults.UseCustomImage);
            
            defaults.UseCustomImage = usedefault;
        }

        private void SetFillLocationImageColour(
            LocationDefinition location, Color colour, bool resetToDefaultImage)
        {
            // Same save, override and restore pattern as the mining case, applied to the
            // scenario's fill-location defaults.
            var useDefault = CurrentScenario.DefaultSettings.FillLocation.UseCustomImage;

            CurrentLocation.ImageColor = colour;

            CurrentScenario.DefaultSettings.FillLocation.UseCustomImage = !resetToDefaultImage;

            location.SetImage(ScenarioImageMaker.MakeFillLocationImage(
                CurrentScenario.DefaultSettings.FillLocation, colour), 
                CurrentScenario.DefaultSettings.FillLocation.UseCustomImage);

            
            CurrentScenario.DefaultSettings.FillLocation.UseCustomImage = useDefault;
        }

        private void repositoryItemColorEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var button = sender as BaseEdit;

            if (button != null && e.Button.Kind == ButtonPredefines.Delete)
            {
                // The Delete button resets the colour to SandyBrown instead of clearing the value.
                button.EditValue = Color.SandyBrown;
            }
        }

        /// <summary>
        /// Called when clicking a 'Choose graphically' button. Determines the kind of hole sequencer to use
        /// (by reference to the properties of the selected mining location).
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void butChooseGraphically_Click(object sender, EventArgs e)
        {
            // Nothing opens unless SingleOrNothing returns a location for the current selection.
            var location = ListTools.SingleOrNothing(CurrentLocation.Items);
            if (location != null)
            {
                ShowGraphicalSequencer(Workflow, CurrentScenario, new SequencableMiningLocation(location));
            }
        }

        /// <summary>
        /// Takes workflow and scenario as arguments and reads no editor state, so it can run for
        /// any sequencable location.
        /// </summary>
        internal static void ShowGraphicalSequencer(Workflow workflow, Scenario scenario, ISequencableLocation sequencableLocation)
        {
            var location = sequencableLocation.Location;
            try
            {
                // The sequenced objects for this location are rebuilt into the schedule definition
                // first. An empty result means there is nothing to sequence, so a message chosen
                // by mining method is shown instead of switching sections, with Polygons and every
                // other method sharing the polygons message.
                GraphicalSequencingHelper.RebuildSequencedObjectsForLocation(scenario, location);
                
                if (scenario.ScheduleDefinition.SequencedObjects.Any())
                {
                    workflow.ChangeToModal(WorkflowSections.GraphicalSequencing, sequencableLocation);
                }
                else
                {
                    switch (location.MiningMethod)
                    {
                        case LocationDefinition.MiningMethods.BenchContouring:
                            VistaDialog.ShowFromXML(() => DialogResources.GraphicalSequencing_BenchPolygons_NoObjects);
                            break;
                        case LocationDefinition.MiningMethods.Slice:
                        case LocationDefinition.MiningMethods.Gantry:
                            VistaDialog.ShowFromXML(() => DialogResources.GraphicalSequencing_Solids_NoObjects);
                            break;
                        default:
                            VistaDialog.ShowFromXML(() => DialogResources.GraphicalSequencing_Polygons_NoObjects);
                            break;
                    }
                }
            }
            catch (GraphicalSequencingHelper.InvalidBenchElevationsException)
            {
                // When rebuilding throws InvalidBenchElevationsException, the user sees the
                // huge-bench-count message and the workflow stays where it is.
                VistaDialog.ShowFromXML(() => DialogResources.GraphicalSequencing_BenchPolygons_HugeBenchCount);
            }
        }

        private void locationDefinitionBindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            // Every current-item change, including the reset after a colour change, re-evaluates
            // whether the 3D canvas group is shown.
            Update3DRepresentationField();
        }

        private void Update3DRepresentationField()
        {
            // The group is either always shown or removed from the layout, depending on
            // ShouldShow3DRepresentationField.
            if (ShouldShow3DRepresentationField)
            { 
                layoutControlGroup3DCanvas.Visibility = LayoutVisibility.Always;
            }
            else {
                layoutControlGroup3DCanvas.Visibility = LayoutVisibility.Never;
            }
        }
    }
}
