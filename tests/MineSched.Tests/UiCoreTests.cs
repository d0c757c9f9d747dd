/*
 * Drives MineSched's WinForms and DevExpress interface in-process: dialogs built from XML, grid
 * list toolbars, the workflow step bar, dock layouts, printing, charts, custom report editors and
 * panels bound to a scenario. Most tests build a form and show it so that handles and layout
 * exist. They then act through the entry points a click or a key press would reach, and read
 * private inner controls by reflection. Scenario tests either create a new scenario in the
 * temporary folder or read minimal.scenario from the Data folder, and wrap it in a
 * ScenarioReference with a fresh Workflow. Timers close any modal box so a test cannot block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using MineSched.Logic;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.UI.Core;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.DX.RunTimeCustomisation;
using MineSched.UI.Production.DataSetup;
using MineSched.UI.Production.Results;
using MineSched.UI.Production.Results.Detail;
using MineSched.UI.Production.ScheduleDashboard;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace MineSched.Tests
{
    public class UiCoreTests
    {
        [Fact]
        public void DialogFromXmlShowsItsTextsAndCommands()
        {
            // The parameter element declares {file}, which LoadFromXML fills into the title, main
            // instruction and body. The result attributes "yes" and "n" map to DialogResult.Yes
            // and DialogResult.No.
            var doc = VistaDialog.ParseXML(
                "<!DOCTYPE dialog SYSTEM \"MineSchedDialog.dtd\">" +
                "<dialog type=\"warning\"><parameter name=\"file\"/><title>Import</title>" +
                "<maininstruction>Overwrite {file}?</maininstruction><body>{file} exists.</body>" +
                "<command text=\"Overwrite\" result=\"yes\"/><command text=\"Keep\" result=\"n\"/>" +
                "<command text=\"\" result=\"cancel\"/></dialog>");

            // "plan.xml" is the value for the file parameter, so "Overwrite {file}?" becomes
            // "Overwrite plan.xml?".
            using (var dlg = VistaDialog.LoadFromXML(doc, "plan.xml"))
            {
                Assert.Equal("Import", dlg.Title);
                Assert.Equal("Overwrite plan.xml?", dlg.MainInstruction);
                Assert.Equal("plan.xml exists.", dlg.Content);
                // The command with no text is dropped.
                Assert.Equal(new[] { "Overwrite", "Keep" }, dlg.Buttons.Select(b => b.Caption));
                // Each kept command keeps its result, and its real Button carries the same
                // DialogResult.
                Assert.Equal(new[] { DialogResult.Yes, DialogResult.No }, dlg.Buttons.Select(b => b.Result).ToArray());
                Assert.Equal(DialogResult.Yes, dlg.Buttons[0].Button.DialogResult);
                // With two kept commands, the first becomes the accept button and the second, with
                // result No, becomes the cancel button.
                Assert.Same(dlg.Buttons[0].Button, dlg.AcceptButton);
                Assert.Same(dlg.Buttons[1].Button, dlg.CancelButton);
                // A dialog of type "warning" gets an icon beside its main instruction. The untyped
                // dialog in the next test gets none.
                Assert.NotNull(dlg.MainInstructionIcon);
            }
        }

        [Fact]
        public void DialogWithoutCommandsCanStillBeClosed()
        {
            // This dialog has no command elements and no type attribute.
            var doc = VistaDialog.ParseXML("<dialog><title>Note</title><maininstruction>Done</maininstruction></dialog>");

            using (var dlg = VistaDialog.LoadFromXML(doc))
            {
                // With no commands given, exactly one button is made, with result Cancel, so the
                // dialog can always be dismissed.
                var button = Assert.Single(dlg.Buttons);
                Assert.Equal(DialogResult.Cancel, button.Result);
                Assert.Null(dlg.MainInstructionIcon);
            }
        }

        [Fact]
        public void DialogWithOnlyCloseKeepsNoDroppedButtonAsAccept()
        {
            var doc = VistaDialog.ParseXML("<dialog><title>Note</title><maininstruction>Done</maininstruction></dialog>");

            // This passes when there is no accept button, or when the accept button sits on this
            // dialog itself. The accept button therefore never points at a control outside the
            // form.
            using (var dlg = VistaDialog.LoadFromXML(doc))
                Assert.True(dlg.AcceptButton == null || ((Control)dlg.AcceptButton).FindForm() == dlg);
        }

        /// <summary>
        /// A bindable row with one string property. A new Row's Name is null, which is how inserted
        /// rows appear in the name lists below.
        /// </summary>
        public class Row
        {
            public string Name { get; set; }
        }

        [Fact]
        public void ListToolbarInsertsMovesAndDeletesRowsOfTheBoundList()
        {
            // A BindingList of A, B and C, so inserts and moves made through the grid land in this
            // list and can be checked directly.
            var rows = new BindingList<Row> { new Row { Name = "A" }, new Row { Name = "B" }, new Row { Name = "C" } };
            using (var form = new Form())
            {
                var grid = new GridControl { Dock = DockStyle.Fill };
                var view = new GridView(grid);
                grid.MainView = view;
                // The copy button is hidden. Only Add, Move and Remove are exercised.
                var toolbar = new CommonListControls { ShowCopyButton = false };
                form.Controls.Add(grid);
                form.Controls.Add(toolbar);
                grid.DataSource = rows;
                // ForceInitialize makes the view read the data source now, so row handles exist
                // before the toolbar acts.
                grid.ForceInitialize();

                // The grid's list operations as a MineSched grid view joins them to its toolbar.
                var connecterType = typeof(CommonListControls).Assembly.GetType("MineSched.UI.DX.Grids.CommonListControlsConnecter");
                // The connecter type is looked up by name and built with the view. Setting
                // CommonControls then ties the toolbar's buttons to that view's list operations.
                var connecter = Activator.CreateInstance(connecterType, (GridView)view);
                connecterType.GetProperty("CommonControls").SetValue(connecter, toolbar);

                // With row 0 (A) focused and selected, Add inserts a blank row just after it, at
                // index 1, not at the end of the list.
                view.FocusedRowHandle = 0;
                view.SelectRow(0);
                toolbar.barButtonItemAdd.PerformClick();
                Assert.Equal(new[] { "A", null, "B", "C" }, rows.Select(r => r.Name));
                var added = rows[1];

                // Move Down swaps the new row with B, taking it from index 1 to 2. The two Move Up
                // clicks then take it from 2 to 0, so focus follows the moved row each time.
                toolbar.barButtonItemMoveDown.PerformClick();
                Assert.Same(added, rows[2]);
                toolbar.barButtonItemMoveUp.PerformClick();
                toolbar.barButtonItemMoveUp.PerformClick();
                Assert.Same(added, rows[0]);

                // Remove deletes the focused row, the added one at index 0, and leaves the
                // original three in order.
                toolbar.barButtonItemRemove.PerformClick();
                Assert.Equal(new[] { "A", "B", "C" }, rows.Select(r => r.Name));
            }
        }

        [Fact]
        public void GridWithNoDataRowFocusedHasNoSelectedListObjects()
        {
            using (var grid = new GridControl())
            {
                var view = new GridView(grid);
                grid.MainView = view;
                // Multi-select is on, so selection and focus can differ.
                view.OptionsSelection.MultiSelect = true;
                grid.DataSource = new BindingList<Row>();
                grid.ForceInitialize();
                // With an empty list nothing is focused, and the call returns an empty result
                // without failing.
                Assert.Empty(view.GetSelectedListObjects<Row>());

                // A grouped grid with its group row focused and nothing selected.
                grid.DataSource = new BindingList<Row> { new Row { Name = "A" } };
                // Grouping by Name puts a group row first. Its handle is negative, the grid's mark
                // for a row that is not a data row.
                view.Columns["Name"].GroupIndex = 0;
                view.FocusedRowHandle = view.GetVisibleRowHandle(0);
                Assert.True(view.FocusedRowHandle < 0);
                // A focused group row with no data row selected yields nothing. It does not yield
                // the group's child rows.
                Assert.Empty(view.GetSelectedListObjects<Row>());
            }
        }

        [Fact]
        public void TabThroughAnEmptyGridsLastColumnAppendsARow()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "assignments.msx"), ScenarioConfigurations.Underground, true);
            var reference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario };
            // MaterialAssignmentForm edits the scenario's global material class assignments
            // through its gridControl1.
            using (var form = new MaterialAssignmentForm(reference, new BlockModelSource(scenario.ScheduleDefinition)))
            {
                form.Show();
                // The grid's first child control is the one given the focus and fed the key
                // messages.
                var display = form.Controls.Find("gridControl1", true).Single().Controls[0];
                display.Focus();
                // Tab from Active to Constraint file, then past it.
                for (int i = 0; i < 7; i++)
                {
                    // Each message is built for that control's window handle with the Tab key as
                    // its parameter, then passed through PreProcessMessage, the route a key press
                    // takes before it reaches the control. Seven presses walk the empty grid's
                    // new-item row past its last column.
                    var tab = Message.Create(display.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
                    display.PreProcessMessage(ref tab);
                }
                // Exactly one assignment is added. Tabbing past the end commits the new row once
                // and does not create a second blank row.
                Assert.Single(scenario.ScheduleDefinition.GlobalMaterialClassAssignments);
            }
        }

        [Fact]
        public void WorkflowStepIsFoundByNameAndShownWhenSelected()
        {
            using (var form = new Form())
            {
                // The 110 x 400 size gives the bar real room on the form for the hit tests below.
                var workflow = new WorkflowControl { Name = "workflowControl1", Size = new Size(110, 400) };
                form.Controls.Add(workflow);
                // A null parent makes a top-level step. Calendars is added as a child under Setup.
                var setup = workflow.Add(null, "Setup", "Set up schedule", null, true);
                var calendars = workflow.Add(setup, "Calendars", "Calendars", null, false);
                workflow.Add(null, "Results", "Results", null, true);

                // A run-time text change names the step by its item name, as a click on it keys it.
                new LabelResource { Text = "Working calendars" }.Apply(form, "Calendars");
                // LabelResource.Apply finds its target by the item name "Calendars", not by the
                // caption, and replaces the caption.
                Assert.Equal("Working calendars", calendars.Caption);

                var resource = new LabelResource();
                // Probes the bar's middle every 10 px from 0 to 390 and collects the distinct step
                // names found there. The result is the list of steps drawn on screen, top to
                // bottom.
                Func<string[]> namesShown = () => Enumerable.Range(0, 40)
                    .SelectMany(i => resource.GetPossibleTargetsAt(form, workflow, new Point(50, i * 10)))
                    .Distinct().ToArray();
                // Calendars is absent while the Setup section holding it is closed.
                Assert.Equal(new[] { "Setup", "Results" }, namesShown());

                // Selecting a step opens the section that holds it.
                workflow.SelectedItem = calendars;
                // Now Calendars is drawn between its parent and Results.
                Assert.Equal(new[] { "Setup", "Calendars", "Results" }, namesShown());
            }
        }

        [Fact]
        public void WorkflowStepSelectedInAnUpdateBlockIsScrolledIntoView()
        {
            // The bar is not placed on a form. Thirty groups, each with one step, are made so that
            // scrolling is needed to reach the last step.
            using (var workflow = new WorkflowControl { Size = new Size(110, 400) })
            {
                IWorkflowItem last = null;
                for (int i = 0; i < 30; i++)
                {
                    // The inner Add creates group Gi at the top level, and the outer Add puts step
                    // Si under it. After the loop, last is S29, the lowest item.
                    last = workflow.Add(workflow.Add(null, "G" + i, "Group", null, false), "S" + i, "Step", null, false);
                }
                // As WorkflowUpdater selects the current step: the step is first laid out when the block ends.
                using (workflow.UpdateBlock())
                {
                    // Inside the block the selection is made before any layout. Scrolling must
                    // therefore wait until disposal ends the block and lays out the selected step.
                    workflow.SelectedItem = last;
                }
                // A scroll fraction of 1 means the bar is scrolled fully to its end, where S29
                // sits.
                Assert.Equal(1, workflow.ScrollFraction);
            }
        }

        [Fact]
        public void WorkflowBarClickedTakesTheFocusForTheWheel()
        {
            using (var form = new Form { Size = new Size(300, 500) })
            {
                var box = new TextBox();
                // Placed at Left 150 so that it sits beside the text box on the same form.
                var workflow = new WorkflowControl { Size = new Size(110, 400), Left = 150 };
                form.Controls.Add(box);
                form.Controls.Add(workflow);
                workflow.Add(null, "Setup", "Set up schedule", null, true);
                // As the step's panel takes the focus when it is opened.
                workflow.ItemClicked += item => box.Focus();
                // Shown so both controls have handles and can take the focus.
                form.Show();
                // Mono sends the wheel to the focused control: the bar clicked keeps the focus.
                typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(workflow, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, 5, 0) });
                // OnMouseClick is protected, so it is invoked by reflection with a left click at
                // (50, 5), on the Setup step. After the handler moves the focus away, the bar must
                // hold it again.
                Assert.True(workflow.Focused);
            }
        }

        [Fact]
        public void DockLayoutSavedAsXmlIsRestoredWithItsContents()
        {
            // Builds a content whose persist string is its own name. The same factory is handed to
            // the restore call, so each saved entry maps back to a new content by that name.
            Func<string, DockContent> content = name =>
            {
                var c = new DockContent { Name = name, TabText = name };
                c.DockHandler.GetPersistStringCallback = () => name;
                return c;
            };
            using (var form = new Form { Size = new Size(600, 400) })
            {
                var panel = new DockPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                panel.SetMineSchedLookAndFeel();
                form.Show();
                content("Chart").Show(panel, DockState.Document);
                content("Report").Show(panel, DockState.DockLeft);

                // The saved layout records each content's persist string and dock state.
                var layout = panel.GetDockingPersistInfo();
                // Restoring returns true and rebuilds both contents through the factory in their
                // saved states: Chart as a document and Report docked left.
                Assert.True(panel.CreateDockContentFromPersistInfo(layout, content));
                Assert.Equal(new[] { "Chart:Document", "Report:DockLeft" },
                    panel.Contents.Select(c => ((Form)c).Name + ":" + c.DockHandler.DockState));

                // No layout: every content is closed.
                Assert.False(panel.CreateDockContentFromPersistInfo(null, content));
                // A null layout makes the restore return false and leaves no content on the panel.
                Assert.Empty(panel.Contents);
            }
        }

        /// <summary>
        /// Exposes the protected CreateDocumentRootLink so the test can read the link built for
        /// each added item.
        /// </summary>
        class Printer : MineSched.UI.Printing.UIElementPrinter
        {
            public Printer() : base(new MineSched.UI.Printing.PrintingSettings()) { }
            public DevExpress.XtraPrintingLinks.CompositeLink Root() { return CreateDocumentRootLink(); }
        }

        /// <summary>
        /// A chart that does not fit after another goes to a new page, and a small one after it
        /// shares that page.
        /// </summary>
        [Fact]
        public void PrintedItemAfterAPageBreakSharesItsPage()
        {
            using (var printer = new Printer())
            {
                // Three charts 600 wide and 500, 500 and 100 tall are added in this order.
                foreach (var height in new[] { 500, 500, 100 })
                {
                    printer.Add(new MineSched.UI.Printing.PrintableChart(new DevExpress.XtraCharts.ChartControl { Size = new Size(600, height) }, "chart", new MineSched.UI.Printing.PrintingSettings()));
                }
                // Each element link's StartNewPage flag, in the order the charts were added.
                var breaks = printer.Root().Links.OfType<MineSched.UI.Printing.PrintableUIElementLink>().Select(l => l.StartNewPage);
                // The first chart starts the document. The second does not fit below it and moves
                // to a new page, and the third, 100 tall, fits under the second.
                Assert.Equal(new[] { false, true, false }, breaks);
            }
        }

        [Fact]
        public void ChartColumnBarStaysAfterItsPaneIsResizedBehindTheReport()
        {
            using (var form = new Form { Size = new Size(600, 400) })
            {
                // As Evaluate development's charts and report tabs.
                var panel = new DockPanel { Dock = DockStyle.Right, Width = 200, DocumentStyle = DocumentStyle.DockingWindow };
                form.Controls.Add(panel);
                panel.SetMineSchedLookAndFeel();
                var view = new MineSched.UI.DX.DataPresentation.ChartDefinitionView { Dock = DockStyle.Fill };
                var charts = new DockContent();
                charts.Controls.Add(view);
                form.Show();
                charts.Show(panel, DockState.Document);
                // A second document placed in front hides the charts, as the report tab would.
                new DockContent().Show(panel, DockState.Document);
                Application.DoEvents();
                // The chart view's standalone bar. Its height taken here, before any resize, is
                // the value checked later.
                var bar = view.Controls.OfType<DevExpress.XtraBars.StandaloneBarDockControl>().Single();
                int height = bar.Height;

                // The splitter moved while the report shows, then the charts shown again.
                panel.Width = 300;
                // Widening the panel while the charts are hidden and then bringing them back must
                // not shrink the bar. Its height must be non-zero and unchanged.
                Application.DoEvents();
                charts.Activate();
                Application.DoEvents();
                Assert.True(height > 0);
                Assert.Equal(height, bar.Height);
            }
        }

        [Fact]
        public void AxisRangeKeepsAValueThatLiesOnATick()
        {
            var min = new DevExpress.XtraEditors.TextEdit();
            // The controller ties a range track bar to a minimum and a maximum text edit. The
            // minimum edit is kept to enter a value as a user would.
            var controller = new RangeTrackBarController(new DevExpress.XtraEditors.RangeTrackBarControl(), min, new DevExpress.XtraEditors.TextEdit());
            // A range 2.5 wide has a tick every 0.01.
            controller.ConfigureRange(0, 2.5, 0, 2, false);
            // 0.29 is a whole multiple of the 0.01 tick, so it must come back unchanged and not
            // move to a neighbouring tick. The check allows a difference only in the ninth decimal
            // place.
            min.EditValue = 0.29;
            Assert.Equal(0.29, controller.ValueMin, 9);
        }

        [Fact]
        public void ChartsLeftOutOfARefreshStayOutWhenTheViewIsResizedOrGetsOtherColumns()
        {
            using (var form = new Form { Size = new Size(600, 400) })
            {
                var view = new MineSched.UI.DX.DataPresentation.ChartDefinitionView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                // Makes a mandatory chart with no data points. Only the title matters here,
                // because it is what the table's chart controls are named by.
                Func<string, MineSched.Logic.DataPresentation.ChartDefinition> chart = title => new MineSched.Logic.DataPresentation.ChartDefinition(
                    title, "", "", MineSched.Logic.DataPresentation.ChartDefinition.ChartType.Mandatory, 0, new MineSched.Logic.DataPresentation.ChartDefinition.DataPoint[0]);
                var mass = chart("Mass");
                // Two charts are refreshed, then only Mass, so Volume is left out of the second
                // refresh.
                view.RefreshCharts(new[] { mass, chart("Volume") });
                view.RefreshCharts(new[] { mass });
                // The private table that holds the chart controls, read by reflection.
                var table = (Control)view.GetType().GetField("tableLayoutCharts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

                form.Width = 700;
                Application.DoEvents();
                // The resize lays the table out again, and only Mass may reappear.
                Assert.Equal(new[] { "Mass" }, table.Controls.Cast<Control>().Select(c => c.Name));
                view.ColumnCount = 1;
                // Changing the column count rebuilds the table too, and the dropped Volume must
                // still stay out.
                Assert.Equal(new[] { "Mass" }, table.Controls.Cast<Control>().Select(c => c.Name));
            }
        }

        [Fact]
        public void UserParameterInsertedFromTheTypeColumnTakesClicksWhereTheColumnsStand()
        {
            var scenario = SchedulingHelper.CreateNewScenario(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "userparameters.msx"), ScenarioConfigurations.Surface, true);
            var reference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario };
            using (var form = new Form { ClientSize = new Size(300, 300) })
            {
                var panel = new UserParametersPanel { Dock = DockStyle.Fill, ScenarioReference = reference };
                form.Controls.Add(panel);
                form.Show();
                // The panel's grid and list toolbar are found by their control names.
                var grid = panel.Controls.Find("gridControl1", true).OfType<GridControl>().Single();
                var view = (GridView)grid.MainView;
                var insert = panel.Controls.Find("commonListControls1", true).OfType<CommonListControls>().Single().barButtonItemAdd;
                // The first Insert adds the first parameter row, handle 0.
                insert.PerformClick();
                // Row 1's Background Value cell, where its editor opens.
                view.FocusedColumn = view.Columns["BackgroundValue"];
                // Opening the editor on the first row's BackgroundValue cell gives that cell's
                // screen rectangle.
                view.ShowEditor();
                Rectangle cell = view.ActiveEditor.Bounds;
                view.HideEditor();

                // Tabbed on to Type, a second Insert: row 2 under it takes a click in the same column.
                view.FocusedColumn = view.Columns["Type"];
                insert.PerformClick();
                // The point sits at the cell's horizontal centre and half a cell below its bottom
                // edge, so it falls in the middle of the row beneath. It must hit row 1 in the
                // same column, which shows that inserting from Type did not shift the column
                // layout.
                var hit = view.CalcHitInfo(new Point(cell.X + cell.Width / 2, cell.Bottom + cell.Height / 2));
                Assert.Equal(1, hit.RowHandle);
                Assert.Equal("BackgroundValue", hit.Column.FieldName);

                // "7" typed in its Type cell is no type of the list: the type stays.
                view.FocusedColumn = view.Columns["Type"];
                view.ShowEditor();
                ((DevExpress.XtraEditors.TextEdit)view.ActiveEditor).MaskBox.Text = "7";
                view.CloseEditor();
                // The second parameter's type is still Numeric after "7" is typed, so the value
                // was not taken.
                Assert.Equal(UserDefinedParameterType.Numeric, scenario.ScheduleDefinition.UserDefinedParameters[1].Type);
            }
        }

        [Fact]
        public void NameEditWithoutTheFocusShowsANameItRefusesTyped()
        {
            // A location the Locations 3D Add tool named after its file, shown by the editor's binding.
            using (var edit = new MineSched.UI.DX.Editors.NameEdit())
            {
                // In location-name mode, a name set from code, as a binding sets it, is kept as
                // given.
                edit.Properties.IsLocationName = true;
                edit.EditValue = "Stope2";
                edit.EditValue = "stope3.dtm";
                // "stope3.dtm" stays as set, even though it contains a dot.
                Assert.Equal("stope3.dtm", edit.EditValue);

                // Typed in the box: a character taken out is kept out, one brought in is refused.
                using (var form = new Form())
                {
                    form.Controls.Add(edit);
                    form.Show();
                    // With the mask box focused, the text changes below are handled as typing.
                    edit.MaskBox.Focus();
                    edit.MaskBox.Text = "stope3.dt";
                    edit.MaskBox.Text = "stope3.d.t";
                    // Removing "m" is accepted. Inserting a second dot is refused, so the value
                    // stays "stope3.dt".
                    Assert.Equal("stope3.dt", edit.EditValue);
                }
            }
        }

        [Fact]
        public void TextParameterFilterDialogKeysItsRowsByTheParametersCodes()
        {
            // A chart series' text-parameter "..." dialog: its name column is bound to Definition.Code.
            var schedule = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "textfilter.msx"), ScenarioConfigurations.Underground, true).ScheduleDefinition;
            // A text parameter with code ROCK, so the "ROCK" key in the filter matches one of the
            // dialog's rows.
            schedule.UserDefinedParameters.Add(new UserDefinedParameterDefinition { Code = "ROCK", Type = UserDefinedParameterType.Text });
            // The filter comes back exactly as given, so its ROCK entry found its row by the
            // parameter's code.
            using (var dialog = new TextParametersEditorForm(schedule, "ROCK=oxide"))
                Assert.Equal("ROCK=oxide", dialog.FilterString);
        }

        [Fact]
        public void CodeGroupsAreEditedInTheGridOfTheirReportsPeriodOrder()
        {
            // Both period orders run through the same steps.
            foreach (var order in new[] { CustomReportPeriodOrder.Row, CustomReportPeriodOrder.Column })
            {
                var report = new CustomReportDefinition { PeriodOrder = order };
                report.CodeGroups.Add(new CustomReportCodeGroup());
                using (var form = new Form())
                {
                    var editor = new CodeGroupEditor { Dock = DockStyle.Fill };
                    editor.SetDataSource(report, report.CodeGroups[0]);
                    form.Controls.Add(editor);
                    form.Show();
                    // The editor's private tab control, read by reflection.
                    var tabs = (XtraTabControl)typeof(CodeGroupEditor).GetField("tabControlGrids", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    // Periods down the rows: the vertical grid, one report column a grid column; else the other grid.
                    tabs.SelectedIndex = 0;  // a click on the vertical grid's tab, disabled for periods across
                    // Row order takes the vertical grid page. Column order refuses it, so the
                    // normal grid page stays shown.
                    Assert.Equal(order == CustomReportPeriodOrder.Row ? "tabPageVerticalGrid" : "tabPageNormalGrid", tabs.SelectedTabPage.Name);
                }
            }
        }

        [Fact]
        public void ALetterTypedInAReportColumnsFactorLeavesTheFactor()
        {
            var report = new CustomReportDefinition();
            report.CodeGroups.Add(new CustomReportCodeGroup());
            report.CodeGroups[0].Columns.Add(new CustomReportColumnDefinition());
            using (var form = new Form())
            {
                var editor = new CodeGroupEditor { Dock = DockStyle.Fill };
                editor.SetDataSource(report, report.CodeGroups[0]);
                form.Controls.Add(editor);
                form.Show();
                Func<object, string, object> field = (o, name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
                // The nested by-row editor, its vertical grid and the grid's Factor row, all
                // reached through private fields.
                var rows = field(editor, "codeGroupByRowEditor1");
                var grid = (MultiSelectVGridControl)field(rows, "vGridControl1");
                grid.FocusedRow = (DevExpress.XtraVerticalGrid.Rows.BaseRow)field(rows, "rowFactor");
                grid.ShowEditor();
                ((DevExpress.XtraEditors.TextEdit)grid.ActiveEditor).MaskBox.Text = "1x";
                // "1x" is typed into the Factor row's editor and the editor is closed.
                grid.CloseEditor();
                // The column's factor ends at 1.
                Assert.Equal(1m, report.CodeGroups[0].Columns[0].Factor);
            }
        }

        [Fact]
        public void CustomChartDialogHandsOnAChartForTheDashboard()
        {
            // Add chart > custom > OK: the dialog's chart becomes the new dashboard chart part's definition.
            var reference = new ScenarioReference(null, new Workflow());
            // Reads minimal.scenario from the Data folder under the test's base directory. The
            // last argument is a callback that returns null.
            reference.CurrentScenario = SchedulingHelper.ReadMineSchedScenario(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "minimal.scenario"), null, () => null);
            // The dialog's own chart, with no series, is handed to a dashboard chart part as its
            // definition.
            using (var form = new EditChartForm(reference))
            using (var part = new MineSched.UI.Production.ScheduleDashboard.Parts.ChartPart { ChartDef = form.Chart })
                Assert.Empty(part.SeriesDefinitions);
        }

        [Fact]
        public void VerticalGridTakesACodeAndItsColumnButtonsCopyMoveAndDelete()
        {
            var report = new CustomReportDefinition();
            report.CodeGroups.Add(new CustomReportCodeGroup());
            var columns = report.CodeGroups[0].Columns;
            using (var form = new Form())
            {
                var editor = new CodeGroupByRowEditor { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                editor.SetDataSource(report, report.CodeGroups[0]);
                form.Show();
                var grid = editor.Controls.OfType<MultiSelectVGridControl>().Single();
                // The Code row is found by its field name. Setting a code there on the empty group
                // creates its first column with that code.
                grid.FocusedRow = grid.VisibleRows.Single(r => r.Properties.FieldName == "Code");
                grid.ShowEditor();
                grid.ActiveEditor.EditValue = "DENS";  // as the code menu's choice does
                grid.CloseEditor();
                Assert.Equal("DENS", columns[0].Code.Name);
                // Focuses the private actions row, opens its button editor, and calls the
                // protected OnPressButton with the i-th button, the same path a click takes.
                Action<int> press = i =>  // a click on the i-th button of the focused column's actions cell
                {
                    grid.FocusedRow = (DevExpress.XtraVerticalGrid.Rows.BaseRow)typeof(CodeGroupByRowEditor).GetField("actionsRow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                    grid.ShowEditor();
                    var edit = (DevExpress.XtraEditors.ButtonEdit)grid.ActiveEditor;
                    typeof(DevExpress.XtraEditors.ButtonEdit).GetMethod("OnPressButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { new DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs(edit.Properties.Buttons[i], Rectangle.Empty) });
                };
                var first = columns[0];
                // Button 2 copies the focused column, giving two columns with the copy focused.
                press(2);  // copy
                Assert.Equal(2, columns.Count);
                // Button 0 moves the focused copy one place left, so the original moves to index
                // 1.
                press(0);  // the copy, focused, moves left
                Assert.Same(first, columns[1]);
                // Button 3 deletes the focused copy, leaving only the original.
                press(3);  // delete
                Assert.Same(first, Assert.Single(columns));
            }
        }

        [Fact]
        public void PeriodsAcrossGridShowsTheColumnsFields()
        {
            using (var editor = new CodeGroupByColumnEditor())
            {
                // The by-column editor's single grid view.
                var view = (DevExpress.XtraGrid.Views.Base.ColumnView)editor.Controls.OfType<GridControl>().Single().MainView;
                // The visible columns and their order must match exactly this field list.
                Assert.Equal(new[] { "Code", "ProductionStockpileAndFillLocationFilter", "DevelopmentLocationFilter", "Materials", "Resources", "MaterialMovement", "Factor", "GapAfter" }, view.VisibleColumns.Select(c => c.FieldName));
            }
        }

        [Fact]
        public void LayoutAndTypeListsOfferOnlyWhatCustomReportsSaveAndMake()
        {
            using (var editor = new CustomReportEditor())
            {
                // The private period layout list, read by reflection.
                var lookup = (DevExpress.XtraEditors.LookUpEdit)typeof(CustomReportEditor).GetField("lookUpEditPeriodLayout", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                // It offers only Row and Column, in that order.
                Assert.Equal(new object[] { CustomReportPeriodOrder.Row, CustomReportPeriodOrder.Column }, ((System.Collections.Generic.IEnumerable<MineSched.Util.Localization.EnumValue>)lookup.Properties.DataSource).Select(v => v.DataValue));
                lookup = (DevExpress.XtraEditors.LookUpEdit)typeof(CustomReportEditor).GetField("lookUpEditReportType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                // The report type list offers Summary, Detailed, Location and Bench, in that
                // order.
                Assert.Equal(new object[] { CustomReportType.Summary, CustomReportType.Detailed, CustomReportType.Location, CustomReportType.Bench }, ((System.Collections.Generic.IEnumerable<MineSched.Util.Localization.EnumValue>)lookup.Properties.DataSource).Select(v => v.DataValue));
            }
        }

        [Fact]
        public void ChartDialogPreviewTakesItsSeriesValuesFromTheScenarioCache()
        {
            // Customise: the dialog's preview shows the chart's series from the cached results, as the dashboard does.
            var reference = new ScenarioReference(null, new Workflow());
            reference.CurrentScenario = SchedulingHelper.ReadMineSchedScenario(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "minimal.scenario"), null, () => null);
            // A chart with one empty series.
            var chart = new MineSched.Model.Charting.ChartDefinition();
            chart.Series.Add(new MineSched.Model.Charting.SeriesDefinition());
            // One "5" per period plus one more, so a scenario of 12 periods gets 13 values.
            var values = Enumerable.Repeat("5", reference.CurrentScenario.ScheduleDefinition.TotalPeriodCount + 1).ToArray();
            // The values are stored under a column keyed by that series, so the preview can look
            // them up by the series.
            reference.CurrentScenario.CachedResults.AddReportedValues(new System.Collections.Generic.Dictionary<CachedReportingColumn, string[]> { { new CachedReportingColumn(chart.Series[0]), values } });
            using (var form = new EditChartForm(reference) { Chart = chart })
            {
                var control = typeof(EditChartForm).GetField("editChartControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The private inner control and its preview chart part, reached by reflection.
                var preview = (MineSched.UI.Production.ScheduleDashboard.Parts.ChartPart)typeof(EditChartControl).GetField("chartPreviewPart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
                // The preview holds values, so it read them from the cache for its series.
                Assert.NotNull(preview.Values);
            }
        }

        [Fact]
        public void NewCodeGroupTabAddsAndShowsOneGroupAndAReportSwitchFromTheLastGroupKeepsIt()
        {
            var report = new CustomReportDefinition();
            report.CodeGroups.Add(new CustomReportCodeGroup());
            var other = new CustomReportDefinition();
            other.CodeGroups.Add(new CustomReportCodeGroup());
            using (var form = new Form())
            {
                var editor = new CustomReportEditor { DataSource = report, Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                form.Show();
                // The last tab is the one that adds a new group.
                var tabs = (XtraTabControl)typeof(CustomReportEditor).GetField("tabsCodeGroups", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                // Selecting it adds a second code group.
                tabs.SelectedIndex = tabs.TabCount - 1;  // a click on the new group's tab
                Assert.Equal(2, report.CodeGroups.Count);
                // The new group's page is then shown, and the add tab is not left selected.
                Assert.Equal(1, tabs.SelectedIndex);  // the new group's page shows
                // Another click adds a third group.
                tabs.SelectedIndex = tabs.TabCount - 1;  // again: a third group
                // Selects the third group's page, the last group, before the report is switched.
                tabs.SelectedIndex = 2;
                // The other report has one group. Switching to it while the last group's page was
                // selected must not add a group to it.
                editor.DataSource = other;
                Assert.Equal(1, other.CodeGroups.Count);
                // Two tabs remain: one group page and the add tab.
                Assert.Equal(2, tabs.TabCount);
            }
        }

        [Fact]
        public void AReportWithAutomaticTitlesChosenAfterAManualOneShowsAutomaticUnasked()
        {
            var manual = new CustomReportDefinition { AutomaticTitles = false };
            manual.CodeGroups.Add(new CustomReportCodeGroup());
            var automatic = new CustomReportDefinition();
            automatic.CodeGroups.Add(new CustomReportCodeGroup());
            using (var form = new Form())
            using (var cancel = new Timer { Interval = 100 })
            {
                // The timer below fires every 100 ms while the editor handles the switch.
                var editor = new CustomReportEditor { DataSource = manual, Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                form.Show();
                var titles = (DevExpress.XtraEditors.RadioGroup)typeof(CustomReportEditor).GetField("radioGroupAutomaticTitles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                // The confirmation to use automatic titles, if it shows, is closed unanswered.
                cancel.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                // Each tick closes every open modal form, so a confirmation never blocks and is
                // left unanswered.
                cancel.Start();
                editor.DataSource = automatic;  // as a click on the report in the list does
                // Index 0, the automatic choice, is shown for the automatic report even though no
                // confirmation was answered.
                Assert.Equal(0, titles.SelectedIndex);
            }
        }

        [Fact]
        public void AReportTypeSwitchedToBenchAndBackKeepsTheUsersPeriodLayout()
        {
            var report = new CustomReportDefinition { PeriodOrder = CustomReportPeriodOrder.Row };
            report.CodeGroups.Add(new CustomReportCodeGroup());
            using (var form = new Form())
            {
                var editor = new CustomReportEditor { DataSource = report, Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                form.Show();
                // The private report type and period layout lists, read by reflection.
                var type = (DevExpress.XtraEditors.LookUpEdit)typeof(CustomReportEditor).GetField("lookUpEditReportType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                var layout = (DevExpress.XtraEditors.LookUpEdit)typeof(CustomReportEditor).GetField("lookUpEditPeriodLayout", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
                type.EditValue = CustomReportType.Bench;  // as a pick in the type list does
                // Choosing Bench forces the layout list to Column.
                Assert.Equal(CustomReportPeriodOrder.Column, layout.EditValue);
                // Switching back to Summary restores the user's Row order.
                type.EditValue = CustomReportType.Summary;
                Assert.Equal(CustomReportPeriodOrder.Row, report.PeriodOrder);
                // The Row order is restored in both the report and the layout list.
                Assert.Equal(CustomReportPeriodOrder.Row, layout.EditValue);
            }
        }

        [Fact]
        public void AnimationOptionsShowTheImageCaptureModeAndAClickSetsIt()
        {
            var reference = new ScenarioReference(null, new Workflow());
            reference.CurrentScenario = SchedulingHelper.ReadMineSchedScenario(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "minimal.scenario"), null, () => null);
            var settings = reference.CurrentScenario.DefaultSettings.AnimationSettings;
            using (var form = new Form())
            {
                var options = new MineSched.UI.Production.Results.Detail.AnimateOptions { Dock = DockStyle.Fill, ScenarioReference = reference };
                form.Controls.Add(options);
                form.Show();
                // The private capture mode radio group, read by reflection.
                var mode = (DevExpress.XtraEditors.RadioGroup)options.GetType().GetField("radioGroupImageCaptureMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(options);
                Assert.Equal(0, mode.SelectedIndex);  // Steps, the scenario's
                // Selecting index 1 writes Frames into the scenario's default animation settings
                // straight away.
                mode.SelectedIndex = 1;  // as a click on the second item does
                Assert.Equal(AnimationSettings.ImageCaptureModeEnum.Frames, settings.ImageCaptureMode);
            }
        }

        [Fact]
        public void GanttLocationUnitsOfANewScenarioShowTheNoticeOfAnEmptyList()
        {
            // A new surface scenario has no location units.
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "units.msx"), ScenarioConfigurations.Surface, true);
            using (var summary = new MiningLocationQuantityUnitsSummary { ScenarioReference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario } })
            {
                var tabs = (XtraTabControl)summary.GetType().GetField("xtraTabControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary);
                // The summary opens on its label page, which holds the empty-list notice.
                Assert.Equal("xtraTabPageLabel", tabs.SelectedTabPage.Name);
            }
        }

        [Fact]
        public void GraphicalBlocksDrapeBoxFillsItsRoomOnceItsWindowIsMade()
        {
            using (var form = new Form { ClientSize = new Size(418, 298) })
            {
                var blocks = new GraphicalOutputBlocks { Dock = DockStyle.Fill };
                // The private drape check box, kept to read its width after layout.
                var drape = (Control)blocks.GetType().GetField("checkEditDrapeBlocksOnDTMs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(blocks);
                form.Controls.Add(blocks);
                // Laid out 0 wide in the panel's first 150 x 150; shown at the panel's designed size, it fills its 17 px of room
                // (it is designed 20 wide), not the 1 px Mono made of the 0 when it made its window.
                form.Show();
                Application.DoEvents();
                // After the form is shown and pending messages are processed, the check box is 17
                // px wide.
                Assert.Equal(17, drape.Width);
            }
        }

        [Fact]
        public void AStepShownForTheFirstTimeLeavesTheOpenedScenarioUnmodified()
        {
            // The minimal.scenario file in the Data folder under the test's base directory.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "minimal.scenario");
            var reference = new ScenarioReference(null, new Workflow());
            reference.CurrentScenario = SchedulingHelper.ReadMineSchedScenario(file, null, () => null);

            // As the step switcher does for a step first visited: its settings, never saved, are read.
            using (new UserParametersPanel { ScenarioReference = reference })
            {
                // Building the panel and binding it to the opened scenario must not mark that
                // scenario modified.
                Assert.False(reference.IsScenarioModified());
            }
        }

        [Fact]
        public void LocationGeometryDialogListsTheLocationsItIsHanded()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "geometry.msx"), ScenarioConfigurations.Surface, true);
            // Two surface mining locations, PitA and PitB, in that order.
            scenario.ScheduleDefinition.Locations.Add(new LocationDefinition { Name = "PitA", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining });
            scenario.ScheduleDefinition.Locations.Add(new LocationDefinition { Name = "PitB", TypeAndConfiguration = LocationDefinition.LocationTypeAndConfig.SurfaceMining });
            var reference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario };
            using (var dialog = new LocationGeometryForm(reference))
            {
                // As GraphicalOutputGemsEOP.EditLocationGeometry hands them before ShowDialog.
                dialog.Geometry = scenario.ScheduleDefinition.Locations.Select(l => new LocationGeometryItem(l));
                // Setting Geometry before Show gives one item per location.
                dialog.Show();
                var view = (GridView)((GridControl)dialog.Controls.Find("gridControl1", true).Single()).MainView;
                // The grid lists the items by name, in the order they were handed in.
                Assert.Equal(new[] { "PitA", "PitB" }, Enumerable.Range(0, view.RowCount).Select(i => ((LocationGeometryItem)view.GetRow(i)).Name));
            }
        }

        [Fact]
        public void NameBoxHasTheFocusAgainAfterTheMissingNameMessage()
        {
            using (var view = new MineSched.UI.NewScenarioView { ScenarioName = "" })
            using (var answer = new Timer { Interval = 100 })
            {
                // The view is shown with an empty scenario name.
                view.Show();
                var name = view.Controls.OfType<DevExpress.XtraEditors.TextEdit>().First();
                name.Focus();
                // Enter in the empty name shows the message box, answered as soon as it shows.
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                // The timer closes the missing-name message box as soon as it appears.
                answer.Start();
                ((IButtonControl)view.AcceptButton).PerformClick();
                // After the message box closes, the name box holds the focus again.
                Assert.True(name.ContainsFocus);
            }
        }

        private class TwoWatchers : MineSched.UI.ScenarioAwareControl
        {
            /// <summary>
            /// Call counts for the two handlers registered on the same list.
            /// </summary>
            public int First, Second;
            public void Watch(IBindingList list)
            {
                // Two handlers on one list, each counting its own calls.
                AddVisibleScenarioListChanged(list, () => First++);
                AddVisibleScenarioListChanged(list, () => Second++);
            }
        }

        [Fact]
        public void ListChangesWhileHiddenReachEachHandlerOfTheListOnceShown()
        {
            var scenario = SchedulingHelper.CreateNewScenario(Path.Combine(Path.GetTempPath(), "watchers.msx"), ScenarioConfigurations.Underground, true);
            var list = new BindingList<int>();
            // Hidden from the start, so the list changes below arrive while the control is not
            // visible.
            using (var control = new TwoWatchers { Visible = false, ScenarioReference = new ScenarioReference(null, new Workflow()) { CurrentScenario = scenario } })
            {
                control.Watch(list);
                // Two changes are made while the control is hidden.
                list.Add(1);
                list.Add(2);
                control.Visible = true;
                // Becoming visible runs each handler once, not once per change, and runs both of
                // them.
                Assert.Equal(new[] { 1, 1 }, new[] { control.First, control.Second });
            }
        }

        [Fact]
        public void WildcardBuilderOkWithoutEditsKeepsAnAllFilter()
        {
            // Both empty-wildcard behaviours are run through the same steps.
            foreach (var behaviour in new[] { FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone })
                using (var form = new MineSched.UI.WildcardBuilderForm { EmptyWildcardBehaviour = behaviour, Filter = FilterHelper.All,
                    Items = FilterHelper.ToDictionary(new INamedObject[] { new LocationDefinition { Name = "Pit1" } }) })
                {
                    // OK on the dialog as the editor's "..." button opens it with an all-items filter.
                    form.Show();
                    // The private button strip, read by reflection so its OK button can be
                    // clicked.
                    var strip = (DialogButtonStrip)typeof(MineSched.UI.WildcardBuilderForm).GetField("dialogButtonStrip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    // OK is clicked with no edits.
                    strip.Buttons.First(b => b.Result == DialogResult.OK).Button.PerformClick();
                    // The all filter is kept as the single wildcard "*" under both behaviours.
                    Assert.Equal("*", form.Filter.ToString());
                }
        }
    }
}
