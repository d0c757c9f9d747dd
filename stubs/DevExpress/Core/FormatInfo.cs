// Stand-in for the DevExpress WinForms suite (DevExpress.Utils): how an editor or column formats a value.
using System;
using System.Globalization;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        private FormatType formatType = FormatType.None;
        private string formatString = string.Empty;

        public event EventHandler Changed;

        public FormatType FormatType
        {
            get { return formatType; }
            set { formatType = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public IFormatProvider Format { get; set; }

        public bool IsEmpty { get { return formatType == FormatType.None && formatString.Length == 0; } }

        public void Assign(FormatInfo source)
        {
            if (source == null)
                return;
            formatType = source.formatType;
            formatString = source.formatString;
            Format = source.Format;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The value as text: with the format string when the format type fits the value
        /// ("{0:...}" patterns and plain .NET format strings both work).</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            IFormatProvider provider = Format ?? CultureInfo.CurrentCulture;
            if (formatType != FormatType.None && formatString.Length > 0)
            {
                bool applies = formatType == FormatType.Custom
                    || (formatType == FormatType.Numeric && IsNumber(value))
                    || (formatType == FormatType.DateTime && value is DateTime);
                if (applies)
                {
                    try
                    {
                        if (formatString.Contains("{"))
                            return string.Format(provider, formatString, value);
                        var formattable = value as IFormattable;
                        if (formattable != null)
                            return formattable.ToString(formatString, provider);
                    }
                    catch (FormatException)
                    {
                    }
                }
            }
            var plain = value as IFormattable;
            return plain != null ? plain.ToString(null, provider) : value.ToString();
        }

        internal static bool IsNumber(object value)
        {
            return value is int || value is double || value is decimal || value is float || value is long
                || value is short || value is byte || value is uint || value is ulong || value is ushort || value is sbyte;
        }
    }
}
