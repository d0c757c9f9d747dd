/*
 * Lets the user pick one table of the workspace at WorkspaceUrl and map each entry of FieldValues
 * to a column of that table, keeping the result in FieldMappings. On load the table list is read
 * and RefreshGridView reconciles FieldMappings with the selected table: mappings that are still
 * valid are kept, others are blanked, missing ones are added, and one bindable row is shown per
 * field value. The per-cell combo editor offers only type-compatible, non-index columns, and a
 * pick is written back into the matching GemsFieldMapping objects. The refresh button reloads the
 * tables and auto-matches columns by description. The WorkspaceUrl, SelectedTableName and
 * FieldValues setters can clear the mappings, so FieldMappings must be assigned after them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MineSched.Model.GraphicalOutput;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;

namespace MineSched.UI.Production.Results.Detail
{
    [ToolboxItem(true)]
    public partial class GemsFieldMappingPanel : XtraUserControl, IGemsFieldMappingView
    {
        /// <summary>
        /// Read by RefreshTableList and UpdateHiddenColumnNames; while it is null or empty, no
        /// table list is loaded.
        /// </summary>
        private string workspaceUrl;
        /// <summary>
        /// Backing field; OnLoad writes it directly so the SelectedTableName setter does not wipe
        /// mappings that were just supplied.
        /// </summary>
        private string selectedTableName;
        /// <summary>
        /// One entry per grid row; each entry's Key, Description and AllowableTypes drive matching
        /// and the editor's choices.
        /// </summary>
        private IList<GemsFieldValueInfo> fieldValues = new List<GemsFieldValueInfo>();
        /// <summary>
        /// Always a List, because the setter copies its input, so RefreshGridView can append to it
        /// through the field.
        /// </summary>
        private IList<GemsFieldMapping> fieldMappings = new List<GemsFieldMapping>();
        /// <summary>
        /// Index columns of the selected table; they are left out of the cell editor's choices and
        /// rebuilt by UpdateHiddenColumnNames.
        /// </summary>
        private readonly IList<string> _hiddenColumnNames = new List<string>();

        public GemsFieldMappingPanel()
        {
            InitializeComponent();

            // Supplies a freshly built combo editor for each cell the grid asks about.
            gridViewFieldMappings.CustomRowCellEdit += gridViewFieldMappings_CustomRowCellEdit;
            comboBoxTables.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Replaces the designer captions with localized text at load time.
            columnAttribute.Caption = Localizer.Format(() => Resources.GemsFieldMappingPanel_List_Attribute_Caption);
            columnField.Caption = Localizer.Format(() => Resources.GemsFieldMappingPanel_List_Field_Caption);
            
            //Only retrieve data if we are not in the designer
            if (!DesignMode)
            {
                // Restores the table of previously saved mappings so RefreshTableList can reselect
                // it, for example a saved table "Samples" is chosen again instead of the first
                // table.
                if (FieldMappings != null && FieldMappings.Any())
                {
                    selectedTableName = FieldMappings.First().TableName;
                }

                // The designer sets the binding source's DataSource to a type, so an empty table
                // list is what normally triggers the first load.
                if (comboBoxTables.Properties.Items.Count == 0 || gemsFieldMappingBindingSource.DataSource == null)
                {
                    RefreshTableList();
                    RefreshGridView();
                }
                // Attached only after the initial load so that selecting the restored table does
                // not run the handler, which would clear the mappings being restored.
                comboBoxTables.EditValueChanged += comboBoxTables_EditValueChanged;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string WorkspaceUrl
        {
            get { return workspaceUrl; }
            set
            {
                // Only a real change resets anything; assigning the same URL keeps table and
                // mappings.
                if (workspaceUrl != value)
                {
                    workspaceUrl = value;
                    // Clears the mappings too, through the SelectedTableName setter, whenever the
                    // name actually changes.
                    SelectedTableName = string.Empty;
                    FieldMappings = new GemsFieldMapping[0];
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedTableName
        {
            get { return selectedTableName; }
            set
            {
                if (selectedTableName != value)
                {
                    selectedTableName = value;
                    FieldMappings = new List<GemsFieldMapping>();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<GemsFieldValueInfo> FieldValues
        {
            get { return fieldValues; }
            set
            {
                // Copied into a new list; null becomes empty.
                fieldValues = value == null ? new List<GemsFieldValueInfo>() : value.ToList();
                // Clears the mappings on every assignment, even when the values are unchanged.
                FieldMappings = new GemsFieldMapping[0];
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<GemsFieldMapping> FieldMappings
        {
            get { return fieldMappings; }
            // The list is new, but its GemsFieldMapping objects are shared with the caller, so the
            // in-place edits in RefreshGridView and editor_EditValueChanged are visible to whoever
            // supplied them.
            set { fieldMappings = value == null ? new List<GemsFieldMapping>() : value.ToList(); }
        }

        private DataTable SelectedTable
        {
            // Items are the DataTables added by RefreshTableList; this is null while nothing is
            // selected.
            get { return (DataTable)comboBoxTables.SelectedItem; }
        }

        private IEnumerable<string> SelectedTableColumnNames
        {
            // Lazy: each enumeration reads SelectedTable again and yields nothing when no table is
            // selected.
            get
            {
                if (SelectedTable != null)
                {
                    foreach (DataColumn column in SelectedTable.Columns)
                    {
                        yield return column.ColumnName;
                    }
                }
            }
        }

        private void UpdateHiddenColumnNames()
        {
            // With no table the method returns early, and the list keeps its previous names.
            if (SelectedTable == null) return;
            // Index column names for the current workspace and table; any column of the selected
            // table that appears here is hidden.
            IList<string> columnNames = SharedGeometryModelWrapper.Gems.WorkspaceHelper.GetTableIndexColumnNames(WorkspaceUrl, selectedTableName);
            _hiddenColumnNames.Clear();
            foreach (DataColumn column in SelectedTable.Columns)
            {
                if (columnNames.Contains(column.ColumnName))
                {
                    _hiddenColumnNames.Add(column.ColumnName);
                }
            }
        }

        #region Field Mapping Events

        /// <summary>
        /// Builds a new editor per request, so its list always reflects the current table, hidden
        /// columns and the row's allowable types.
        /// </summary>
        private void gridViewFieldMappings_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view != null)
            {
                var mapping = view.GetRow(e.RowHandle) as BindableGemsFieldMapping;
                // Typing is disabled, key presses are swallowed and the context menu is emptied,
                // so a value can only be chosen from the drop-down list.
                var editor = new RepositoryItemComboBox
                                 { TextEditStyle = TextEditStyles.DisableTextEditor };
                editor.KeyDown += (obj, ek) => { ek.SuppressKeyPress = true; };
                editor.BeforeShowMenu += (sender1, em) =>  em.Menu.Items.Clear();
                editor.EditValueChanged += editor_EditValueChanged;
                if (mapping != null && SelectedTable != null)
                {
                    // The empty first entry lets the user unmap a field.
                    editor.Items.Add(string.Empty);
                    if (FieldValues != null)
                    {
                        // Matched by Key; only the first field value with that key supplies the
                        // allowable types.
                        GemsFieldValueInfo gemsFieldValueInfo = FieldValues.FirstOrDefault(v => v.Key.Equals(mapping.Key));
                        if (gemsFieldValueInfo != null)
                        {
                            var columnNames = new List<string>();
                            foreach (DataColumn column in SelectedTable.Columns)
                            {
                                // For example, with AllowableTypes holding double and columns
                                // HOLEID (index), GRADE (double) and NAME (string), the list
                                // becomes "", GRADE.
                                if (!_hiddenColumnNames.Contains(column.ColumnName) &&
                                    gemsFieldValueInfo.AllowableTypes.Contains(column.DataType)) 
                                {
                                    columnNames.Add(column.ColumnName);
                                }
                            }
                            editor.Items.AddRange(columnNames);
                        }
                    }
                }
                e.RepositoryItem = editor;
            }
        }

        private void editor_EditValueChanged(object sender, EventArgs e)
        {
            var editor = sender as ComboBoxEdit;
            if (editor != null)
            {
                // The changed editor is the one in the focused row, so that row identifies the
                // mapping.
                var mapping =
                    gridViewFieldMappings.GetRow(gridViewFieldMappings.FocusedRowHandle) as BindableGemsFieldMapping;
                if (mapping != null)
                {
                    // Every mapping with the same key is updated, not just the first one.
                    foreach (GemsFieldMapping fieldMapping in FieldMappings)
                    {
                        if (fieldMapping.Key.Equals(mapping.Key))
                        {
                            fieldMapping.ColumnName = editor.EditValue as string;
                            // Choosing the empty entry finds no column, so TargetType becomes null
                            // and the field counts as unmapped.
                            fieldMapping.TargetType = SelectedColumnType(fieldMapping.ColumnName);
                        }
                    }
                }
            }
        }

        #endregion

        #region Table Name Events

        private void comboBoxTables_EditValueChanged(object sender, EventArgs e)
        {
            // After a table change every field ends unmapped: mappings are emptied, then
            // RefreshGridView adds one mapping per field value with an empty column name and a
            // null type, with no auto-matching.
            FieldMappings = new GemsFieldMapping[0];
            SelectedTableName = SelectedTable != null ? SelectedTable.TableName : string.Empty;
            RefreshGridView();
        }

        #endregion

        #region Other Control Events

        private void simpleButtonRefresh_Click(object sender, EventArgs e)
        {
            bool doReset = true; 
            // TargetType is non-null only for fields mapped to a column that exists, so a
            // confirmation is asked only when there is something to lose.
            bool hasCustomMapping = FieldMappings.Any(f => f.TargetType != null);
            if (hasCustomMapping)
            {
                // Only Cancel aborts; any other answer goes on with the reset.
                var result = VistaDialog.ShowFromXML(() => DialogResources.GemsFieldMapping_ConfirmReset);
                if (result == DialogResult.Cancel)
                {
                    doReset = false;
                }
            }
            if (doReset)
            {
                // The tables are reloaded first so SelectedTable is current before auto-matching,
                // and the grid is rebuilt last from the new mappings.
                RefreshTableList();
                ResetToDefaultFieldMappings();
                RefreshGridView();
            }
        }

        #endregion

        private void RefreshTableList()
        {
            // Without a URL the existing list and selection are left untouched.
            if (!string.IsNullOrEmpty(WorkspaceUrl))
            {
                Cursor oldcursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    var workspace = new Workspace(WorkspaceUrl);
                    comboBoxTables.Properties.Items.Clear();
                    // Falls back to the first table when the remembered name is empty or no longer
                    // present.
                    int selectedIndex = 0, index = 0;
                    foreach (DataTable table in workspace.ChildTableDefinitions.Tables)
                    {
                        comboBoxTables.Properties.Items.Add(table);
                        if (!String.IsNullOrEmpty(SelectedTableName) && table.TableName == SelectedTableName)
                        {
                            selectedIndex = index;
                        }
                        index++;
                    }
                    // Once the handler is attached, a changed selection here runs
                    // comboBoxTables_EditValueChanged.
                    comboBoxTables.SelectedIndex = selectedIndex;
                    // Through the setter this clears the mappings if the name changed, for example
                    // when the remembered table was missing and the first table was chosen.
                    SelectedTableName = comboBoxTables.SelectedItem is DataTable ? ((DataTable)comboBoxTables.SelectedItem).TableName : string.Empty;
                }
                catch (GeometryException exception)
                {
                    // Workspace errors are reported to the user; the list may be left partly
                    // filled.
                    VistaDialog.ShowError(Resources.GenericError, exception.Message);
                }
                catch (ArgumentNullException)
                {
                    // Shown with the workspace-open message instead of the exception text.
                    VistaDialog.ShowError(Resources.GenericError, Resources.WorkspaceOpen_Error_Gems);
                }
                finally
                {
                    // Runs on success and on both handled errors.
                    Cursor.Current = oldcursor;
                }
            }
        }

        private void ResetToDefaultFieldMappings()
        {
            // With no table selected, the result is an empty mapping list.
            var newMappings = new List<GemsFieldMapping>();
            if (SelectedTable != null)
            {
                string tableName = SelectedTableName;
                IEnumerable<string> columnNames = SelectedTableColumnNames;
                var mappedColumns = new List<string>();
                // Greedy in FieldValues order: a column claimed by an earlier field is unavailable
                // to later ones, so with two fields both matching GRADE, only the first gets it.
                foreach (GemsFieldValueInfo fieldValue in FieldValues)
                {
                    string description = fieldValue.Description;
                    var availableColumnNames = new List<string>();
                    foreach (string columnName in columnNames)
                    {
                        // Candidates must have an allowed type and must not be claimed yet.
                        if (fieldValue.AllowableTypes.Contains(SelectedTable.Columns[columnName].DataType) &&
                            !mappedColumns.Contains(columnName))
                        {
                            availableColumnNames.Add(columnName);
                        }
                    }
                    string matchingColumnName = TryGetMatchingColumn(description, availableColumnNames);
                    if (!string.IsNullOrEmpty(matchingColumnName))
                    {
                        mappedColumns.Add(matchingColumnName);
                    }
                    // Every field value gets a mapping; an unmatched one has an empty column name
                    // and a null type.
                    newMappings.Add(new GemsFieldMapping(fieldValue.Key, tableName, matchingColumnName, SelectedColumnType(matchingColumnName)));
                }
            }
            FieldMappings = newMappings;
        }

        private void RefreshGridView()
        {
            // Runs first so the cell editor filters against the current table's index columns.
            UpdateHiddenColumnNames();
            var bindableMappings = new List<BindableGemsFieldMapping>();
            // While the control is hidden or no table is selected, the grid is bound to an empty
            // list and FieldMappings is left untouched.
            if (Visible && FieldValues != null && FieldMappings != null && SelectedTable != null)
            {
                IEnumerable<string> columnNames = SelectedTableColumnNames;
                foreach (GemsFieldValueInfo fieldValue in FieldValues)
                {
                    string description = fieldValue.Description;
                    var bindableMapping = new BindableGemsFieldMapping
                    {
                        Description = description,
                        Key = fieldValue.Key,
                        ColumnName = string.Empty
                    };
                    bool found = false;
                    foreach (GemsFieldMapping mapping in FieldMappings)
                    {
                        // A mapping is kept only if it names the current table, the column still
                        // exists and its type is allowed; otherwise it is blanked in place.
                        if (mapping.Key.Equals(fieldValue.Key))
                        {
                            //Try to maintain the current mapping, if it is still valid:
                            if (mapping.TableName == SelectedTableName &&
                                columnNames.Contains(mapping.ColumnName) &&
                                fieldValue.AllowableTypes.Contains(SelectedTable.Columns[mapping.ColumnName].DataType))
                            {
                                bindableMapping.ColumnName = mapping.ColumnName;
                            }
                            else
                            {
                                // Blanks the mapping: empty column, current table and null type.
                                mapping.ColumnName = bindableMapping.ColumnName;
                                mapping.TableName = SelectedTableName;
                                mapping.TargetType = SelectedColumnType(bindableMapping.ColumnName);
                            }
                            found = true;
                            // Only the first mapping with a given key is reconciled.
                            break;
                        }
                    }
                    // A field value with no mapping gets a new, empty one, so after this every
                    // field value has a mapping.
                    if (!found)
                    {
                        //Add a new mapping if one didn't already exist.
                        fieldMappings.Add(new GemsFieldMapping(fieldValue.Key, SelectedTableName, bindableMapping.ColumnName, SelectedColumnType(bindableMapping.ColumnName)));
                    }
                    bindableMappings.Add(bindableMapping);
                }
            }
            // The grid rows are rebuilt from scratch on every call.
            gemsFieldMappingBindingSource.DataSource = bindableMappings;
            gridViewFieldMappings.RefreshData();
        }

        private string TryGetMatchingColumn(string description, IEnumerable<string> columnNames)
        {
            //Look for an exact match
            foreach (string columnName in columnNames)
            {
                // Stage one, case-insensitive whole-name match: description "Tonnes Mined" matches
                // a column "tonnes mined" or "TONNESMINED".
                if (columnName.Equals(description, StringComparison.CurrentCultureIgnoreCase) ||
                    columnName.Equals(description.Replace(" ", string.Empty), StringComparison.CurrentCultureIgnoreCase))
                {
                    return columnName;
                }
            }

            //Look for a word that matches (return only if unique)
            foreach (string descriptionPart in description.Split(' '))
            {
                // Stage two, words in order: for "Block Grade" with BLOCK_ID, BLOCK_X and GRADE,
                // "Block" is ambiguous and "Grade" picks GRADE. Doubled spaces give empty words,
                // which match every column.
                var matchingColumnNames = new List<string>();
                foreach (string columnName in columnNames)
                {
                    if (columnName.IndexOf(descriptionPart, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        matchingColumnNames.Add(columnName);
                    }
                }
                // Accepted only when exactly one column contains the word.
                if (matchingColumnNames.Count() == 1) return matchingColumnNames[0];
            }

            //Try progressive substrings of the description
            string descriptionWithoutSpaces = description.Replace(" ", string.Empty);
            // Stage three, shrinking prefixes of the spaceless description down to four
            // characters: "Density" tries "Densit", "Densi", "Dens", so a column DENS matches at
            // length four.
            for (int i = descriptionWithoutSpaces.Length - 1; i >= 4; i--)
            {
                string descriptionPart = descriptionWithoutSpaces.Substring(0, i);
                var matchingColumnNames = new List<string>();
                foreach (string columnName in columnNames)
                {
                    string columnNameWithoutSpaces = columnName.Replace(" ", string.Empty);
                    // Each whole spaceless column name must equal the prefix; containing it is not
                    // enough.
                    if (columnNameWithoutSpaces.Equals(descriptionPart, StringComparison.CurrentCultureIgnoreCase))
                    {
                        matchingColumnNames.Add(columnName);
                    }
                }
                if (matchingColumnNames.Count() == 1) return matchingColumnNames[0];
            }
            // No stage matched; callers treat an empty name as unmapped.
            return string.Empty;
        }

        private Type SelectedColumnType(string columnName)
        {
            // SelectedTable must be non-null; a name not found in the table, such as the empty
            // string, yields a null type.
            DataColumn column = SelectedTable.Columns[columnName];
            if (column == null) return null;
            return column.DataType;
        }
    }
}
