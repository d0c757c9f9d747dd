/*
 * Extension methods that fix the binary layout of DateTime values and nullable strings on
 * BinaryReader and BinaryWriter, plus a cast that returns null instead of throwing. Each Write
 * method has a Read partner that consumes the same fields in the same order, so the two of a pair
 * must always change together.
 */
using System;
using System.IO;

namespace MineSched.Results.IO
{
    public static class IOExtensions
    {
        /// <summary>
        /// Reads the 9-byte layout WriteDateTime produces (2 + 5 + 2 bytes); out-of-range parts
        /// make the DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime ReadDateTime(this BinaryReader reader)
        {
            short year = reader.ReadInt16();
            
            byte month = reader.ReadByte();
            
            byte day = reader.ReadByte();
            
            byte hour = reader.ReadByte();
            
            byte minute = reader.ReadByte();
            
            byte second = reader.ReadByte();
            
            short millisecond = reader.ReadInt16();

            return new DateTime(year, month, day, hour, minute, second, millisecond);
        }
        
        public static string ReadStringWithNullFlag(this BinaryReader reader)
        {
            // The leading flag byte tells null apart from an empty string, which is written as
            // true followed by a zero length prefix.
            bool valueExists = reader.ReadBoolean();

            if (valueExists)
            {
                return reader.ReadString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only calendar parts down to milliseconds are kept; Kind and sub-millisecond ticks are
        /// lost on the round trip.
        /// </summary>
        public static void WriteDateTime(this BinaryWriter writer, DateTime dateTime)
        {
            writer.Write((short)dateTime.Year);
            writer.Write((byte)dateTime.Month);
            writer.Write((byte)dateTime.Day);
            writer.Write((byte)dateTime.Hour);
            writer.Write((byte)dateTime.Minute);
            writer.Write((byte)dateTime.Second);
            writer.Write((short)dateTime.Millisecond);
        }
        
        /// <summary>
        /// Null costs one byte; other strings cost one byte plus the length-prefixed string.
        /// </summary>
        public static void WriteStringWithNullFlag(this BinaryWriter writer, string value)
        {
            if (value != null)
            {
                writer.Write(true);
                writer.Write(value);
            }
            else
            {
                writer.Write(false);
            }
        }

        /// <summary>
        /// Yields null both when item is null and when it is not a TTo.
        /// </summary>
        public static TTo SafeCastTo<TFrom, TTo>(this TFrom item)
            where TFrom : class
            where TTo : class
        {
            return item as TTo;
        }
    }
}
