/*
 * Supplies binary writers for per-type data and from-to type index streams, and counts items per
 * type.
 */
using System.IO;
using System;

namespace MineSched.Results.IO
{
    public interface IWritingStreamFetcher
    {
        BinaryWriter GetIndexStream(Type fromType, Type toType);

        BinaryWriter GetTypeDataStream(Type type);

        void IncrementItemCount(Type type);
    }
}
