/*
 * Builds columns for DevExpress grid views: a plain helper makes one visible column for a field,
 * and an extension method rebuilds the columns that show a schedule's user-defined parameters. The
 * rebuild runs inside the updater's update block. It first commits any open editor, then removes
 * every column whose Tag holds a parameter definition, and finally adds one column per enabled
 * definition that has a name and a descriptor in the bound table. Parameter columns are recognised
 * only by their Tag, so all other columns keep their place and settings across rebuilds.
 */
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System;
using DevExpress.Utils;
using MineSched.Model;
using MineSched.UI.DX.Grids;
using MineSched.Model.Validation;
using MineSched.Util.DynamicProperties;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Data;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraEditors.Controls;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Data.Common;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraEditors.ViewInfo;
using System.Linq.Expressions;
using MineSched.Util;

namespace MineSched.UI.DX
{
    public static class GridBindingHelper
    {
        /// <summary>
        /// A visible column bound to <paramref name="fieldName"/>, named "col" + the field, at the given visible index.
        /// </summary>
        public static GridColumn NewColumn(string fieldName, string caption, int index)
        {
            var column = new GridColumn();
            column.Caption = caption;
            column.FieldName = fieldName;
            column.Name = "col" + fieldName;
            column.Visible = true;
            column.VisibleIndex = index;
            return column;
        }

        #region User Parameters

        /// <summary>
        /// Replaces the parameter columns so they match the schedule's current definitions. The
        /// flags choose which parameter types get columns and whether those columns may be sorted
        /// or grouped. Calling it again after the definitions change is enough to resync the view.
        /// </summary>
        internal static void RefreshUserParameterColumns<RowType>(this GridView view, BindingListWithDynamicProperties<RowType, UserDefinedParameterDefinition> table, BeginEndUpdater updater, ScheduleDefinition schedule,
            bool showNumericParameters = true, bool showTextParameters = true, bool allowGrouping = true, bool allowSorting = true)
            where RowType : IKeepsListReference<RowType, UserDefinedParameterDefinition, object>
        {
            // The update block groups the removals and additions into one batch of changes on the
            // view.
            using (updater.UpdateBlock())
            {
                // We should never really need this since all edits will update themselves through the below...
                // But let's not crash if they happen along.
                if (view.ActiveEditor != null)
                {
                    // Posting before closing writes the pending value back to the row, so the edit
                    // is kept even if its column is about to be removed.
                    view.PostEditor();
                    view.CloseEditor();
                }

                // The columns are copied to an array first because the loop removes items from the
                // same collection it walks.
                foreach (GridColumn col in view.Columns.OfType<GridColumn>().ToArray())
                {
                    if ((col.Tag as UserDefinedParameterDefinition) != null)
                    {
                        view.Columns.Remove(col);
                    }
                }

                foreach (var definition in schedule.UserDefinedParameters)
                {
                    // Definitions of any type other than Numeric or Text never get a column,
                    // whatever the flags say.
                    if ((definition.Type == UserDefinedParameterType.Numeric && showNumericParameters) ||
                        (definition.Type == UserDefinedParameterType.Text && showTextParameters))
                    {
                        var descriptor = table.GetDescriptor(definition);
                        // Definitions with an empty name, or with no descriptor in the table, are
                        // skipped silently.
                        if (!string.IsNullOrEmpty(definition.Name) && descriptor != null)
                        {
                            // The column binds to the descriptor's name, not the definition's
                            // name, which is used only as the caption. VisibleIndex is the current
                            // column count, so with three columns present the new one goes to
                            // index 3, after them.
                            GridColumn col = new GridColumn()
                            {
                                FieldName = descriptor.Name,
                                Caption = definition.Name,
                                Visible = true,
                                VisibleIndex = view.Columns.Count,
                                Tag = definition
                            };
                            col.OptionsColumn.AllowSort = allowSorting ? DefaultBoolean.True : DefaultBoolean.False;
                            col.OptionsColumn.AllowGroup = allowGrouping ? DefaultBoolean.True : DefaultBoolean.False;
                            view.Columns.Add(col);
                        }
                    }
                }
            }
        }


        #endregion

    }
}
