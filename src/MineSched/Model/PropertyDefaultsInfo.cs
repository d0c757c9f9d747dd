using System;
using System.ComponentModel;
using System.Data;

namespace MineSched.Model
{
    #region ObjectPropertyDefaultsInfo
    /// <summary>
    /// Defaults of a type's properties, as their DefaultValue attributes give them. A property
    /// without the attribute has no default.
    /// </summary>
    public class ObjectPropertyDefaultsInfo : IPropertyDefaultsInfo
    {
        private readonly PropertyDescriptorCollection properties;

        public ObjectPropertyDefaultsInfo(Type type)
        {
            this.properties = type != null ? TypeDescriptor.GetProperties(type) : PropertyDescriptorCollection.Empty;
        }

        public bool HasDefaultValue(string property, object cellValue)
        {
            PropertyDescriptor descriptor = string.IsNullOrEmpty(property) ? null : properties.Find(property, false);
            var attribute = descriptor != null ? descriptor.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute : null;
            return attribute != null && Equals(attribute.Value, cellValue);
        }
    }
    #endregion

    #region DataViewPropertyDefaultsInfo
    /// <summary>
    /// Defaults of a data view's columns, as their table columns' DefaultValue gives them. A column
    /// whose DefaultValue is DBNull has no default.
    /// </summary>
    public class DataViewPropertyDefaultsInfo : IPropertyDefaultsInfo
    {
        private readonly DataView dataView;

        public DataViewPropertyDefaultsInfo(DataView dataView)
        {
            this.dataView = dataView;
        }

        public bool HasDefaultValue(string property, object cellValue)
        {
            DataTable table = dataView != null ? dataView.Table : null;
            DataColumn column = table != null && !string.IsNullOrEmpty(property) && table.Columns.Contains(property) ? table.Columns[property] : null;
            return column != null && column.DefaultValue != DBNull.Value && Equals(column.DefaultValue, cellValue);
        }
    }
    #endregion
}
