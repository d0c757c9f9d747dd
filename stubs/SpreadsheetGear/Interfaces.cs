// Stand-in for SpreadsheetGear (not served here): the interfaces of workbook sets, workbooks, sheets, ranges
// and names, with only the members the program's code calls. Implemented in memory by the classes beside.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using SpreadsheetGear.Data;

namespace SpreadsheetGear
{
    public interface IWorkbookSet : IDisposable
    {
        IWorkbooks Workbooks { get; }
        bool BackgroundCalculation { get; set; }
        int MaxRows { get; }
        int MaxColumns { get; }
        void GetLock();
        void ReleaseLock();
    }

    public interface IWorkbooks : IEnumerable
    {
        IWorkbook Add();
        IWorkbook Open(string filename);
        IWorkbook OpenFromMemory(byte[] data);
    }

    public interface IWorkbook
    {
        IWorkbookSet WorkbookSet { get; }
        string FullName { get; set; }
        IWorksheets Worksheets { get; }
        ISheets Sheets { get; }
        IWorkbookWindowInfo WindowInfo { get; }
        IColors Colors { get; }
        bool SaveLinkValues { get; set; }
        void Close();
        void SaveAs(string filename, FileFormat fileFormat);
        byte[] SaveToMemory(FileFormat fileFormat);
    }

    public interface ISheets
    {
        ISheet this[string name] { get; }
    }

    public interface IWorksheets : IEnumerable
    {
        int Count { get; }
        IWorksheet this[int index] { get; }
        IWorksheet this[string name] { get; }
        IWorksheet Add();
    }

    public interface ISheet
    {
        string Name { get; set; }
        IWorkbook Workbook { get; }
        void Delete();
    }

    public interface IWorksheet : ISheet
    {
        IWorkbookSet WorkbookSet { get; }
        IRange Cells { get; }
        IRange Range { get; }
        IRange UsedRange { get; }
        INames Names { get; }
        IWorksheetWindowInfo WindowInfo { get; }
        bool ProtectContents { get; set; }
        void Unprotect(string password);
        void Select();
    }

    public interface IRange
    {
        IWorkbookSet WorkbookSet { get; }
        IWorksheet Worksheet { get; }

        IRange this[int row, int column] { get; }
        IRange this[int row1, int column1, int row2, int column2] { get; }
        IRange this[string address] { get; }
        IRange Cells { get; }
        IRange Rows { get; }
        IRange Columns { get; }
        IRange EntireRow { get; }
        IRange EntireColumn { get; }
        IRange EndRight { get; }
        IRange MergeArea { get; }

        int Row { get; }
        int Column { get; }
        int RowCount { get; }
        int ColumnCount { get; }
        string Address { get; }
        string GetAddress(bool rowAbsolute, bool columnAbsolute, ReferenceStyle referenceStyle, bool external, IRange relativeTo);

        object Value { get; set; }
        string Formula { get; set; }
        string Text { get; }
        ValueType ValueType { get; }

        string NumberFormat { get; set; }
        bool NumberFormatDefined { get; }
        HAlign HorizontalAlignment { get; set; }
        bool HorizontalAlignmentDefined { get; }
        bool Locked { get; set; }
        bool Hidden { get; set; }
        double ColumnWidth { get; set; }
        bool MergeCells { get; }
        IFont Font { get; }
        IInterior Interior { get; }
        IBorders Borders { get; }
        IValidation Validation { get; }

        IRange Offset(int rowOffset, int columnOffset);
        IRange Intersect(IRange range);
        IRange Union(IRange range);
        IRange Subtract(IRange range);

        void Clear();
        void ClearContents();
        void Insert();
        void Delete();
        void UnMerge();
        void AutoFit();
        void Copy(IRange destination);
        void Copy(IRange destination, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose);
        void CopyFromDataTable(DataTable dataTable, SetDataFlags flags);
    }

    public interface INames
    {
        IName this[string name] { get; }
        IName Add(string name, string refersTo);
    }

    public interface IName
    {
        string Name { get; }
        string RefersTo { get; set; }
        IRange RefersToRange { get; }
    }

    public interface IFont
    {
        string Name { get; set; }
        bool NameDefined { get; }
        double Size { get; set; }
        bool SizeDefined { get; }
        bool Bold { get; set; }
        bool BoldDefined { get; }
        bool Italic { get; set; }
        bool ItalicDefined { get; }
        UnderlineStyle Underline { get; set; }
        bool UnderlineDefined { get; }
        Color Color { get; set; }
    }

    public interface IInterior
    {
        Color Color { get; set; }
    }

    public interface IBorders
    {
        IBorder this[BordersIndex index] { get; }
        LineStyle LineStyle { get; set; }
    }

    public interface IBorder
    {
        LineStyle LineStyle { get; set; }
        BorderWeight Weight { get; set; }
        Color Color { get; set; }
    }

    public interface IValidation
    {
        void Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator validationOperator, string formula1, string formula2);
        void Delete();
        string InputMessage { get; set; }
        bool InCellDropdown { get; set; }
        bool ShowError { get; set; }
        bool IgnoreBlank { get; set; }
    }

    public interface IWorkbookWindowInfo
    {
        bool DisplayWorkbookTabs { get; set; }
    }

    public interface IWorksheetWindowInfo
    {
        int ScrollRow { get; set; }
        int ScrollColumn { get; set; }
        int SplitRows { get; set; }
        int SplitColumns { get; set; }
        bool FreezePanes { get; set; }
        int Zoom { get; set; }
    }

    public interface IColors
    {
        int Count { get; }
        Color this[int index] { get; }
    }
}

namespace SpreadsheetGear.Advanced.Cells
{
    /// <summary>Raw cell values of a worksheet, by absolute row and column; null for an empty cell.</summary>
    public interface IValues
    {
        IValue this[int row, int column] { get; }
    }

    /// <summary>
    /// This IValue declares no members, while the IValue of SpreadsheetGear's advanced cell
    /// interface exposes the cell's value type and its number or text.
    /// </summary>
    public interface IValue
    {
    }
}
