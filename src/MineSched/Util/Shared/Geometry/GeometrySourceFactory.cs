/*
 * Turns IGeometrySource objects to and from strings. Deserialising tries each IGeometrySource
 * class in this assembly in turn, and the first one that recognises the text wins. Serialising is
 * the source's own ToString, with null giving an empty string. The absolute-path variants work
 * against an empty working directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MineSched.Util.Shared.Geometry
{
    public static class GeometrySourceFactory
    {
        /// <summary>
        /// Filled on the first read of Types and reused after that, so the assembly is scanned only
        /// once.
        /// </summary>
        private static Type[] _types;
        private static Type[] Types {
            get
            {
                List<Type> types = new List<Type>();
                if (_types == null)
                {
                    Type targetType = typeof (IGeometrySource);
                    foreach (Type t in typeof (GeometrySourceFactory).Assembly.GetTypes())
                    {
                        // Keeps every class, abstract ones included, that implements
                        // IGeometrySource, including classes that implement it through a base
                        // type.
                        if(t.IsClass && targetType.IsAssignableFrom(t))
                        {
                            types.Add(t);
                        }
                    }
                    _types = types.ToArray();
                }
                return _types;
            }
        }

        /// <summary>
        /// Each discovered type must expose a public static FromString(string, string). A null
        /// result means "not my format", so the loop moves to the next type. The order of the types
        /// is the order GetTypes returns, and if no type accepts the text the method returns null.
        /// </summary>
        public static IGeometrySource FromSerialized(string workingDirectory, string serializedGeometrySource)
        {
            foreach (Type type in Types)
            {
                var obj = (IGeometrySource) type.GetMethod("FromString", BindingFlags.Static | BindingFlags.Public).Invoke(null, new object[] {workingDirectory,  serializedGeometrySource});
                if (obj != null) return obj;
            }
            return null;
        }

        public static string ToSerialized(IGeometrySource geometrySource)
        {
            if (geometrySource == null) return string.Empty;
            return geometrySource.ToString();
        }

        public static IGeometrySource FromAbsolutePathSerialized(string serializedGeometrySource)
        {
            return GeometrySourceFactory.FromSerialized(string.Empty, serializedGeometrySource);
        }

        public static string ToAbsolutePathSerialized(IGeometrySource geometrySource)
        {
            // The source is first rebased with FromWorkingDirectory(string.Empty) and only then
            // serialised.
            IGeometrySource absoluteSource = geometrySource == null ? null : geometrySource.FromWorkingDirectory(string.Empty);
            return ToSerialized(absoluteSource);
        }
    }
}
