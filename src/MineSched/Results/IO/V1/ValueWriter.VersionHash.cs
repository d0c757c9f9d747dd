/*
 * Adds to the partial ValueWriter class a public static string holding a fixed 32-character
 * hexadecimal version hash.
 */
using System.IO.Compression;
using MineSched.Maths;
using MineSched.Results.IO.V1.Impl;
using MineSched.Reflection;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueWriter
    {
        public static string VersionHash = "71D4AC0C4BF6FF0771C6BB6FB9ACF91D";
    }
}
