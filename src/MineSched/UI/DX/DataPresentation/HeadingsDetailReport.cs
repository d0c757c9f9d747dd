/*
 * Presents the headings detail report grid. UpdateDetailReportData has DevelopmentHelper fill the
 * report from a summary provider and the current scenario. ResetReportColumns marks the Heading
 * column for a custom ascending sort, and the CustomColumnSort handler then orders that column
 * with a case-insensitive natural comparer. headingNameColumn links the two, so heading sorting
 * only takes effect once a column reset has found a Heading column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using MineSched.Util;
using MineSched.UI.Core.DX;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.DataPresentation.Location;
using MineSched.Logic.Development;
using MineSched.Model.Validation;
using MineSched.Model;

namespace MineSched.UI.DX.DataPresentation
{
	public class HeadingsDetailReport : DataProviderReport
	{
		/// <summary>
		/// Null until ResetReportColumns finds a Heading column; the sort handler matches on this
		/// exact column instance.
		/// </summary>
		GridColumn headingNameColumn;
		public HeadingsDetailReport()
		{
			gridViewDataTable.CustomColumnSort += new CustomColumnSortEventHandler(gridViewDataTable_CustomColumnSort);
		}
		void gridViewDataTable_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			// Handle natural sorting of the Heading name
			if (Object.ReferenceEquals(e.Column, headingNameColumn))
			{
				// Both values are compared as strings. Handled tells the grid to use this Result
				// instead of its own comparison.
				e.Result = MineSched.Util.NaturalComparer.CurrentCultureIgnoreCase.Compare(e.Value1.ToString(), e.Value2.ToString());
				e.Handled = true;
			}
		}
		public HeadingsDetailReportDefinition HeadingsReportDefinition
		{
			// Null when no definition is set, because VerifyReportDefinitionType rejects any other
			// non-null type.
			get { return ReportDefinition as HeadingsDetailReportDefinition; }
		}
		public override void UpdateDetailReportData(SummaryDataProvider provider)
		{
			DevelopmentHelper.UpdateHeadingsDetailReportData(CurrentScenario, provider, HeadingsReportDefinition);
		}

		/// <summary>
		/// Only Heading and Material columns still without a format (None) are resolved, as Integer
		/// when the table holds whole numbers and Real3DP otherwise.
		/// </summary>
		protected override IDictionary<GridColumn, ReportFormattingHelper.ColumnFormat> GetColumnFormats()
		{
			IDictionary<GridColumn, ReportFormattingHelper.ColumnFormat> cf = base.GetColumnFormats();
			string[] colNames = new string[] { "Heading", "Material" };
			foreach (GridColumn c in gridViewDataTable.Columns.OfType<GridColumn>().Where(c => colNames.Contains(c.FieldName)))
				if (cf[c] == ReportFormattingHelper.ColumnFormat.None)
					cf[c] = ReportFormattingHelper.ContainsIntDataValues(ReportDataTable, c.FieldName)
						? ReportFormattingHelper.ColumnFormat.Integer
						: ReportFormattingHelper.ColumnFormat.Real3DP;
			return cf;
		}
		protected override void VerifyReportDefinitionType(ReportDefinition def)
		{
			// A null definition passes; only a non-null definition of another type is rejected.
			if ((def != null) && !(def is HeadingsDetailReportDefinition))
				throw new ArgumentException("Report must be of type HeadingsDetailReportDefinition.");
		}
		protected override void ResetReportColumns()
		{
			using (UpdateBlock())
			{
				base.ResetReportColumns();
				GridColumn gc;
				gc = gridViewDataTable.Columns["Heading"];
				if (gc != null)
				{
					headingNameColumn = gc;
					// Custom sort mode is what makes the grid raise CustomColumnSort for this
					// column. RefreshData reapplies the ascending sort to rows already loaded.
					headingNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
					gc.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
					gridViewDataTable.RefreshData();
				}
			}
		}
	}
}
