/*
 * Adds production locations to the scenario from solid (triangulation) geometry files chosen in a
 * file dialog. A single chosen file goes through validation, mesh caching and an optional prompt
 * to split its objects into separate locations. Several files are added whole, one location per
 * file, without validation or prompt. CreateLocations builds the definitions, adds them to the
 * schedule definition, selects them, defers a graphics refresh and zooms the view. The deferred
 * refresh updates the locations panel; if it throws, locations without a DTM are removed again and
 * an error dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MineSched.Graphics;
using MineSched.Graphics3D;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.UI.Development.Tools;
using MineSched.UI.DX;
using MineSched.UI.GEMS;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using GeometrySourceTypes = MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using Devs = global::DevExpress.Utils;
using MineSched.UI.Development;
using System.Globalization;

namespace MineSched.UI.SetupSchedule.Tools
{
    public class AddLocationTool : DevelopmentTool3D
    {
        public AddLocationTool(DevelopmentCanvas canvas, LocationsPanel locationsPanel)
            : base(canvas)
        {
            ToolbarIcon = Properties.Resources._57_task_locations48;
            // With HasClickAction set, the tool's work runs from ClickAction rather than from
            // mouse input in the view.
            HasClickAction = true;
            Locations3DPanel = locationsPanel;
        }

        private LocationsPanel Locations3DPanel { get; set; }

        /// <summary>
        /// Any mouse press in the view cancels the tool, so locations are only created through
        /// ClickAction.
        /// </summary>
        public override void OnMouseDown(Mouse3DArgs args)
        {
            Canvas.CancelTool();
        }

        public override void ClickAction()
        {
            var geometrySources = FileDialogHelper.OpenGeometrySources(Canvas.CurrentScenario.WorkingDirectory, null,
                                                                    Properties.Resources.Solid_FileDialog_Title, WorkspaceTypes.Tin, GeometrySourceTypes.GeometryDataType.Triangulation);

            // A null result ends the action with nothing added.
            if(geometrySources == null)
            {
                return;
            }

            CreateLocationsForSources(geometrySources);
        }

        public void CreateLocationsForSources(IList<IGeometrySource> geometrySources)
        {
            // An empty list does nothing. Exactly one source takes the interactive path. Several
            // sources go straight to CreateLocations with an empty object list, giving one unsplit
            // location per file.
            if (!geometrySources.Any())
                return;

            if (geometrySources.Count() <= 1)
            {
                CreateAndDisplayLocationDefinition(geometrySources[0]);
            }
            else
            {
                CreateLocations(geometrySources, new List<string>());
            }

        }

        public void CreateAndDisplayLocationDefinition(IGeometrySource geometrySource)
        {

            bool separateDtms = false;
            bool dialogCancel = false;

            // The reader stays open for the whole method, including the prompt, and is disposed on
            // every return path.
            using(var geoReader = new GeometryFileReader(geometrySource, true))
            {
                #region Checking Validity
                try
                {
                    // Files without trisolations are rejected with an error. Any exception while
                    // checking is shown with its message, and the method ends.
                    if(!geoReader.HasTrisolations)
                    {
                        VistaDialog.ShowError(Properties.Resources.Validation_Invalid_File_Selection,
                                          Properties.Resources.Validation_Invalid_File_Selection,
                                          Properties.Resources.Validation_NotSolidFile);
                        return;
                    }
                }
                catch(Exception ex)
                {
                    VistaDialog.ShowError(Properties.Resources.Geometry_LoadFailedError_Title, ex.Message);
                    return;
                }
                #endregion

                // Invalid solids stop the import unless the user accepts them in the
                // LocationEditor prompt.
                if (!geoReader.ValidateSolids() && !global::MineSched.UI.Production.ScheduleSetup.Detail.LocationEditor.PromptInvalidGeometry(geoReader, true))
                    return;

                #region cache meshes
                // The meshes for the source are cached before any location is created from it.
                TriangleMeshCache.GetOrCreateTriangleMeshes(geometrySource);
                #endregion

                #region Splitting Files into Separate DTM objects
                var objectList = geoReader.ReadObjectsList();
                List<string> objectsList;
                
                if(objectList.Count > 1)
                {
                    #region Asking Question
                    string title = Localizer.Format(() => Properties.Resources.CreateProductionLocations_Title);
                    string heading = Localizer.Format(() => Properties.Resources.CreateProductionLocations_Heading);
                    string yesHeading = Localizer.Format(() => Properties.Resources.CreateProductionLocations_YesButtonHeading);
                    string yesBody = Localizer.Format(() => Properties.Resources.CreateProductionLocations_YesButtonBody);
                    string noHeading = Localizer.Format(() => Properties.Resources.CreateProductionLocations_NoButtonHeading);
                    string noBody = Localizer.Format(() => Properties.Resources.CreateProductionLocations_NoButtonBody);

                    // The returned index selects the outcome: 0 splits each object into its own
                    // location, 1 keeps one location, and any other value is treated as cancel.
                    int CommandID = ShowPSTaskDialog(Canvas, title, heading, yesHeading, yesBody, noHeading, noBody);
                    #endregion

                    switch (CommandID)
                    {
                        case 0:
                            {
                                separateDtms = true;
                            } break;
                        case 1:
                            {
                                separateDtms = false;
                            } break;
                        default:
                            {
                                //On dialog being either cancelled or closed.
                                dialogCancel = true;
                            } break;
                    }

                    // Example: objects 3 and 7 with splitting give ["3", "7"], formatted with the
                    // invariant culture so names don't depend on locale. Without splitting, the
                    // empty list means one location for the whole file.
                    objectsList = separateDtms ? objectList.ConvertAll(number => number.ToString(CultureInfo.InvariantCulture)) : new List<string>();
                }
                else
                {
                    objectsList = new List<string>();
                }
                #endregion

                // On cancel no location is added and the display menu is left unchanged.
                if (!dialogCancel)
                {
                    CreateLocations(new List<IGeometrySource> { geometrySource }, objectsList);

                    // Update display options to include any new DTM objects
                    Canvas.UpdateDisplayMenuItems(false);
                }
            }
        }

        /// <summary>
        /// Existing location selections are cleared first, so only the new locations end up
        /// selected. Each source yields one location per object name, or one location when the list
        /// is empty. Null results, such as name clashes, are skipped.
        /// </summary>
        public void CreateLocations(IEnumerable<IGeometrySource> geometrySources, IEnumerable<string> objectsList)
        {
            List<LocationDefinition> locationsToAdd = new List<LocationDefinition>();
            UnselectLocations();

            // Materialised once so the list can be tested and looped over for every source without
            // enumerating the input again.
            IList<string> list = objectsList as IList<string> ?? objectsList.ToList();

            // For each point source
            foreach(var geometrySource in geometrySources)
            {
                if(list.Any())
                {
                    // Create a location for each required dtm objects
                    foreach(var o in list)
                    {
                        var toCreate = geometrySource.Split(o);
                        // Gems sources get an empty object name, so the location name has no
                        // suffix and the constraint's object range later falls back to the
                        // source's filters.
                        var loc = CreateLocationDefinition(toCreate, toCreate is GemsGeometrySource ? string.Empty : o);

                        if (loc != null)
                        {
                            locationsToAdd.Add(loc);
                        }
                    }
                }
                else
                {
                    // Create the single location
                    var loc = CreateLocationDefinition(geometrySource, string.Empty);

                    if (loc != null)
                    {
                        locationsToAdd.Add(loc);
                    }
                }
            }

            // All new locations are added in one call after the loop.
            this.Canvas.CurrentScenario.ScheduleDefinition.Locations.AddRange(locationsToAdd);

            // Select only the locations
            Canvas.Selection.SetSelection(locationsToAdd.ToArray<object>(), MineSched.Logic.ScheduleSetup.SelectionAction.Add);

            // Do our best to refresh the screen asynchronously
            UpdateGraphicsLater();

            // Because a new object has been added to or removed from the sphere, zoom to fill its view
            Canvas.ZoomToExtents(false);
        }

        /// <summary>
        /// Returns null for a null source or when a location with the same name already exists. The
        /// name is DisplayName plus "_" and the object name when one is given; for example "Stope"
        /// with object "3" gives "Stope_3", compared case-sensitively.
        /// </summary>
        public LocationDefinition CreateLocationDefinition(IGeometrySource geometrySource, string dtmObject)
        {
            if(geometrySource == null)
            {
                return null;
            }

            LocationDefinition newLocation = null;
            var _addition = dtmObject == string.Empty ? string.Empty : "_" + dtmObject;
            var locationName = geometrySource.DisplayName + _addition;
            var scenario = Canvas.CurrentScenario;

            // Find a unique name or don't create it
            if(!scenario.ScheduleDefinition.Locations.Any(existingLocation => existingLocation.Name.Equals(locationName)))
            {
                #region Create Default LocationDefinition

                newLocation = new LocationDefinition
                {
                    DefaultWorkingDirectory = scenario != null ? scenario.WorkingDirectory : string.Empty,
                    Name = locationName,
                    TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.UndergroundMining,
                };
                // A geological model is assigned only when exactly one exists; otherwise it is
                // left unset.
                if(scenario.ScheduleDefinition.GeologicalModels.Count == 1)
                {
                    newLocation.GeologicalSource = scenario.ScheduleDefinition.GeologicalModels[0];
                }
                newLocation.GeometrySource = geometrySource;
                newLocation.DTMObject = dtmObject;
                newLocation.MiningMethod = LocationDefinition.MiningMethods.UG;
                newLocation.ConsolidateBlocks = true;
                newLocation.StringGeometrySource = null;
                newLocation.GroupRange = string.Empty;

                // Each location gets a random colour, and its image is made from the scenario's
                // underground-mining default settings.
                newLocation.ImageColor = ScheduleDefinition.GetRandomColor();
                var miningLocationSettings = scenario.DefaultSettings.UndergroundMiningLocation;
                newLocation.SetImage(ScenarioImageMaker.MakeMiningLocationImage(miningLocationSettings, newLocation.ImageColor, newLocation), miningLocationSettings.UseCustomImage);

                // Add a union constraint
                var constraint = new SolidConstraint(geometrySource.WorkingDirectory)
                {
                    Inside = true,
                    GeometrySource = geometrySource,
                    ObjectRange = newLocation.DTMObject,
                };
                // A Gems source with a blank object range takes its filters joined by ";" as the
                // range.
                if(String.IsNullOrWhiteSpace(constraint.ObjectRange) && geometrySource is GemsGeometrySource)
                {
                    constraint.ObjectRange = String.Join(";", (geometrySource as GemsGeometrySource).Filters);
                }
                // The inside-solid constraint is attached to the location through a
                // ConstraintReference.
                newLocation.Constraints.Add(new ConstraintReference(constraint));
            }
            #endregion

            return newLocation;
        }

        /// <summary>
        /// Gives an empty array when the canvas, selection or selected objects are missing, so
        /// callers can pass the result straight to SetSelection.
        /// </summary>
        LocationDefinition[] SelectedLocations
        {
            get
            {
                if(Canvas != null && Canvas.Selection != null && Canvas.Selection.SelectedObjects != null)
                {
                    return Canvas.Selection.SelectedObjects.OfType<LocationDefinition>().ToArray();
                }
                else
                {
                    return new LocationDefinition[0];
                }
            }
        }

        public void UnselectLocations()
        {
            // Subtract removes only location definitions; other selected objects stay selected.
            Canvas.Selection.SetSelection(SelectedLocations, MineSched.Logic.ScheduleSetup.SelectionAction.Subtract);
        }

        public void UpdateGraphicsLater()
        {
            // UpdateGraphicsNow is queued to run with a later canvas repaint rather than
            // immediately.
            Canvas.RepaintLaterWithAction(UpdateGraphicsNow);
        }

        /// <summary>
        /// On any exception, the selection is cleared and every location whose DTM is null is
        /// removed, not only the new ones. A load-failed dialog is then shown.
        /// </summary>
        internal void UpdateGraphicsNow()
        {
            try
            {
                // Refresh the locations
                Canvas.RefreshSelection(SelectedLocations);

                // Repopulate the grid view
                Locations3DPanel.RefreshMiningLocationsImagesAndBindings();
            }
            catch(Exception)
            {
                UnselectLocations();

                // Remove the whole lot as a failed combination of DTM and DATA file
                Canvas.CurrentScenario.ScheduleDefinition.Locations.Remove(
                    Canvas.CurrentScenario.ScheduleDefinition.Locations.Where(
                        loc => loc.DTM == null));
                
                VistaDialog.ShowFromXML(new VistaDialogResource(() => Properties.DialogResources.OpenDTM_LoadFailed),
                    new string[] { string.Empty });
            }
        }

        public override string ToString()
        {
            // A fixed label, independent of localisation.
            return "Add";
        }

        /// <summary>
        /// Tag add here as the Taskdialog creator seems to have removed the ability to add custom buttons. 
        /// Moreover it works best when a Yes/No option and OK/Cancel options are proved - else it 
        /// changes the yes/no into an OK, which was quite confusing.
        /// </summary>
        private int ShowPSTaskDialog(System.Windows.Forms.IWin32Window owner, string title, string heading, string yesButHeading, string yesButBody, string noButHeading, string noButBody)
        {
            // Each command's heading and body sit on separate lines, and the "|" divides the text
            // into the two commands whose indices CreateAndDisplayLocationDefinition reads as 0
            // and 1.
            string text = String.Format("{0}\r\n{1}\r\n|{2}\r\n{3}", yesButHeading, yesButBody, noButHeading, noButBody);
            // The form is brought forward first so the command box opens in front of it.
            Canvas.BringFormToFront();
            return PSTaskDialog.cTaskDialog.ShowCommandBox(owner, title, heading, string.Empty, text, true);
        }

    }
}
