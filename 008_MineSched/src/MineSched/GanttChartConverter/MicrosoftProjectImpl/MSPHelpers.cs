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
            switch (field)
            {
                case NumericFieldId.field1:
                    // Twenty numeric slots are mapped; any other NumericFieldId value falls to the
                    // default and throws.
                    return PjField.pjTaskNumber1;
                case NumericFieldId.field2:
                    return PjField.pjTaskNumber2;
                case NumericFieldId.field3:
                    return PjField.pjTaskNumber3;
                case NumericFieldId.field4:
                    return PjField.pjTaskNumber4;
                case NumericFieldId.field5:
                    return PjField.pjTaskNumber5;
                case NumericFieldId.field6:
                    return PjField.pjTaskNumber6;
                case NumericFieldId.field7:
                    return PjField.pjTaskNumber7;
                case NumericFieldId.field8:
                    return PjField.pjTaskNumber8;
                case NumericFieldId.field9:
                    return PjField.pjTaskNumber9;
                case NumericFieldId.field10:
                    return PjField.pjTaskNumber10;
                case NumericFieldId.field11:
                    return PjField.pjTaskNumber11;
                case NumericFieldId.field12:
                    return PjField.pjTaskNumber12;
                case NumericFieldId.field13:
                    return PjField.pjTaskNumber13;
                case NumericFieldId.field14:
                    return PjField.pjTaskNumber14;
                case NumericFieldId.field15:
                    return PjField.pjTaskNumber15;
                case NumericFieldId.field16:
                    return PjField.pjTaskNumber16;
                case NumericFieldId.field17:
                    return PjField.pjTaskNumber17;
                case NumericFieldId.field18:
                    return PjField.pjTaskNumber18;
                case NumericFieldId.field19:
                    return PjField.pjTaskNumber19;
                case NumericFieldId.field20:
                    return PjField.pjTaskNumber20;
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
            switch (field)
            {
                case TextFieldId.field1:
                    return PjField.pjTaskText1;
                case TextFieldId.field2:
                    return PjField.pjTaskText2;
                case TextFieldId.field3:
                    return PjField.pjTaskText3;
                case TextFieldId.field4:
                    return PjField.pjTaskText4;
                case TextFieldId.field5:
                    return PjField.pjTaskText5;
                case TextFieldId.field6:
                    return PjField.pjTaskText6;
                case TextFieldId.field7:
                    return PjField.pjTaskText7;
                case TextFieldId.field8:
                    return PjField.pjTaskText8;
                case TextFieldId.field9:
                    return PjField.pjTaskText9;
                case TextFieldId.field10:
                    return PjField.pjTaskText10;
                case TextFieldId.field11:
                    return PjField.pjTaskText11;
                case TextFieldId.field12:
                    return PjField.pjTaskText12;
                case TextFieldId.field13:
                    return PjField.pjTaskText13;
                case TextFieldId.field14:
                    return PjField.pjTaskText14;
                case TextFieldId.field15:
                    return PjField.pjTaskText15;
                case TextFieldId.field16:
                    return PjField.pjTaskText16;
                case TextFieldId.field17:
                    return PjField.pjTaskText17;
                case TextFieldId.field18:
                    return PjField.pjTaskText18;
                case TextFieldId.field19:
                    return PjField.pjTaskText19;
                case TextFieldId.field20:
                    return PjField.pjTaskText20;
                case TextFieldId.field21:
                    return PjField.pjTaskText21;
                case TextFieldId.field22:
                    return PjField.pjTaskText22;
                case TextFieldId.field23:
                    return PjField.pjTaskText23;
                case TextFieldId.field24:
                    return PjField.pjTaskText24;
                case TextFieldId.field25:
                    return PjField.pjTaskText25;
                case TextFieldId.field26:
                    return PjField.pjTaskText26;
                case TextFieldId.field27:
                    return PjField.pjTaskText27;
                case TextFieldId.field28:
                    return PjField.pjTaskText28;
                case TextFieldId.field29:
                    return PjField.pjTaskText29;
                case TextFieldId.field30:
                    return PjField.pjTaskText30;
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
            switch (field)
            {
                case NumericFieldId.field1:
                    return PjCustomField.pjCustomTaskNumber1;
                case NumericFieldId.field2:
                    return PjCustomField.pjCustomTaskNumber2;
                case NumericFieldId.field3:
                    return PjCustomField.pjCustomTaskNumber3;
                case NumericFieldId.field4:
                    return PjCustomField.pjCustomTaskNumber4;
                case NumericFieldId.field5:
                    return PjCustomField.pjCustomTaskNumber5;
                case NumericFieldId.field6:
                    return PjCustomField.pjCustomTaskNumber6;
                case NumericFieldId.field7:
                    return PjCustomField.pjCustomTaskNumber7;
                case NumericFieldId.field8:
                    return PjCustomField.pjCustomTaskNumber8;
                case NumericFieldId.field9:
                    return PjCustomField.pjCustomTaskNumber9;
                case NumericFieldId.field10:
                    return PjCustomField.pjCustomTaskNumber10;
                case NumericFieldId.field11:
                    return PjCustomField.pjCustomTaskNumber11;
                case NumericFieldId.field12:
                    return PjCustomField.pjCustomTaskNumber12;
                case NumericFieldId.field13:
                    return PjCustomField.pjCustomTaskNumber13;
                case NumericFieldId.field14:
                    return PjCustomField.pjCustomTaskNumber14;
                case NumericFieldId.field15:
                    return PjCustomField.pjCustomTaskNumber15;
                case NumericFieldId.field16:
                    return PjCustomField.pjCustomTaskNumber16;
                case NumericFieldId.field17:
                    return PjCustomField.pjCustomTaskNumber17;
                case NumericFieldId.field18:
                    return PjCustomField.pjCustomTaskNumber18;
                case NumericFieldId.field19:
                    return PjCustomField.pjCustomTaskNumber19;
                case NumericFieldId.field20:
                    return PjCustomField.pjCustomTaskNumber20;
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
            switch (field)
            {
                case TextFieldId.field1:
                    return PjCustomField.pjCustomTaskText1;
                case TextFieldId.field2:
                    return PjCustomField.pjCustomTaskText2;
                case TextFieldId.field3:
                    return PjCustomField.pjCustomTaskText3;
                case TextFieldId.field4:
                    return PjCustomField.pjCustomTaskText4;
                case TextFieldId.field5:
                    return PjCustomField.pjCustomTaskText5;
                case TextFieldId.field6:
                    return PjCustomField.pjCustomTaskText6;
                case TextFieldId.field7:
                    return PjCustomField.pjCustomTaskText7;
                case TextFieldId.field8:
                    return PjCustomField.pjCustomTaskText8;
                case TextFieldId.field9:
                    return PjCustomField.pjCustomTaskText9;
                case TextFieldId.field10:
                    return PjCustomField.pjCustomTaskText10;
                case TextFieldId.field11:
                    return PjCustomField.pjCustomTaskText11;
                case TextFieldId.field12:
                    return PjCustomField.pjCustomTaskText12;
                case TextFieldId.field13:
                    return PjCustomField.pjCustomTaskText13;
                case TextFieldId.field14:
                    return PjCustomField.pjCustomTaskText14;
                case TextFieldId.field15:
                    return PjCustomField.pjCustomTaskText15;
                case TextFieldId.field16:
                    return PjCustomField.pjCustomTaskText16;
                case TextFieldId.field17:
                    return PjCustomField.pjCustomTaskText17;
                case TextFieldId.field18:
                    return PjCustomField.pjCustomTaskText18;
                case TextFieldId.field19:
                    return PjCustomField.pjCustomTaskText19;
                case TextFieldId.field20:
                    return PjCustomField.pjCustomTaskText20;
                case TextFieldId.field21:
                    return PjCustomField.pjCustomTaskText21;
                case TextFieldId.field22:
                    return PjCustomField.pjCustomTaskText22;
                case TextFieldId.field23:
                    return PjCustomField.pjCustomTaskText23;
                case TextFieldId.field24:
                    return PjCustomField.pjCustomTaskText24;
                case TextFieldId.field25:
                    return PjCustomField.pjCustomTaskText25;
                case TextFieldId.field26:
                    return PjCustomField.pjCustomTaskText26;
                case TextFieldId.field27:
                    return PjCustomField.pjCustomTaskText27;
                case TextFieldId.field28:
                    return PjCustomField.pjCustomTaskText28;
                case TextFieldId.field29:
                    return PjCustomField.pjCustomTaskText29;
                case TextFieldId.field30:
                    return PjCustomField.pjCustomTaskText30;
                default:
                    throw new ArgumentOutOfRangeException("field", "Incompatible or unrecognised field type for Microsoft Project task.");
            }
        }
    }
}
