// Stand-in for SpreadsheetGear (not served here): defined names of a workbook. Names added through a
// worksheet's collection belong to that sheet and go with it; any formula of the workbook can use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SpreadsheetGear
{
    internal sealed class DefinedName : IName
    {
        private string refersTo = "";

        public DefinedName(Workbook book, Worksheet scope, string name)
        {
            Book = book;
            Scope = scope;
            NameText = name;
        }

        internal Workbook Book { get; private set; }
        /// <summary>The sheet the name belongs to; null for a name of the whole workbook.</summary>
        internal Worksheet Scope { get; private set; }
        internal string NameText { get; private set; }

        public string Name { get { return NameText; } }

        /// <summary>
        /// The formula the name stands for, such as "=lists!$A$3:$A$9". A reference given without a sheet is taken
        /// on the name's own sheet and stored with it.
        /// </summary>
        public string RefersTo
        {
            get { return refersTo; }
            set
            {
                string text = value ?? "";
                var context = Scope ?? Book.ActiveSheet;
                if (text.StartsWith("=") && context != null)
                {
                    var range = Range.Resolve(context, text.Substring(1));
                    if (range != null && text.IndexOf('!') < 0)
                        text = "=" + SpreadsheetGear.Range.QualifiedPrefix(range.Sheet, false) + "!" + range.GetAddress(true, true, ReferenceStyle.A1, false, null);
                }
                refersTo = text;
            }
        }

        internal Range RefersToRangeInternal
        {
            get
            {
                var context = Scope ?? Book.ActiveSheet;
                if (context == null || !refersTo.StartsWith("=")) return null;
                string text = refersTo.Substring(1);
                // A name pointing at itself would never end.
                if (string.Equals(text.Trim(), NameText, StringComparison.OrdinalIgnoreCase)) return null;
                return Range.Resolve(context, text);
            }
        }

        public IRange RefersToRange { get { return RefersToRangeInternal; } }
    }

    internal sealed class Names : INames
    {
        private readonly Workbook book;
        private readonly Worksheet scope;

        public Names(Workbook book, Worksheet scope)
        {
            this.book = book;
            this.scope = scope;
        }

        private IEnumerable<DefinedName> Own { get { return book.NameList.Where(n => n.Scope == scope); } }

        public IName this[string name]
        {
            get { return Own.FirstOrDefault(n => string.Equals(n.NameText, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IName Add(string name, string refersTo)
        {
            if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_') || A1.ParseArea(name) != null)
                throw new ArgumentException("Invalid name: " + name);
            var existing = (DefinedName)this[name];
            if (existing == null)
            {
                existing = new DefinedName(book, scope, name);
                book.NameList.Add(existing);
            }
            existing.RefersTo = refersTo;
            return existing;
        }

        /// <summary>The name a formula on <paramref name="sheet"/> means: the sheet's own, the workbook's, then any sheet's.</summary>
        internal static DefinedName Find(Workbook book, Worksheet sheet, string name)
        {
            Func<DefinedName, bool> same = n => string.Equals(n.NameText, name, StringComparison.OrdinalIgnoreCase);
            return book.NameList.FirstOrDefault(n => n.Scope == sheet && same(n))
                ?? book.NameList.FirstOrDefault(n => n.Scope == null && same(n))
                ?? book.NameList.FirstOrDefault(same);
        }

    }
}
