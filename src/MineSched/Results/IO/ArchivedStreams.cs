/*
 * Opens archive entries as binary readers: a main entry, one entry per type named by its full
 * name, and one per type pair. Each reader wraps an in-memory copy of the entry, and a missing or
 * empty entry gives null.
 */
using System;
using System.Collections.Generic;
using System.IO;

using MineSched.Util.IO;

namespace MineSched.Results.IO
{
	public class ArchivedStreams : IReadingStreamFetcher
	{
		private readonly IArchiveReader archiveReader;
		/// <summary>
		/// Item counts keyed by type full name, stay null until the first count request, then are
		/// filled once.
		/// </summary>
		private Dictionary<string, int> typeCounts;

		public ArchivedStreams(IArchiveReader archiveReader)
		{
			this.archiveReader = archiveReader;
		}

		public BinaryReader MainStream
		{
			get
			{
				return GetReader("storage");
			}
		}

		public BinaryReader GetIndexStream(Type fromType, Type toType)
		{
			// The pair order matters: types A.X and A.Y map to the entry "A.X-A.Y", not "A.Y-A.X".
			var name = fromType.FullName + "-" + toType.FullName;
			return GetReader(name);
		}

		private BinaryReader GetReader(string name)
		{
			if (!archiveReader.FileExists(name))
			{
				return null;
			}
			var bytes = archiveReader.ReadBytes(name);
			if (null == bytes || bytes.Length == 0)
			{
				return null;
			}
			var memoryStream = new MemoryStream(bytes);
			return new BinaryReader(memoryStream);
		}

		public BinaryReader GetTypeDataStream(Type type)
		{
			var name = type.FullName;
			return GetReader(name);
		}

		public int GetTypeDataStreamItemCount(Type type)
		{
			if (null == typeCounts)
			{
				typeCounts = new Dictionary<string, int>();
				// The entry holds an Int32 pair count, then that many name and count pairs; a
				// repeated name keeps its last count, and an absent entry leaves the cache empty.
				using (var reader = this.GetReader("counts"))
				{
					if (reader != null)
					{
						var count = reader.ReadInt32();
						for (var i = 0; i < count; i++)
						{
							var tName = reader.ReadString();
							var tCount = reader.ReadInt32();
							typeCounts[tName] = tCount;
						}
					}
				}
			}
			// Types with no full name, or no recorded count, report zero items.
			if (!string.IsNullOrEmpty(type.FullName) && typeCounts.ContainsKey(type.FullName))
			{
				return typeCounts[type.FullName];
			}
			return 0;
		}
	}
}
