/*
 * Receives batches of preview rows as an observer, often on another thread, and queues each batch
 * onto the UI thread. There it adds any new attribute columns, appends the rows to a DataTable
 * bound to the grid, and rebuilds the grid's columns when attributes were added. Completion
 * refreshes the grid unless RefreshGridOnCompletion was turned off, and batches arriving after
 * disposal are dropped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace MineSched.UI.Development
{
    /// <summary>
    /// Previews the points of a centreline file while it is read: batches of rows arrive from the
    /// reader's thread and are added to a table with one column a field (string, segment, point,
    /// coordinates, then each attribute met so far). The field mapping beside it follows the
    /// grid's columns.
    /// </summary>
    public class CentrelineDataPreview : UserControl, IObserver<IEnumerable<HeadingPreviewRow>>
    {
        /// <summary>
        /// Starts with six fixed columns; each new attribute name adds an object-typed column after
        /// them.
        /// </summary>
        private readonly DataTable table = new DataTable("Centrelines");

        private System.ComponentModel.IContainer components = null;
        private GridControl gridControl;
        private GridView gridView;

        public CentrelineDataPreview()
        {
            InitializeComponent();
            // On by default; a caller turns it off to skip the final refresh.
            RefreshGridOnCompletion = true;
            table.Columns.Add("StringID", typeof(string));
            table.Columns.Add("SegmentID", typeof(string));
            table.Columns.Add("Point", typeof(string));
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            table.Columns.Add("Z", typeof(double));
            gridControl.DataSource = table;
        }

        /// <summary>
        /// Raised when the grid's columns change because a batch brought new attributes.
        /// </summary>
        public event EventHandler GridViewChanged;

        /// <summary>
        /// Whether the grid is refreshed when the reader has finished; turned off when the form is
        /// closing.
        /// </summary>
        public bool RefreshGridOnCompletion { get; set; }

        public GridView GridView
        {
            get { return gridView; }
        }

        public GridControl GridControl
        {
            get { return gridControl; }
        }

        /// <summary>
        /// Colours a column's values, or gives them their own colour back when colour is null.
        /// </summary>
        public void SetColumnColour(string fieldName, Color? colour)
        {
            var column = gridView.Columns[fieldName];
            if (column != null)
            {
                // Color.Empty with UseForeColor off leaves the column at its normal colour.
                column.AppearanceCell.ForeColor = colour ?? Color.Empty;
                column.AppearanceCell.Options.UseForeColor = colour.HasValue;
            }
        }

        public void OnNext(IEnumerable<HeadingPreviewRow> rows)
        {
            // Enumerated here, on the caller's thread, so the queued action works on a fixed list.
            var batch = rows.ToList();
            RunOnUI(() => AddRows(batch));
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
            // The flag is read when completion arrives, so turning it off before then skips the
            // refresh.
            if (RefreshGridOnCompletion)
            {
                RunOnUI(() => gridControl.RefreshDataSource());
            }
        }

        private void RunOnUI(Action action)
        {
            // Calls after disposal are dropped rather than invoked on a disposed control.
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                // BeginInvoke does not wait, and queued actions run in order, so batches are added
                // in arrival order and the completion refresh follows them.
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void AddRows(IList<HeadingPreviewRow> rows)
        {
            bool newColumns = false;
            // Columns for the whole batch are added before any row, because a row cannot hold a
            // value for a column the table lacks; for example, if only "Grade" exists and the
            // batch names "Grade" and "Width", only "Width" is added.
            foreach (var name in rows.SelectMany(r => r.AttributeNames).Distinct())
            {
                if (!table.Columns.Contains(name))
                {
                    table.Columns.Add(name, typeof(object));
                    newColumns = true;
                }
            }

            // Suspends change notifications and index maintenance while the batch is loaded,
            // resuming them once at EndLoadData.
            table.BeginLoadData();
            foreach (var row in rows)
            {
                var dataRow = table.NewRow();
                dataRow["StringID"] = row.StringID;
                dataRow["SegmentID"] = row.SegmentID;
                dataRow["Point"] = row.Point;
                dataRow["X"] = row.X;
                dataRow["Y"] = row.Y;
                dataRow["Z"] = row.Z;
                foreach (var name in row.AttributeNames)
                {
                    // A null attribute value is stored as DBNull, and columns a row does not name
                    // keep their empty default.
                    dataRow[name] = row[name] ?? DBNull.Value;
                }
                table.Rows.Add(dataRow);
            }
            table.EndLoadData();

            // The grid's columns are rebuilt and listeners told only when this batch added
            // columns, so they can redo any column-based work.
            if (newColumns)
            {
                gridView.PopulateColumns();
                if (GridViewChanged != null)
                {
                    GridViewChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // CentrelineDataPreview
            // 
            this.Controls.Add(this.gridControl);
            this.Name = "CentrelineDataPreview";
            this.Size = new System.Drawing.Size(600, 200);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
