using MineSched.Util.DynamicProperties;
using System.Globalization;

namespace MineSched.Model.Development {

  public class LocationParametersBindingList : BindingListWithDynamicProperties<LocationParameter, UserDefinedParameterDefinition> {

    /// <summary>
    /// Converts parameter into type appropriate for entry in spreadsheet.
    /// </summary>
    /// <param name="property">The property.</param>
    /// <param name="item">The item.</param>
    /// <param name="value">The value.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="forceToString">if set to <c>true</c> [force to string].</param>
    /// <returns>An object which represents the value expressed in a format understood by Spreadsheetgear</returns>
    public static object FormatParameterValue(UserDefinedParameterDefinition property, LocationParameter item,
      object value, CultureInfo culture, bool forceToString = false) {
      object result = null;
      switch (property.Type) {
        case UserDefinedParameterType.Numeric:
          decimal decValue;
          // Values that do not parse with the given culture give null, not an error.
          if (value != null && decimal.TryParse(value.ToString(), NumberStyles.Any, culture, out decValue)) {
            if (forceToString) {
              // The string form uses the same culture as the parse, so it round-trips.
              result = decValue.ToString(culture);
            } else {
              result = decValue;
            }
          }
          break;
        case UserDefinedParameterType.Text:
          if (value != null) {
            // omit a null if the value is empty
            var text = value.ToString();
            // An empty string becomes null so the spreadsheet cell is left blank.
            result = !string.IsNullOrEmpty(text) ? text : null;
          }
          break;
      }
      // Parameter types other than Numeric and Text always give null.
      return result;
    }

    #region BindingListWithDynamicProperties Members

    protected override string GetDisplayName(UserDefinedParameterDefinition property) {
      return property.Name;
    }

    protected override object FormatValue(UserDefinedParameterDefinition property, LocationParameter item, object value) {
      // Uses the current UI culture, so the same text can parse differently on machines with
      // different settings.
      return FormatParameterValue(property, item, value, CultureInfo.CurrentCulture);
    }

    #endregion BindingListWithDynamicProperties Members
  }
}
