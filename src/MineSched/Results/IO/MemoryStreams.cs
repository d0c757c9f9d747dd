/*
 * Collects serialized output in memory: one main stream plus one stream per type and per (from,
 * to) type pair, each created on first request, and a tally of items per type. Callers fetch
 * writers, write into them and bump counts, then call WriteToArchive once to emit every buffer and
 * the counts as named archive files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Util.IO;
using System.IO;

namespace MineSched.Results.IO
{
    internal class MemoryStreams : IWritingStreamFetcher
    {
        /// <summary>
        /// Keyed by archive file name: a type's full name, or "From-To" for index streams; the main
        /// stream is held apart and is not counted by TotalBytes.
        /// </summary>
        Dictionary<string, MemoryStream> streams = new Dictionary<string, MemoryStream>();
        
        Dictionary<Type, BinaryWriter> typeWriters = new Dictionary<Type, BinaryWriter>();
        
        /// <summary>
        /// Tuple compares by value, so asking again for the same type pair returns the same writer.
        /// </summary>
        Dictionary<Tuple<Type, Type>, BinaryWriter> indexWriters = new Dictionary<Tuple<Type, Type>, BinaryWriter>();

        /// <summary>
        /// Types never passed to IncrementItemCount have no entry rather than a zero.
        /// </summary>
        Dictionary<string, int> itemCounts = new Dictionary<string, int>();

        public MemoryStreams()
        {
            mainStream = new MemoryStream();
            mainWriter = new BinaryWriter(mainStream);
        }

        public object TotalBytes
        {
            get
            {
                return this.streams.Values.Sum(s => s.Length);
            }
        }
        
        public BinaryWriter MainStream
        {
            get
            {
                return mainWriter;
            }
        }

        public BinaryWriter GetIndexStream(Type fromType, Type toType)
        {
            Tuple<Type, Type> indexType = Tuple.Create(fromType, toType);

            // On first use the stream and writer are registered together, so every writer here has
            // a matching named buffer.
            if (!indexWriters.ContainsKey(indexType))
            {
                MemoryStream stream = new MemoryStream();
                
                BinaryWriter writer = new BinaryWriter(stream);

                // For types A.B and C.D the file is named "A.B-C.D".
                streams[fromType.FullName + "-" + toType.FullName] = stream;
                
                indexWriters[indexType] = writer;
            }

            return indexWriters[indexType];
        }

        public BinaryWriter GetTypeDataStream(Type type)
        {
            Type key = type;

            if (!typeWriters.ContainsKey(key))
            {
                MemoryStream stream = new MemoryStream();

                BinaryWriter writer = new BinaryWriter(stream);

                streams[type.FullName] = stream;

                typeWriters[key] = writer;
            }

            return typeWriters[key];
        }
        
        public void IncrementItemCount(Type type)
        {
            string key = type.FullName;

            if(itemCounts.ContainsKey(key))
            {
                itemCounts[key] = itemCounts[key] + 1;
            }
            else
            {
                itemCounts[key] = 1;
            }
        }
        
        private MemoryStream mainStream;
        private BinaryWriter mainWriter;


        public void WriteToArchive(MineSched.Util.IO.IArchiveWriter archiveWriter)
        {
            // The main buffer goes out as "storage" first, then the named buffers, then "counts"
            // last.
            archiveWriter.WriteFile("storage", mainStream.ToArray());

            foreach (var kvp in streams)
            {
                archiveWriter.WriteFile(kvp.Key, kvp.Value.ToArray());
            }

            // Save the counts of each type
            using (MemoryStream os = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(os))
            {
                // Layout is an int32 entry count, then per entry a length-prefixed type name and
                // an int32 count; two types counted 3 and 1 give 2, name, 3, name, 1.
                writer.Write(itemCounts.Count);

                foreach (var kvp in itemCounts)
                {
                    writer.Write(kvp.Key);
                    writer.Write(kvp.Value);
                }

                archiveWriter.WriteFile("counts", os.ToArray());
            }
        }
    }
}
