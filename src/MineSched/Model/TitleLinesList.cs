/*
 * Keeps an ordered list of title lines that reads leniently and grows on write. Reading past the
 * end yields an empty string. Writing past the end pads with empty lines and flattens line breaks
 * into spaces.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace MineSched.Model {
    /// <summary>A list of single-line title texts</summary>
    public class TitleLinesList {

        List<string> lines = new List<string>();

        public TitleLinesList() { }

        public TitleLinesList(params string[] args) {
            Set(args);
        }

        public string this[int index] {
            get {
                if(index >= 0 && index < lines.Count) {
                    return lines[index];
                }
                return string.Empty;
            }
            set {
                if(index >= 0){
                    // Example: writing index 2 into an empty list first adds three empty entries,
                    // then replaces the last.
                    Ensure(index + 1);
                }
                 // A negative index skips padding and reaches the list indexer, which throws
                 // ArgumentOutOfRangeException.
                 lines[index] = MakeSingleLine(value);
            }
        }

        public int Count {
            get { return lines.Count; }
        }
        
        public void Set(params string[] lines) {
            this.lines.Clear();
            this.lines.AddRange(lines);
        }

        public void Clear() {
            lines.Clear();
        }

        public void Add(string line) {
            lines.Add(line);
        }

        public string[] ToArray() {
            return lines.ToArray();
        }

        internal void Ensure(int count) {
            while(lines.Count < count) {
                lines.Add(string.Empty);
            }
        }

        internal TitleLinesList Clone() {
            // Copies the list, so adding or replacing lines in the clone leaves the original
            // unchanged.
            return new TitleLinesList { lines = new List<string>(lines) };
        }

        private string MakeSingleLine(string value){
            // Environment.NewLine is replaced before a lone "\n", so on Windows "a\r\nb" becomes
            // "a b" without a stray carriage return.
            value = value.Replace(Environment.NewLine, " ");
            value = value.Replace("\n", " ");
            return value;
        }
    }
}
