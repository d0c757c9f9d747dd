/*
 * Records whether a worksheet check passed and whether the form should close or stay open on
 * failure, and can copy both values from another result.
 */
namespace MineSched.Logic.IO.ExcelWorkbook
{
    public class WorksheetValidationResult
    {
        public enum FormActionOnFailure
        {
            Close,
            KeepOpen
        }

        public WorksheetValidationResult()
        {
            // Defaults to passing, so a result no check has touched reports success.
            Valid = true;
            FormAction = FormActionOnFailure.Close;
        }

        public bool Valid { get; set; }

        public FormActionOnFailure FormAction { get; set; }

        public void AssignFrom(WorksheetValidationResult other)
        {
            // A null source leaves both values unchanged.
            if (other != null)
            {
                Valid = other.Valid;
                FormAction = other.FormAction;
            }
        }
    }
}
