/*
 * Wraps a CustomReportColumnDefinition and exposes some of its settings as properties. Each
 * property reads and writes straight through to the wrapped column, so an edit here changes that
 * column. MaterialMovement is the only exception: on read it reports MaterialMovedQuattroLocation
 * as MaterialRemovedFromQuattroLocation.
 */
using DevExpress.XtraEditors.Repository;
using MineSched.Model;

namespace MineSched.UI.Production.Results
{
    internal class BenchReportColumnDefinition
    {
        /// <summary>
        /// The column is not checked for null, so a null column makes every later property access
        /// throw.
        /// </summary>
        public BenchReportColumnDefinition(CustomReportColumnDefinition column)
        {
            Column = column;
        }

        public CustomReportColumnDefinition Column { get; private set; }

        public CustomReportMaterialMovement MaterialMovement
        {
            get
            {
                // This mapping applies only on read. The setter stores its value unchanged, so
                // reading this property and writing the result back turns a stored
                // MaterialMovedQuattroLocation into MaterialRemovedFromQuattroLocation.
                if (this.Column.MaterialMovement == CustomReportMaterialMovement.MaterialMovedQuattroLocation)
                {
                    return CustomReportMaterialMovement.MaterialRemovedFromQuattroLocation;
                }
                return this.Column.MaterialMovement;
            }
            set { this.Column.MaterialMovement = value; }
        }

        public bool DisplayTitle
        {
            get { return this.Column.DisplayTitle; }
            set { this.Column.DisplayTitle = value; }
        }

        public string FirstTitleLine
        {
            get { return this.Column.FirstTitleLine; }
            set { this.Column.FirstTitleLine = value; }
        }

        public int GapAfter
        {
            get { return this.Column.GapAfter; }
            set { this.Column.GapAfter = value; }
        }

        public decimal Factor
        {
            get { return this.Column.Factor; }
            set { this.Column.Factor = value; }
        }

        public ChartableQuality Code
        {
            get { return this.Column.Code; }
            set { this.Column.Code = value; }
        }

        public ItemFilter Materials
        {
            get { return this.Column.Materials; }
            set { this.Column.Materials = value; }
        }

        public ItemFilter ProductionStockpileAndFillLocationFilter
        {
            get { return this.Column.ProductionStockpileAndFillLocationFilter; }
            set { this.Column.ProductionStockpileAndFillLocationFilter = value; }
        }

    }
}
