/*
 * Resolves task field names to typed field identifiers through two static, case-sensitive lookup
 * tables: one for "Number1" to "Number20" and one for "Text1" to "Text30". Each TryParse overload
 * reads from these tables and never changes them. The overload that yields NumericOrTextField
 * checks the text table first, then the number table. A null name makes the dictionary lookups
 * throw ArgumentNullException, and the method does not return false in that case.
 */
using System.Collections.Generic;
using MineSched.GanttChartConverter.GanttChartConverterImpl;
using MineSched.GanttChartConverter.GanttChartConverterImpl.Exceptions;

namespace MineSched.GanttChartConverter.GanttChart
{
    public static class TaskFieldHelpers
    {
        /// <summary>
        /// The keys use the default string comparer, so only the exact forms match: "number5" or
        /// "Number5 " are not found. The table holds 20 entries.
        /// </summary>
        public static readonly Dictionary<string, NumericFieldId> NumberFieldLookup = new Dictionary<string, NumericFieldId>()
        {
            {  "Number1",  NumericFieldId.Number1  },
            {  "Number2",  NumericFieldId.Number2  },
            {  "Number3",  NumericFieldId.Number3  },
            {  "Number4",  NumericFieldId.Number4  },
            {  "Number5",  NumericFieldId.Number5  },
            {  "Number6",  NumericFieldId.Number6  },
            {  "Number7",  NumericFieldId.Number7  },
            {  "Number8",  NumericFieldId.Number8  },
            {  "Number9",  NumericFieldId.Number9  },
            {  "Number10",  NumericFieldId.Number10  },
            {  "Number11",  NumericFieldId.Number11  },
            {  "Number12",  NumericFieldId.Number12  },
            {  "Number13",  NumericFieldId.Number13  },
            {  "Number14",  NumericFieldId.Number14  },
            {  "Number15",  NumericFieldId.Number15  },
            {  "Number16",  NumericFieldId.Number16  },
            {  "Number17",  NumericFieldId.Number17  },
            {  "Number18",  NumericFieldId.Number18  },
            {  "Number19",  NumericFieldId.Number19  },
            {  "Number20",  NumericFieldId.Number20  }
        };

        /// <summary>
        /// The table holds 30 entries, one more set than the numeric table, and its keys are
        /// matched with the same exact, case-sensitive rule.
        /// </summary>
        public static readonly Dictionary<string, TextFieldId> TextFieldLookup = new Dictionary<string, TextFieldId>
            {
                {  "Text1",  TextFieldId.Text1  },
                {  "Text2",  TextFieldId.Text2  },
                {  "Text3",  TextFieldId.Text3  },
                {  "Text4",  TextFieldId.Text4  },
                {  "Text5",  TextFieldId.Text5  },
                {  "Text6",  TextFieldId.Text6  },
                {  "Text7",  TextFieldId.Text7  },
                {  "Text8",  TextFieldId.Text8  },
                {  "Text9",  TextFieldId.Text9  },
                {  "Text10",  TextFieldId.Text10  },
                {  "Text11",  TextFieldId.Text11  },
                {  "Text12",  TextFieldId.Text12  },
                {  "Text13",  TextFieldId.Text13  },
                {  "Text14",  TextFieldId.Text14  },
                {  "Text15",  TextFieldId.Text15  },
                {  "Text16",  TextFieldId.Text16  },
                {  "Text17",  TextFieldId.Text17  },
                {  "Text18",  TextFieldId.Text18  },
                {  "Text19",  TextFieldId.Text19  },
                {  "Text20",  TextFieldId.Text20  },
                {  "Text21",  TextFieldId.Text21  },
                {  "Text22",  TextFieldId.Text22  },
                {  "Text23",  TextFieldId.Text23  },
                {  "Text24",  TextFieldId.Text24  },
                {  "Text25",  TextFieldId.Text25  },
                {  "Text26",  TextFieldId.Text26  },
                {  "Text27",  TextFieldId.Text27  },
                {  "Text28",  TextFieldId.Text28  },
                {  "Text29",  TextFieldId.Text29  },
                {  "Text30",  TextFieldId.Text30  }
            };
        /// <summary>
        /// An unknown name, such as "Number21", returns false and leaves fieldId at the default
        /// NumericFieldId value.
        /// </summary>
        public static bool TryParse(string text, out NumericFieldId fieldId)
        {
            return NumberFieldLookup.TryGetValue(text, out fieldId);
        }

        /// <summary>
        /// The same rule applies here: "Text31" or "text1" returns false with fieldId at its
        /// default value.
        /// </summary>
        public static bool TryParse(string text, out TextFieldId fieldId)
        {
            return TextFieldLookup.TryGetValue(text, out fieldId);
        }

        /// <summary>
        /// The text table is checked before the number table. Both casts convert by underlying
        /// integer value, so the result is the NumericOrTextField member whose number equals that
        /// of the matched TextFieldId or NumericFieldId.
        /// </summary>
        public static bool TryParse(string text, out NumericOrTextField fieldId)
        {
            if (TextFieldLookup.ContainsKey(text))
            {
                fieldId = (NumericOrTextField)TextFieldLookup[text];
                return true;
            }
            else if (NumberFieldLookup.ContainsKey(text))
            {
                fieldId = (NumericOrTextField)NumberFieldLookup[text];
                return true;
            }
            // An out parameter must be assigned on every path. On a miss it gets the enum's zero
            // value, so callers must check the return value before using it.
            fieldId = default(NumericOrTextField);
            return false;
        }
    }
}
