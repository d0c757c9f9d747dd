/*
 * Fills a DevelopmentDetail with its heading location, a length as an 8-byte double and a date.
 */
using System.IO;
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.Types.DevelopmentTypes;

namespace MineSched.Results.IO.V1.Types.DevelopmentTypes
{
    internal class DevelopmentDetailReader
    {
        public void Read(DevelopmentDetail item, BinaryReader dataReader, ValueReader reader)
        {
            // The heading is decoded as a DevelopmentLocation, which carries its own length,
            // separate from the one read next.
            item.Heading = reader.ReadClass_MineSched_Results_Types_LocationTypes_DevelopmentLocation(dataReader);
            item.Length = dataReader.ReadDouble();
            item.When = dataReader.ReadDateTime();
        }
    }
}
