/*
 * Fills an ActivityType with a one-byte Boolean mining flag, followed by its name read by
 * ReadStringWithNullFlag.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.ActivityTypes;

namespace MineSched.Results.IO.V1.Types.ActivityTypes
{
    internal class ActivityTypeReader
    {
        public void Read(ActivityType item, BinaryReader dataReader, ValueReader reader)
        {
            item.IsMining = dataReader.ReadBoolean();
            item.Name = dataReader.ReadStringWithNullFlag();
        }
    }
}
