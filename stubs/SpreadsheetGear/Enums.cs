// Stand-in for SpreadsheetGear (not served here): the enumerations the program's code names, plus the few
// values a workbook file read through NPOI can carry.
using System;

namespace SpreadsheetGear
{
    public enum BordersIndex { EdgeLeft, EdgeTop, EdgeBottom, EdgeRight }

    public enum BorderWeight { Hairline, Thin, Medium, Thick }

    /// <summary>Both spellings of the continuous line are named by callers; they are one style.</summary>
    public enum LineStyle { None, Continuous, Continous = Continuous, Dash, Dot, Double }

    public enum PasteType { All, AllExceptBorders, Formulas, Formula = Formulas, Values, Formats, NumberFormat, Comments, Validation, ExtendLists }

    public enum PasteOperation { None }

    public enum ValidationType { InputOnly, WholeNumber, Decimal, List, Date, Time, TextLength, Custom }

    public enum ValidationAlertStyle { Stop, Warning, Information }

    public enum ValidationOperator { Between, NotBetween, Equal, NotEqual, Greater, Less, GreaterEqual, LessEqual }

    public enum ReferenceStyle { A1 }

    public enum FileFormat { Excel8, OpenXMLWorkbook }

    public enum ValueType { Empty, Number, Text, Logical, Error }

    public enum UnderlineStyle { None, Single, Double }

    public enum HAlign { General, Left, Center, Right }
}

namespace SpreadsheetGear.Data
{
    [Flags]
    public enum SetDataFlags { None = 0, NoColumnHeaders = 1, AllText = 2 }
}
