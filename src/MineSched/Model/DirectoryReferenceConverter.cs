using System;
using System.ComponentModel;
using System.Globalization;

namespace MineSched.Model
{
	/// <summary>
	/// Type converter for DirectoryReference: edits a directory reference as its text.
	/// </summary>
	public class DirectoryReferenceConverter : TypeConverter
	{
		private readonly Type _ReferenceType;

		public DirectoryReferenceConverter() : this(typeof(DirectoryReference))
		{
		}

		/// <param name="referenceType">The reference made from a text (its constructor takes the text).</param>
		protected DirectoryReferenceConverter(Type referenceType)
		{
			_ReferenceType = referenceType;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(String) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(String) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var text = value as String;
			if (text != null)
				return Activator.CreateInstance(_ReferenceType, text);
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// A null reference reads as the empty directory name.
			if (destinationType == typeof(String))
				return value == null ? "" : value.ToString();
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
