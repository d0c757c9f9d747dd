/*
 * Writes each IReadOnlyProcessFactors into the shared dataWriter stream as one zero byte. Write
 * queues each item, and only the outermost call passes queued items to DoWrite one at a time, so
 * items requested during a write come after the current one. dataWriter has to be set before the
 * first Write.
 */
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.ActivityTypes.MiningActivityTypes;
using MineSched.Results.Tables.Implementation;
using MineSched.Results.Types.MiningMethodTypes;
using MineSched.Results.Types.LocationTypes.BlockTypes;
using System.Collections.Generic;
using MineSched.Results.IO.V1.Materials;
using MineSched.Results.Types.GeologicalModelTypes;

using System.IO;
using MineSched.Results.IO.V1.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.IO.V1.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Materials
{
    /// <summary>
    /// Writes an IReadOnlyProcessFactors as a single zero byte.
    /// </summary>
    class IReadOnlyProcessFactorsWriter
    {
        /// <summary>
        /// Set by the caller; DoWrite writes its byte through this writer.
        /// </summary>
        public BinaryWriter dataWriter;

        /// <summary>
        /// Pending items; index 0 is always written next, so the list works as a first-in,
        /// first-out queue.
        /// </summary>
        List<IReadOnlyProcessFactors> itemsToWrite = new List<IReadOnlyProcessFactors>();

        /// <summary>
        /// Number of Write calls currently active on this instance.
        /// </summary>
        int writeNestCount;

        public void Write(IReadOnlyProcessFactors item, ValueWriter writer)
        {
            // Nested calls enqueue only and do not write directly.
            this.writeNestCount++;
            this.itemsToWrite.Add(item);
            if (this.writeNestCount == 1)
            {
                // The outermost call drains the queue in order.
                while (this.itemsToWrite.Count > 0)
                {
                    IReadOnlyProcessFactors itemToWrite = this.itemsToWrite[0];
                    // The item is removed before DoWrite runs, so the loop moves on to items
                    // queued during that call.
                    this.itemsToWrite.RemoveAt(0);
                    DoWrite(itemToWrite, writer);
                }
            }
            this.writeNestCount--;
        }

        /// <summary>
        /// Three queued items therefore add three bytes to the stream.
        /// </summary>
        public void DoWrite(IReadOnlyProcessFactors item,  ValueWriter writer)
        {
            // One byte is written per item, whatever its contents.
            dataWriter.Write((byte)0);
        }
    }
}
