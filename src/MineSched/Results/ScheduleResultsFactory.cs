/*
 * Creates, saves and loads schedule results through an archive. Save writes a "versionHash" entry
 * from ValueWriter.VersionHash, serialises the results' storage into in-memory streams, writes
 * indexes and then copies the streams into the archive. Load reads that entry back and
 * deserialises only when it equals ValueReader.VersionHash. In that case it reads the storage from
 * the main stream, finalises the read, rebinds the static standard measures to the loaded
 * instances and wraps the storage in a reader. Because rebinding assigns static fields, each
 * successful load changes the StandardMeasure.Volume, Mass and Length values seen by all later
 * code in the process.
 */
#region Namespace Imports

using MineSched.Exceptions;
using MineSched.Results.IO;
using MineSched.Results.IO.V1;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Util.IO;

#endregion

namespace MineSched.Results
{
    public class ScheduleResultsFactory
    {
        public static IScheduleResultsReaderWriter CreateScheduleResults()
        {
            return new MineSched.Results.Tables.Implementation.ScheduleResults();
        }

        /// <summary>
        /// Points the static Volume, Mass and Length at the instances held by the loaded table, so
        /// later code that uses those statics works with this table's objects. Any other standard
        /// measure name stops the load with a MineSchedException whose context lists the name under
        /// MaterialQualities.
        /// </summary>
        static void UpdateStandardMeasuresAfterLoad(MaterialTable materialTable)
        {
            foreach (var m in materialTable.StandardMeasures)
            {
                if (m.Name == "Volume")
                {
                    StandardMeasure.Volume = m;
                }
                else if (m.Name == "Mass")
                {
                    StandardMeasure.Mass = m;
                }
                else if (m.Name == "Length")
                {
                    StandardMeasure.Length = m;
                }
                else
                {
                    var ctx = new ScheduleContext();

                    ctx
                        .MaterialQualities
                            .Add(m.Name);

                    throw new MineSchedException
                        (
                            ctx,
                            () => "Unknown standard measure: {0}", m.Name
                        );
                }
            }
        }

        public static IScheduleResultsReader Load(
              IArchiveReader archiveReader
            , IReadingProgress progress)
        {
            var archivedStreams = new ArchivedStreams(archiveReader);
            var versionHash = archiveReader.ReadText("versionHash");

            switch (versionHash)
            {
                // Only an archive whose stored hash equals this reader's hash is read; the hash
                // Save writes comes from ValueWriter.VersionHash.
                case ValueReader.VersionHash:
                    {
                        var valueReader = new ValueReader(archivedStreams, progress);
                        var storage =
                                valueReader
                                    .ReadClass_MineSched_Results_Tables_Implementation_MemoryScheduleResults
                                        (archivedStreams.MainStream);

                        valueReader.FinalizeReadData();
                        // Runs after FinalizeReadData, on the material table of the storage just
                        // read.
                        UpdateStandardMeasuresAfterLoad(storage.MaterialTable);

                        return
                            new MemoryScheduleResultsReader
                                (storage);
                    }

                default:
                    break;
            }

            // Reached for any hash not matched above; the caller gets null rather than an
            // exception.
            return null;
        }

        internal static void Save(
              MineSched.Results.Tables.Implementation.ScheduleResults results
            , IArchiveWriter archiveWriter)
        {
            archiveWriter.WriteFile("versionHash", ValueWriter.VersionHash);

            var streams = new MemoryStreams();
            var valueWriter = new ValueWriter(streams);

            valueWriter
                .WriteClass_MineSched_Results_Tables_Implementation_MemoryScheduleResults
                    (results.Storage, streams.MainStream);

            valueWriter.WriteIndexes();
            streams.WriteToArchive(archiveWriter);
        }
    }
}
