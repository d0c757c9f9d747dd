/*
 * Edits one CustomReportDefinition. The header editors are data-bound to the report through the
 * binding source, and each code group in the report gets its own tab holding a CodeGroupEditor,
 * followed by one trailing tab that adds a group when it is selected. Any change to the report's
 * CodeGroups list runs SyncTabs, which grows or shrinks the editor list to match the group count
 * and rebinds each editor by index. Because of this, the copy, delete, rename and paste actions
 * only edit the list and leave the tabs to SyncTabs. Dragging a tab works in the other direction:
 * the new tab order is read back and written into CodeGroups. Reports must be swapped through the
 * DataSource setter, which moves the event subscriptions from the old report to the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using MineSched.Logic.Outputs;
using MineSched.Model;
using MineSched.Model.Charting;
using MineSched.UI.DX;
using MineSched.Util;
using MineSched.UI.Properties;
using MineSched.Util.IO;
using MineSched.Util.Localization;

namespace MineSched.UI.Production.Results
{
    public partial class CustomReportEditor : ScenarioAwareControl
    {

        /// <summary>
        /// Kept parallel to tabsCodeGroups.TabPages, so index i in this list is tab i and
        /// Report.CodeGroups[i]. The add-group tab sits after all of these tabs and has no entry
        /// here.
        /// </summary>
        List<CodeGroupEditor> codeGroupEditors = new List<CodeGroupEditor>();

		public CustomReportEditor()
		{
			InitializeComponent();

			// Mouse-wheel scrolling is routed to IgnoreMouseWheel so that scrolling the form does
			// not change the report type or the period layout.
			lookUpEditReportType.MouseWheel += IgnoreMouseWheel;
			lookUpEditPeriodLayout.MouseWheel += IgnoreMouseWheel;
		    // The period-order lookup lists every CustomReportPeriodOrder value except
		    // SeriesPeriodTotals. The report-type lookup below hides the five CustomReportType
		    // values passed after the resource managers.
		    LookupControlUtils.SetEnumBindingSourceWithIgnore<CustomReportPeriodOrder>(lookUpEditPeriodLayout.Properties, Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, CustomReportPeriodOrder.SeriesPeriodTotals);
            LookupControlUtils.SetEnumBindingSourceWithIgnore<CustomReportType>(lookUpEditReportType.Properties, Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, CustomReportType.SummaryColumn, CustomReportType.OccurrenceColumn, CustomReportType.QualityColumns, CustomReportType.Activities, CustomReportType.Table);

            // The modifier lets the user drag code-group tabs. The Dragging event keeps the
            // add-group tab fixed in place, and the Dragged event writes the new order back into
            // the report.
            XtraTabControlTabDraggingModifier modifier = new XtraTabControlTabDraggingModifier(tabsCodeGroups);
            modifier.TabPageDragging += DragModifierOnTabPageDragging;
            modifier.TabPageDragged += DragModifierOnTabPageDragged;
        }

        /// <summary>
        /// Returns null whenever the binding source holds something other than a
        /// CustomReportDefinition, including the type placeholder that is set when DataSource is
        /// cleared.
        /// </summary>
        public CustomReportDefinition Report
        {
            get { return DataSource as CustomReportDefinition; }
        }

        /// <summary>
        /// Hides the base DataSource so that the report lives in
        /// customReportDefinitionBindingSource. Hidden serialization keeps the designer from
        /// writing a value into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object DataSource
        {
            get { return customReportDefinitionBindingSource.DataSource; }
            set
            {
                // Assigning the same instance again is a no-op, so event handlers are never
                // subscribed twice to one report.
                if (!ReferenceEquals(value, DataSource))
                {
                    // Turns off the confirmation prompts in the two EditValueChanging handlers
                    // while the new report's values are loaded into the lookups. This stops a
                    // report switch from asking the user about settings they did not change.
                    periodsByColumnCheckingEnabled = false;

                    // Unsubscribes from the outgoing report first, so its later list or property
                    // changes no longer rebuild this editor's tabs.
                    if (Report != null)
                    {
                        Report.CodeGroups.ListChanged -= new ListChangedEventHandler(CodeGroups_ListChanged);
                        ((OptionalEntity)Report).PropertyChanged -= new PropertyChangedEventHandler(Report_PropertyChanged);
                    }

                    // A null value binds the type instead of an instance, which leaves the
                    // bindings attached to the CustomReportDefinition schema with no item behind
                    // them.
                    if (value != null)
                    {
                        customReportDefinitionBindingSource.DataSource = value;

                        if (Report != null)
                        {
                            // Pushes the CSV filename into the editor directly; a null filename
                            // leaves the editor's current text unchanged.
                            if (Report.CSVFilename != null) editOutputFilename.EditValue = Report.CSVFilename;
                            Report.CodeGroups.ListChanged += new ListChangedEventHandler(CodeGroups_ListChanged);
                            ((OptionalEntity)Report).PropertyChanged += new PropertyChangedEventHandler(Report_PropertyChanged);
                        }

                        // Builds the tabs for the newly bound report's code groups.
                        SyncTabs();
                    }
                    else
                    {
                        customReportDefinitionBindingSource.DataSource = typeof(CustomReportDefinition);
                    }

                    // Turns the prompts back on only after the new report has been bound and its
                    // tabs built.
                    periodsByColumnCheckingEnabled = true;

                }
            }
        }

        /// <summary>
        /// Any property change on the report can affect which header controls are visible or
        /// enabled.
        /// </summary>
        void Report_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateView();
        }

		/// <summary>
		/// Adds, removes, inserts and clears on CodeGroups all lead here, and a full reconcile
		/// handles each of them.
		/// </summary>
		void CodeGroups_ListChanged(object sender, ListChangedEventArgs e)
		{
			SyncTabs();
		}

		/// <summary>
		/// Reconciles only by count and then rebinds every editor to the group at the same index. A
		/// reordered list is therefore shown by rebinding the existing tabs, not by moving them.
		/// </summary>
		void SyncTabs()
		{
            UpdateView();

			// kill the old tabs, if the total number don't match
			if (Report == null)
			{
			    while (codeGroupEditors.Count>0)
			    {
			        RemoveCodeGroupEditor(codeGroupEditors.Count-1);
			    }
			    return;
			}
			
			// Appends editors at the end. For example, with 2 editors and 4 groups it inserts
			// editors at index 2 and index 3 for CodeGroups[2] and CodeGroups[3].
			while (codeGroupEditors.Count < Report.CodeGroups.Count)
				InsertCodeGroupEditor(codeGroupEditors.Count, Report.CodeGroups[codeGroupEditors.Count]);
			// Removes surplus editors from the end, so the editors that remain keep their indexes.
			while (codeGroupEditors.Count > Report.CodeGroups.Count)
				RemoveCodeGroupEditor(codeGroupEditors.Count - 1);

			for (int i = 0; i < codeGroupEditors.Count; i++)
			{
				var e = codeGroupEditors[i];
				e.SetDataSource(Report, Report.CodeGroups[i]);
			    // Excluding the group itself lets an already unique name stay as it is, while a
			    // name that clashes with another group's name, or an empty name, is replaced by
			    // GetNextUniqueName's result.
			    e.CodeGroup.Name = GetNextUniqueName(e.CodeGroup,true);
				tabsCodeGroups.TabPages[i].Text = e.CodeGroup.Name;
			}

            // Keeps at least one group in the report. The Add reaches CodeGroups_ListChanged when
            // the list reports it, and that call builds the tab.
            if (Report.CodeGroups.Count == 0)
            {
                Report.CodeGroups.Add(new CustomReportCodeGroup());
            }

            // The add-group tab is last, so Count - 2 selects the last real group tab. For
            // example, with 3 group tabs plus the add tab, Count is 4 and the index is 2.
            if (tabsCodeGroups.SelectedTabPage == tabPageNewCodeGroup)
            {
                tabsCodeGroups.SelectedTabPageIndex = tabsCodeGroups.TabPages.Count - 2;
            }
		}

        /// <summary>
        /// Produces a group name that differs from the other groups' names. When excludeGroup is
        /// false, the group's own current name also counts as taken, which is what copy and paste
        /// need.
        /// </summary>
        private string GetNextUniqueName(CustomReportCodeGroup group, bool excludeGroup)
        {
            // A null group and a group with a null name both start from an empty string.
            var oldName = (group != null ? group.Name : string.Empty) ?? string.Empty;
            var baseName = oldName.Trim();

            // A blank or whitespace-only name falls back to the localized group-number format
            // filled with 1.
            baseName = !string.IsNullOrEmpty(baseName)
                           ? baseName
                           : Localizer.Format(() => Resources.ReportGroupNumber_Format, 1);

            string digitlessName;
            int digit;
            // Spaces between the base text and a number are allowed only when the name parses into
            // a digitless part and a non-negative number.
            var allowSpaces = ScheduleDefinition.IsValidNameFormat(baseName, " ", out digitlessName, out digit) &&
                              digit >= 0;

            // Works on a snapshot list, so removing the group below never changes the report
            // itself.
            var othergroups = Report.CodeGroups.ToList();

            if (excludeGroup)
                othergroups.Remove(group);

            return ScheduleDefinition.GetUniqueName(othergroups.Select(t => t.Name), baseName, " ", allowSpaces, -1, 1);

        }

        /// <summary>
        /// Derives control state from the report. Title-line settings are hidden when titles are
        /// automatic. Totals are disabled for Detailed and Location reports. Period layout and
        /// title lines are disabled for Table reports.
        /// </summary>
        void UpdateView()
        {
            layoutControlItemTitleLines.Visibility = Report.AutomaticTitles ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            // Creating a template needs both non-blank text in the editor and a path that passes
            // the validity check.
            butCreateTemplate.Enabled = editExcelTemplateFilename.Text.Trim() != "" && ValidAbsoluteExcelTemplateFilename;
            // A null error clears the icon, so the validation message disappears as soon as the
            // path becomes valid.
            dxErrorProvider1.SetError(editExcelTemplateFilename, ValidAbsoluteExcelTemplateFilename?null:Resources.Validation_InvalidReportTemplate);
            checkEditComputeTotal.Enabled = !IsComplexReportType(Report.ReportType);
            lookUpEditPeriodLayout.Enabled = Report.ReportType!=CustomReportType.Table;
            titleLineEdit.Enabled = Report.ReportType!=CustomReportType.Table;
        }

		/// <summary>
		/// The editor is taken out of the tab control and out of codeGroupEditors before it is
		/// unbound. The comment on the RemoveAt line below explains why this order matters.
		/// </summary>
		void RemoveCodeGroupEditor(int index)
		{
            // be sure to properly dispose of any references
            radioGroupAutomaticTitles.MouseWheel -= IgnoreMouseWheel;

			var codeGroupEditor = codeGroupEditors[index];
            var codeGroupTab = tabsCodeGroups.TabPages[index];
			tabsCodeGroups.TabPages.RemoveAt(index);
			codeGroupEditors.RemoveAt(index); //CodeGroupEditor causes a remove from the CustomReportDefinitons collection when set at a later time
            // Clears the editor's scenario and data links before Dispose, so the disposed editor
            // no longer refers to the report or the group.
            codeGroupEditor.ScenarioReference = null;
            codeGroupEditor.SetDataSource(null, null);
			codeGroupEditor.Dispose();
            codeGroupTab.Dispose();
		}

		/// <summary>
		/// Inserting at codeGroupEditors.Count places the new tab just before the add-group tab,
		/// which keeps that tab last.
		/// </summary>
		void InsertCodeGroupEditor(int index, CustomReportCodeGroup codeGroup)
		{
			var codeGroupEditor = new CodeGroupEditor();
            codeGroupEditor.ScenarioReference = ScenarioReference;
			codeGroupEditor.SetDataSource(this.Report, codeGroup);
			codeGroupEditor.Dock = DockStyle.Fill;
			tabsCodeGroups.TabPages.Insert(index);
			var codeGroupTab = tabsCodeGroups.TabPages[index];
			codeGroupEditors.Insert(index, codeGroupEditor);
			codeGroupTab.Controls.Add(codeGroupEditor);

            // Each call adds one IgnoreMouseWheel subscription and each RemoveCodeGroupEditor
            // removes one, so the number of subscriptions follows the number of editors.
            radioGroupAutomaticTitles.MouseWheel += IgnoreMouseWheel;
            
		}

		/// <summary>
		/// Selecting the add-group tab never actually selects it. Instead a group is added, and
		/// once ListChanged has let SyncTabs create the new editor, Count - 1 selects that editor's
		/// tab.
		/// </summary>
		private void tabsCodeGroups_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
		{
            if (e.Page == tabPageNewCodeGroup)
            {
                e.Cancel = true;
                Report.CodeGroups.Add(new CustomReportCodeGroup());
                tabsCodeGroups.SelectedTabPageIndex = codeGroupEditors.Count - 1;
            }
		}

		/// <summary>
		/// Duplicates the selected group into the slot right after it. For example, a copy of the
		/// group at position 1 is inserted at 2 and then selected.
		/// </summary>
		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int position = tabsCodeGroups.SelectedTabPageIndex;
			if (position >= 0 && position < codeGroupEditors.Count)
			{
				CustomReportCodeGroup group = Report.CodeGroups[position];
                // The name is computed while the original is still counted, so the clone cannot
                // reuse the original's name.
                string newName = GetNextUniqueName(group, false);
				CustomReportCodeGroup clone = group.Clone();
                clone.Name = newName;

				Report.CodeGroups.Insert(position + 1, clone);
				tabsCodeGroups.SelectedTabPageIndex = position + 1;
			}
		}

		/// <summary>
		/// Deletes the selected group after the user answers Yes to the confirmation.
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int position = tabsCodeGroups.SelectedTabPageIndex;
			if (position >= 0 && position < codeGroupEditors.Count)
			{
				var res = VistaDialog.ShowFromXML(() => DialogResources.CustomReports_ConfirmDelete, tabsCodeGroups.SelectedTabPage.Text);
				if (res == DialogResult.Yes)
				{
					// With several groups, the group is removed and the previous tab is selected.
					if (codeGroupEditors.Count > 1)
					{
						Report.CodeGroups.RemoveAt(position);
						tabsCodeGroups.SelectedTabPageIndex = position - 1;
					}
					else
					{
						// With one group, a blank group is inserted first and the old one removed
						// second, so the list never becomes empty between the two changes.
						Report.CodeGroups.Insert(0, new CustomReportCodeGroup());
						Report.CodeGroups.RemoveAt(position + 1);
						tabsCodeGroups.SelectedTabPageIndex = 0;
					}
				}
			}
		}

        /// <summary>
        /// Opens an inline rename popup over the context menu's Rename item, prefilled with the
        /// group's current name.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int position = tabsCodeGroups.SelectedTabPageIndex;
			if (position >= 0 && position < codeGroupEditors.Count)
			{
				var group = codeGroupEditors[position].CodeGroup;
			    itemEditRename.EditValue = group.Name;
                var itemPoint = renameToolStripMenuItem.Bounds.Location;
                var menuPoint = codeGroupContextMenu.Location;
                // The menu's screen location is converted to client coordinates and offset by the
                // item's bounds within the menu, then converted back to screen. The result is the
                // Rename item's top-left corner.
                var clientPoint = PointToClient(menuPoint);

			    clientPoint.Offset(itemPoint);
			    popupMenuRename.ShowPopup(PointToScreen(clientPoint));


                // Deferred with BeginInvoke so that the focus step runs after the popup has been
                // shown.
                this.BeginInvoke((MethodInvoker)FocusMaxRatePopup);
			}

        }

        /// <summary>
        /// Opens the text editor on each link of the rename item and selects its text, so typing
        /// replaces the old name.
        /// </summary>
        private void FocusMaxRatePopup()
        {
            foreach (BarEditItemLink link in itemEditRename.Links)
            {
                link.ShowEditor();
                link.Focus();

                if (barManager1.ActiveEditor!=null)
                    barManager1.ActiveEditor.SelectAll();
            }
        }

        /// <summary>
        /// Commits the rename when the inline editor closes.
        /// </summary>
        private void itemEditRename_HiddenEditor(object sender, ItemClickEventArgs e)
        {

            int position = tabsCodeGroups.SelectedTabPageIndex;
            if (position >= 0 && position < codeGroupEditors.Count)
            {
                var group = codeGroupEditors[position].CodeGroup;
                // A null edit value becomes an empty name, which GetNextUniqueName on the next
                // line turns into the default group-number name.
                group.Name = (itemEditRename.EditValue ?? string.Empty).ToString();
                group.Name = GetNextUniqueName(group, true);
                // Refreshes the tab captions, because a name change is not a list change and does
                // not trigger SyncTabs on its own.
                SyncTabs();
            }
        }

        /// <summary>
        /// Escape closes the rename popup.
        /// </summary>
        private void repositoryItemTextEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                popupMenuRename.HidePopup();
        }


        private void copyGroupToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyCodeGroupToClipboard();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Paste is enabled only if the clipboard yields at least one group for the current
            // schedule.
            pasteGroupToolStripMenuItem.Enabled = CanPasteFromClipboardIntoCodeGroup();
        }

        private void pasteGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteFromClipboardIntoCodeGroups();
        }

		private void CopyCodeGroupToClipboard()
		{
		    int position = tabsCodeGroups.SelectedTabPageIndex;
		    if (position >= 0 && position < codeGroupEditors.Count)
			    ImportExport.ClipboardHelper.SetCodeGroups(new[] { Report.CodeGroups[position] });                
		}
        /// <summary>
        /// With no current schedule it returns false without reading the clipboard.
        /// </summary>
        private bool CanPasteFromClipboardIntoCodeGroup()
        {
            return (CurrentSchedule != null) &&
                GetCodeGroupsFromClipboard(Clipboard.GetDataObject(), CurrentSchedule).Any();
        }
        /// <summary>
        /// A lazy iterator: the clipboard object is read as the sequence is enumerated, so Any()
        /// can stop after the first group. Code groups come first, then one group per copied chart,
        /// then one group per dashboard report, with one column per series in each.
        /// </summary>
        internal static IEnumerable<CustomReportCodeGroup> GetCodeGroupsFromClipboard(IDataObject data, ScheduleDefinition schedule)
        {
            foreach (var codeGroup in ImportExport.ClipboardHelper.GetCodeGroups(data, schedule))
                yield return codeGroup;

            foreach (var chart in ImportExport.ClipboardHelper.GetCharts(data, schedule))
            {
                var codeGroup = new CustomReportCodeGroup();
                foreach (var series in chart.Series)
                {
                    codeGroup.Columns.Add(CreateCustomReportColumnFromSeries(schedule.Scenario.Configuration, series));
                }
                yield return codeGroup;
            }

            foreach (var report in ImportExport.ClipboardHelper.GetDashboardReports(data, schedule))
            {
                var codeGroup = new CustomReportCodeGroup();
                foreach (var series in report.Series)
                {
                    codeGroup.Columns.Add(CreateCustomReportColumnFromSeries(schedule.Scenario.Configuration, series));
                }
                yield return codeGroup;
            }
        }

        /// <summary>
        /// Maps one chart series onto a report column. The series' friendly name becomes the
        /// column's single title line, and its materials, location filters, movement, resources and
        /// charted quality are carried over.
        /// </summary>
        private static CustomReportColumnDefinition CreateCustomReportColumnFromSeries(ScenarioConfigurations configuration, SeriesDefinition s)
        {
            var column = new CustomReportColumnDefinition();
            column.TitleLines.Set(new[] { s.GetFriendlyName(configuration) });
            column.Materials = s.Materials;
            column.ProductionStockpileAndFillLocationFilter = s.ProductionStockpileAndFillLocations;
            column.DevelopmentLocationFilter = s.DevelopmentLocations;
            column.MaterialMovement = s.Movement;
            column.Resources = s.Resources;
            column.Code = s.ChartedQuality;
            return column;
        }

        private void PasteFromClipboardIntoCodeGroups()
		{
            if (CanPasteFromClipboardIntoCodeGroup())
            {
                // Enumerates the clipboard again rather than reusing the check's result. Each
                // group is named before it is added, so later pasted groups also avoid the names
                // of earlier ones.
                foreach (var codeGroup in GetCodeGroupsFromClipboard(Clipboard.GetDataObject(), CurrentSchedule))
                {
                    codeGroup.Name = GetNextUniqueName(codeGroup, false);
                    Report.CodeGroups.Add(codeGroup);
                }
                // Selects the last group, which is the last pasted group when the Adds have
                // rebuilt the tabs.
                tabsCodeGroups.SelectedTabPageIndex = codeGroupEditors.Count - 1;
		    }
		}

        /// <summary>
        /// Shows the CSV options dialog on the report's current options. On OK, the report stores
        /// the result of Clone rather than the form's own instance.
        /// </summary>
        private void butCSVOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new CustomReportCSVOptionsForm())
            {
                frm.CSVOptions = Report.CSVOptions;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    Report.CSVOptions = frm.CSVOptions.Clone();
                }
            }
        }

        private void editOutputFilename_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

            // The save dialog opens in the scenario working directory, and the chosen file is
            // stored as a path relative to that directory.
            saveCSVDialog.InitialDirectory = CurrentScenario.WorkingDirectory;
            if (saveCSVDialog.ShowDialog(this) == DialogResult.OK)
            {
                editOutputFilename.EditValue = FileTools.GetRelativePath(saveCSVDialog.FileName, CurrentScenario.WorkingDirectory);

            }
        }

        /// <summary>
        /// The template path is chosen relative to the report output folder and is written back
        /// only when the helper returns true.
        /// </summary>
        private void editExcelTemplateFilename_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string path = (string)Report.ExcelTemplateFilename;
            if (FileDialogHelper.SaveRelativeFile(CurrentScenario.AbsoluteReportOutputFolder, ref path, "Choose Excel file", FileTypes.Excel))
            {
                Report.ExcelTemplateFilename = (FileReference)path;
            }
        }

        /// <summary>
        /// Valid when the directory is a valid absolute path and the file either has an Excel
        /// extension or has no extension and no trailing dot. For example, "out." fails because
        /// Path.HasExtension returns false and the name ends with a dot. Any exception counts as
        /// invalid.
        /// </summary>
        bool ValidAbsoluteExcelTemplateFilename
        {
            get
            {
                try
                {
                    var path = AbsoluteExcelTemplateFilename;
                    return  (FileTools.IsValidAbsolutePath(Path.GetDirectoryName(path)) && 
                            ((Path.HasExtension(path) && FileTools.IsFilenameExcel(path))
                            || (!Path.HasExtension(path) && !path.EndsWith("."))));
                } catch (Exception) {
                    return false;
                }
            }
        }

        string AbsoluteExcelTemplateFilename
        {
            get
            {
                var path = FileTools.GetAbsolutePath(CurrentScenario.AbsoluteReportOutputFolder, (string)Report.ExcelTemplateFilename);
                //FileTools.GetAbsolutePath cuts off the end of the path if a file extension is specified (ie." xls"), extra if statement added to make this work
                if (!Path.HasExtension(path) && !path.EndsWith("."))
                {
                    // A name with no extension is passed to FileTools.EnsureHasExtension along
                    // with "xls" and "xlsx".
                    path = FileTools.EnsureHasExtension(path, "xls", "xlsx");
                }

                return path;
            }
        }

        string AbsoluteCSVFilename
        {
            get
            {
                return OutputsHelper.GetAbsoluteCSVFilename(CurrentScenario.AbsoluteReportOutputFolder, (string)Report.CSVFilename);
            }
        }

        private void butOpenInExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in finally, so it is cleared even if opening the report
                // throws.
                Application.UseWaitCursor = true;

                // The date format is read here and captured by the callback that TryToOpenReport
                // receives for creating the template.
                var dateFormat = CurrentScenario.DefaultSettings.CustomReportsDateTimeFormat;

                CustomReportsStep.TryToOpenReport(CurrentScenario.AbsoluteReportOutputFolder,(string)Report.CSVFilename,(string)Report.ExcelTemplateFilename,
                     (csvPath, templatePath) =>
                     OutputsHelper.CreateExcelTemplate(csvPath, templatePath, dateFormat, Report.CSVOptions.StartLine-1));
            }
            finally
            {
                Application.UseWaitCursor = false;
            }

        }

        /// <summary>
        /// Asks for confirmation only when automatic titles go from false to true. Turning them
        /// off, or starting from a null old value, happens without a prompt.
        /// </summary>
        private void radioGroupAutomaticTitles_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (true.Equals(e.NewValue))
            {
                if (false.Equals(e.OldValue))
                    if (DialogResult.Yes != VistaDialog.ShowFromXML(() => DialogResources.CustomReports_ConfirmUseAutomaticTitles))
                        e.Cancel = true;
            }
        }

        /// <summary>
        /// Does nothing for an invalid template path, and asks before overwriting a template file
        /// that already exists.
        /// </summary>
        private void butCreateTemplate_Click(object sender, EventArgs e)
        {
            var keepGoing = true;
            if (ValidAbsoluteExcelTemplateFilename)
            {
                if (File.Exists(AbsoluteExcelTemplateFilename))
                {
                    if (DialogResult.Yes != VistaDialog.ShowFromXML(() => DialogResources.CustomReports_ConfirmOverwriteTemplate, (string)Report.ExcelTemplateFilename))
                    {
                        keepGoing = false;
                    }
                }
                if (keepGoing)
                {
                    OutputsHelper.CreateExcelTemplate(AbsoluteCSVFilename, AbsoluteExcelTemplateFilename,
                                                      CurrentScenario.DefaultSettings.CustomReportsDateTimeFormat,
                                                      Report.CSVOptions.StartLine - 1);
                }
            }
        }

        /// <summary>
        /// Cancels any drag that would move the add-group tab or move another tab into its slot,
        /// which keeps it last.
        /// </summary>
        private void DragModifierOnTabPageDragging(object sender, TabPageDraggedEventArgs e)
        {
            e.Cancel = e.DraggedPage == tabPageNewCodeGroup ||
                    e.DisplacedPage == tabPageNewCodeGroup;
                
        }

        private void DragModifierOnTabPageDragged(object sender, TabPageDraggedEventArgs e)
        {
            // Queued on ActionQueue rather than run inside the drag event, so the reorder is
            // applied after the drag has finished.
            ActionQueue.Add(ApplyTabOrderToCodeGroups);

        }

        /// <summary>
        /// Rebuilds codeGroupEditors in the order the tabs now appear, skipping pages with no
        /// editor such as the add-group tab. It then rewrites CodeGroups in that order. For
        /// example, tabs [B, A, +] give editors [B, A] and groups [B, A].
        /// </summary>
        private void ApplyTabOrderToCodeGroups()
        {
          codeGroupEditors =  tabsCodeGroups.TabPages.Select(page => new { page, editor = page.Controls.OfType<CodeGroupEditor>().FirstOrDefault() })
                                    .Where(a=>a.editor!=null)
                                    .Select(a=>a.editor)
                                    .ToList();


          // The Clear and the AddRange run inside UpdateBlock(true), so they are grouped as one
          // update of the list.
          using (Report.CodeGroups.UpdateBlock(true))
          {
              Report.CodeGroups.Clear();

              Report.CodeGroups.AddRange(codeGroupEditors.Select(e=>e.CodeGroup));
          }
        }

        /// <summary>
        /// False only while the DataSource setter is binding a report, so that the
        /// EditValueChanging handlers below skip their prompts.
        /// </summary>
        private bool periodsByColumnCheckingEnabled = true;

        /// <summary>
        /// Returns true unless the report is Detailed or Location and the new order is Column. In
        /// that case the user's answer decides.
        /// </summary>
        private bool ConfirmPeriodsLayoutForReportType(CustomReportPeriodOrder newPeriodOrder)
        {
            return !IsComplexReportType(Report.ReportType) || newPeriodOrder != CustomReportPeriodOrder.Column ||
                VistaDialog.ShowFromXML(() => DialogResources.CustomReports_ConfirmPeriodsByColumnLayoutForDetailedOrLocationReport) == DialogResult.Yes;
        }

        /// <summary>
        /// Prompts only on a move from a simple report type to Detailed or Location while the
        /// report's PeriodOrder is Column. The prompt names the new type using its localized
        /// display text.
        /// </summary>
        private bool ConfirmReportTypeForPeriodLayout(CustomReportType oldReportType, CustomReportType newReportType)
        {
            if (!IsComplexReportType(oldReportType) && IsComplexReportType(newReportType) && Report.PeriodOrder == CustomReportPeriodOrder.Column)
            {
                var typeString = EnumLocalizer.GetEnumDisplayValue(typeof(CustomReportType), newReportType, Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
                return VistaDialog.ShowFromXML(() => DialogResources.CustomReports_ConfirmDetailedOrLocationReportForPeriodsByColumnLayout, typeString) == DialogResult.Yes;
            }
            return true;
        }

        /// <summary>
        /// Detailed and Location are the only types this editor treats as complex.
        /// </summary>
        bool IsComplexReportType(CustomReportType reportType)
        {
            return reportType == CustomReportType.Detailed || reportType == CustomReportType.Location;
        }

        private void lookUpEditPeriodLayout_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (periodsByColumnCheckingEnabled)
            {
                // A null old or new value, which can occur while bindings attach or detach, skips
                // the check and is not cancelled.
                if (e.OldValue != null && e.NewValue != null)
                {
                    var newPeriodOrder = (CustomReportPeriodOrder)e.NewValue;
                    if (!ConfirmPeriodsLayoutForReportType(newPeriodOrder))
                        e.Cancel = true;
                }
            }
        }

        private void lookUpEditReportType_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (periodsByColumnCheckingEnabled)
            {
                // The same null guard applies here, and the casts below run only on non-null
                // values.
                if (e.OldValue != null && e.NewValue != null)
                {
                    var oldReportType = (CustomReportType)e.OldValue;
                    var newReportType = (CustomReportType)e.NewValue;
                    if (!ConfirmReportTypeForPeriodLayout(oldReportType, newReportType))
                        e.Cancel = true;
                }
            }
        }
    }
}
