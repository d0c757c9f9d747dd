/*
 * Fills a FillLocation with a spatial description decoded by ValueReader, followed by its name.
 * The layout matches DevelopmentLocation without the length.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.IO.V1.Types.LocationTypes
{
    internal class FillLocationReader
    {
        public void Read(FillLocation item, BinaryReader dataReader, ValueReader reader)
        {
            item.Description = reader.ReadClass_MineSched_Results_Types_LocationTypes_SpatialLocationDescription(dataReader);
            item.Name = dataReader.ReadStringWithNullFlag();
        }
    }
}
