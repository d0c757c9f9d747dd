/*
 * Converts ChartableQuality values to and from text for type-descriptor consumers: any incoming
 * value is turned into its string and handed to ChartableQuality.Measure, and outgoing values
 * become their ToString text.
 */
using System;
using System.Xml.Serialization;

namespace MineSched.Model
{
	/// <summary>
	/// Type converter for ChartableQuality.
	/// </summary>
	public class ChartableQualityConverter : System.ComponentModel.TypeConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			// Every source type is accepted, because ConvertFrom works only on the value's
			// ToString result.
			return true;
		}

		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(String) || destinationType == typeof(ChartableQuality);
		}

		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// A null value yields null instead of being passed to Measure.
			if (ReferenceEquals(value, null))
				return null;
			else
				return ChartableQuality.Measure(value.ToString());
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Only a String destination produces a result; any other destination type returns
			// null.
			if (destinationType == typeof(String))
				return value.ToString();
			else
				return null;
		}
	}
}
