/*
 * Writes a resource table as seven consecutive lists, each an Int32 count followed by its elements
 * serialized through the ValueWriter. The lists go out in a fixed order: ancillary capacities,
 * ancillary resources, mining capacities, maximum rates, mining resources, mining working times,
 * then resource working times. Anything reading this layout has to take them in that same order.
 * Write queues tables, so a table that reaches Write while another is being written follows it in
 * the stream instead of splitting it.
 */
namespace MineSched.Results.IO.V1.Impl
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Master = MineSched.Results.Tables.Implementation.ResourceTable;

	internal class ResourceTableWriter
	{
		public BinaryWriter dataWriter;
        List<Master> itemsToWrite = new List<Master>();
		int writeNestCount = 0;

		public void Write(Master item, ValueWriter writer)
		{
			++writeNestCount;
			itemsToWrite.Add(item);
			
			// Nested calls return right after adding their item, leaving it for the outermost
			// call's loop.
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
			// Each list is length-prefixed. An empty list writes only its zero count, which is 4
			// bytes and nothing else.
			dataWriter.Write(item.ancillaryActivityResourceCapacities.Count);
			for (int i = 0; i < (item.ancillaryActivityResourceCapacities.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResourceCapacity(item.ancillaryActivityResourceCapacities[i], dataWriter);
			}
			//// Type is :MineSched.Results.Types.ResourceTypes.AncillaryActivityResource
			dataWriter.Write(item.ancillaryActivityResources.Count);
			for (int i = 0; i < (item.ancillaryActivityResources.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_ResourceTypes_AncillaryActivityResource(item.ancillaryActivityResources[i], dataWriter);
			}
			dataWriter.Write(item.miningResourceCapacities.Count);
			for (int i = 0; i < (item.miningResourceCapacities.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity(item.miningResourceCapacities[i], dataWriter);
			}
			dataWriter.Write(item.miningResourceMaximumRates.Count);
			for (int i = 0; i < (item.miningResourceMaximumRates.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate(item.miningResourceMaximumRates[i], dataWriter);
			}
			//// Type is :MineSched.Results.Types.ResourceTypes.MiningResource
			dataWriter.Write(item.miningResources.Count);
			for (int i = 0; i < (item.miningResources.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_ResourceTypes_MiningResource(item.miningResources[i], dataWriter);
			}
			dataWriter.Write(item.miningResourceWorkingTimes.Count);
			for (int i = 0; i < (item.miningResourceWorkingTimes.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime(item.miningResourceWorkingTimes[i], dataWriter);
			}
			dataWriter.Write(item.resourceWorkingTimes.Count);
			for (int i = 0; i < (item.resourceWorkingTimes.Count); ++i)
			{
				writer.WriteClass_MineSched_Results_Types_ResourceTypes_ResourceWorkingTime(item.resourceWorkingTimes[i], dataWriter);
			}
		}
	}
}
