// Stand-in for SpreadsheetGear (not served here): the factory, the workbook set with its lock, and its
// collection of open workbooks. Files and streams are read and written through NPOI (WorkbookFile.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SpreadsheetGear.Windows.Forms;

namespace SpreadsheetGear
{
    public static class Factory
    {
        public static IWorkbookSet GetWorkbookSet()
        {
            return new WorkbookSet();
        }

        /// <summary>A new workbook of one sheet, in a workbook set of its own.</summary>
        public static IWorkbook GetWorkbook()
        {
            return new WorkbookSet().Workbooks.Add();
        }
    }

    internal sealed class WorkbookSet : IWorkbookSet
    {
        /// <summary>The sheet size of an .xlsx workbook.</summary>
        public const int RowLimit = 1048576, ColumnLimit = 16384;

        private readonly object sync = new object();
        private readonly Workbooks workbooks;
        private int newBookNumber;

        public WorkbookSet()
        {
            workbooks = new Workbooks(this);
        }

        public IWorkbooks Workbooks { get { return workbooks; } }
        internal List<Workbook> List { get { return workbooks.List; } }
        public bool BackgroundCalculation { get; set; }
        public int MaxRows { get { return RowLimit; } }
        public int MaxColumns { get { return ColumnLimit; } }

        /// <summary>The command manager views of this set use; a new one takes over on construction.</summary>
        internal CommandManager CommandManager { get; set; }

        /// <summary>The range last copied or cut in a view of this set, for the next paste.</summary>
        internal Range Clipboard { get; set; }
        internal bool ClipboardIsCut { get; set; }

        /// <summary>Raised after a command has changed cells, so views of the set can report and repaint.</summary>
        internal event Action<Range> RangeChangedByCommand;

        internal void RaiseRangeChanged(Range range)
        {
            var handler = RangeChangedByCommand;
            if (handler != null) handler(range);
        }

        public void GetLock() { Monitor.Enter(sync); }

        public void ReleaseLock() { Monitor.Exit(sync); }

        /// <summary>Takes the lock only when it is free at once; views use it so as not to wait on work in progress.</summary>
        internal bool TryGetLock() { return Monitor.TryEnter(sync); }

        internal string NextBookName()
        {
            string name;
            do name = "Book" + (++newBookNumber); while (List.Any(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)));
            return name;
        }

        internal Workbook FindWorkbook(string name)
        {
            return List.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? List.FirstOrDefault(b => string.Equals(b.FullName, name, StringComparison.OrdinalIgnoreCase));
        }

        public void Dispose()
        {
            foreach (var book in List.ToArray()) book.Close();
        }
    }

    internal sealed class Workbooks : IWorkbooks
    {
        private readonly WorkbookSet set;
        internal readonly List<Workbook> List = new List<Workbook>();

        public Workbooks(WorkbookSet set) { this.set = set; }

        public IWorkbook Add()
        {
            var book = new Workbook(set, set.NextBookName());
            book.AddSheet();
            List.Add(book);
            return book;
        }

        public IWorkbook Open(string filename)
        {
            string full = Path.GetFullPath(filename);
            var book = new Workbook(set, Path.GetFileName(full));
            using (var stream = File.OpenRead(full))
            {
                WorkbookFile.Load(book, stream);
            }
            book.FullName = full;
            List.Add(book);
            return book;
        }

        public IWorkbook OpenFromMemory(byte[] data)
        {
            var book = new Workbook(set, set.NextBookName());
            using (var stream = new MemoryStream(data, false))
            {
                WorkbookFile.Load(book, stream);
            }
            List.Add(book);
            return book;
        }

        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
    }
}
