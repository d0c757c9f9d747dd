/*
 * Fills a DevelopmentLocation with its spatial description, an 8-byte length and its name.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
    internal class DevelopmentLocationReader
    {
        public void Read(DevelopmentLocation item, BinaryReader dataReader, ValueReader reader)
        {
            // The description is decoded first through ValueReader and must be consumed completely
            // before the length can be read.
            item.Description = reader.ReadClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(dataReader);
            item.Length = dataReader.ReadDouble();
            item.Name = dataReader.ReadStringWithNullFlag();
        }
    }
}
