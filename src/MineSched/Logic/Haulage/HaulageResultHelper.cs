/*
 * Writes a layer of haulage result polylines to an output target, choosing the path by the
 * target's runtime type. For a GEMS source, each polyline becomes a string in a StringFileWriter
 * and is mapped to GEMS fields through GemsHaulageResultStringHelper before the writer saves to
 * the target address. For a file source with a non-blank address, the whole layer is saved in one
 * call to the given file type.
 */
namespace MineSched.Logic.Haulage
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MineSched.Util;
    using MineSched.Util.Geometry;
    using MineSched.Util.Shared.Geometry;
    using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

    using MineSched.Model.GraphicalOutput;
    using MineSched.Model.Haulage;

    public class HaulageResultHelper : IHaulageResultHelper
    {
        // ReSharper disable once UnusedMember.Global
        public bool OutputResult(IGeometrySource target,
                                 GeometrySourceTypeInfo targetType,
                                 Layer haulageResults,
                                 IList<GemsFieldMapping> gemsFieldMappings)
        {
            var gemsGeometrySource = target as GemsGeometrySource;
            if (gemsGeometrySource != null)
            {
                return this.WriteHaulageResultsToGems(target, haulageResults, gemsFieldMappings);
            }

            var fileGeometrySource = target as FileGeometrySource;
            // Targets that are neither GEMS nor a file source with an address report false and
            // write nothing.
            if (fileGeometrySource == null || string.IsNullOrWhiteSpace(fileGeometrySource.FinalAddress))
            {
                return false;
            }

            StringFileWriter.Save(haulageResults, target.FinalAddress, targetType);

            return true;
        }

        private bool WriteHaulageResultsToGems(IGeometrySource target, Layer haulageResults, IList<GemsFieldMapping> gemsFieldMappings)
        {
            var gemsHaulageResultStringHelper = new GemsHaulageResultStringHelper(target.FinalAddress, string.Empty, GemsPolylineVariant.Generic, gemsFieldMappings);

            // The writer is disposed by the using block once SaveGems has run.
            using (var stringFileWriter = new StringFileWriter("writehaulageresults", true))
            {
                this.PopulateHaulageResults(stringFileWriter, haulageResults, gemsHaulageResultStringHelper.MapHaulageResultString);
                stringFileWriter.SaveGems(target.FinalAddress);
            }

            return true;
        }

        private void PopulateHaulageResults(StringFileWriter stringFileWriter, Layer haulageResults, Action<SharedGeometryModelWrapper.StringHelper, HaulageResultLine> mapString)
        {
            foreach (var polylineGroup in haulageResults.PolylineGroups)
            {
                foreach (var polyline in polylineGroup.Value.Polylines)
                {
                    var pointDescriptions = new List<string>();
                    pointDescriptions = stringFileWriter.GetPointDescriptions(polyline[0]);

                    var pointList = polyline.Points.Select(point3D => point3D.ToVector3()).ToList();

                    // Each polyline becomes a string named by its group key, with the point
                    // descriptions taken from its first point.
                    var stringHelper = stringFileWriter.AddString(polylineGroup.Key, pointList, pointDescriptions);
                    // Field mapping is skipped when no mapper was given or AddString returned no
                    // helper. The string itself is still added.
                    if (mapString != null && stringHelper != null)
                    {
                        var haulageResultLine = HaulageHelper.CreateHaulageResultLine(polylineGroup.Key, polyline);

                        mapString.Invoke(stringHelper, haulageResultLine);
                    }
                }
            }
        }
    }
}
