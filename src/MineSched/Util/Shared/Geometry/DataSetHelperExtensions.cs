/*
 * Saves a DataSetHelper through the shared geometry model by building an option dictionary and
 * choosing surface or string output. The type-based overloads take binary mode, data type and
 * plugin URI from the source type info. The IGeometrySource overload instead builds a file name
 * from the destination address. Every path ends in SaveDataSet, which turns a nonzero native
 * result into a SharedIOException that carries the messages captured during the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using SharedGeometryModelWrapper;
using GeometryDataType = SharedGeometryModelWrapper.GeometryDataType;

namespace MineSched.Util.Shared.Geometry
{
    public static class DataSetHelperExtensions
    {
        /// <summary>
        /// Resolves the enum to its registered info through GetInfo, then defers to the info-based
        /// overload.
        /// </summary>
        public static bool Save(this DataSetHelper dataSet, string location, GeometrySourceType selectedType)
        {
            return dataSet.Save(location, selectedType.GetInfo());
        }

        public static bool Save(this DataSetHelper dataSet, string location, GeometrySourceTypeInfo selectedTypeInfo)
        {
            // Binary output is on only for the Dratato binary string type; all other types are
            // written as text. The date uses the current local time, with the month abbreviation
            // of the current culture.
            var options = new Dictionary<string, string>
            {
                { "binary", selectedTypeInfo.Type == GeometrySourceType.DratatoBinaryStringFile ? "on" : "off" },
                { "descriptions", "on"},
                { "location", Path.GetFileNameWithoutExtension(location)},
                {"_DATE", DateTime.Now.ToString("dd-MMM-yyyy")},
                {"styles_filename", "SSI_STYLES:styles.ssi"}
            };

            if (selectedTypeInfo.Type == GeometrySourceType.DratatoBinaryStringFile)
            {
                options.Add("fileMode", "binary");
            }

            // Surface output is chosen only when the type supports triangulations and the data set
            // holds at least one triobject. For example, a triangulation-capable type with zero
            // triobjects still saves as strings.
            var geometryType = selectedTypeInfo.IsDataTypeSupported(GeometrySourceTypes.GeometryDataType.Triangulation) && dataSet.Triobjects.Any() ?
                GeometryDataType.SurfaceType : GeometryDataType.StringType;

            // Depending on the info subclass, this may also replace the file extension before
            // adding the plugin prefix.
            var destinationUri = selectedTypeInfo.FormatPluginURI(location);

            return SaveDataSet(dataSet, destinationUri, options, geometryType);
        }

        /// <summary>
        /// Unlike the type-based overloads, binary is always off here and the boolean from
        /// SaveDataSet is discarded; a failure still surfaces as the thrown exception.
        /// </summary>
        public static void Save(this DataSetHelper dataSet, IGeometrySource destination, GeometryDataType defaultDataType)
        {
            // The location option below is built from this adjusted name, so a ".dtm" or ".str"
            // extension appended here is stripped again by GetFileNameWithoutExtension.
            var outputName = GetOutputName(destination, defaultDataType);
            var options = new Dictionary<string, string>
            {
                { "binary", "off"},
                { "descriptions", "on"},
                { "location", Path.GetFileNameWithoutExtension(outputName)},
                {"_DATE", DateTime.Now.ToString("dd-MMM-yyyy")},
                {"styles_filename", "SSI_STYLES:styles.ssi"}
            };
            SaveDataSet(dataSet, outputName, options, defaultDataType);
        }

        public static bool SaveDataSet(this DataSetHelper dataSet, string destinationUri, System.Collections.Generic.Dictionary<string, string> options, GeometryDataType geometryType)
        {
            // Model messages are captured only for the duration of the save, so that only messages
            // from this call are attached to the exception.
            using (var errorMessages = GeometryModelManager.CaptureMessages())
            {
                int result = dataSet.Save(destinationUri, options, geometryType);
                // Any nonzero result counts as failure, so this method either returns true or
                // throws; it never returns false.
                if (result != 0)
                {
                    throw new SharedIOException(errorMessages.AllMessages, destinationUri);
                }
                return true;
            }
        }

        private static string GetOutputName(IGeometrySource destination, GeometryDataType defaultDataType)
        {
            // GEMS destinations use the final address exactly as given, with no extension added.
            if (destination is GemsGeometrySource)
            {
                return destination.FinalAddress;
            }

            // An existing extension is kept even if it does not match the data type; only a
            // missing one is filled in. For example, "pit" saved as a surface becomes "pit.dtm",
            // and anything else becomes "pit.str".
            if (!Path.HasExtension(destination.FinalAddress))
            {
                if (defaultDataType == GeometryDataType.SurfaceType)
                {
                    return destination.FinalAddress + ".dtm";
                }
                else
                {
                    return destination.FinalAddress + ".str";
                }
            }

            return destination.FinalAddress;
        }
    }
}
