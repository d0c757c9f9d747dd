/*
 * Reads and writes a UTF-8 translation master file made of blocks, each ended by a line holding
 * only ";". A block whose first line starts with "Version:" is the header and must be version 2.
 * Any other first line is a key, followed by "language text" lines. Read builds an instance and
 * passes each parsed line to Add, which keeps every item in file order and indexes it both by key
 * and by key plus language. Save writes the same block format back, grouping items by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace MineSched.Util.Dratato
{
    public class TranslationMasterUni : IDisposable
    {
        List<TranslationItem> items = new List<TranslationItem>();
        Dictionary<string, TranslationItem> itemLookup = new Dictionary<string, TranslationItem>();

        private TranslationMasterUni() { }

        public static TranslationMasterUni Read(string filename)
        {
            TranslationMasterUni master = new TranslationMasterUni();
            master.ReadFrom(filename);
            return master;
        }

        private void ReadFrom(string filename)
        {
            using (StreamReader stream = new StreamReader(filename, Encoding.UTF8))
                while (!stream.EndOfStream)
                    ReadBlock(stream);
        }
    
        private void ReadBlock(StreamReader t)
        {
            string firstLine = t.ReadLine();
            // The first line of each block decides its kind. The header's other lines, such as the
            // Languages list that Save writes, are skipped rather than parsed.
            if (firstLine.StartsWith("Version:"))
            {
                ReadVersionBlock(firstLine, t);
                return;
            }
            this.ReadLanguageBlock(firstLine, t);
        }

        private static void ReadVersionBlock(string versionLine, StreamReader stream)
        {
            // Any version line other than exactly "Version:2" aborts the read.
            if (versionLine != "Version:2")
                throw new InvalidOperationException("Invalid version");
            // Skip lines until semicolon
            while (!stream.EndOfStream)
            {
                string line = stream.ReadLine();
                if (line.Trim() == ";")
                    break;
            }
        }

        private void ReadLanguageBlock(string key, StreamReader stream)
        {
            while (!stream.EndOfStream)
            {
                string text;
                if ((text = stream.ReadLine()) == null || text.Trim() == ";")
                    break;
                // Lines starting with "//", such as the category line that Save writes, are
                // ignored.
                if (text.StartsWith("//"))
                    continue;
                // Splitting at the first space keeps any spaces inside the translation, so "french
                // Bonjour le monde" gives language "french" and text "Bonjour le monde".
                var tokens = text.Split(new char[] { ' ' }, 2);
                string language = tokens[0];
                var translation = tokens[1];
                this.Add(key, language, translation);
            }
        }

        public IEnumerable<TranslationItem> Items
        {
            get { return items; }
        }

        public void Dispose()
        {
        }

        public void Save(string filename)
        {
            using (StreamWriter stream = new StreamWriter(filename, false, Encoding.UTF8))
            {
                stream.WriteLine("Version:2");
                stream.WriteLine("Languages:english french german russian polish spanish chinese portugese");
                stream.WriteLine("//extension:MSI");
                stream.WriteLine("//dbtype:master");
                stream.WriteLine(";");


                // Grouping by key puts all languages of a key in one block, in the order they were
                // added, and the blocks are written sorted by key.
                IEnumerable<IGrouping<string, TranslationItem>> group = from i in this.items group i by i.Key;
                foreach (var block in group.OrderBy(i => i.Key))
                {
                    stream.WriteLine(block.Key);
                    stream.WriteLine("//category:external");
                    foreach (var item in block)
                    {
                        stream.Write(item.Language);
                        stream.Write(" ");
                        stream.WriteLine(item.Text);
                    }
                    stream.WriteLine(";");
                }
            }
        }

        public void Add(string key, string language, string text)
        {
            TranslationItem t = new TranslationItem(key, language, text);
            this.items.Add(t);
            // Repeated Add calls for the same key, or the same key and language, keep every item
            // in the list, while the lookup points to the last one added.
            this.itemLookup[MakeKey(key)] = t;
            this.itemLookup[MakeKey(key, language)] = t;
            return;
        }

        private string MakeKey(string key)
        {
            return key;
        }

        private string MakeKey(string key, string language)
        {
            // The wrapped composite form lets both kinds of key share one dictionary, so
            // Contains(key) and Contains(key, language) each check their own entry.
            return "__" + key + "/" + language + "__";
        }

        public bool Contains(string key)
        {
            return this.itemLookup.ContainsKey(MakeKey(key));
        }

        public bool Contains(string key, string language)
        {
            return this.itemLookup.ContainsKey(MakeKey(key, language));
        }
    }

    public class TranslationItem
    {
        public readonly string Key;
        public readonly string Language;
        public readonly string Text;

        public TranslationItem(string key, string language, string text)
        {
            this.Text = text;
            this.Language = language;
            this.Key = key;
        }

        public override string ToString()
        {
            return Key;
        }

    }

}
