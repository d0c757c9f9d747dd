/*
 * Plain settable property bag that pairs a description and a column name with an untyped key
 * object.
 */
namespace MineSched.UI.Production.Results.Detail
{
    public class BindableGemsFieldMapping
    {
        public string Description { get; set; }

        public object Key { get; set; }

        public string ColumnName { get; set; }
    }
}
