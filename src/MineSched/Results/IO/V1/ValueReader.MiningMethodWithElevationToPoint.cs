/*
 * Rebuilds stored result objects from per-type binary streams in two passes, so that references
 * between objects can be resolved before any object content is read. An EnsureIndex pass creates
 * an empty instance for each stored item and registers it under a uint number in a per-type
 * TwoWayDictionary. An EnsureData pass then walks the same items in the same order and lets a
 * type-specific reader fill each instance from the data stream. ReadClass methods turn a uint
 * reference, read from inside another record, into the registered instance, and build the index on
 * first use. Both passes are guarded by per-type fields (a non-null index, a true data flag), so
 * repeated calls return at once. Elevation-based mining methods also gather objects of four
 * derived kinds into their own index under separate base numbers.
 */
using System.Collections.Generic;
using System.IO;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueReader
    {


        /// <summary>
        /// Builds the number-to-object index for elevation-based mining methods. Their numbers are
        /// not positional: they come from a separately stored list, and objects of four derived
        /// kinds are added to the same index under their own base numbers. Afterwards the index
        /// holds a fresh empty instance for each directly stored item, plus the derived objects
        /// that the file links to this base type.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation()
        {
            // A non-null index means the build has already run or is running. Returning here also
            // stops endless recursion if a derived index build calls back into this method.
            if (this.index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation != null)
                return;
            // The field is assigned before any stream is read, so later calls treat the index as
            // built even while the loops below are still filling it.
            index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation = new TwoWayDictionary<uint, MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation>();
            // Holds the stored numbers in item order. Position i in this list is the number of the
            // i-th record in the data stream, and EnsureData uses the same list to pair records
            // with objects.
            specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation = new List<uint>();
            // The index stream starts with an Int32 count followed by that many UInt32 numbers.
            // For example, a count of 3 followed by 7, 9 and 12 gives the list [7, 9, 12]. When
            // the fetcher returns no stream, the list stays empty.
            var indexStream = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation), typeof(uint));
            if (indexStream != null)
                using (indexStream)
                {
                    var specificItemCount = indexStream.ReadInt32();
                    for (int i = 0; i < specificItemCount; i++)
                    {
                        var num = indexStream.ReadUInt32(); specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(num);
                    }
                }
            // This pass does not read the data stream's bytes. Its presence only decides whether
            // empty instances are created, and the item count comes from the fetcher. The stream
            // is disposed at the end of the block, and EnsureData asks for its own stream.
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        // The number list must have at least itemCount entries, or the List
                        // indexer throws ArgumentOutOfRangeException. With [7, 9, 12] and an item
                        // count of 3, new instances are registered under 7, 9 and 12.
                        var num = specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation[i];
                        var obj = new MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation();
                        index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
                }
            // The four derived indexes must exist before the derived streams below are read,
            // because each derived object is looked up in its own type's index by its derived
            // number.
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod();
            EnsureIndex_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod();
            // Each derived index stream holds an Int32 count followed by pairs of UInt32 values:
            // first the object's number in this base index, then its number in the derived type's
            // index. A pair (15, 2) registers the bench-based object stored under 2 as entry 15
            // here, so the same instance answers to both numbers.
            var derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation), typeof(MineSched.Results.Types.MiningMethodTypes.BenchesMiningMethod));
            if (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod != null)
                using (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod)
                {
                    var derivedItemCount = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.ReadInt32();
                    for (int i = 0; i < derivedItemCount; i++)
                    {
                        var baseNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.ReadUInt32();
                        var derivedNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.ReadUInt32();
                        var derivedObj = this.index_MineSched_Results_Types_MiningMethodTypes_BenchesMiningMethod.Get(derivedNum);
                        // Base numbers from the derived streams share one key space with the
                        // numbers from the specific list. The file layout must keep them distinct,
                        // because the result of a duplicate key depends on TwoWayDictionary.Add.
                        index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(baseNum, derivedObj);
                    }
                }
            // Uses the same pair layout as the BenchesMiningMethod stream above, but objects are
            // looked up in the BenchPolygonsMiningMethod index.
            var derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation), typeof(MineSched.Results.Types.MiningMethodTypes.BenchPolygonsMiningMethod));
            if (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod != null)
                using (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod)
                {
                    var derivedItemCount = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.ReadInt32();
                    for (int i = 0; i < derivedItemCount; i++)
                    {
                        var baseNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.ReadUInt32();
                        var derivedNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.ReadUInt32();
                        var derivedObj = this.index_MineSched_Results_Types_MiningMethodTypes_BenchPolygonsMiningMethod.Get(derivedNum);
                        index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(baseNum, derivedObj);
                    }
                }
            // Uses the same pair layout, but derived numbers are resolved against the
            // PolygonMiningMethod index, which was built by the call above.
            var derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation), typeof(MineSched.Results.Types.MiningMethodTypes.PolygonMiningMethod));
            if (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod != null)
                using (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod)
                {
                    var derivedItemCount = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.ReadInt32();
                    for (int i = 0; i < derivedItemCount; i++)
                    {
                        var baseNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.ReadUInt32();
                        var derivedNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.ReadUInt32();
                        var derivedObj = this.index_MineSched_Results_Types_MiningMethodTypes_PolygonMiningMethod.Get(derivedNum);
                        index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(baseNum, derivedObj);
                    }
                }
            // This is the last of the four derived kinds. After this loop, every derived object
            // linked through a derived index stream is reachable by its base number.
            var derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod = streamFetcher.GetIndexStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation), typeof(MineSched.Results.Types.MiningMethodTypes.WholeMiningMethod));
            if (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod != null)
                using (derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod)
                {
                    var derivedItemCount = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.ReadInt32();
                    for (int i = 0; i < derivedItemCount; i++)
                    {
                        var baseNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.ReadUInt32();
                        var derivedNum = derivedIndexStream_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.ReadUInt32();
                        var derivedObj = this.index_MineSched_Results_Types_MiningMethodTypes_WholeMiningMethod.Get(derivedNum);
                        index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Add(baseNum, derivedObj);
                    }
                }
        }

        /// <summary>
        /// Fills the instances created by EnsureIndex with their stored fields. This method does
        /// not build the index itself, so EnsureIndex for this type must run first; otherwise the
        /// index field and the number list are still null when the loop uses them.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation()
        {
            if (this.data_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation)
                return;
            // The flag is set before any record is read. A nested call made while a record is
            // being read therefore returns at once instead of reading the stream again. A read
            // that fails partway is also not repeated by a later call.
            this.data_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation), itemCount);
                    // One type reader serves every record. Each Read call receives this
                    // ValueReader so that it can resolve references to other types through the
                    // ReadClass methods.
                    var typeReader = new MineSched.Results.IO.V1.Types.MiningMethodTypes.MiningMethodWithElevationReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        // Records are consumed strictly in stream order, and the i-th record
                        // belongs to the number at position i of the list built in EnsureIndex.
                        // Each Read must consume exactly one record, or every later record lands
                        // on the wrong object. Derived objects in the index are not visited here,
                        // because the loop walks only the stored list.
                        var num = specificTypeIndex_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation[i];
                        var obj = index_MineSched_Results_Types_MiningMethodTypes_MiningMethodWithElevation.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MiningMethodTypes.MiningMethodWithElevation));
                }
        }

        /// <summary>
        /// Resolves a reference stored inside another record. It builds the index on first use,
        /// reads a UInt32 number from the caller's reader, and returns the registered instance.
        /// That instance may still be empty if EnsureData for this type has not run, which lets
        /// records refer to objects that are filled later.
        /// </summary>
        public MineSched.Results.Types.ResourceTypes.MiningResource ReadClass_MineSched_Results_Types_ResourceTypes_MiningResource(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResource();
            // Advances the caller's reader by four bytes, so the caller's position must be on the
            // reference when this is called.
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ResourceTypes_MiningResource.Get(num);
        }
        /// <summary>
        /// Unlike the elevation-based mining methods, this type has no stored number list: items
        /// are numbered by their position in the data stream.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResource()
        {
            if (this.index_MineSched_Results_Types_ResourceTypes_MiningResource != null)
                return;
            index_MineSched_Results_Types_ResourceTypes_MiningResource = new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResource>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResource));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResource));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResource), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        // Numbers start at 1, so an item count of 3 registers instances under 1, 2
                        // and 3; this loop registers nothing under 0.
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Types.ResourceTypes.MiningResource();
                        index_MineSched_Results_Types_ResourceTypes_MiningResource.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResource));
                }
        }
        /// <summary>
        /// Second pass for mining resources. Lookups go straight to the index field, so EnsureIndex
        /// for this type must already have run.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ResourceTypes_MiningResource()
        {
            if (this.data_MineSched_Results_Types_ResourceTypes_MiningResource)
                return;
            this.data_MineSched_Results_Types_ResourceTypes_MiningResource = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResource));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResource));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResource), itemCount);
                    var typeReader = new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        // Recomputes the same position-based number used when the index was built,
                        // so the i-th record in the stream fills the instance registered under i +
                        // 1.
                        var num = (uint)(i + 1);
                        var obj = index_MineSched_Results_Types_ResourceTypes_MiningResource.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResource));
                }
        }


        /// <summary>
        /// Uses the same scheme as the mining resource reference: four bytes from the caller's
        /// reader give a position-based number, where 1 is the first stored capacity.
        /// </summary>
        public MineSched.Results.Types.ResourceTypes.MiningResourceCapacity ReadClass_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity();
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Get(num);
        }
        /// <summary>
        /// Creates one empty capacity instance per stored item. The data stream is only checked for
        /// presence here; its bytes are read in EnsureData.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity()
        {
            if (this.index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity != null)
                return;
            index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity = new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceCapacity>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
            // When the fetcher has no stream for this type, the index stays empty but non-null, so
            // later calls do not try again.
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Types.ResourceTypes.MiningResourceCapacity();
                        index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
                }
        }
        /// <summary>
        /// Fills the capacity instances in stream order through a single type reader. The data flag
        /// prevents a second pass.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity()
        {
            if (this.data_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity)
                return;
            this.data_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
                    // Progress is reported per type around each pass, so if both passes run,
                    // readingProgress receives StartReading and DoneReading once for the index
                    // pass and once here.
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity), itemCount);
                    var typeReader = new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceCapacityReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = index_MineSched_Results_Types_ResourceTypes_MiningResourceCapacity.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceCapacity));
                }
        }


        /// <summary>
        /// Returns the maximum-rate instance whose position-based number is read from the caller's
        /// reader. For example, a stored value of 4 yields the fourth item in this type's data
        /// stream.
        /// </summary>
        public MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate ReadClass_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate();
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Get(num);
        }
        /// <summary>
        /// Builds empty maximum-rate instances numbered 1 to itemCount. Because the index exists
        /// before any data is read, other records can resolve references to these objects during
        /// their own data pass.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate()
        {
            if (this.index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate != null)
                return;
            index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate = new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate();
                        index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
                }
        }
        /// <summary>
        /// Reads each maximum-rate record into the instance numbered by its position. A record that
        /// one Read call leaves partly unread would shift every later record onto the next
        /// instance.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate()
        {
            if (this.data_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate)
                return;
            this.data_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate), itemCount);
                    var typeReader = new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceMaximumRateReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = index_MineSched_Results_Types_ResourceTypes_MiningResourceMaximumRate.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceMaximumRate));
                }
        }


        /// <summary>
        /// Resolves a working-time reference. It builds the index first, so it works even when no
        /// earlier code has touched this type.
        /// </summary>
        public MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime ReadClass_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime();
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Get(num);
        }
        /// <summary>
        /// Creates empty working-time instances under numbers 1 to itemCount. With an item count of
        /// 0, the index stays empty.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime()
        {
            if (this.index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime != null)
                return;
            index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime = new TwoWayDictionary<uint, MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime();
                        index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
                }
        }
        /// <summary>
        /// Fills working-time instances with one shared type reader. The data stream is fetched
        /// again here because the index pass disposed its own copy.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime()
        {
            if (this.data_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime)
                return;
            this.data_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime), itemCount);
                    var typeReader = new MineSched.Results.IO.V1.Types.ResourceTypes.MiningResourceWorkingTimeReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = index_MineSched_Results_Types_ResourceTypes_MiningResourceWorkingTime.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.ResourceTypes.MiningResourceWorkingTime));
                }
        }


        /// <summary>
        /// Returns the numeric user parameter registered under the UInt32 read from the caller's
        /// stream. The object's fields are only set once EnsureData for this type has run.
        /// </summary>
        public MineSched.Results.Types.MaterialTypes.NumericUserParameter ReadClass_MineSched_Results_Types_MaterialTypes_NumericUserParameter(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_MaterialTypes_NumericUserParameter();
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(num);
        }
        /// <summary>
        /// Registers an empty numeric user parameter for each stored item under its position plus
        /// one, for example positions 0 and 1 become 1 and 2.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_MaterialTypes_NumericUserParameter()
        {
            if (this.index_MineSched_Results_Types_MaterialTypes_NumericUserParameter != null)
                return;
            index_MineSched_Results_Types_MaterialTypes_NumericUserParameter = new TwoWayDictionary<uint, MineSched.Results.Types.MaterialTypes.NumericUserParameter>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Types.MaterialTypes.NumericUserParameter();
                        index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter));
                }
        }
        /// <summary>
        /// Fills numeric user parameters in stream order. The flag set first makes nested or
        /// repeated calls return without touching the stream.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_MaterialTypes_NumericUserParameter()
        {
            if (this.data_MineSched_Results_Types_MaterialTypes_NumericUserParameter)
                return;
            this.data_MineSched_Results_Types_MaterialTypes_NumericUserParameter = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter), itemCount);
                    var typeReader = new MineSched.Results.IO.V1.Types.MaterialTypes.NumericUserParameterReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = index_MineSched_Results_Types_MaterialTypes_NumericUserParameter.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.MaterialTypes.NumericUserParameter));
                }
        }


        /// <summary>
        /// Resolves a Period reference by its position-based number, building the Period index on
        /// first use.
        /// </summary>
        public MineSched.Results.Types.Period ReadClass_MineSched_Results_Types_Period(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_Period();
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_Period.Get(num);
        }
        /// <summary>
        /// Creates an empty Period for each stored item. Numbering by position means the order of
        /// Period records in the data stream fixes each Period's reference number.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_Period()
        {
            if (this.index_MineSched_Results_Types_Period != null)
                return;
            index_MineSched_Results_Types_Period = new TwoWayDictionary<uint, MineSched.Results.Types.Period>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.Period));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.Period));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.Period), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Types.Period();
                        index_MineSched_Results_Types_Period.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.Period));
                }
        }
        /// <summary>
        /// Fills Periods through one type reader. This method depends on the Period index being
        /// present, because it only looks objects up.
        /// </summary>
        public void EnsureData_MineSched_Results_Types_Period()
        {
            if (this.data_MineSched_Results_Types_Period)
                return;
            this.data_MineSched_Results_Types_Period = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.Period));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.Period));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.Period), itemCount);
                    var typeReader = new MineSched.Results.IO.V1.Types.PeriodReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = index_MineSched_Results_Types_Period.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.Period));
                }
        }


        /// <summary>
        /// Resolves a PeriodTable reference. As with the other types, the returned table may still
        /// be empty if its data pass has not run.
        /// </summary>
        public MineSched.Results.Tables.Implementation.PeriodTable ReadClass_MineSched_Results_Tables_Implementation_PeriodTable(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Tables_Implementation_PeriodTable();
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Tables_Implementation_PeriodTable.Get(num);
        }
        /// <summary>
        /// Creates one empty PeriodTable per stored item, numbered from 1 in stream order.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Tables_Implementation_PeriodTable()
        {
            if (this.index_MineSched_Results_Tables_Implementation_PeriodTable != null)
                return;
            index_MineSched_Results_Tables_Implementation_PeriodTable = new TwoWayDictionary<uint, MineSched.Results.Tables.Implementation.PeriodTable>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Tables.Implementation.PeriodTable));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Tables.Implementation.PeriodTable));
                    readingProgress.StartReading(typeof(MineSched.Results.Tables.Implementation.PeriodTable), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Tables.Implementation.PeriodTable();
                        index_MineSched_Results_Tables_Implementation_PeriodTable.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Tables.Implementation.PeriodTable));
                }
        }
        /// <summary>
        /// Fills each PeriodTable from the stream in order. The tables are read by a reader from a
        /// different namespace than the other types, but they are matched to instances by the same
        /// position-based numbers.
        /// </summary>
        public void EnsureData_MineSched_Results_Tables_Implementation_PeriodTable()
        {
            if (this.data_MineSched_Results_Tables_Implementation_PeriodTable)
                return;
            this.data_MineSched_Results_Tables_Implementation_PeriodTable = true;
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Tables.Implementation.PeriodTable));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Tables.Implementation.PeriodTable));
                    readingProgress.StartReading(typeof(MineSched.Results.Tables.Implementation.PeriodTable), itemCount);
                    var typeReader = new MineSched.Results.IO.V1.Impl.PeriodTableReader();
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = index_MineSched_Results_Tables_Implementation_PeriodTable.Get(num);
                        typeReader.Read(obj, dataStream, this);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Tables.Implementation.PeriodTable));
                }
        }


        /// <summary>
        /// Resolves a Point reference: it builds the Point index if needed, reads four bytes from
        /// the caller's reader as the number, and returns the matching instance.
        /// </summary>
        public MineSched.Results.Types.SpatialTypes.Point ReadClass_MineSched_Results_Types_SpatialTypes_Point(BinaryReader dataReader)
        {
            EnsureIndex_MineSched_Results_Types_SpatialTypes_Point();
            var num = dataReader.ReadUInt32();
            return index_MineSched_Results_Types_SpatialTypes_Point.Get(num);
        }
        /// <summary>
        /// Creates empty Point instances numbered 1 to itemCount. Their coordinates and other
        /// fields are only set by a later data pass for this type.
        /// </summary>
        public void EnsureIndex_MineSched_Results_Types_SpatialTypes_Point()
        {
            if (this.index_MineSched_Results_Types_SpatialTypes_Point != null)
                return;
            index_MineSched_Results_Types_SpatialTypes_Point = new TwoWayDictionary<uint, MineSched.Results.Types.SpatialTypes.Point>();
            var dataStream = streamFetcher.GetTypeDataStream(typeof(MineSched.Results.Types.SpatialTypes.Point));
            if (dataStream != null)
                using (dataStream)
                {
                    var itemCount = streamFetcher.GetTypeDataStreamItemCount(typeof(MineSched.Results.Types.SpatialTypes.Point));
                    readingProgress.StartReading(typeof(MineSched.Results.Types.SpatialTypes.Point), itemCount);
                    for (int i = 0; i < itemCount; i++)
                    {
                        var num = (uint)(i + 1);
                        var obj = new MineSched.Results.Types.SpatialTypes.Point();
                        index_MineSched_Results_Types_SpatialTypes_Point.Add(num, obj);
                    }
                    readingProgress.DoneReading(typeof(MineSched.Results.Types.SpatialTypes.Point));
                }
        }
    }
}
