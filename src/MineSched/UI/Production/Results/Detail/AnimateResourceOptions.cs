/*
 * Lets the user edit the current schedule's resource animation definitions in a grid. Connecting a
 * scenario binds the grid to the schedule's definition list and gives the resource and location
 * wildcard editors their lists; disconnecting unbinds them again. The grid layout is written to
 * and read back from the settings under an AnimateResourcesGrid element. The Data Details cell's
 * editor is picked from the row's data type, and three handlers share one rule: for the time,
 * formula, production rate and flow rate types, that cell shows no text and its editor never
 * opens.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Properties;
using MineSched.Util;

namespace MineSched.UI.Production.Results.Detail
{
    public partial class AnimateResourceOptions : ScenarioAwareControl
    {
        public AnimateResourceOptions()
        {
            InitializeComponent();
            // This must run after InitializeComponent, which creates the lookup editor; it fills
            // the Data Type lookup from the ResourceDataType enum, taking display text from the
            // given resource managers.
            LookupControlUtils.SetEnumBindingSource(repositoryItemLookUpEditDisplayType, typeof(ResourceAnimationDefinition.ResourceDataType), Resources.Culture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
        }

        protected override void OnConnectScenario()
        {
            bindingSourceResourceAnimationDefinition.DataSource = CurrentSchedule.ResourceAnimationDefinitions;
            // These lambdas read CurrentSchedule each time an editor asks for its list, so the
            // editors see the schedule's current collections rather than a copy taken at connect
            // time.
            repositoryItemWildcardEditLocations.DataSourceFetcher = () => CurrentSchedule.MiningLocations;
            repositoryItemWildcardEditResources.DataSourceFetcher = () => CurrentSchedule.MiningResources;
        }

        protected override void OnDisconnectScenario()
        {
            // A BindingSource given a type keeps the grid columns bound to
            // ResourceAnimationDefinition's properties but shows no rows.
            bindingSourceResourceAnimationDefinition.DataSource = typeof (ResourceAnimationDefinition);
            repositoryItemWildcardEditLocations.DataSourceFetcher = null;
            repositoryItemWildcardEditResources.DataSourceFetcher = null;
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            // This reads back the shape that OnSaveSettings writes: an AnimateResourcesGrid
            // element holding a grid child with the layout XML.
            XElement resourcesGridXml = settings["AnimateResourcesGrid"];
            GridLayoutHelper.SetLayoutXML(mineSchedGridView1, resourcesGridXml.Element("grid"));
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            settings.Set(new XElement("AnimateResourcesGrid",
                                      new XElement("grid", GridLayoutHelper.GetLayoutXML(mineSchedGridView1))));
        }

        /// <summary>
        /// This is null when the focused row is not a ResourceAnimationDefinition, so every handler
        /// checks it before reading DataType.
        /// </summary>
        private ResourceAnimationDefinition FocusedRow
        {
            get { return mineSchedGridView1.GetRow(mineSchedGridView1.FocusedRowHandle) as ResourceAnimationDefinition; }
        }

        /// <summary>
        /// The editor is chosen from the focused row, not from e.RowHandle. Data types not listed
        /// below keep the column's default repositoryItemTextEdit.
        /// </summary>
        private void mineSchedGridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == colDataDetails && FocusedRow != null)
            {
                // These four types get a text editor, but ShowingEditor cancels editing for the
                // same four. For a FlowRate row, for example, the cell stays blank and cannot be
                // opened.
                if (FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.TimeAfterStartTime ||
                    FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.ExpressionFromFormula ||
                    FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.ProductionRate ||
                    FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.FlowRate)
                {
                    e.RepositoryItem = repositoryItemTextEdit;
                }
                else if (FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.AbsoluteModelFilepath)
                {
                    // The button opens a file dialog through
                    // repositoryItemButtonEditFilename_ButtonClick.
                    e.RepositoryItem = repositoryItemButtonEditFilename;
                }
                else if (FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.Marker)
                {
                    e.RepositoryItem = repositoryItemComboBoxMarker;
                }
                else if (FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.Error)
                {
                    e.RepositoryItem = repositoryItemTextEdit;
                }
            }
        }

        private void mineSchedGridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (mineSchedGridView1.FocusedColumn == colDataDetails && FocusedRow != null)
            {
                if (FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.TimeAfterStartTime ||
                    FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.ExpressionFromFormula ||
                    FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.ProductionRate ||
                    FocusedRow.DataType == ResourceAnimationDefinition.ResourceDataType.FlowRate)
                {
                    e.Cancel = true;
                }
            }
        }

        private void mineSchedGridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Blanking is applied only when the view is not grouped.
            if (mineSchedGridView1.GroupCount == 0 && e.Column == colDataDetails)
            {
                var row = mineSchedGridView1.GetRow(e.RowHandle) as ResourceAnimationDefinition;
                if (row != null)
                {
                    if (row.DataType == ResourceAnimationDefinition.ResourceDataType.TimeAfterStartTime ||
                        row.DataType == ResourceAnimationDefinition.ResourceDataType.ExpressionFromFormula ||
                        row.DataType == ResourceAnimationDefinition.ResourceDataType.ProductionRate ||
                        row.DataType == ResourceAnimationDefinition.ResourceDataType.FlowRate)
                    {
                        e.DisplayText = string.Empty;
                    }
                }
            }
        }

        private void repositoryItemButtonEditFilename_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var baseEdit = sender as BaseEdit;
            if (baseEdit != null)
            {
                string result = baseEdit.Text;
                // The dialog gets the scenario's working directory and the current text. Only on a
                // true result does the returned path replace the editor value; otherwise the cell
                // is left as it was.
                if (FileDialogHelper.OpenRelativeFile(CurrentScenario.WorkingDirectory, ref result, Resources.Solid_FileDialog_Title,
                    FileTypes.GifFiles))
                {
                    baseEdit.EditValue = result;
                }            
            }
        }

        private void repositoryItemColorEdit_ColorChanged(object sender, EventArgs e)
        {
            // Posting at once writes the picked colour into the bound row without waiting for the
            // editor to close.
            mineSchedGridView1.PostEditor();
        }
    }
}
