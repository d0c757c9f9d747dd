/*
 * Writes a polyhedron as a flagged, length-prefixed array of facet polygons, each handed to the
 * ValueWriter.
 */
namespace MineSched.Results.IO.V1.Types.SpatialTypes
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Types.SpatialTypes.Polyhedron;

	internal class PolyhedronWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			// A depth above 1 means an outer call is draining, so this call only enqueues.
			++writeNestCount;
			itemsToWrite.Add(item);
			
			if (writeNestCount == 1)
			{
				while (itemsToWrite.Count > 0)
				{
					var itemToWrite = itemsToWrite[0];
					itemsToWrite.RemoveAt(0);
					DoWrite(itemToWrite, writer);
				}	
			}

			--writeNestCount;
		}

		public void DoWrite (Master item, ValueWriter writer)
		{
			if(item.facets == null)
			{
				dataWriter.Write(false);
			}
			else
			{
				// For example, three facets write true, the Int32 3, then three polygons. A null
				// facets array writes only false.
				dataWriter.Write(true);
				dataWriter.Write(item.facets.Length);
				for (int i = 0; i < (item.facets.Length); ++i)
				{
					writer.WriteClass_MineSched_Results_Types_SpatialTypes_Polygon(item.facets[i], dataWriter);
				}
			}
		}
	}
}
