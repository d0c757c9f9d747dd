/*
 * Builds a grid editor for runtime resources, with one row per resource and one column per
 * culture, and writes edited translations back to a RuntimeResourceManager. The constructor merges
 * factory resources found beside the executable with the supplied manager's resources, records the
 * starting values and binds the merged list to unbound culture columns. Grid events then read and
 * write cells through GetValueForCell and SetValueFromCell, pick an editor per cell type and blank
 * out text that repeats a visible fallback culture. Save compares each culture value with its
 * stored original, pushes only the differences to the manager and then refreshes the originals, so
 * HasChanged stays accurate after each save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MineSched.UI.DX;

using MineSched.Util;
using MineSched.Util.RuntimeResources;

using MineSched.WinForms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.WinForms.RunTimeCustomisation;
using MineSched.Util.Dratato;
using MineSched.UI.RunTimeCustomisation;

namespace MineSched.UI.RunTimeCustomisation
{
    public partial class RuntimeResourceEditorForm : XtraForm
    {
        /// <summary>
        /// The manager that edits are written to and saved through; the factory manager built in
        /// the constructor is only read from.
        /// </summary>
        RuntimeResourceManager manager;
        /// <summary>
        /// Backs the grid, so a grid ListSourceRowIndex is an index into this list; the constructor
        /// replaces the initial empty list.
        /// </summary>
        List<EditableRuntimeResource> resourceList = new List<EditableRuntimeResource>();

        public RuntimeResourceEditorForm(RuntimeResourceManager man)
        {
            manager = man;

            InitializeComponent();

            this.Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;

            string appDir = Path.GetDirectoryName(Application.ExecutablePath);
            // Reads resources shipped with the application from its executable folder, giving
            // defaults for entries the supplied manager lacks.
            RuntimeResourceManager tempManager = RuntimeResourceManager.Create("FactoryResources");
            tempManager.SystemSearchPaths.Add(appDir);

            var collectedResources = new Dictionary<string, EditableRuntimeResource>();

            // Factory values are collected first so that, for the same key and culture, the
            // supplied manager's value read next overwrites them.
            CollectResources(tempManager, collectedResources);
            CollectResources(manager, collectedResources);

            // Must run before StoreOriginals so a copied invariant value counts as a starting
            // value rather than an edit.
            EnsureInvariantValues(collectedResources);

            // Remember the unchanged values for determining what has changed
            StoreOriginals(collectedResources.Values);

            resourceList = new List<EditableRuntimeResource>(collectedResources.Values);
            // Assigned before the columns exist; the culture columns are unbound, so their data
            // comes from gridView1_CustomUnboundColumnData.
            gridControl1.DataSource = resourceList;

            // Setup columns for each culture we support
            gridView1.Columns.Clear();
            var categoryColumn = MakeCategoryColumn();
            gridView1.Columns.Add(categoryColumn);
            gridView1.Columns.Add(MakeNameColumn());
            // The invariant column comes first, then one column for each supported culture.
            gridView1.Columns.Add(MakeCultureColumn(CultureInfo.InvariantCulture));

            foreach (var culture in DratatoTranslations.DratatoCultures)
            {
                gridView1.Columns.Add(MakeCultureColumn(culture));
            }

            gridView1.CustomUnboundColumnData += gridView1_CustomUnboundColumnData;
            gridView1.CustomRowCellEdit += gridView1_CustomRowCellEdit;

            this.FormClosing += RuntimeResourceEditorForm_FormClosing;

            // Category and Name are always shown and cannot be hidden by the user; a culture
            // column starts visible only when related to the UI culture or the formatting culture,
            // and the invariant column therefore starts hidden, because AreCulturesRelated rejects
            // it.
            foreach (GridColumn column in gridView1.Columns)
            {
                if (column == categoryColumn || column.Caption == "en" || column.FieldName == "Target")
                {
                    column.Visible = true;
                    column.OptionsColumn.AllowShowHide = false;
                }
                else if (column.Tag is CultureInfo)
                {
                    column.Visible = AreCulturesRelated(column.Tag as CultureInfo, Thread.CurrentThread.CurrentUICulture) ||
                                     AreCulturesRelated(column.Tag as CultureInfo, Thread.CurrentThread.CurrentCulture);
                    column.OptionsColumn.AllowShowHide = true;
                }
                else
                {
                    column.Visible = false;
                }
            }

            var settings = MineSchedSettings.Load();

            // With no custom culture, or with English selected, the untranslated-only filter is
            // switched off.
            if (settings.CustomCulture == "Default" || settings.CustomCulture == "" || settings.CustomCulture == "en")
            {
                checkEditShowOnlyUntranslated.Enabled = false;
            }

            // Grouping by category must follow column setup; ExpandAllGroups opens every group so
            // rows are visible straight away.
            categoryColumn.GroupIndex = 0;
            gridView1.ExpandAllGroups();
        }

        /// <summary>
        /// Returns true for equal cultures or when either name contains the other, for example "fr"
        /// and "fr-CA"; siblings such as "fr-CA" and "fr-FR" are not related. Null and invariant
        /// arguments always give false.
        /// </summary>
        bool AreCulturesRelated(CultureInfo a, CultureInfo b)
        {
            // Invariant culture matches nothing
            if (a == null || b == null ||
                a == CultureInfo.InvariantCulture ||
                b == CultureInfo.InvariantCulture)
            {
                return false;
            }

            // Check the easy case first
            if (a == b)
            {
                return true;
            }

            // Check for related cultures (parent child only).  We don't care about the relationship between siblings.
            if (a.Name.IndexOf(b.Name) >= 0 || b.Name.IndexOf(a.Name) >= 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A value counts as changed when both sides exist and Equals reports a difference, or when
        /// only one side exists; two missing values are unchanged.
        /// </summary>
        static bool HasChanged(EditableRuntimeResource resource, CultureInfo culture)
        {
            RuntimeResource original;
            resource.Originals.TryGetValue(culture, out original);
            RuntimeResource value;
            resource.Values.TryGetValue(culture, out value);

            if (original != null && value != null)
            {
                // Call the type's Equals() method
                return !resource.Values[culture].Equals(resource.Originals[culture]);
            }

            // References need to be the same
            return !ReferenceEquals(original, value);
        }

        /// <summary>
        /// Called when the grid posts a cell edit. A RuntimeResource replaces the culture's value
        /// as is; a string is applied to a clone of the invariant value so type and other settings
        /// carry over, and any other value type stops in the debugger and throws.
        /// </summary>
        static void SetValueFromCell(EditableRuntimeResource resource, CultureInfo culture, object value)
        {
            if (value is RuntimeResource)
            {
                resource.Values[culture] = value as RuntimeResource;
            }
            else if (value is string)
            {
                // Replace the old value, keeping everything the same but the text
                var runtimeResource = resource.Values[CultureInfo.InvariantCulture].Clone();

                // When the invariant value is not a text resource, a string edit is dropped and
                // the culture's value is left untouched.
                if (runtimeResource is ITextResource)
                {
                    ((ITextResource)runtimeResource).Text = ((string)value).Trim('\r', '\n');
                    resource.Values[culture] = runtimeResource;
                }
            }
            else
            {
                Debugger.Break();
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Walks the culture hierarchy and keeps the last non-null value found, so the order that
        /// GetCultureHeirarchy returns decides which culture is preferred when the exact culture
        /// has no value.
        /// </summary>
        static object GetValueForCell(EditableRuntimeResource resource, CultureInfo culture)
        {
            RuntimeResource runtimeResource = null;

            // Get a value, in order of desireability
            foreach (var c in RuntimeResourceManager.GetCultureHeirarchy(culture))
            {
                RuntimeResource tempResource;
                if (resource.Values.TryGetValue(c, out tempResource))
                {
                    runtimeResource = tempResource ?? runtimeResource;
                }
            }

            // Text resources appear in the grid as their plain text so they can be edited in
            // place; other resources appear as the resource object.
            if (runtimeResource is ITextResource)
            {
                return ((ITextResource)runtimeResource).Text;
            }

            return runtimeResource;
        }

        /// <summary>
        /// Each resource's current values become the baseline that HasChanged compares against.
        /// </summary>
        static void StoreOriginals(IEnumerable<EditableRuntimeResource> resources)
        {
            foreach (var resource in resources)
            {
                resource.StoreOriginals();
            }
        }

        /// <summary>
        /// Gives each resource without an invariant value a clone of its English value; a resource
        /// with neither keeps no invariant entry.
        /// </summary>
        static void EnsureInvariantValues(Dictionary<string, EditableRuntimeResource> resources)
        {
            // Make sure that all resources have an invariant value

            foreach (var resource in resources.Values)
            {
                if (!resource.Values.ContainsKey(CultureInfo.InvariantCulture))
                {
                    if (resource.Values.ContainsKey(LanguageTools.English))
                    {
                        resource.Values[CultureInfo.InvariantCulture] = resource.Values[LanguageTools.English].Clone();
                    }
                    else
                    {
                        // Can't help it, we don't have an English value either
                        Debug.Assert(resource.Values.Count == 0);
                    }
                }
            }
        }

        /// <summary>
        /// Fills storage from one manager, reading the invariant culture first and then each
        /// supported culture.
        /// </summary>
        static void CollectResources(RuntimeResourceManager manager,
            Dictionary<string, EditableRuntimeResource> storage)
        {
            // The invariant culture is read first, then each DratatoCulture in turn.
            CollectResources(storage, CultureInfo.InvariantCulture,
                             manager
                                 .GetResourcesForCulture(CultureInfo.InvariantCulture)
                                 .Get());

            foreach (var culture in DratatoTranslations.DratatoCultures)
            {
                CollectResources(storage, culture,
                    manager
                        .GetResourcesForCulture(culture)
                        .Get());
            }
        }

        /// <summary>
        /// Splits culture and entry pairs into one group per culture and hands each group to the
        /// per-culture overload.
        /// </summary>
        static void CollectResources(Dictionary<string, EditableRuntimeResource> storage,
            IEnumerable<KeyValuePair<CultureInfo, ResourceEntry>> items)
        {
            // Group by culture
            var cultureGroups = from i in items
                                group i.Value by i.Key into g
                                select new { g.Key, Items = g }; // This turns g into an IEnumerable of ResourceEntry :)

            foreach (var cultureList in cultureGroups)
            {
                CollectResources(storage, cultureList.Key, cultureList.Items);
            }
        }

        /// <summary>
        /// Merges the entries for one culture into storage, keyed by container, target and type
        /// name.
        /// </summary>
        static void CollectResources(Dictionary<string, EditableRuntimeResource> storage,
            CultureInfo culture, IEnumerable<ResourceEntry> items)
        {
            foreach (var item in items)
            {
                EditableRuntimeResource resource;
                // Example: container "Main", target "SaveButton" and type name "Text" give the key
                // "Main;SaveButton;Text", so one entry per resource and type is shared across all
                // cultures and managers.
                var combinedName = string.Format(@"{0};{1};{2}", item.Container, item.Target, item.Resource.FriendlyName);
                if (!storage.TryGetValue(combinedName, out resource))
                {
                    // Create it
                    resource = new EditableRuntimeResource
                    {
                        Container = item.Container,
                        Target = item.Target,
                        Type = item.Resource.FriendlyName
                    };

                    storage[combinedName] = resource;
                }

                // Clones so that grid edits never change the manager's own objects until Save
                // passes them back; a later entry with the same key and culture overwrites an
                // earlier one.
                resource.Values[culture] = item.Resource.Clone(); 
            }
        }

        static CultureInfo GetColumnCulture(GridColumn gridColumn)
        {
            // Culture columns carry their CultureInfo in Tag; Category and Name columns give null
            // here.
            return gridColumn.Tag as CultureInfo;
        }

        static GridColumn MakeCultureColumn(CultureInfo culture)
        {
            // The field name is "culture" plus the culture name, so English is "cultureen", which
            // RebuildFilter refers to; the invariant culture's empty name gives just "culture".
            var gridColumn = new GridColumn
                                 {
                                     Name = @"col" + culture.Name,
                                     Caption = FormatCultureName(culture),
                                     FieldName = @"culture" + culture.Name,
                                     UnboundType = UnboundColumnType.Object,
                                     Visible = true,
                                     VisibleIndex = 2,
                                     Tag = culture
                                 };
            gridColumn.OptionsColumn.AllowSort = DefaultBoolean.True;
            // Sorting and filtering use the display text, which gridView1_CustomColumnDisplayText
            // can blank, so a cell matching a visible fallback sorts and filters as empty.
            gridColumn.SortMode = ColumnSortMode.DisplayText;
            gridColumn.FilterMode = ColumnFilterMode.DisplayText;
            gridColumn.OptionsColumn.AllowGroup = DefaultBoolean.False;

            return gridColumn;
        }

        static string FormatCultureName(CultureInfo culture)
        {
            if (culture == CultureInfo.InvariantCulture)
            {
                return "Invariant";
            }

            // Gives captions such as "fr-CA" followed by the native name in brackets.
            return string.Format("{0} ({1})", culture.Name, culture.NativeName);
        }

        static GridColumn MakeNameColumn()
        {
            var gridColumn = new GridColumn
                                 {
                                     FieldName = "Target",
                                     Caption = "Name",
                                     Visible = true,
                                     VisibleIndex = 1
                                 };

            // Name and Category identify the resource and stay read-only; only culture cells can
            // be edited.
            gridColumn.OptionsColumn.AllowEdit = false;

            return gridColumn;
        }

        static GridColumn MakeCategoryColumn()
        {
            var gridColumn = new GridColumn
                                 {
                                     FieldName = "Container",
                                     Caption = "Category",
                                     Visible = true,
                                     VisibleIndex = 0
                                 };

            gridColumn.OptionsColumn.AllowEdit = false;

            return gridColumn;
        }

        void RuntimeResourceEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt is shown only when unsaved edits exist and the dialog is being cancelled;
            // Yes saves and closes, No closes without saving, and any other answer keeps the form
            // open.
            if (HasChanged() && DialogResult == DialogResult.Cancel)
            {
                // Prompt the user, changes have occurred, but not accepted
                var result = VistaDialog.AskYesNoCancel("Save your changes?",
                                                        "Changed have been made to some resources.",
                                                        "Save", "Don't Save", "Cancel");

                if (result == DialogResult.Yes)
                {
                    Save();
                }
                else
                {
                    if (result != DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the in-place editor from the cell's value type: a memo for text, button editors
        /// that open a resource dialog for dialog and super-tooltip resources, and the column
        /// default otherwise.
        /// </summary>
        void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            object cellValue = e.CellValue;
            
            var resource = gridView1.GetRow(e.RowHandle) as EditableRuntimeResource;
            if (resource != null)
            {
                // An empty cell still needs an editor of the right type, so the nearest value in
                // the culture hierarchy decides it, using the resource object rather than its
                // text.
                if (cellValue == null)
                {
                    CultureInfo culture = GetColumnCulture(e.Column);

                    // Get a value, in order of desireability - its useful to see the english placeholders
                    RuntimeResource runtimeResource = null;
                    foreach (var c in RuntimeResourceManager.GetCultureHeirarchy(culture))
                    {
                        RuntimeResource tempResource;
                        if (resource.Values.TryGetValue(c, out tempResource))
                        {
                            runtimeResource = tempResource ?? runtimeResource;
                        }
                    }
                    cellValue = runtimeResource;
                }
            }

            if ((cellValue is ITextResource) || (cellValue is string))
            {
                e.RepositoryItem = repositoryItemMemoEdit1;
            }
            else if (cellValue is VistaDialogRuntimeResource)
            {
                e.RepositoryItem = repositoryItemVistaDialogEdit;
            }
            else if (cellValue is SuperToolTipResource)
            {
                e.RepositoryItem = repositoryItemSuperTipEdit;
            }
            else
            {
                e.RepositoryItem = null;
            }
        }

        /// <summary>
        /// Bridges the unbound culture columns to the resource rows: reads go through
        /// GetValueForCell and posted edits through SetValueFromCell.
        /// </summary>
        void gridView1_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            EditableRuntimeResource resource = resourceList[e.ListSourceRowIndex];
            CultureInfo culture = GetColumnCulture(e.Column);

            if (e.IsGetData)
            {
                e.Value = GetValueForCell(resource, culture);
            }
            else if (e.IsSetData)
            {
                SetValueFromCell(resource, culture, e.Value);
            }
        }

        /// <summary>
        /// Returns the visibility of the first column tagged with an equal culture, or false when
        /// no column has that culture.
        /// </summary>
        bool IsCultureVisible(CultureInfo info)
        {
            foreach (GridColumn column in gridView1.Columns)
            {
                if (Equals(column.Tag, info))
                {
                    return column.Visible;
                }
            }

            return false;
        }

        /// <summary>
        /// Blanks a culture cell when its value equals the value of another visible column from its
        /// culture hierarchy or from English, so only values that differ from what is already on
        /// screen are shown. Example: an "fr-CA" cell reading "Save" shows empty when a visible
        /// "en" column also reads "Save".
        /// </summary>
        void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if ((e.ListSourceRowIndex >= 0) && (e.ListSourceRowIndex < resourceList.Count))
            {
                var resource = resourceList[e.ListSourceRowIndex];

                var culture = GetColumnCulture(e.Column);
                if (culture != null && e.Value != null)
                {
                    var secondaryCultures = RuntimeResourceManager.GetCultureHeirarchy(culture);
                    var tertiaryCultures =
                        new[] {CultureInfo.GetCultureInfo("en")};

                    foreach (var column in secondaryCultures.Concat(tertiaryCultures))
                    {
                        // The column's own culture is skipped so a value is never compared with
                        // itself.
                        if (column.Name == culture.Name)
                        {
                            continue;
                        }

                        var tempresource = GetValueForCell(resource, column);
                        if (IsCultureVisible(column))
                        {
                            if (tempresource != null && e.Value.ToString() == tempresource.ToString())
                            {
                                e.DisplayText = "";
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the full resource editor for dialog and super-tooltip cells. GetEditor only checks
        /// that an editor exists and is disposed at once; editing happens on a clone, and the
        /// dialog's RuntimeResource is then handed back to the in-place editor.
        /// </summary>
        void ResourceButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            EditableRuntimeResource resource = gridView1.GetRow(gridView1.FocusedRowHandle) as EditableRuntimeResource;

            ButtonEdit buttonEdit = (ButtonEdit)sender;

            if (buttonEdit != null)
            {
                RuntimeResource res = buttonEdit.EditValue as RuntimeResource;
                if (res != null)
                {
                    var editor = res.GetEditor();

                    if (editor != null)
                    {
                        editor.Dispose();

                        using (var ResourceForm = new RuntimeResourceForm(res.Clone(), manager, resource.Container, resource.Target, res.FriendlyName))
                        {
                            ResourceForm.StartPosition = FormStartPosition.CenterParent;
                            ResourceForm.ShowDialog(this);

                            buttonEdit.EditValue = ResourceForm.RuntimeResource;
                        }
                    }
                }
            }
        }
        
        #region Toolstrips and Associated Events


        /// <summary>
        /// Saves when OK is pressed, before the form closes.
        /// </summary>
        void dialogButtonStrip1_ButtonOKClicked(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Only DratatoCultures are checked. Invariant values are never reported as changed and
        /// never saved.
        /// </summary>
        bool HasChanged()
        {
            foreach (var culture in DratatoTranslations.DratatoCultures)
            {
                foreach (var resource in resourceList)
                {
                    if (HasChanged(resource, culture))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes clones of the changed values for each supported culture and then saves that
        /// culture, so the grid never shares objects with the manager; every culture is saved, even
        /// with no changes.
        /// </summary>
        void Save()
        {
            foreach (var culture in DratatoTranslations.DratatoCultures)
            {
                foreach (var resource in resourceList)
                {
                    if (HasChanged(resource, culture))
                    {
                        manager.SetResource(resource.Container, resource.Target, culture, resource.Values[culture].Clone());
                    }
                }

                manager.Save(culture);
            }

            // Update the changed list
            StoreOriginals(resourceList);
        }

        /// <summary>
        /// The designer sets buffered firing on filterEdit, so this runs once typing pauses rather
        /// than on each keystroke.
        /// </summary>
        private void filterEdit_EditValueChanged(object sender, EventArgs e)
        {
            RebuildFilter();
        }

        /// <summary>
        /// Builds a DevExpress filter string from the search text and the untranslated check box,
        /// over the visible columns only (VisibleIndex of -1 means hidden).
        /// </summary>
        private void RebuildFilter()
        {
            string filterText = filterEdit.Text.Trim();

            var columNames = (from column in gridView1.Columns.Cast<GridColumn>()
                              where column.VisibleIndex >= 0
                              select column.FieldName).ToArray();

            var cultureColumNames = (from column in gridView1.Columns.Cast<GridColumn>()
                                     where column.VisibleIndex >= 0 && column.Tag is CultureInfo
                                     select column.FieldName).ToArray();

            {
                if (!string.IsNullOrEmpty(filterText))
                {
                    // Doubles single quotes so the text stays inside the quoted LIKE pattern; for
                    // example "it's" becomes "it''s".
                    string escapedText = filterText.Replace("'", "''");

                    // Each visible column gets a clause such as "([Target] LIKE '%save%')", and
                    // the clauses are joined with OR so a match in any column keeps the row.
                    var nameFilterText = (from name in columNames
                                                select string.Format("([{0}] LIKE '%{1}%')", name, escapedText)).ToArray();

                    // Break to all fields
                    filterText = string.Join(@" OR ", nameFilterText);
                }

                if (checkEditShowOnlyUntranslated.Checked)
                {
                    // A non-English culture cell counts as untranslated when it equals the English
                    // cell or is empty; the clauses are joined with OR so one untranslated culture
                    // is enough to keep the row.
                    var nonEnglishCultureColumNames = (from name in cultureColumNames
                                            where name != "cultureen"
                                            select string.Format("([{0}] = [cultureen] OR [{0}] = '')", name)).ToArray();

                    var cultureFilterText = string.Join(" OR ", nonEnglishCultureColumNames);

                    // With search text present both conditions must hold, so the search clauses
                    // are wrapped and joined with AND.
                    if (!string.IsNullOrEmpty(filterText))
                    {
                        filterText = string.Format(@"({0}) AND ({1})", filterText, cultureFilterText);
                    }
                    else
                    {
                        filterText = cultureFilterText;
                    }
                }
            }
            // An empty string clears the filter.
            gridView1.ActiveFilterString = filterText;
        }
        #endregion

        private void filterEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clearing the text changes the edit value, so the filter is rebuilt through
            // filterEdit_EditValueChanged.
            filterEdit.Text = "";
        }

        private void checkEditShowOnlyUntranslated_EditValueChanged(object sender, EventArgs e)
        {
            // Validates the focused control first so its pending value is committed before the
            // filter is rebuilt.
            Validate();
            RebuildFilter();
        }
    }
}
