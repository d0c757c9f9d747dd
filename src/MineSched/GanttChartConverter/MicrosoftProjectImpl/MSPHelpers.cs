/*
 * Translates the converter's generic numeric and text field ids into Microsoft Project interop
 * enum constants and keeps the index, so NumberN becomes pjTaskNumberN or pjCustomTaskNumberN, and
 * TextN becomes pjTaskTextN or pjCustomTaskTextN. Two methods return PjField values and two return
 * PjCustomField values. Each works through a single switch with no shared state, so the methods
 * can be called in any order and give the same answer every time. Numeric ids are covered from 1
 * to 20 and text ids from 1 to 30. Every other value ends in an ArgumentOutOfRangeException rather
 * than a fallback field.
 */
using System;
using MineSched.GanttChartConverter.GanttChart;
using Microsoft.Office.Interop.MSProject;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    /// <summary>
    /// Maps the generic field identifiers onto the application's fields one to one, so fieldN maps
    /// to slot N.
    /// </summary>
    public class MSPHelpers
    {
        /// <summary>
        /// Returns the field used to read or write a task's value; the custom-field variant below
        /// is used for field definitions such as names.
        /// </summary>
        public static PjField ConvertNumericFieldToProjectField(NumericFieldId field)
        {
            // A switch on an enum compares the underlying value. An integer cast to NumericFieldId
            // that names no member, such as (NumericFieldId)999, matches no case and lands in the
            // default branch.
            switch (field)
            {
                case NumericFieldId.Number1:
                    // Twenty numeric slots are mapped; any other NumericFieldId value falls to the
                    // default and throws.
                    return PjField.pjTaskNumber1;
                // Each case returns the constant with the same index, so Number2 gives
                // pjTaskNumber2. Shifting one case would not fail; it would send values to a
                // neighbouring field.
                case NumericFieldId.Number2:
                    return PjField.pjTaskNumber2;
                case NumericFieldId.Number3:
                    return PjField.pjTaskNumber3;
                case NumericFieldId.Number4:
                    return PjField.pjTaskNumber4;
                case NumericFieldId.Number5:
                    return PjField.pjTaskNumber5;
                case NumericFieldId.Number6:
                    return PjField.pjTaskNumber6;
                case NumericFieldId.Number7:
                    return PjField.pjTaskNumber7;
                case NumericFieldId.Number8:
                    return PjField.pjTaskNumber8;
                case NumericFieldId.Number9:
                    return PjField.pjTaskNumber9;
                case NumericFieldId.Number10:
                    return PjField.pjTaskNumber10;
                case NumericFieldId.Number11:
                    return PjField.pjTaskNumber11;
                case NumericFieldId.Number12:
                    return PjField.pjTaskNumber12;
                case NumericFieldId.Number13:
                    return PjField.pjTaskNumber13;
                case NumericFieldId.Number14:
                    return PjField.pjTaskNumber14;
                case NumericFieldId.Number15:
                    return PjField.pjTaskNumber15;
                case NumericFieldId.Number16:
                    return PjField.pjTaskNumber16;
                case NumericFieldId.Number17:
                    return PjField.pjTaskNumber17;
                case NumericFieldId.Number18:
                    return PjField.pjTaskNumber18;
                case NumericFieldId.Number19:
                    return PjField.pjTaskNumber19;
                case NumericFieldId.Number20:
                    return PjField.pjTaskNumber20;
                // Nothing is returned on this path, so a caller never receives a default PjField
                // and has to handle the exception or let it propagate.
                default:
                    // The single argument here is taken as the parameter name, not the message,
                    // unlike the other three methods.
                    throw new ArgumentOutOfRangeException("Incompatible or unrecognised field type for Microsoft Project task.");
            }
        }

        /// <summary>
        /// Thirty text slots are mapped, covering field1 to field30; any other value throws.
        /// </summary>
        public static PjField ConvertTextFieldToProjectField(TextFieldId field)
        {
            // This has the same shape as the numeric mapping but works over TextFieldId and the
            // pjTaskText constants. The result is also a PjField, so numeric and text ids end up
            // in one enum type, and only the switch decides which family is used.
            switch (field)
            {
                // Text1 gives pjTaskText1, and every case keeps the index unchanged, so TextN maps
                // to pjTaskTextN.
                case TextFieldId.Text1:
                    return PjField.pjTaskText1;
                case TextFieldId.Text2:
                    return PjField.pjTaskText2;
                case TextFieldId.Text3:
                    return PjField.pjTaskText3;
                case TextFieldId.Text4:
                    return PjField.pjTaskText4;
                case TextFieldId.Text5:
                    return PjField.pjTaskText5;
                case TextFieldId.Text6:
                    return PjField.pjTaskText6;
                case TextFieldId.Text7:
                    return PjField.pjTaskText7;
                case TextFieldId.Text8:
                    return PjField.pjTaskText8;
                case TextFieldId.Text9:
                    return PjField.pjTaskText9;
                case TextFieldId.Text10:
                    return PjField.pjTaskText10;
                case TextFieldId.Text11:
                    return PjField.pjTaskText11;
                case TextFieldId.Text12:
                    return PjField.pjTaskText12;
                case TextFieldId.Text13:
                    return PjField.pjTaskText13;
                case TextFieldId.Text14:
                    return PjField.pjTaskText14;
                case TextFieldId.Text15:
                    return PjField.pjTaskText15;
                case TextFieldId.Text16:
                    return PjField.pjTaskText16;
                case TextFieldId.Text17:
                    return PjField.pjTaskText17;
                case TextFieldId.Text18:
                    return PjField.pjTaskText18;
                case TextFieldId.Text19:
                    return PjField.pjTaskText19;
                case TextFieldId.Text20:
                    return PjField.pjTaskText20;
                // Text21 to Text30 have no numeric counterpart because the numeric mappings stop
                // at Number20. An index that is valid for text is not automatically valid for
                // numbers.
                case TextFieldId.Text21:
                    return PjField.pjTaskText21;
                case TextFieldId.Text22:
                    return PjField.pjTaskText22;
                case TextFieldId.Text23:
                    return PjField.pjTaskText23;
                case TextFieldId.Text24:
                    return PjField.pjTaskText24;
                case TextFieldId.Text25:
                    return PjField.pjTaskText25;
                case TextFieldId.Text26:
                    return PjField.pjTaskText26;
                case TextFieldId.Text27:
                    return PjField.pjTaskText27;
                case TextFieldId.Text28:
                    return PjField.pjTaskText28;
                case TextFieldId.Text29:
                    return PjField.pjTaskText29;
                case TextFieldId.Text30:
                    return PjField.pjTaskText30;
                // This throw passes "field" as the parameter name and the text as the message, so
                // ParamName on the caught exception reads "field".
                default:
                    throw new ArgumentOutOfRangeException("field", "Incompatible or unrecognised field type for Microsoft Project task.");
            }
        }

        /// <summary>
        /// Mirrors ConvertNumericFieldToProjectField, so both must map the same slot for a given
        /// id.
        /// </summary>
        public static PjCustomField ConvertNumericFieldToCustomProjectField(NumericFieldId field)
        {
            // This method returns PjCustomField, which is a separate enum type from PjField. Its
            // result cannot be used where the PjField mappings' results are expected without a
            // conversion.
            switch (field)
            {
                // Number1 gives pjCustomTaskNumber1. As with the PjField mapping, the index is
                // carried through, so Number7 gives pjCustomTaskNumber7.
                case NumericFieldId.Number1:
                    return PjCustomField.pjCustomTaskNumber1;
                case NumericFieldId.Number2:
                    return PjCustomField.pjCustomTaskNumber2;
                case NumericFieldId.Number3:
                    return PjCustomField.pjCustomTaskNumber3;
                case NumericFieldId.Number4:
                    return PjCustomField.pjCustomTaskNumber4;
                case NumericFieldId.Number5:
                    return PjCustomField.pjCustomTaskNumber5;
                case NumericFieldId.Number6:
                    return PjCustomField.pjCustomTaskNumber6;
                case NumericFieldId.Number7:
                    return PjCustomField.pjCustomTaskNumber7;
                case NumericFieldId.Number8:
                    return PjCustomField.pjCustomTaskNumber8;
                case NumericFieldId.Number9:
                    return PjCustomField.pjCustomTaskNumber9;
                case NumericFieldId.Number10:
                    return PjCustomField.pjCustomTaskNumber10;
                case NumericFieldId.Number11:
                    return PjCustomField.pjCustomTaskNumber11;
                case NumericFieldId.Number12:
                    return PjCustomField.pjCustomTaskNumber12;
                case NumericFieldId.Number13:
                    return PjCustomField.pjCustomTaskNumber13;
                case NumericFieldId.Number14:
                    return PjCustomField.pjCustomTaskNumber14;
                case NumericFieldId.Number15:
                    return PjCustomField.pjCustomTaskNumber15;
                case NumericFieldId.Number16:
                    return PjCustomField.pjCustomTaskNumber16;
                case NumericFieldId.Number17:
                    return PjCustomField.pjCustomTaskNumber17;
                case NumericFieldId.Number18:
                    return PjCustomField.pjCustomTaskNumber18;
                case NumericFieldId.Number19:
                    return PjCustomField.pjCustomTaskNumber19;
                case NumericFieldId.Number20:
                    return PjCustomField.pjCustomTaskNumber20;
                // Any value outside Number1 to Number20, including an undefined cast, reaches this
                // branch and throws with ParamName "field"; no custom field is returned.
                default:
                    throw new ArgumentOutOfRangeException("field", "Incompatible or unrecognised field type for Microsoft Project task.");
            }
        }

        /// <summary>
        /// Mirrors ConvertTextFieldToProjectField slot for slot; keep the two lists in step when
        /// adding fields.
        /// </summary>
        public static PjCustomField ConvertTextFieldToCustomProjectField(TextFieldId field)
        {
            // This is the same switch over TextFieldId as the PjField text mapping, but it returns
            // PjCustomField constants instead. The two methods accept exactly the same thirty ids.
            switch (field)
            {
                // Text1 gives pjCustomTaskText1, and so on up to Text30 giving pjCustomTaskText30.
                case TextFieldId.Text1:
                    return PjCustomField.pjCustomTaskText1;
                case TextFieldId.Text2:
                    return PjCustomField.pjCustomTaskText2;
                case TextFieldId.Text3:
                    return PjCustomField.pjCustomTaskText3;
                case TextFieldId.Text4:
                    return PjCustomField.pjCustomTaskText4;
                case TextFieldId.Text5:
                    return PjCustomField.pjCustomTaskText5;
                case TextFieldId.Text6:
                    return PjCustomField.pjCustomTaskText6;
                case TextFieldId.Text7:
                    return PjCustomField.pjCustomTaskText7;
                case TextFieldId.Text8:
                    return PjCustomField.pjCustomTaskText8;
                case TextFieldId.Text9:
                    return PjCustomField.pjCustomTaskText9;
                case TextFieldId.Text10:
                    return PjCustomField.pjCustomTaskText10;
                case TextFieldId.Text11:
                    return PjCustomField.pjCustomTaskText11;
                case TextFieldId.Text12:
                    return PjCustomField.pjCustomTaskText12;
                case TextFieldId.Text13:
                    return PjCustomField.pjCustomTaskText13;
                case TextFieldId.Text14:
                    return PjCustomField.pjCustomTaskText14;
                case TextFieldId.Text15:
                    return PjCustomField.pjCustomTaskText15;
                case TextFieldId.Text16:
                    return PjCustomField.pjCustomTaskText16;
                case TextFieldId.Text17:
                    return PjCustomField.pjCustomTaskText17;
                case TextFieldId.Text18:
                    return PjCustomField.pjCustomTaskText18;
                case TextFieldId.Text19:
                    return PjCustomField.pjCustomTaskText19;
                case TextFieldId.Text20:
                    return PjCustomField.pjCustomTaskText20;
                case TextFieldId.Text21:
                    return PjCustomField.pjCustomTaskText21;
                case TextFieldId.Text22:
                    return PjCustomField.pjCustomTaskText22;
                case TextFieldId.Text23:
                    return PjCustomField.pjCustomTaskText23;
                case TextFieldId.Text24:
                    return PjCustomField.pjCustomTaskText24;
                case TextFieldId.Text25:
                    return PjCustomField.pjCustomTaskText25;
                case TextFieldId.Text26:
                    return PjCustomField.pjCustomTaskText26;
                case TextFieldId.Text27:
                    return PjCustomField.pjCustomTaskText27;
                case TextFieldId.Text28:
                    return PjCustomField.pjCustomTaskText28;
                case TextFieldId.Text29:
                    return PjCustomField.pjCustomTaskText29;
                // Text30 is the highest id accepted here. Any id past Text30, or any undefined
                // cast value, falls through to the throw below.
                case TextFieldId.Text30:
                    return PjCustomField.pjCustomTaskText30;
                // This uses the same exception type, parameter name and message as the other text
                // mapping and the numeric custom mapping, so a caller catching failures from any
                // of them sees identical errors.
                default:
                    throw new ArgumentOutOfRangeException("field", "Incompatible or unrecognised field type for Microsoft Project task.");
            }
        }
    }
}
