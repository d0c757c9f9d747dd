using System;
using System.Linq;
using MineSched.Util;
using MineSched.Util.DynamicProperties;

namespace MineSched.Model.Development
{
	/// <summary>
	/// For formatting the heading parameters
	/// </summary>
	public class HeadingParametersBindingList : BindingListWithDynamicProperties<HeadingParameter, UserDefinedParameterDefinition>
	{
		/// <summary>
		/// Format a value for a specified Parameter
		/// </summary>
		/// <param name="property">The parameter to format</param>
		/// <param name="item">The item</param>
		/// <param name="value">The value to format</param>
		/// <returns></returns>
		public static object FormatParameterValue(UserDefinedParameterDefinition property, HeadingParameter item, object value)
		{
			// Parameter types other than Numeric and Text fall through and give null.
			object output = null;
			switch (property.Type)
			{
				case UserDefinedParameterType.Numeric:
					// The string form is parsed with the current culture. For example "12.5"
					// becomes 12.5m and "abc" becomes null.
					if (value != null && Decimal.TryParse(value.ToString(), out decimal d))
					{
						output = d;
					}
					break;

				case UserDefinedParameterType.Text:
					if (value != null)
					{
						var s = value.ToString();
						// Empty text is stored as null so that blank and unset cells are treated
						// alike.
						output = (string.IsNullOrEmpty(s)) ? null : s;
					}
					break;
			}
			return output;
		}

		/// <summary>
		/// Implementation of abstract method from base class
		/// </summary>
		/// <param name="property"></param>
		/// <returns></returns>
		protected override string GetDisplayName(UserDefinedParameterDefinition property)
		{
			return property.Name;
		}

		/// <summary>
		/// Implementation of abstract method from base class
		/// </summary>
		/// <param name="property"></param>
		/// <param name="item"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override object FormatValue(UserDefinedParameterDefinition property, HeadingParameter item, object value)
		{
			// Delegates to the static method so that callers outside the grid format values the
			// same way.
			return FormatParameterValue(property, item, value);
		}
	}
}
