// Stand-in for SpreadsheetGear (not served here): undoable commands on ranges and the command manager a
// workbook view runs them through.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SpreadsheetGear.Windows.Forms
{
    /// <summary>What a range command puts back on undo.</summary>
    [Flags]
    public enum CommandRangeUndoFlags
    {
        Values = 1,
        Formats = 2
    }

    public abstract class Command
    {
        public virtual string DisplayText
        {
            get { return GetType().Name; }
        }

        /// <summary>Carries the command out; false when it did nothing.</summary>
        protected abstract bool Execute();

        internal bool Run() { return Execute(); }

        internal virtual void BeforeExecute() { }

        internal virtual void Undo() { }

        /// <summary>The cells the command changed, reported to views; null for none.</summary>
        internal virtual Range Changed { get { return null; } }
    }

    /// <summary>A command on a range: the cells it may change are kept before it runs, so undo puts them back.</summary>
    public abstract class CommandRange : Command
    {
        private List<Tuple<int, int, Cell>> saved;
        private Rect savedArea;

        protected CommandRange(IRange range)
        {
            Range = range;
        }

        public IRange Range { get; private set; }

        protected virtual CommandRangeUndoFlags UndoFlags
        {
            get { return CommandRangeUndoFlags.Values | CommandRangeUndoFlags.Formats; }
        }

        /// <summary>The block the command may change; a paste overrides it with the pasted size.</summary>
        internal virtual Rect Area { get { return ((Range)Range).First; } }

        internal override Range Changed { get { return new Range(((Range)Range).Sheet, Area); } }

        internal override void BeforeExecute()
        {
            var sheet = ((Range)Range).Sheet;
            savedArea = Area;
            saved = sheet.StoredCells(savedArea).Select(t => Tuple.Create(t.Item1, t.Item2, t.Item3.Clone())).ToList();
        }

        internal override void Undo()
        {
            if (saved == null) return;
            var sheet = ((Range)Range).Sheet;
            var flags = UndoFlags;
            var before = saved.ToDictionary(t => Tuple.Create(t.Item1, t.Item2), t => t.Item3);
            foreach (var item in sheet.StoredCells(savedArea))
            {
                Cell old;
                before.TryGetValue(Tuple.Create(item.Item1, item.Item2), out old);
                if ((flags & CommandRangeUndoFlags.Values) != 0) { item.Item3.Value = old == null ? null : old.Value; item.Item3.Formula = old == null ? null : old.Formula; }
                if ((flags & CommandRangeUndoFlags.Formats) != 0) item.Item3.Format = old == null ? null : old.Format;
                if (item.Item3.IsEmpty && item.Item3.Format == null) sheet.RemoveCell(item.Item1, item.Item2);
            }
            foreach (var t in saved)
            {
                var cell = sheet.GetOrAddCell(t.Item1, t.Item2);
                if ((flags & CommandRangeUndoFlags.Values) != 0) { cell.Value = t.Item3.Value; cell.Formula = t.Item3.Formula; }
                if ((flags & CommandRangeUndoFlags.Formats) != 0) cell.Format = t.Item3.Format;
            }
            sheet.Version++;
        }

        /// <summary>
        /// Pastes what was last copied in a view of the workbook set, or else the text on the clipboard (tab
        /// separated, one row a line), at the range's top left.
        /// </summary>
        public class PasteSpecial : CommandRange
        {
            private readonly PasteType pasteType;
            private readonly bool skipBlanks, transpose;

            /// <summary>
            /// This stub ignores the pasteOperation argument: Execute always pastes with
            /// PasteOperation.None, so pasted values replace the target's. SpreadsheetGear instead
            /// adds, subtracts, multiplies or divides them into the target's values when asked.
            /// </summary>
            public PasteSpecial(IRange range, PasteType pasteType, PasteOperation pasteOperation, bool skipBlanks, bool transpose)
                : base(range)
            {
                this.pasteType = pasteType;
                this.skipBlanks = skipBlanks;
                this.transpose = transpose;
            }

            public override string DisplayText { get { return "Paste"; } }

            private WorkbookSet Set { get { return (WorkbookSet)Range.WorkbookSet; } }

            internal override Rect Area
            {
                get
                {
                    var at = ((Range)Range).First;
                    int rows, columns;
                    var source = Set.Clipboard;
                    if (source != null)
                    {
                        rows = transpose ? source.First.Columns : source.First.Rows;
                        columns = transpose ? source.First.Rows : source.First.Columns;
                    }
                    else
                    {
                        var lines = ClipboardLines();
                        rows = Math.Max(1, lines.Count);
                        columns = Math.Max(1, lines.Count == 0 ? 1 : lines.Max(l => l.Length));
                    }
                    return new Rect(at.R1, at.C1, Math.Min(WorkbookSet.RowLimit - 1, at.R1 + rows - 1), Math.Min(WorkbookSet.ColumnLimit - 1, at.C1 + columns - 1));
                }
            }

            protected override bool Execute()
            {
                var target = (Range)Range;
                var source = Set.Clipboard;
                if (source != null)
                {
                    source.Copy(target, pasteType, PasteOperation.None, skipBlanks, transpose);
                    if (Set.ClipboardIsCut && !(source.Sheet == target.Sheet && source.First.Equals(target.First)))
                    {
                        var moved = new Range(target.Sheet, Area);
                        foreach (var item in source.Sheet.StoredCells(source.First))
                            if (!(source.Sheet == target.Sheet && moved.First.Contains(item.Item1, item.Item2)))
                            {
                                source.Sheet.SetValue(item.Item1, item.Item2, null, null);
                                source.Sheet.GetOrAddCell(item.Item1, item.Item2).Format = null;
                            }
                        Set.Clipboard = null;
                    }
                    return true;
                }
                var lines = ClipboardLines();
                if (lines.Count == 0) return false;
                for (int r = 0; r < lines.Count; r++)
                    for (int c = 0; c < lines[r].Length; c++)
                    {
                        int row = transpose ? target.First.R1 + c : target.First.R1 + r, column = transpose ? target.First.C1 + r : target.First.C1 + c;
                        if (row >= WorkbookSet.RowLimit || column >= WorkbookSet.ColumnLimit) continue;
                        if (skipBlanks && lines[r][c].Length == 0) continue;
                        SpreadsheetGear.Range.Enter(target.Sheet, row, column, lines[r][c]);
                    }
                return true;
            }

            private static List<string[]> ClipboardLines()
            {
                string text = null;
                try
                {
                    if (System.Windows.Forms.Clipboard.ContainsText()) text = System.Windows.Forms.Clipboard.GetText();
                }
                catch (Exception)
                {
                    // No clipboard to be had: nothing to paste.
                }
                if (string.IsNullOrEmpty(text)) return new List<string[]>();
                var lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
                return lines.Select(l => l.Split('\t')).ToList();
            }
        }
    }

    /// <summary>Runs commands and keeps them for undo. A new manager becomes the one its workbook set's views use.</summary>
    public class CommandManager
    {
        private readonly WorkbookSet set;
        private readonly Stack<Command> done = new Stack<Command>();

        public CommandManager(IWorkbookSet workbookSet)
        {
            set = (WorkbookSet)workbookSet;
            set.CommandManager = this;
        }

        public virtual Command CreateCommandPaste(IRange range)
        {
            return new CommandRange.PasteSpecial(range, PasteType.All, PasteOperation.None, false, false);
        }

        public bool Execute(Command command)
        {
            set.GetLock();
            try
            {
                command.BeforeExecute();
                if (!command.Run()) return false;
                done.Push(command);
            }
            finally
            {
                set.ReleaseLock();
            }
            var changed = command.Changed;
            if (changed != null)
            {
                changed.Sheet.Version++;
                set.RaiseRangeChanged(changed);
            }
            return true;
        }

        internal void Undo()
        {
            if (done.Count == 0) return;
            var command = done.Pop();
            set.GetLock();
            try { command.Undo(); }
            finally { set.ReleaseLock(); }
            var changed = command.Changed;
            if (changed != null) set.RaiseRangeChanged(changed);
        }

        /// <summary>Forgets the undo history, after a change no command recorded.</summary>
        internal void Clear() { done.Clear(); }
    }

    /// <summary>Enters text into one cell as typed, for cell edits made in a view.</summary>
    internal sealed class EnterCommand : CommandRange
    {
        private readonly string text;

        public EnterCommand(IRange range, string text) : base(range) { this.text = text; }

        public override string DisplayText { get { return "Typing"; } }

        protected override bool Execute()
        {
            var r = (Range)Range;
            SpreadsheetGear.Range.Enter(r.Sheet, r.First.R1, r.First.C1, text);
            return true;
        }
    }

    /// <summary>Clears the values and formulas of a range.</summary>
    internal sealed class ClearCommand : CommandRange
    {
        public ClearCommand(IRange range) : base(range) { }

        public override string DisplayText { get { return "Clear Contents"; } }

        protected override bool Execute()
        {
            Range.ClearContents();
            return true;
        }
    }
}
