/*
 * Supplies binary readers for each type's data and each type pair's index, plus item counts.
 */
using System.IO;
using System;

namespace MineSched.Results.IO
{
    public interface IReadingStreamFetcher
    {
        BinaryReader GetIndexStream(Type thisType, Type otherType);

        BinaryReader GetTypeDataStream(Type type);

        int GetTypeDataStreamItemCount(Type type);
    }
}
