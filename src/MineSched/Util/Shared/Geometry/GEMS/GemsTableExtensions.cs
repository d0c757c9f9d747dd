/*
 * Creates a DataTable row that has not yet been added to the table, with every column pre-filled
 * by a non-null default for its type: false, zero, an empty string or today's date.
 */
using System;
using System.Data;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// This is a set on convenience extensions to make interacting with GEMs tables a bit quicker
    /// </summary>
    public static class GemsTableExtensions
    {
        public static DataRow NewGemsRow(this DataTable dataTable)
        {
            var newRow = dataTable.NewRow();
            foreach (DataColumn column in dataTable.Columns)
            {
                // Covers bool, byte, Int16, int, long, float, double, string and DateTime. Any
                // other column type, such as decimal, throws before a row is returned, so a table
                // with such a column cannot use this method.
                if (column.DataType == typeof(bool))
                    newRow[column] = false;
                else if (column.DataType == typeof(byte))
                    newRow[column] = (byte)0;
                else if (column.DataType == typeof(Int16))
                    newRow[column] = (Int16)0;
                else if (column.DataType == typeof(int))
                    newRow[column] = 0;
                else if (column.DataType == typeof(long))
                    newRow[column] = (long)0;
                else if (column.DataType == typeof(float))
                    newRow[column] = 0.0f;
                else if (column.DataType == typeof(double))
                    newRow[column] = 0.0;
                else if (column.DataType == typeof(string))
                    newRow[column] = String.Empty;
                else if (column.DataType == typeof(DateTime))
                    newRow[column] = DateTime.Today;
                else
                    throw(new Exception("Unsupported type for row"));
            }
            return newRow;
        }
    }
}
