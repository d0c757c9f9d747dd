/*
 * Wraps a GEMSTableHelper for a header table and reads and writes named columns of its first row
 * only, through methods or a string indexer that forwards to them. The constructor is protected,
 * so the class is used through subclasses such as the polyline header helper.
 */
using SharedGeometryModelWrapper;
using System.Data;
using SharedGeometryModelWrapper.Gems;
using System.Diagnostics.Contracts;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// A class to represent what a header table should be
    /// </summary>
    public class GEMSHeaderHelper
    {
        private readonly GEMSTableHelper tableHelper;

        protected GEMSHeaderHelper(TagDataObject parent, GEMSTableInfo headerTableInfo)
        {
            tableHelper = new GEMSTableHelper(parent, headerTableInfo);
        }

        public void SetValue(string columnName, object value)
        {
            tableHelper.SetValue(0, columnName, value);
        }

        public object GetValue(string columnName)
        {
            return tableHelper.GetValue(0, columnName);
        }

        public object this[string columnName]
        {
            get
            {
                return GetValue(columnName);
            }
            set
            {
                SetValue(columnName, value);
            }
        }
    }
}
