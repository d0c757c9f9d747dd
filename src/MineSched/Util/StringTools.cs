using System;
using System.Text;

namespace MineSched.Util
{
    public static class StringTools
    {
        private static readonly char[] SwitchPrefixes = { '-', '/' };

        /// <summary>
        /// True when value is one of the candidates, ignoring case as quality names do.
        /// </summary>
        public static bool OneOf(this string value, params string[] candidates)
        {
            foreach (string candidate in candidates)
            {
                if (string.Equals(value, candidate, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the \uXXXX escapes with which Tcl scripts return characters above 128 back into
        /// those characters; other text is left as it is.
        /// </summary>
        public static string TCLStringToUnicode(this string value)
        {
            if (value == null || value.IndexOf("\\u", StringComparison.Ordinal) < 0)
            {
                return value;
            }

            var result = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                int code;
                if (value[i] == '\\' && i + 5 < value.Length && value[i + 1] == 'u'
                    && int.TryParse(value.Substring(i + 2, 4), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out code))
                {
                    result.Append((char)code);
                    i += 5;
                }
                else
                {
                    result.Append(value[i]);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// True when argument is the command-line switch name, written "-name", "--name" or
        /// "/name" in any case.
        /// </summary>
        public static bool IsSwitch(string argument, string name)
        {
            string[] portion;
            return IsSwitch(argument, name, false, out portion);
        }

        /// <summary>
        /// As IsSwitch(argument, name); when allowPortion is set the switch may carry values after
        /// a colon, e.g. "-newscenarioprompt:surface,underground", which come back in portion.
        /// </summary>
        public static bool IsSwitch(string argument, string name, bool allowPortion, out string[] portion)
        {
            portion = new string[0];
            if (string.IsNullOrEmpty(argument) || argument.Length < 2 || Array.IndexOf(SwitchPrefixes, argument[0]) < 0)
            {
                return false;
            }

            string text = argument.Substring(argument.StartsWith("--") ? 2 : 1);
            int colon = text.IndexOf(':');

            if (colon >= 0 && allowPortion)
            {
                portion = text.Substring(colon + 1).Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
                text = text.Substring(0, colon);
            }

            return string.Equals(text, name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Replaces every occurrence of oldValue in builder, comparing as comparison says.
        /// </summary>
        public static void Replace(StringBuilder builder, string oldValue, string newValue, StringComparison comparison)
        {
            if (string.IsNullOrEmpty(oldValue))
            {
                return;
            }

            newValue = newValue ?? string.Empty;
            string text = builder.ToString();
            int index = text.IndexOf(oldValue, comparison);

            while (index >= 0)
            {
                builder.Remove(index, oldValue.Length);
                builder.Insert(index, newValue);
                text = builder.ToString();
                index = text.IndexOf(oldValue, index + newValue.Length, comparison);
            }
        }
    }
}
