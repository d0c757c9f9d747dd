using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MineSched.Maths;
using MineSched.Model.Development;
using MineSched.Graphics3D;
using MineSched.Logic.Development;
using MineSched.UI.Development.Tools;
using Option = MineSched.Model.DisplayOptions.Option;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Logic.ScheduleSetup;
using MineSched.Logic.ScheduleDefinitionHelpers;

namespace MineSched.UI.Development.Sections
{
    /// <summary>
    /// Section for editing heading parameters: initial parameters, parameters at points along a
    /// heading, profiles and collections. Points are picked through ParameterSelectTool.
    /// </summary>
    internal class ParametersSection : DevelopmentSection
    {
        /// <summary>
        /// Gets or sets the initial parameters panel.
        /// </summary>
        /// <value>The initial parameters panel.</value>
        [DevelopmentPanel("AD0455BC-29F6-4a95-A77A-6CD4537FC6F9")]
        public InitialParametersPanel InitialParametersPanel { get; set; }

        /// <summary>
        /// Gets or sets the parameters panel.
        /// </summary>
        /// <value>The parameters panel.</value>
        [DevelopmentPanel("6E81B8CD-EF62-4234-B942-8BE2A13874F5")]
        public ParametersPanel ParametersPanel { get; set; }

        /// <summary>
        /// Gets or sets the profiles panel.
        /// </summary>
        /// <value>The profiles panel.</value>
        [DevelopmentPanel("583214B0-1F17-4e23-B325-B625256ED85F")]
        public ProfilesPanel ProfilesPanel { get; set; }

        /// <summary>
        /// Gets or sets the Development collections panel.
        /// </summary>
        /// <value>
        /// The Development collections panel.
        /// </value>
        [DevelopmentPanel("226E586D-4C8C-4842-9AB3-D92AC384D5EB")]
        public DevelopmentCollectionsPanel DevelopmentCollectionsPanel { get; set; }

        /// <summary>
        /// Changing the row drops the previous row from the design if it holds no values, and
        /// updates the cached world position of the new row.
        /// </summary>
        private HeadingParameter SelectedRow
        {
            get
            {
                return selectedRow;
            }
            set
            {
                // Compared by reference, so assigning the same row again does not remove it or
                // recompute its position.
                if (!ReferenceEquals(selectedRow, value))
                {
                    HeadingParameter oldValue = selectedRow;
                    selectedRow = value;

                    //If the row has been created accidently when we didn't actually want to add a row, because no values are
                    //set in the row - remove it from the design..
                    if (oldValue != null && !oldValue.HasValues)
                    {
                        base.CurrentDevelopment.Design.Parameters.Remove(oldValue);
                    }

                    if (selectedRow != null)
                    {
                        // LengthAlong is decimal and is cast to double to find the point that
                        // distance along the heading.
                        SelectedRowWorldPos = DistanceHelpers.GetPointAlong(
                            selectedRow.Heading,
                            (double)selectedRow.LengthAlong);
                    }
                    else
                    {
                        SelectedRowWorldPos = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets display options
        /// </summary>
        protected override Option[] AvailableDisplayOptions
        {
            get
            {
                return new[]
                           {
                               Option.DigPolygons,
                               Option.Centrelines,
                               Option.Directions,
                               Option.HeadingNames,
                               Option.Connections,
                               Option.UserParameters,
                               Option.ProfileNames,
                               Option.RelativeParameters,
                               Option.TrueSurfaceRulers,
                               Option.BackplaneOffsetAnnotations ,
                               Option.BackplaneOffsetVariation ,
                               Option.BoreholeAssays ,
                               Option.GeologicalContacts ,
                               Option.Profiles, 
                               Option.Mesh,
                               Option.Grid,
                               Option.Axes,
                           };
            }
        }

        protected override Option[] AutoDisplayOptions
        {
            get { return new[] { Option.UserParameters }; }
        }

        /// <summary>
        /// Gets the selected row screen pos.
        /// </summary>
        /// <value>The selected row screen pos.</value>
        internal PointF? SelectedRowScreenPos
        {
            get
            {
                if ((SelectedRow != null) && (Canvas != null) && SelectedRow.Heading != null)
                {
                    // The position is recomputed on every read so the marker follows edits to the
                    // heading or to LengthAlong.
                    SelectedRowWorldPos = DistanceHelpers.GetPointAlong(
                        SelectedRow.Heading,
                        (double)SelectedRow.LengthAlong);
                    return Canvas.View.WorldToScreen(SelectedRowWorldPos.Value);
                }
                // With no live row, the last cached world position is still projected, for example
                // a picked point that has not been stored.
                if (SelectedRowWorldPos != null && Canvas != null)
                {
                    return Canvas.View.WorldToScreen(SelectedRowWorldPos.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParametersSection"/> class.
        /// </summary>
        public ParametersSection()
        {
        }

        /// <summary>
        /// Gets the allowed tools.
        /// </summary>
        /// <value>The allowed tools.</value>
        public override Tool3D[] AllowedTools
        {
            get
            {
                return new Tool3D[]
                           {
                               Canvas.View.OrbitTool,
                               new SelectTool(Canvas),
                               new ParameterSelectTool(this),
                           };
            }
        }
        #region implementation

        /// <summary>
        /// Called when connection to canvas should be made.
        /// </summary>
        protected override void OnConnectCanvas()
        {
            Canvas.View.OrbitTool.ToolFeedback = Localizer.Format(() => Properties.Resources.Parameters_Section_Orbit_Tool_Feedback);
        }

        /// <summary>
        /// Called when disconnection from canvas should be made.
        /// </summary>
        protected override void OnDisconnectCanvas()
        {
            Canvas.View.OrbitTool.ToolFeedback = string.Empty;
        }

        /// <summary>
        /// Called after connection to a new scenario reference has been made.
        /// </summary>
        protected override void OnConnectScenarioReference()
        {
            // Separate keys keep each grid's saved layout apart.
            this.ParametersPanel.GridSettingsKey = "ParametersPanelGrid";
            this.InitialParametersPanel.GridSettingsKey = "InitialParametersPanelGrid";
        }
        
        /// <summary>
        /// Called when connection to scenario should be made.
        /// </summary>
        protected override void OnConnectScenario()
        {
            CurrentDevelopment.Design.Parameters.ListChanged += Parameters_ListChanged;
            
            // Initialise the initial parameters panel
            
            this.InitialParametersPanel.AllowAddingParameters = false;
            this.InitialParametersPanel.AllowHeadingChanges = false;
            this.InitialParametersPanel.ShowLengthColumn = false;
            this.InitialParametersPanel.ShowCollectionColumn = true;
            this.InitialParametersPanel.ShowTextUserParameters = true;
            this.InitialParametersPanel.ShowNumericUserParameters = true;
            this.InitialParametersPanel.ParametersToDisplay = ParametersPanel.ParametersToDisplayEnum.InitialParameters;

            // Initialise the parameters along heading panel
            this.ParametersPanel.AllowAddingParameters = true;
            this.ParametersPanel.AllowHeadingChanges = true;
            this.ParametersPanel.ShowLengthColumn = true;
            this.ParametersPanel.ShowCollectionColumn = false;
            this.ParametersPanel.ShowTextUserParameters = false;
            this.ParametersPanel.ShowNumericUserParameters = true;
            this.ParametersPanel.ParametersToDisplay = ParametersPanel.ParametersToDisplayEnum.ParametersAlongHeading;

            // Runs before the panels refresh, so seam user parameters already exist when the
            // collections are loaded.
            GeologicalSourceHelper.EnsureGridSeamUserParamsExist(CurrentSchedule);
            
            DevelopmentCollectionsPanel.CollectionsItemComboBox = InitialParametersPanel.CollectionsItemComboBox;
            DevelopmentCollectionsPanel.RefreshCollections();
            
            Action paramRefresh = () =>
                                      {
                                          CurrentDevelopment.Design.
                                              AdjustParameterStorage(
                                                  CurrentSchedule.UserDefinedParameters);
                                      };
            // Runs on a thread-pool thread without waiting for it; parameter storage may still be
            // changing after this method returns.
            paramRefresh.BeginInvoke(null, null);
            
            // Only reads the sorted headings on a background thread; the result is discarded.
            Action headingsSortedByName = () =>
                                              {
                                                  var headings = CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.HeadingsSortedByName;
                                              };
            headingsSortedByName.BeginInvoke(null, null);
        }

        /// <summary>
        /// Called when disconnection from scenario should be made.
        /// </summary>
        protected override void OnDisconnectScenario()
        {
            CurrentDevelopment.Design.Parameters.ListChanged -= Parameters_ListChanged;
        }

        
        private void Parameters_ListChanged(object sender, ListChangedEventArgs e)
        {
            CheckSelectedParameterExists();
        }

        private void CheckSelectedParameterExists()
        {
            //If the row has been removed by the user from the grid and it is the selectedRow
            //deselect it..
            if (SelectedRow != null && (!SelectedRow.IsInList))
            {
                SelectedRow = null;
            }
        }

        /// <summary>
        /// Selects the point.
        /// </summary>
        /// <param name="point">The point.</param>
        internal bool SelectPoint(PointOnHeading point, IGraphics3D view)
        {
            var parameterTapped = false;
            // A new row is picked unless a row is selected and its point is being moved along the
            // heading.
            if (point != null &&
                (SelectedRow == null || !MovingPoint))
            {
                //If the selected heading is null or we aren't in the process of moving the selected heading
                //through the heading tap tool then create a new selected row so just set the selection to null..
                SelectedRow = FindParameterRow(point);
                Selection.SetSelectionSingle(SelectedRow, SelectionAction.Set);

                if (MovingPoint)
                {
                    // Reached only when MovingPoint is true and no row is selected, so
                    // SetLengthAlong does nothing because of its null check.
                    SetLengthAlong(point.DistanceAlongHeading);
                }

                SelectedRowWorldPos = point.Point;

                ShowPanel(ParametersPanel);
                ((Control)Canvas).Focus();
            }
            else
            {
                // Else if will catch all null points..
                if (point == null)
                {
                    //This will stop the heading occasionally flickering when it shouldn't..
                    if (SelectedRow != null)
                    {
                        parameterTapped = true;
                    }

                    Selection.SetSelection(null, SelectionAction.Set);
                    SelectedRow = null;
                    SelectedRowWorldPos = null;
                }
                else if (selectedRow != null && MovingPoint)
                {
                    SetLengthAlong(point.DistanceAlongHeading);
                    SelectedRowWorldPos = point.Point;
                    ShowPanel(ParametersPanel);
                    ((Control)Canvas).Focus();
                }
            }

            return parameterTapped;
        }

        private HeadingParameter FindParameterRow(PointOnHeading point)
        {
            //Find out, or create a new parameter that contains our point.
            HeadingParametersBindingList parameters = base.CurrentDevelopment.Design.Parameters;
            for (int i = 0; i < parameters.Count; i++)
            {
                HeadingParameter param = parameters[i];
                // Matched by same heading and a length within the Smidgen.Within05 tolerance, so
                // nearby clicks reuse an existing row and do not add duplicates.
                if (param.Heading == point.Heading &&
                    Smidgen.Within05.Equals((double)param.LengthAlong, point.DistanceAlongHeading))
                {
                    return param;
                }
            }
            //It was not contained..so we should create a new HeadingParameter and add that to the collection..
            HeadingParameter newParam = new HeadingParameter();
            newParam.Heading = point.Heading;
            // Stored to 3 decimals, e.g. 12.34567 becomes 12.346.
            newParam.LengthAlong = NumberFormatHelper.ToDecimal(point.DistanceAlongHeading, 3);
            parameters.Add(newParam);
            //Ensure the table is updated with the new HeadingParameter on the selected heading..
            CurrentDevelopment.Design.BroadcastHeadingsChanged(this, newParam.Heading);
            return newParam;
        }

        private void SetLengthAlong(double p)
        {
            if (SelectedRow != null)
            {
                SelectedRow.LengthAlong = NumberFormatHelper.ToDecimal(p, 3);
            }   
        }

        private HeadingParameter selectedRow;
        private Vector3? SelectedRowWorldPos;

        /// <summary>
        /// True only while the active tool is ParameterSelectTool and that tool reports it is
        /// moving along a heading.
        /// </summary>
        internal bool MovingPoint
        {
            get
            {
                ParameterSelectTool tool = Canvas.CurrentTool as ParameterSelectTool;
                return (tool != null && tool.MovingAlongHeading);
            }
        }
        #endregion
    }
}
