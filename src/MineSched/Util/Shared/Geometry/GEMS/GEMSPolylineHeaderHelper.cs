using System;
using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// This class is a helper class that wraps the gems methods so that you don't have to use the 
    /// column names directly from the default set.
    /// </summary>
    public class GEMSPolylineHeaderHelper : GEMSHeaderHelper
    {
        private const string VariantColumnName = "VARIANT";

        public GEMSPolylineHeaderHelper(TagDataObject parent, GEMSTableInfo headerTableInfo)
            : base(parent, headerTableInfo)
        {
            // The check is made after the base constructor has already set up the table helper, so
            // a header without an int VARIANT column throws only after that setup.
            if (!headerTableInfo.HasColumns(ExpectedColumns))
                throw new ArgumentException("Header table does not have the required expected columns GEMS polyline/polygon");
        }

        public IEnumerable<GEMSColumnInfo> ExpectedColumns
        {
            get
            {
                yield return new GEMSColumnInfo(VariantColumnName, typeof(int));
            }
        }

        public GEMSPolylineVariantType Variant
        {
            get
            {
                // The stored int is cast straight to the enum with no range check, so an
                // out-of-range number gives an undefined enum value.
                return (GEMSPolylineVariantType)this[VariantColumnName];
            }
            set
            {
                this[VariantColumnName] = (int)value;
            }
        }
    }
}
