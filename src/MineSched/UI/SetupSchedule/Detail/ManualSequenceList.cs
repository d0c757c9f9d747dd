/*
 * Shows and edits a development's manual precedences in a grid, with a read-only spreadsheet page
 * as the other view. Connecting a scenario binds the precedence list, fills the shared
 * predecessor/successor combo with heading and location names, and hooks list and button events;
 * disconnecting unhooks them again. A relevant list change queues CheckForLoopsAndDuplicates,
 * which clears the InLoop and IsDuplicate flags on every row, sets them again from a key-based
 * duplicate scan and from the loop detector, and then refreshes the grid. Typed node names are
 * parsed into headings, underground locations or named wildcard definitions, and distance cells
 * are locked when their end is an underground location.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using MineSched.GanttChartConverter.ResultsImpl;
using MineSched.Logic.Development;
using MineSched.Logic.ScheduleSetup;
using MineSched.Maths;
using MineSched.Model;
using static MineSched.Model.AdvancedSettings;
using MineSched.Model.Development;
using MineSched.Model.Validation;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using ManualPrecedence = MineSched.Model.Development.ManualPrecedence;

namespace MineSched.UI.SetupSchedule.Detail
{
    /// <summary>
    /// The manual precedences list.
    /// </summary>
    [ToolboxItem(true)]
    public class ManualSequenceList : SequencesPanel
    {
        /// <summary>
        /// Tolerance for every distance comparison in the duplicate scan, and the margin taken off
        /// the rounded heading length to form the floor used by ConvergingLengths.
        /// </summary>
        private const double Epsilon = 0.0005; // about 0.5mm 
        #region Fields
        /// <summary>
        /// Cache behind LocationDefinitionsLookup; null means it must be rebuilt, and
        /// OnConnectScenario sets it back to null so a new scenario never sees the old scenario's
        /// locations.
        /// </summary>
        private IDictionary<string, LocationDefinition> locationDefinitionsLookup;
        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualSequenceList" /> class.
        /// </summary>
        public ManualSequenceList()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it needs the grid view and list controls that
            // the designer code creates.
            InitializeSequencesPanel(gridViewSequences, commonListControls);
        }

        /// <summary>
        /// Gets a set of development locations that can have precedences (excludes queuing points)
        /// </summary>
        public IDictionary<string, LocationDefinition> LocationDefinitionsLookup
        {
            get
            {
                // Built on first use after each scenario is connected. It holds only underground
                // locations, keyed by name, and a later entry with the same name replaces an earlier one.
                if (locationDefinitionsLookup == null)
                {
                    locationDefinitionsLookup = new Dictionary<string, LocationDefinition>();

                    foreach (var location in CurrentScenario.ScheduleDefinition.Locations)
                    {
                        if (location.Configuration == LocationDefinition.LocationConfiguration.Underground)
                        {
                            locationDefinitionsLookup[location.Name] = location;
                        }
                    }
                }

                return locationDefinitionsLookup;
            }
        }

        /// <summary>
        /// Each step reads the newly connected scenario, so this runs only while CurrentScenario
        /// and CurrentDevelopment are set.
        /// </summary>
        protected override void OnConnectScenario()
        {
            mineSchedSpreadsheet1.ScenarioReference = ScenarioReference;
            mineSchedSpreadsheet1.Category = Category.Precedences;
            // Clearing the cache here makes the next read of LocationDefinitionsLookup rebuild it
            // from this scenario's locations.
            locationDefinitionsLookup = null;

            bindingSourceManualSequences.DataSource = CurrentDevelopment.ManualPrecedences;

            gridViewSequences.BestFitColumns();

            var sortedHeadings = CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.HeadingsSortedByName;
            var propertyNames = sortedHeadings.Select(h => h.Name).ToArray();

            var sortedLocations = CurrentScenario.ScheduleDefinition.LocationsSortedByName;
            var locationPropertyNames = sortedLocations.Select(l => l.Name).ToArray();

            // Headings come first and locations second, each group sorted on its own, so the combo
            // list is two sorted runs rather than one merged sort.
            repositoryItemSequenceNodes.Items.Clear();
            repositoryItemSequenceNodes.Items.AddRange(propertyNames);
            repositoryItemSequenceNodes.Items.AddRange(locationPropertyNames);

            // These two subscriptions are paired with the unsubscriptions in OnDisconnectScenario;
            // connecting again without disconnecting would attach the handlers twice.
            repositoryItemSequenceNodes.ButtonPressed += RunNamedWildcardBuilder;

            CurrentDevelopment.ManualPrecedences.ListChanged += PrecedenceListChanged;

            // Sets the flags once for the loaded list, since PrecedenceListChanged only reacts to
            // later changes.
            CheckForLoopsAndDuplicates();
        }

        protected override void OnDisconnectScenario()
        {
            // Handlers are removed before base.OnDisconnectScenario, so no queued recheck is added
            // while the scenario is being released.
            CurrentDevelopment.ManualPrecedences.ListChanged -= PrecedenceListChanged;
            repositoryItemSequenceNodes.ButtonPressed -= RunNamedWildcardBuilder;
            base.OnDisconnectScenario();

            // Set the binding source check class type, so we can remove it from the grid view
            bindingSourceManualSequences.DataSource = typeof(ManualPrecedence);
        }

        /// <summary>
        /// The designer code gave the ellipsis button a tooltip from unformatted resource strings;
        /// this replaces it with localized text.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Need to use the Format in the overriden OnLoad method because the strings don't get localized
            //   until after the constructor has been run

            // Name Wildcard button
            repositoryItemSequenceNodes.Buttons[1].SuperTip =
                SuperTipHelper.CreateSuperTip(Localizer.Format(() => Resources.Named_Wildcard_Builder_Button_SuperToolTip_Body),
                                              Localizer.Format(() => Resources.Named_Wildcard_Builder_Button_SuperToolTip_Title));
        }

        private void PrecedenceListChanged(object sender, ListChangedEventArgs e)
        {
            // New rows, and edits to the Primary or Secondary ends, recheck only once both ends
            // are set, so a row still being filled in is not checked. Any other change, including
            // a delete, a reset or a whole-row change, which names no property, always queues a
            // recheck. For a reset, PropertyDescriptor is not read, because the ItemAdded test comes
            // first and the other branch is never reached.
            if (e.ListChangedType == ListChangedType.ItemAdded
                || ((e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.ItemAdded)
                    && e.PropertyDescriptor != null
                    && (e.PropertyDescriptor.Name == "Primary" || e.PropertyDescriptor.Name == "Secondary")))
            {
                // e.NewIndex is the position of the added or edited row in ManualPrecedences.
                var precedence = CurrentDevelopment.ManualPrecedences[e.NewIndex];

                if (precedence.Primary != null && precedence.Secondary != null)
                {
                    // The check is queued on ActionQueue rather than run inside the ListChanged
                    // event.
                    ActionQueue.Add(CheckForLoopsAndDuplicates);
                }
            }
            else
            {
                ActionQueue.Add(CheckForLoopsAndDuplicates);            
            }
        }

        /// <summary>
        /// The order matters: every flag is cleared first, so a row that was a duplicate or in a
        /// loop on the last run is shown as clean unless this run marks it again.
        /// </summary>
        private void CheckForLoopsAndDuplicates()
        {
            foreach (var precedence in CurrentDevelopment.ManualPrecedences)
            {
                precedence.InLoop = false;
                precedence.IsDuplicate = false;
            }

            CheckForDuplicatePrecedences();

            // The detector may return items other than manual precedences; only those that are
            // ManualPrecedence get InLoop set.
            var loops = PrecedenceLoopDetector.CheckForPrecedencesLoop(CurrentDevelopment);
            foreach (var l in loops)
            {
                var precedence = l as ManualPrecedence;
                if (precedence != null)
                {
                    precedence.InLoop = true;
                }
            }

            // The flags are set on the bound objects directly, so the grid is refreshed to redraw
            // the rows.
            this.gridViewSequences.RefreshData();
        }

        /// <summary>
        /// Groups the active, complete precedences by key and marks a pair of rows as duplicates
        /// when they share a key and their distances match. Inactive rows and rows missing an end
        /// are skipped and keep the false flag set by the caller. Each row is added to its key's
        /// list after it has been compared, so every later row with that key is compared against
        /// all the earlier ones.
        /// </summary>
        private void CheckForDuplicatePrecedences()
        {
            var precedenceDictionary = new Dictionary<string, List<ManualPrecedence>>();
            // Names of all schedule items that are sequence nodes, used to expand a wildcard
            // predecessor into concrete keys.
            string[] scheduleItemNames = CurrentDevelopment.Design.ScheduleItems.OfType<ISequenceNode>().Select(node => node.Name).ToArray();

            foreach (ManualPrecedence precedence in
                CurrentDevelopment.ManualPrecedences.Where(p => p.Active && p.Primary != null && p.Secondary != null))
            {
                // A HashSet stops a wildcard from yielding the same key twice, so a row is never
                // compared with itself.
                var precedenceKeys = new HashSet<string>();

                if (NamedWildcardHelper.ContainsWildcard(precedence.Primary.Name))
                {
                    precedenceKeys.AddRange(NamedWildcardHelper.GetPrecedenceKeys(precedence.Primary, precedence.Secondary, scheduleItemNames));
                }
                else
                {
                    precedenceKeys.Add(precedence.Key);
                }

                foreach (string precedenceKey in precedenceKeys)
                {
                    // It this precedence key already exists
                    if (precedenceDictionary.ContainsKey(precedenceKey))
                    {
                        // The predecessor is recovered from the key rather than from the row, so a
                        // wildcard row is checked against the heading that this expanded key
                        // refers to.
                        var primaryPredecessor = NamedWildcardHelper.GetPredecessorFromKey(precedenceKey,
                            CurrentDevelopment.Design.ScheduleItemsLookup);
                        List<ManualPrecedence> equalPrecedences = precedenceDictionary[precedenceKey];

                        foreach (ManualPrecedence equalPrecedence in equalPrecedences)
                        {
                            var primaryHeading = primaryPredecessor as Heading;
                            // A predecessor that is not a Heading gets -1, which makes the
                            // primaryHeadingLength > 0 test below false and leaves only the
                            // exact-length test.
                            double primaryHeadingLength = primaryHeading != null ? primaryHeading.Length : -1;
                            double primaryMaxLengthFloor = primaryHeadingLength.RoundDown(3) - Epsilon;

                            // No copy and paste of identical precedences even if they differ in length (previously enforced in UI).
                            // And you can't have precedences from the same node that differ by a small amount
                            // because the same comparison will appear different to the root precedences in the collection
                            // to what it appears from the UI.  In this case we only check length equality when we are
                            // comparing the full length node with a partial length precedence - we always call this second
                            // of the pair the duplicate because it's meaningless.

                            // Also you can't have a precedence to another predecessor length greater than the length of
                            // the starting predecessor because incoming loads won't know what to load.
                            // We only check this loading problem when the predecessor is a Heading because a PostSetExcavations is
                            // actuall a partial dummy Heading when used as a predecessor in a ManualPrecedences - if the PostSetExcavation
                            // case actually matters in the future we could add the production profile to the Heading, but for now we can
                            // safely ignore the loading errors present when starting from a PostSetExcavation.

                            if (EqualLengths(precedence, equalPrecedence) ||
                                primaryHeadingLength > 0 && ConvergingLengths(precedence, equalPrecedence, primaryMaxLengthFloor))
                            {
                                // Both rows of the pair are flagged, so earlier rows in the list
                                // also show as duplicates.
                                precedence.IsDuplicate = true;
                                equalPrecedence.IsDuplicate = true;
                            }
                        }

                        equalPrecedences.Add(precedence);
                    }
                    else
                    {
                        precedenceDictionary.Add(precedenceKey, new List<ManualPrecedence> { precedence });
                    }
                }
            }
        }


        /// <summary>
        /// True when both rows start at or past the floor near the end of the predecessor heading
        /// and end at the same successor distance. Example: with a floor of 24.9995, rows with
        /// predecessor lengths 25.0 and 24.9997 and successor lengths 3.0 and 3.0002 converge,
        /// since 0.0002 &lt; 0.0005.
        /// </summary>
        private static bool ConvergingLengths(ManualPrecedence precedence, ManualPrecedence otherPrecedence, double primaryMaxLengthFloor)
        {
            return precedence.PrimaryDistanceAlong >= primaryMaxLengthFloor &&
                   otherPrecedence.PrimaryDistanceAlong >= primaryMaxLengthFloor &&
                   Math.Abs(precedence.SecondaryDistanceAlong - otherPrecedence.SecondaryDistanceAlong) < Epsilon;
        }

        /// <summary>
        /// Both ends must agree within Epsilon. For example, 10.0 and 10.0004 count as equal
        /// because they differ by 0.0004; 10.0 and 10.001 do not.
        /// </summary>
        private static bool EqualLengths(ManualPrecedence precedence, ManualPrecedence otherPrecedence)
        {
            return Math.Abs(precedence.PrimaryDistanceAlong - otherPrecedence.PrimaryDistanceAlong) < Epsilon &&
                   Math.Abs(precedence.SecondaryDistanceAlong - otherPrecedence.SecondaryDistanceAlong) < Epsilon;
        }
      
        protected override void OnConnectCanvas()
        {
            base.OnConnectCanvas();
            // Paired with the removal in OnDisconnectCanvas, so only the currently connected
            // canvas drives the grid selection.
            Canvas.Selection.SelectionChanged += Selection_SelectionChanged;
        }

        protected override void OnDisconnectCanvas()
        {
            base.OnDisconnectCanvas();
            Canvas.Selection.SelectionChanged -= Selection_SelectionChanged;
        }

        /// <summary>
        /// Only raw editor text is converted; values that are already sequence nodes, and null,
        /// pass through unchanged.
        /// </summary>
        private void RepositoryItemSequenceNodesParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if(e.Value != null && !(e.Value is ISequenceNode))
            {
                string textValue = e.Value.ToString();

                textValue = textValue.Trim();

                // Text with a wildcard becomes a named wildcard definition, even an invalid one,
                // so the cell keeps the text for correction.
                if (NamedWildcardHelper.ContainsWildcard(textValue))
                {
                    // Create a default wildcard definition - return it even if it is invalid, so the grid shows the bad wildcard for editing
                    e.Value = NamedWildcardHelper.CreateNamedWildcardLocationDefinition(
                        CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.NamedWildcardLocationDefinitions,
                        CurrentSchedule.DevelopmentSetup.Design.ScheduleItemsLookup, 
                        false, 
                        textValue);
                }
                else
                {
                    // Headings are tried first, so when a heading and an underground location
                    // share a name, the heading wins; blank or unknown text gives null and clears
                    // the cell.
                    e.Value = !string.IsNullOrEmpty(textValue) && CurrentDevelopment.Design.HeadingsLookup.ContainsKey(textValue) ? CurrentDevelopment.Design.HeadingsLookup[textValue] : null;
                    e.Value = e.Value ?? (!string.IsNullOrEmpty(textValue) && LocationDefinitionsLookup.ContainsKey(textValue) ? LocationDefinitionsLookup[textValue] : null);
                }
            }
        }

        private void RunNamedWildcardBuilder(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the Ellipsis button opens the builder; the Combo button keeps its normal
            // drop-down behavior.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                var precedence = this.gridViewSequences.GetFocusedRow() as ManualPrecedence;
                if (precedence != null)
                {
                    // The typed text and the edited column are read before CloseEditor, because
                    // closing the editor ends the edit that holds them.
                    string editorValue = gridViewSequences.ActiveEditor.Text;
                    bool isPrimary = gridViewSequences.FocusedColumn.FieldName.Equals("Primary");

                    gridViewSequences.CloseEditor();

                    using (var dialog =
                        new NamedWildcardBuilder(CurrentSchedule.DevelopmentSetup.Design.ScheduleItems.Select(sequenceNode => sequenceNode.Name),
                            CurrentSchedule.DevelopmentSetup.Design.ScheduleItemsLookup,
                            precedence, 
                            editorValue,
                            isPrimary,
                            CurrentScenario.ScheduleDefinition.DevelopmentSetup.Design.NamedWildcardLocationDefinitions))
                    {
                        dialog.ShowDialog(this);
                    }

                    // The dialog gets the focused row itself, so the grid is refreshed afterwards
                    // to show any changes it makes.
                    gridViewSequences.RefreshData();
                }
            }
        }

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            if(Canvas != null)
            {
                // If the canvas has a precedence selected
                var selectedPrecedence = Selection.SelectedObjects.OfType<ManualPrecedence>().FirstOrDefault();
                if(selectedPrecedence != null)
                {
                    // Clear and select any matching row in the grid view.
                    gridViewSequences.ClearSelection();
                    // The list index is turned into a grid row handle, because the grid view
                    // selects by row handle.
                    int selectedRowHandle = gridViewSequences.GetRowHandle(CurrentDevelopment.ManualPrecedences.IndexOf(selectedPrecedence));
                    gridViewSequences.SelectRow(selectedRowHandle);
                }
            }
        }

        /// <summary>
        /// A distance cell is read-only when its end names an underground location in
        /// LocationDefinitionsLookup. The test uses the name only, and a row whose end is null
        /// stays editable. Both the cell-properties handler and the editor-opening handler use
        /// this, so the look of a cell and whether it can be edited always agree.
        /// </summary>
        private bool IsReadonlyCell(int rowHandle, string columnFieldName)
        {
            bool isReadOnly = false;
            var precedence = gridViewSequences.GetRow(rowHandle) as ManualPrecedence;
            if (precedence != null)
            {
                if (columnFieldName == "PrimaryDistanceAlong" && precedence.Primary != null)
                {
                    isReadOnly = LocationDefinitionsLookup.ContainsKey(precedence.Primary.Name);
                }
                else if (columnFieldName == "SecondaryDistanceAlong" && precedence.Secondary != null)
                {
                    isReadOnly = LocationDefinitionsLookup.ContainsKey(precedence.Secondary.Name);
                }
            }

            return isReadOnly;
        }

        private void GridViewSequences_GetGridCellProperties(object sender, MineSched.UI.DX.Grids.GetGridCellPropertiesEventArgs e)
        {
            e.IsReadonlyCell = IsReadonlyCell(e.SourceArgs.RowHandle, e.SourceArgs.Column.FieldName);
        }

        private void GridViewSequences_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling here stops the editor opening on a locked cell, including when the user
            // reaches it from the keyboard.
            e.Cancel = IsReadonlyCell(gridViewSequences.FocusedRowHandle, gridViewSequences.FocusedColumn.FieldName);
        }

        /// <summary>
        /// Only the Predecessor and Successor columns get a custom order; other columns fall back
        /// to the grid's own comparison.
        /// </summary>
        private void gridViewSequences_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            var precedence1 = e.RowObject1 as ManualPrecedence;
            var precedence2 = e.RowObject2 as ManualPrecedence;

            if ((!ReferenceEquals(precedence1, null)) && (!ReferenceEquals(precedence2, null)))
            {
                if (e.Column == colPrimary)
                {
                    // A missing end is compared as an empty string, so incomplete rows can still
                    // be ordered.
                    string p1Name = precedence1.Primary != null ? precedence1.Primary.Name : string.Empty;
                    string p2Name = precedence2.Primary != null ? precedence2.Primary.Name : string.Empty;

                    // The natural comparer orders embedded numbers by value and ignores case.
                    e.Result = NaturalComparer.CurrentCultureIgnoreCase.Compare(p1Name, p2Name);
                    e.Handled = true;
                }
                else if (e.Column == colSecondary)
                {
                    string p1Name = precedence1.Secondary != null ? precedence1.Secondary.Name : string.Empty;
                    string p2Name = precedence2.Secondary != null ? precedence2.Secondary.Name : string.Empty;
                    e.Result = NaturalComparer.CurrentCultureIgnoreCase.Compare(p1Name, p2Name);
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (ReferenceEquals(precedence1, null))
            {
                e.Result = 1;
                e.Handled = true;
            }
            else
            {
                e.Result = -1;
                e.Handled = true;
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx1 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx2 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.Utils.AppearanceObjectEx appearanceObjectEx3 = new DevExpress.Utils.AppearanceObjectEx();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualSequenceList));
            this.colActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bindingSourceManualSequences = new System.Windows.Forms.BindingSource(this.components);
            this.mineSchedGridControl = new MineSched.UI.DX.Grids.MineSchedGridControl();
            this.gridViewSequences = new MineSched.UI.DX.Grids.MineSchedGridView();
            this.colHasNamedWildcard = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPrimary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSequenceNodes = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colPrimaryDistanceAlong = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelayDays = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecondary = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecondaryDistanceAlong = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colComments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComments = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.commonListControls = new MineSched.UI.DX.CommonListControls();
            this.imageListHeadingIcons = new System.Windows.Forms.ImageList(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageGrid = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPageSheet = new DevExpress.XtraTab.XtraTabPage();
            this.mineSchedSpreadsheet1 = new MineSched.UI.Spreadsheet.MineSchedSpreadsheet();
            this.advancedModeController1 = new AdvancedModeController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceManualSequences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSequences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSequenceNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageGrid.SuspendLayout();
            this.xtraTabPageSheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).BeginInit();
            this.SuspendLayout();
            // 
            // colActive
            // 
            this.colActive.Caption = "Active";
            this.colActive.FieldName = "Active";
            this.colActive.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.colActive.ImageIndex = 0;
            this.colActive.Name = "colActive";
            this.colActive.OptionsColumn.AllowMove = false;
            this.colActive.OptionsColumn.AllowSize = false;
            this.colActive.OptionsColumn.FixedWidth = true;
            this.colActive.OptionsColumn.ShowCaption = false;
            this.colActive.OptionsFilter.AllowAutoFilter = false;
            this.colActive.OptionsFilter.AllowFilter = false;
            this.colActive.Visible = true;
            this.colActive.VisibleIndex = 0;
            this.colActive.Width = 32;
            // 
            // bindingSourceManualSequences
            // 
            this.bindingSourceManualSequences.DataSource = typeof(MineSched.Model.Development.ManualPrecedence);
            // 
            // mineSchedGridControl
            // 
            this.mineSchedGridControl.DataSource = this.bindingSourceManualSequences;
            this.mineSchedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mineSchedGridControl.Location = new System.Drawing.Point(0, 24);
            this.mineSchedGridControl.MainView = this.gridViewSequences;
            this.mineSchedGridControl.Name = "mineSchedGridControl";
            this.mineSchedGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComments,
            this.repositoryItemSequenceNodes,
            this.repositoryItemCheckEdit1});
            this.mineSchedGridControl.Size = new System.Drawing.Size(494, 348);
            this.mineSchedGridControl.TabIndex = 0;
            this.mineSchedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSequences});
            // 
            // gridViewSequences
            // 
            this.gridViewSequences.ActiveColumnStyleAppearance = appearanceObjectEx1;
            // 
            // 
            // 
            this.gridViewSequences.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridViewSequences.Appearance.Empty.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(229)))), ((int)(((byte)(255)))));
            this.gridViewSequences.Appearance.Empty.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewSequences.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewSequences.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewSequences.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewSequences.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewSequences.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewSequences.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridViewSequences.Appearance.SelectedRow.Options.UseBackColor = true;
            appearanceObjectEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(155)))), ((int)(((byte)(245)))));
            appearanceObjectEx2.Options.UseForeColor = true;
            this.gridViewSequences.CellValueDefaultAppearance = appearanceObjectEx2;
            this.gridViewSequences.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colActive,
            this.colHasNamedWildcard,
            this.colPrimary,
            this.colPrimaryDistanceAlong,
            this.colDelayDays,
            this.colSecondary,
            this.colSecondaryDistanceAlong,
            this.colComments});
            this.gridViewSequences.CommonControls = this.commonListControls;
            this.gridViewSequences.DisableMouseWheelInEditors = true;
            this.gridViewSequences.DisableVisualUpdatesWithMultipleSelectionEditing = false;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.colActive;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = true;
            styleFormatCondition2.Column = this.colActive;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = false;
            this.gridViewSequences.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gridViewSequences.GridControl = this.mineSchedGridControl;
            this.gridViewSequences.Images = this.imageListHeadingIcons;
            appearanceObjectEx3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearanceObjectEx3.ForeColor = System.Drawing.Color.Gray;
            appearanceObjectEx3.Options.UseBackColor = true;
            appearanceObjectEx3.Options.UseForeColor = true;
            this.gridViewSequences.InactiveColumnStyleAppearance = appearanceObjectEx3;
            this.gridViewSequences.IndicatorWidth = 30;
            this.gridViewSequences.Name = "gridViewSequences";
            this.gridViewSequences.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewSequences.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSequences.OptionsCustomization.AllowFilter = false;
            this.gridViewSequences.OptionsCustomization.AllowGroup = false;
            this.gridViewSequences.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewSequences.OptionsCustomization.AllowSort = false;
            this.gridViewSequences.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewSequences.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewSequences.OptionsSelection.MultiSelect = true;
            this.gridViewSequences.OptionsView.ColumnAutoWidth = false;
            this.gridViewSequences.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewSequences.OptionsView.ShowGroupPanel = false;
            this.gridViewSequences.GetGridCellProperties += new EventHandler<MineSched.UI.DX.Grids.GetGridCellPropertiesEventArgs>(this.GridViewSequences_GetGridCellProperties);
            this.gridViewSequences.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridViewSequences_ShowingEditor);
            this.gridViewSequences.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewSequences_CustomColumnSort);
            // 
            // colHasNamedWildcard
            // 
            this.colHasNamedWildcard.Caption = "Has named wildcard";
            this.colHasNamedWildcard.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colHasNamedWildcard.FieldName = "HasNamedWildcard";
            this.colHasNamedWildcard.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.colHasNamedWildcard.Name = "colHasNamedWildcard";
            this.colHasNamedWildcard.OptionsColumn.AllowMove = false;
            this.colHasNamedWildcard.OptionsColumn.AllowSize = false;
            this.colHasNamedWildcard.OptionsColumn.FixedWidth = true;
            this.colHasNamedWildcard.OptionsColumn.ShowCaption = false;
            this.colHasNamedWildcard.OptionsFilter.AllowAutoFilter = false;
            this.colHasNamedWildcard.OptionsFilter.AllowFilter = false;
            this.colHasNamedWildcard.Visible = true;
            this.colHasNamedWildcard.VisibleIndex = 1;
            this.colHasNamedWildcard.Width = 20;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.X1;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "";
            this.repositoryItemCheckEdit1.ValueGrayed = "";
            this.repositoryItemCheckEdit1.ValueUnchecked = "";
            // 
            // colPrimary
            // 
            this.colPrimary.Caption = "Predecessor";
            this.colPrimary.ColumnEdit = this.repositoryItemSequenceNodes;
            this.colPrimary.FieldName = "Primary";
            this.colPrimary.FieldNameSortGroup = "Primary";
            this.colPrimary.Name = "colPrimary";
            this.colPrimary.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colPrimary.Visible = true;
            this.colPrimary.VisibleIndex = 2;
            this.colPrimary.Width = 100;
            // 
            // repositoryItemSequenceNodes
            // 
            this.repositoryItemSequenceNodes.AutoHeight = false;
            toolTipTitleItem1.Text = Resources.Named_Wildcard_Builder_Button_SuperToolTip_Title;
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = Resources.Named_Wildcard_Builder_Button_SuperToolTip_Body;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.repositoryItemSequenceNodes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip1, false)});
            this.repositoryItemSequenceNodes.Name = "repositoryItemSequenceNodes";
            this.repositoryItemSequenceNodes.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.RepositoryItemSequenceNodesParseEditValue);

            // 
            // colPrimaryDistanceAlong
            // 
            this.colPrimaryDistanceAlong.Caption = "Length";
            this.colPrimaryDistanceAlong.FieldName = "PrimaryDistanceAlong";
            this.colPrimaryDistanceAlong.Name = "colPrimaryDistanceAlong";
            this.colPrimaryDistanceAlong.Visible = true;
            this.colPrimaryDistanceAlong.VisibleIndex = 3;
            this.colPrimaryDistanceAlong.Width = 60;
            // 
            // colDelayDays
            // 
            this.colDelayDays.Caption = "Delay";
            this.colDelayDays.FieldName = "DelayDays";
            this.colDelayDays.Name = "colDelayDays";
            this.colDelayDays.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.colDelayDays.Visible = true;
            this.colDelayDays.VisibleIndex = 4;
            // 
            // colSecondary
            // 
            this.colSecondary.Caption = "Successor";
            this.colSecondary.ColumnEdit = this.repositoryItemSequenceNodes;
            this.colSecondary.FieldName = "Secondary";
            this.colSecondary.FieldNameSortGroup = "Secondary";
            this.colSecondary.Name = "colSecondary";
            this.colSecondary.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colSecondary.Visible = true;
            this.colSecondary.VisibleIndex = 5;
            this.colSecondary.Width = 100;
            // 
            // colSecondaryDistanceAlong
            // 
            this.colSecondaryDistanceAlong.Caption = "Length";
            this.colSecondaryDistanceAlong.FieldName = "SecondaryDistanceAlong";
            this.colSecondaryDistanceAlong.Name = "colSecondaryDistanceAlong";
            this.colSecondaryDistanceAlong.Visible = true;
            this.colSecondaryDistanceAlong.VisibleIndex = 6;
            this.colSecondaryDistanceAlong.Width = 60;
            // 
            // colComments
            // 
            this.colComments.Caption = "Comments";
            this.colComments.ColumnEdit = this.repositoryItemComments;
            this.colComments.FieldName = "Comments";
            this.colComments.Name = "colComments";
            this.colComments.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colComments.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // repositoryItemComments
            // 
            this.repositoryItemComments.AutoHeight = false;
            this.repositoryItemComments.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComments.Name = "repositoryItemComments";
            this.repositoryItemComments.ShowIcon = false;
            // 
            // commonListControls
            // 
            this.commonListControls.AddButtonCaption = "Insert";
            this.commonListControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.commonListControls.Caption = "Precedences";
            this.commonListControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.commonListControls.Location = new System.Drawing.Point(0, 0);
            this.commonListControls.Name = "commonListControls";
            this.commonListControls.RemoveButtonCaption = "Delete";
            this.commonListControls.ShowMoveDownButton = false;
            this.commonListControls.ShowMoveUpButton = false;
            this.commonListControls.Size = new System.Drawing.Size(494, 24);
            this.commonListControls.TabIndex = 1;
            // 
            // imageListHeadingIcons
            // 
            this.imageListHeadingIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHeadingIcons.ImageStream")));
            this.imageListHeadingIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHeadingIcons.Images.SetKeyName(0, "Active16.png");
            this.imageListHeadingIcons.Images.SetKeyName(1, "Comment16.png");
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageGrid;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(500, 378);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageGrid,
            this.xtraTabPageSheet});
            // 
            // xtraTabPageGrid
            // 
            this.xtraTabPageGrid.Controls.Add(this.mineSchedGridControl);
            this.xtraTabPageGrid.Controls.Add(this.commonListControls);
            this.xtraTabPageGrid.Name = "xtraTabPageGrid";
            this.xtraTabPageGrid.Size = new System.Drawing.Size(494, 372);
            this.xtraTabPageGrid.Text = "Grid";
            // 
            // xtraTabPageSheet
            // 
            this.xtraTabPageSheet.Controls.Add(this.mineSchedSpreadsheet1);
            this.xtraTabPageSheet.Name = "xtraTabPageSheet";
            this.xtraTabPageSheet.Size = new System.Drawing.Size(494, 372);
            this.xtraTabPageSheet.Text = "Sheet";
            // 
            // mineSchedSpreadsheet1
            // 
            this.mineSchedSpreadsheet1.Category = null;
            this.mineSchedSpreadsheet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mineSchedSpreadsheet1.Location = new System.Drawing.Point(0, 0);
            this.mineSchedSpreadsheet1.Name = "mineSchedSpreadsheet1";
            this.mineSchedSpreadsheet1.ReadOnly = true;
            this.mineSchedSpreadsheet1.Size = new System.Drawing.Size(494, 372);
            this.mineSchedSpreadsheet1.TabIndex = 1;
            this.mineSchedSpreadsheet1.Title = "";
            this.mineSchedSpreadsheet1.ViewRange = null;
            // 
            // advancedModeController1
            // 
            this.advancedModeController1.AdvancedPage = this.xtraTabPageSheet;
            this.advancedModeController1.Category = MineSched.Model.AdvancedSettings.Category.Precedences;
            this.advancedModeController1.NormalPage = this.xtraTabPageGrid;
            this.advancedModeController1.ScenarioAwareControl = this;
            // 
            // ManualSequenceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ManualSequenceList";
            this.Size = new System.Drawing.Size(500, 378);
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceManualSequences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mineSchedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSequences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSequenceNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageGrid.ResumeLayout(false);
            this.xtraTabPageSheet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advancedModeController1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSourceManualSequences;
        private MineSched.UI.DX.Grids.MineSchedGridControl mineSchedGridControl;
        /// <summary>
        /// Multi-select view whose columns are bound by field name to ManualPrecedence properties;
        /// sorting is off at view level, and only the columns that allow sorting are sorted.
        /// </summary>
        private MineSched.UI.DX.Grids.MineSchedGridView gridViewSequences;
        private MineSched.UI.DX.CommonListControls commonListControls;
        private DevExpress.XtraGrid.Columns.GridColumn colPrimary;
        private DevExpress.XtraGrid.Columns.GridColumn colPrimaryDistanceAlong;
        private DevExpress.XtraGrid.Columns.GridColumn colSecondary;
        private DevExpress.XtraGrid.Columns.GridColumn colSecondaryDistanceAlong;
        /// <summary>
        /// Two format conditions on this column grey out the whole row when Active is false.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private System.Windows.Forms.ImageList imageListHeadingIcons;
        private DevExpress.XtraGrid.Columns.GridColumn colComments;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemComments;
        /// <summary>
        /// One combo editor shared by the Predecessor and Successor columns; OnConnectScenario
        /// fills its items, and ParseEditValue turns the typed text into a node.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemSequenceNodes;
        private DevExpress.XtraGrid.Columns.GridColumn colDelayDays;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPageGrid;
        private XtraTabPage xtraTabPageSheet;
        private MineSched.UI.Spreadsheet.MineSchedSpreadsheet mineSchedSpreadsheet1;
        /// <summary>
        /// Sets the grid page as the normal page and the read-only sheet page as the advanced page;
        /// the tab headers are hidden, so the user cannot switch pages from the tab control itself.
        /// </summary>
        private AdvancedModeController advancedModeController1;
        private DevExpress.XtraGrid.Columns.GridColumn colHasNamedWildcard;
        /// <summary>
        /// Check editor for the HasNamedWildcard column, drawn in the X1 check style, with empty
        /// strings for its checked, grayed and unchecked values.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
