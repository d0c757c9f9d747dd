/*
 * Builds string model sources from string files and produces their per-material summary totals.
 * CreateInstance checks the extension, reads the layer, and picks a polygon source when its
 * polylines are closed or a centroid source when they are open. For summaries, centroid sources
 * hand each point that has a material field to GeologicalModelHelper, while polygon sources wrap
 * each polyline in a PolygonAttributeStore that holds its first point's attributes plus its XY
 * area, grouped by material value. Attribute updates read field names from the first point of the
 * first polyline in the file.
 */
namespace MineSched.Logic.GeoData
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.Collections.Generic;
    using MineSched.Util.Geometry;
    using MineSched.Model.GeoData;
    using MineSched.Model.Results;
    using Exceptions;
    using MineSched.Model;
    using MineSched.Logic.Properties;
    using MineSched.Logic.ScheduleDefinitionHelpers;
    using MineSched.Maths;
    using MineSched.Util;
    using MineSched.Util.Shared.Geometry;
    using MineSched.Util.Localization;
    using MineSched.Model.Results.Material;

    public static class StringModelHelper
    {
        public static StringModelSource CreateInstance(ScheduleDefinition schedule, FileReference file)
        {
            StringModelSource strmdl = null;

            // The file reference is resolved against the schedule's working directory; the
            // extension is checked before any reading.
            string filepath = file.GetAbsolutePath(schedule.WorkingDirectory);

            if (!GeologicalSourceHelper.HasValidStringModelExtension(filepath))
            {
                string ext = System.IO.Path.GetExtension(filepath);
                throw new Exception(Localizer.Format(() => Resources.StringModel_InvalidFormat, ext));
            }

            try
            {
                // Reads the whole file and discards the text; any read failure is wrapped below.
                System.IO.File.ReadAllText(filepath);

                Layer l = StringFileReader.Read(new FileGeometrySource(string.Empty, filepath));
                bool isClosed = false;
                bool? isLayerClosed = null;
                // Every polyline must share the first one's closure. A mix throws, and that
                // exception, like any failure other than UnsupportedTypeException, is caught below
                // and reaches the caller as a FileNotFoundException whose inner exception is the
                // original.
                foreach (PolylineGroup grp in l.PolylineGroups.Values)
                {
                    foreach (Polyline poly in grp.Polylines)
                    {
                        isClosed = poly.IsClosed;
                        if (!isLayerClosed.HasValue)
                        {
                            isLayerClosed = isClosed;
                        }
                        else if (isLayerClosed.Value != isClosed)
                        {
                            throw new Exception(Localizer.Format(() => Resources.StringModel_InvalidWrongClosure, filepath));
                        }
                    }
                }

                // isClosed holds the last polyline's closure, which after the check matches every
                // polyline; a layer with no polylines leaves it false and yields a centroid
                // source.
                if (isClosed)
                {
                    strmdl = new StringPolygonModelSource(schedule);
                }
                else
                {
                    strmdl = new StringCentroidModelSource(schedule);
                }

                strmdl.Model.File = file;
                // The source is named after the file name without its extension.
                strmdl.Name = System.IO.Path.GetFileNameWithoutExtension(filepath);
            }
            catch (UnsupportedTypeException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw new System.IO.FileNotFoundException(Localizer.Format(() => Resources.StringModel_CouldNotOpenStringFile, filepath), ex);
            }

            return strmdl;
        }

        #region Summary Data
        /// <summary>
        /// Only qualities mapped to an attribute of this model are summed. The centroid point path
        /// passes the model's mass, volume and volume-adjustment fields, so points lacking mass or
        /// volume add nothing.
        /// </summary>
        public static IDictionary<string, SummaryData> UpdateSummaryData(this MineSched.Logic.DataPresentation.GeoData.StringCentroidModelSummaryDataProvider dataProvider)
        {
            var strmdl = dataProvider.ModelSource;
            var schedule = strmdl.Model.Schedule;
            var qualties = from q in schedule.MaterialQualityDefinitions
                            where q.ModelAttributes.ContainsKey(strmdl)
                            select q;

            // Each summary call reads the geometry source again rather than reusing an earlier
            // read.
            Layer layer = MineSched.Util.Shared.Geometry.StringFileReader.Read(strmdl.Model.GeometrySource);
            IEnumerable<KeyValuePair<string, IAttributeStore>> values = CreateMaterialClassValuesLists(strmdl, layer);
            if (values == null)
            {
                return null;
            }

            return GeologicalModelHelper.CalculateVolTonTotalsByMaterial(strmdl.Model.Schedule, strmdl, values, qualties,
                    strmdl.MassDField, strmdl.VolumeDField, strmdl.VolumeAdjustmentDField);
        }


        /// <summary>
        /// Polygon totals take volume and mass from area, height and density. With no material
        /// field set, values is null and the method returns null instead of totals.
        /// </summary>
        public static IDictionary<string, SummaryData> UpdateSummaryData(this MineSched.Logic.DataPresentation.GeoData.PolygonModelSummaryDataProvider dataProvider)
        {
            var strmdl = dataProvider.ModelSource;
            var schedule = strmdl.Model.Schedule;

            var qualties = from q in schedule.MaterialQualityDefinitions
                            where q.ModelAttributes.ContainsKey(strmdl)
                            select q;

            Layer layer = MineSched.Util.Shared.Geometry.StringFileReader.Read(strmdl.Model.GeometrySource);
            IDictionary<string,IList<IAttributeStore>> values = CreateMaterialClassValuesLists(strmdl, layer);
            if (values == null)
            {
                return null;
            }

            return GeologicalModelHelper.CalculateVolTonTotalsByMaterial(strmdl.Model.Schedule, strmdl, values, qualties);
        }

        /// <summary>
        /// Points are produced lazily as the totals loop enumerates them, one pair per point
        /// carrying the material field; points with the same value are yielded separately. With no
        /// material field, nothing is yielded.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, IAttributeStore>> CreateMaterialClassValuesLists(StringCentroidModelSource strmdl, Layer layer)
        {
            if (strmdl.MaterialDField != null)
            {
                foreach (PolylineGroup grp in layer.PolylineGroups.Values)
                {
                    foreach (Polyline poly in grp.Polylines)
                    {
                        foreach (Point3D point in poly.Points)
                        {
                            // select the string model points which have a material dfield which has a value
                            if (point.Attributes.ContainsKey(strmdl.MaterialDField))
                            {
                                string materialClassValue = point.Attributes[strmdl.MaterialDField];
                                yield return new KeyValuePair<string, IAttributeStore>(materialClassValue, point);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Polygons are grouped by the material value of their first point, using the dictionary's
        /// default case-sensitive comparer; the totals step later merges names case-insensitively.
        /// </summary>
        private static IDictionary<string, IList<IAttributeStore>> CreateMaterialClassValuesLists(StringPolygonModelSource strmdl, Layer layer)
        {
            Dictionary<string, IList<IAttributeStore>> values = null;
            if (strmdl.MaterialDField != null)
            {
                values = new Dictionary<string, IList<IAttributeStore>>();
                foreach (PolylineGroup grp in layer.PolylineGroups.Values)
                {
                    foreach (Polyline poly in grp.Polylines)
                    {
                        PolygonAttributeStore attrStore = new PolygonAttributeStore(poly);
                        // select the string model points which have a material dfield which has a value
                        if (attrStore.Attributes.ContainsKey(strmdl.MaterialDField))
                        {
                            string materialClassValue = attrStore.Attributes[strmdl.MaterialDField];
                            if (!values.ContainsKey(materialClassValue))
                            {
                                values[materialClassValue] = new List<IAttributeStore>();
                            }

                            values[materialClassValue].Add(attrStore);
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Presents a polyline as one attribute store: the first point's attributes stand for the
        /// whole polygon, and the area is added under PolyAreaKey.
        /// </summary>
        internal class PolygonAttributeStore : IAttributeStore
        {
            SortedDictionary<string, string> attributes;
            public static readonly string PolyAreaKey = "__polygonal_area_key__";

            public PolygonAttributeStore(Polyline polygon)
            {
                // Keys compare case-insensitively under the invariant culture, so field lookups
                // ignore letter case.
                StringComparer comparer = StringComparer.Create(System.Globalization.CultureInfo.InvariantCulture, true);
                attributes = new SortedDictionary<string, string>(comparer);
                // Indexing Points[0] requires the polyline to have at least one point.
                var point = polygon.Points[0];
                //copy in polyline attributes first.
                foreach (var kvp in point.Attributes)
                {
                    attributes[kvp.Key] = kvp.Value;
                }

                //add area key
                IEnumerable<Vector3> coords = from p in polygon.Points
                                              select new Vector3(p.X, p.Y, p.Z);
                double area = coords.ToArray().PolygonalAreaXY();
                // Written after the copy, so the area replaces any point attribute with the same
                // key; stored as a string because the store holds only strings.
                attributes[PolyAreaKey] = area.ToString();
            }


            public IDictionary<string, string> Attributes
            {
                get { return attributes; }
            }
        }
        #endregion

        #region Model Properties

        /// <summary>
        /// Returns the model attribute named by MaterialDField.
        /// </summary>
        public static GeologicalModelAttribute CheckForDefaultMaterialAttribute(this StringModelSource strmdl)
        {
            return strmdl.Model.Attributes[strmdl.MaterialDField];
        }

        /// <summary>
        /// Returns false only when there is no model or geometry source; otherwise returns true,
        /// re-reading field names only when the model flags its attributes as needing an update.
        /// </summary>
        public static bool UpdateAttributes(this StringModelSource strmdl)
        {            
            StringModelReference strMdl = strmdl.Model;
            if (strMdl != null && strMdl.GeometrySource != null)
            {
                if (strMdl.AttributesNeedUpdating)
                {
                    GetStringFileDFields(strMdl);                   
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the fields values for the DFields in the string file
        /// This creates new GeologicalModelAttribute fields in the model being referenced.
        /// </summary>
        /// <param name="model"></param>
        public static void GetStringFileDFields(StringModelReference model)
        {
            // The model's State is read before the file is read and handed to SetAttributes
            // together with the new attributes.
            object state = model.State;

            Layer l = MineSched.Util.Shared.Geometry.StringFileReader.Read(model.GeometrySource);
            // Only the first point of the first polyline of the first group is read, so field
            // names are taken from that point alone; an empty layer leaves the model's attributes
            // unchanged.
            PolylineGroup plg = l.PolylineGroups.Values.FirstOrDefault();
            if (plg != null && plg.Polylines.Count > 0)
            {
                if (plg.Polylines[0].Count > 0)
                {
                    Polyline p = plg.Polylines[0];
                    // Every field is registered with type "character" and an empty third argument,
                    // whatever its values hold.
                    model.SetAttributes(from dfield in p.Points[0].Attributes.Keys
                                        select new GeologicalModelAttribute(dfield, "character", ""), state);
                }
            }
        }
        #endregion
    }
}
