/*
 * Reads a ResourceWorkingTime; the stream holds the end time first, then the resource, then the
 * start time.
 */
using System.IO;
using MineSched.Results.Types.ResourceTypes;

namespace MineSched.Results.IO.V1.Types.ResourceTypes
{
  internal class ResourceWorkingTimeReader 
  {
    public void Read(ResourceWorkingTime item, BinaryReader dataReader, ValueReader reader)
    {
      item.End = dataReader.ReadDateTime();
      item.Resource = reader.ReadClass_MineSched_Results_Types_ResourceTypes_Resource(dataReader);
      item.Start = dataReader.ReadDateTime();
    }
  }
}
