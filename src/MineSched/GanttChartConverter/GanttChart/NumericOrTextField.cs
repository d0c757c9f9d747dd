/*
 * Holds one field id, either numeric or text, so a mapping can target either kind of task field.
 * The implicit conversions let either enum be assigned directly. Callers check IsNumeric or IsText
 * before reading the matching id property, and a default instance has neither id set.
 */
namespace MineSched.GanttChartConverter.GanttChart
{
    public struct NumericOrTextField
    {
        private readonly NumericFieldId? numericField;
        
        private readonly TextFieldId? textField;

        public NumericOrTextField(NumericFieldId field)
        {
            numericField = field;
            textField = null;
        }

        public NumericOrTextField(TextFieldId field)
        {
            textField = field;
            numericField = null;
        }

        public static implicit operator NumericOrTextField(NumericFieldId field)
        {
            return new NumericOrTextField(field);
        }

        public static implicit operator NumericOrTextField(TextFieldId field)
        {
            return new NumericOrTextField(field);
        }

        public NumericFieldId NumericField
        {
            // Reading an empty nullable throws InvalidOperationException, so this fails when the
            // value holds a text id or is the default struct.
            get { return numericField.Value; }
        }

        public TextFieldId TextField
        {
            get { return textField.Value; }
        }

        public bool IsNumeric
        {
            get { return numericField.HasValue; }
        }

        public bool IsText
        {
            get { return textField.HasValue; }
        }
    }
}
