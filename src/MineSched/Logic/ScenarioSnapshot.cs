/*
 * Turns a scenario into an in-memory set of named byte arrays by writing it through ScenarioWriter
 * into a memory archive, and rebuilds a Scenario from those bytes only on first request. Unless
 * SuppressAutoSync is set, WorkbookSync.TransferAll runs before writing. Snapshots compare equal
 * when file names and byte contents match in key order.
 */
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Model;
using MineSched.Model.IO.XML;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Logic
{
    public class ScenarioSnapshot : IEquatable<ScenarioSnapshot>
    {
        private Scenario scenario;
        private Dictionary<string, byte[]> files;

        /// <summary>
        /// Passing 0 sets no WriteOptions flags, so the workbook sync in the other constructor
        /// runs.
        /// </summary>
        public ScenarioSnapshot(Scenario scenario) : this(scenario, 0)
        {
        }

        public ScenarioSnapshot(Scenario scenario, WriteOptions options, IProgressFeedback progress = null)
        {
            if ((options & WriteOptions.SuppressAutoSync) == 0)
            {
                WorkbookSync.TransferAll(scenario, WorkbookSync.Source.None);
            }

            using (var writer = new MemoryArchiveWriter())
            {
                var w = new ScenarioWriter(scenario, writer, options, scenario.WorkingDirectory, scenario.WorkingDirectory, progress, null);
                w.Write();
                // The files are copied into a new dictionary inside the using block, before the
                // writer is disposed.
                files = new Dictionary<string, byte[]>(writer.Files);
            }
        }

        public Scenario Scenario
        {
            get
            {
                // Snapshots built by the constructors leave this field null, so the first read
                // parses Files and caches the result.
                if (scenario == null)
                {
                    using (var reader = new MemoryArchiveReader("snapshot", Files))
                    {
                        var r = new ScenarioReader(reader, null);
                        scenario = r.Read();
                    }
                }
                return scenario;
            }
        }

        public Dictionary<string, byte[]> Files
        {
            get
            {
                return files;
            }
        }

        public bool Equals(ScenarioSnapshot other)
        {
            // Sorting by key makes the comparison independent of dictionary enumeration order.
            var names = Files.OrderBy(i => i.Key).Select(i => i.Key).ToArray();
            var othernames = other.Files.OrderBy(i => i.Key).Select(i => i.Key).ToArray();

            var contents = Files.OrderBy(i => i.Key).Select(i => i.Value).ToArray();
            var othercontents = other.Files.OrderBy(i => i.Key).Select(i => i.Value).ToArray();

            // Byte arrays use reference equality by default, so ByteArrayComparer is needed to
            // compare their contents.
            return
                names.SequenceEqual(othernames) &&
                contents.SequenceEqual(othercontents, new ByteArrayComparer());
        }
    }
}
