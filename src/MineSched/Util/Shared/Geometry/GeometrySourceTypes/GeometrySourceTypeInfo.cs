/*
 * Describes a geometry source type: its product, its supported data types, its plugin URI prefix
 * and a description held as an expression. The base class tests data types as flags and prefixes
 * URIs. The file subclass first forces its extension onto a path, while the non-file subclass adds
 * nothing. Instances are looked up by type in GeometrySourceTypeInfoManager through GetInfo.
 */
using System;
using System.IO;
using System.Linq.Expressions;

namespace MineSched.Util.Shared.Geometry.GeometrySourceTypes
{
    public class GeometrySourceTypeInfo
    {
        public GeometrySourceType Type { get; protected set; }

        public Expression<Func<string>> Description { get; protected set; }
        public ProductType Product { get; protected set; }
        public bool IsPreferredByProduct { get; protected set; }
        public GeometryDataType DataType { get; protected set; }
        public string PluginPrefix { get; protected set; }
        public bool SupportsMetadata { get; protected set; }

        protected GeometrySourceTypeInfo(GeometrySourceType type, Expression<Func<string>> description, ProductType product, GeometryDataType dataType, string pluginPrefix, bool isPreferredByProduct, bool supportsMetadata)
        {
            Type = type;
            Description = description;
            Product = product;
            DataType = dataType;
            PluginPrefix = pluginPrefix;
            IsPreferredByProduct = isPreferredByProduct;
            SupportsMetadata = supportsMetadata;
        }

        /// <summary>
        /// This shorter constructor sets supportsMetadata to true.
        /// </summary>
        protected GeometrySourceTypeInfo(GeometrySourceType type, Expression<Func<string>> description, ProductType product, GeometryDataType dataType, string pluginPrefix, bool isPreferredByProduct)
            : this(type, description, product, dataType, pluginPrefix, isPreferredByProduct, true)
        {
        }

        /// <summary>
        /// This is a flag test that is true only when every bit of dataType is present in DataType.
        /// For example, with DataType 0b011, a request for 0b010 gives 0b010 and true, while a
        /// request for 0b110 gives 0b010 and false; a request with no bits is always true.
        /// </summary>
        public bool IsDataTypeSupported(GeometryDataType dataType)
        {
            return (DataType & dataType) == dataType;
        }

        public virtual string FormatPluginURI(string uri)
        {
            // The prefix match ignores case, so a URI that already starts with the prefix in any
            // casing is returned unchanged rather than prefixed twice.
            if (!uri.StartsWith(PluginPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return string.Format("{0}{1}", PluginPrefix, uri);
            }
            else
            {
                return uri;
            }
        }

        public override string ToString()
        {
            // The description expression is compiled and invoked on every call, so the result
            // reflects whatever value the expression reads at that moment.
            return Description.Compile()();
        }
    }

    public class GeometryNonFileTypeInfo : GeometrySourceTypeInfo
    {
        public GeometryNonFileTypeInfo(GeometrySourceType type, Expression<Func<string>> description, ProductType productType, GeometryDataType dataType, string pluginPrefix, bool isPreferredByProduct)
            : base(type, description, productType, dataType, pluginPrefix, isPreferredByProduct)
        {
        }
    }

    public class GeometryFileTypeInfo : GeometrySourceTypeInfo
    {
        public readonly string Extension;

        /// <summary>
        /// Passes supportsMetadata as true and keeps the defaults of the longer constructor for the
        /// parser and checksum flags.
        /// </summary>
        public GeometryFileTypeInfo(GeometrySourceType type, Expression<Func<string>> description, ProductType productType, GeometryDataType dataType, string extension, string pluginPrefix, bool isPreferredByProduct)
            : this(type, description, productType, dataType, extension, pluginPrefix, isPreferredByProduct, true)
        {
        }

        /// <summary>
        /// useInternalParser tells whether MineSched reads the format itself rather than through
        /// the product's plugin; checkSumImport whether an import is checked by a checksum of
        /// the file.
        /// </summary>
        public GeometryFileTypeInfo(GeometrySourceType type, Expression<Func<string>> description, ProductType productType, GeometryDataType dataType, string extension, string pluginPrefix, bool isPreferredByProduct = false, bool supportsMetadata = true, bool useInternalParser = true, bool checkSumImport = false)
            : base(type, description, productType, dataType, pluginPrefix, isPreferredByProduct, supportsMetadata)
        {
            Extension = extension;
            UseInternalParser = useInternalParser;
            CheckSumImport = checkSumImport;
        }

        public bool UseInternalParser { get; private set; }

        public bool CheckSumImport { get; private set; }

        /// <summary>
        /// Makes sure that a format uses it's native extension, such as .dtm or .str.
        /// </summary>
        public string EnsureExtension(string filePath)
        {
            // Path.ChangeExtension replaces an existing extension or adds one when none is
            // present. For example, with Extension ".dtm", both "pit.txt" and "pit" become
            // "pit.dtm".
            return Path.ChangeExtension(filePath, Extension);
        }

        public override string FormatPluginURI(string filePath)
        {
            // The extension is forced before prefixing, so the base prefix check sees the path
            // with its final extension.
            string destinationUri = EnsureExtension(filePath);
            return base.FormatPluginURI(destinationUri);
        }

        public override string ToString()
        {
            // Appends the extension as a file pattern; for example, description "Surface" with
            // ".dtm" gives "Surface (*.dtm)".
            return String.Format("{0} (*{1})", Description.Compile()(), Extension);
        }
    }

    public static class GeometrySourceTypeExtensions
    {
        public static GeometrySourceTypeInfo GetInfo(this GeometrySourceType sourceType)
        {
            // Returns the registered info typed as the base class, so callers see the
            // file-specific members only after a cast.
            return GeometrySourceTypeInfoManager.GetInfo<GeometrySourceTypeInfo>(sourceType);
        }
    }
}
