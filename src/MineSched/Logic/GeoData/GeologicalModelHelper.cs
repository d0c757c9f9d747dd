/*
 * Extension methods send geological model references and sources to their type-specific attribute
 * code, and turn attribute stores into per-material volume, mass and quality totals for the
 * schedule. Two CalculateVolTonTotalsByMaterial overloads feed the totals: one takes point stores
 * that already carry mass and volume fields, and one takes polygons grouped by material, whose
 * volume comes from area and height and whose mass comes from a density. Each overload maps a
 * model value to a schedule material class name, starts a zero-filled SummaryData for each new
 * name, and accumulates one SummaryData per store into it.
 */
namespace MineSched.Logic.GeoData
{
    using System.Collections.Generic;
    using System.Linq;
    using MineSched.Model;
    using MineSched.Model.GeoData;
    using MineSched.Model.Results;
    using MineSched.Model.Results.Material;
    using MineSched.Maths;
    using MineSched.Util;
    using MineSched.Util.MineSchedTasks;

    public static class GeologicalModelHelper
    {
        /// <summary>
        /// Tests the runtime type against block, string and grid references in that order; any
        /// other reference type throws InvalidOperationException instead of returning a default.
        /// </summary>
        public static bool AttributesNeedUpdating(this GeologicalModelReference geo)
        {
            if (geo is BlockModelReference)
            {
                return ((BlockModelReference)geo).AttributesNeedUpdating;
            }
            else if (geo is StringModelReference)
            {
                return ((StringModelReference)geo).AttributesNeedUpdating;
            }
            else if (geo is GridModelReference)
            {
                return ((GridModelReference)geo).AttributesNeedUpdating;
            }

            throw new System.InvalidOperationException("An unknown GeologicalModelReference type was used");
        }

        /// <summary>
        /// Block sources go through BlockModelHelper with the task queue; string, CSV and grid
        /// sources update themselves without it. Subclasses of StringModelSource, such as the
        /// polygon and centroid sources, take the string branch; any unlisted source type throws.
        /// </summary>
        public static bool UpdateAttributes(this GeologicalModelSource geo, ITaskQueue queue)
        {
            if (geo is BlockModelSource)
            {
                return BlockModelHelper.UpdateAttributes((BlockModelSource)geo, queue, true,
                                                                             false);
            }
            else if (geo is StringModelSource)
            {
                return ((StringModelSource)geo).UpdateAttributes();
            }
            else if (geo is CSVModelSource)
            {
                return ((CSVModelSource)geo).UpdateAttributes();
            }
            else if (geo is GridModelSource)
            {
                return ((GridModelSource)geo).UpdateAttributes();
            }

            throw new System.InvalidOperationException("An unknown GeologicalModelSource type was used");
        }
        

        /// <summary>
        /// Totals are keyed case-insensitively, so material names differing only in letter case
        /// share one total. A material gets a zero entry even when none of its stores has both mass
        /// and volume fields, so it still appears in the result.
        /// </summary>
        public static IDictionary<string, SummaryData> CalculateVolTonTotalsByMaterial(ScheduleDefinition schedule, GeologicalModelSource model, IEnumerable<KeyValuePair<string, IAttributeStore>> materialAndAttributes,
                                                                                         IEnumerable<MaterialQualityDefinition> qualities, string massAttr, string volumeAttr, string volAdjustAttr)
        {
            Dictionary<string, SummaryData> materialTotals = new Dictionary<string, SummaryData>(System.StringComparer.InvariantCultureIgnoreCase);

            foreach (KeyValuePair<string, IAttributeStore> kvp in materialAndAttributes)
            {                
                string materialClassValue = kvp.Key;
                // Matching on ModelValue uses ==, which is case-sensitive; the first matching
                // class supplies the name, and with no match the raw model value becomes the
                // material name.
                var materialClassList = from mc in schedule.MaterialClasses
                                        where mc.ModelValue == materialClassValue
                                        select mc;

                string materialName = materialClassValue;
                if (materialClassList.Count() > 0)
                {
                    // add the points volume and tonnage to the correct pile in summary
                    materialName = materialClassList.First().Name;
                }

                if (!materialTotals.ContainsKey(materialName))
                {
                    materialTotals[materialName] = CreateEmptySummaryData(qualities);
                }

                IAttributeStore attrstore = kvp.Value;
                // Both field names must be set and both present in this store; otherwise the store
                // adds nothing, not even its qualities.
                if (!string.IsNullOrEmpty(massAttr) && !string.IsNullOrEmpty(volumeAttr))
                {
                    if (attrstore.Attributes.ContainsKey(massAttr) && attrstore.Attributes.ContainsKey(volumeAttr))
                    {
                        SummaryData summ = new SummaryData();
                        PointToMaterialContainer(attrstore, massAttr, volumeAttr, volAdjustAttr, qualities, model, summ);
                        
                        materialTotals[materialName].CumulateFrom(summ);                        
                    }
                }
            }

            return materialTotals;
        }

        /// <summary>
        /// Volume is scaled by the adjustment field but mass is not: volume 10, adjustment 0.9 and
        /// mass 25 give Volume 9 and Mass 25. A quality weighted by volume therefore uses the
        /// adjusted volume.
        /// </summary>
        private static void PointToMaterialContainer(IAttributeStore point, string massAttr, string volumeAttr, string volAdjustAttr, IEnumerable<MaterialQualityDefinition> qualities,
                                                                             GeologicalModelSource model, MaterialContainer summary)
        {
            double volAdjust = (string.IsNullOrEmpty(volAdjustAttr)) ? 1.0 : System.Convert.ToDouble(point.Attributes[volAdjustAttr]);

            summary.Volume = System.Convert.ToDouble(point.Attributes[volumeAttr]) * volAdjust;
            summary.Mass = System.Convert.ToDouble(point.Attributes[massAttr]);

            foreach (MaterialQualityDefinition qualDef in qualities)
            {
                // Looks up the attribute name this quality uses in the given model; qualities with
                // no name or no value in this store are left unset.
                string qualAttrib = qualDef.ModelAttributes[model];
                if (qualAttrib != null && point.Attributes.ContainsKey(qualAttrib))
                {
                    // An aggregated quality weighted by volume or mass is stored as value x weight;
                    // any other keeps a weight of 1, so the raw value (a grade) is stored.
                    double weightAdjust = 1;
                    switch (qualDef.ReportBy)        //Aggregate to Weight/Volume or Allof
                    {
                        case ValueAggregation.Aggregate:
                            switch (qualDef.WeightBy)        //Aggregate to Weight/Volume or Allof
                            {
                                case ValueWeighting.Volume:
                                    weightAdjust = summary.Volume; 
                                    break;
                                case ValueWeighting.Mass:
                                    weightAdjust = summary.Mass;
                                    break;
                            }
                            break;
                    }
                    // For a mass-weighted grade of 2 with Mass 25, 50 is stored; the weight can be
                    // divided back out once totals are summed.
                    summary.SetQuantity(qualDef, weightAdjust * System.Convert.ToDouble(point.Attributes[qualAttrib]));
                }
            }
        }

        /// <summary>
        /// Works on polygons grouped by material value; each polygon's area is read back from the
        /// PolygonAttributeStore area key.
        /// </summary>
        public static IDictionary<string, SummaryData> CalculateVolTonTotalsByMaterial(ScheduleDefinition schedule, StringPolygonModelSource polygonModel, IDictionary<string, IList<IAttributeStore>> materialAndAttributes,
                                                                                         IEnumerable<MaterialQualityDefinition> qualities)
        {
            Dictionary<string, SummaryData> materialTotals = new Dictionary<string, SummaryData>(System.StringComparer.InvariantCultureIgnoreCase);

            foreach (string materialClassValue in materialAndAttributes.Keys)
            {
                var materialClassList = from mc in schedule.MaterialClasses
                                        where mc.ModelValue == materialClassValue
                                        select mc;

                string materialName = materialClassValue;
                if (materialClassList.Count() > 0)
                {
                    // add the points volume and tonnage to the correct pile in summary
                    materialName = materialClassList.First().Name;
                }

                if (!materialTotals.ContainsKey(materialName))
                {
                    materialTotals[materialName] = CreateEmptySummaryData(qualities);
                }

                // A material is skipped, after its zero entry is created, unless density comes
                // from a set Density value or from a named density field. For example,
                // DensityValue with a null Density fails the first test and, not being
                // DensityDField, reaches continue.
                if (polygonModel.DensityType != StringPolygonModelSource.DensityTypeEnum.DensityValue || polygonModel.Density == null)
                {
                    if (polygonModel.DensityType != StringPolygonModelSource.DensityTypeEnum.DensityDField || string.IsNullOrEmpty(polygonModel.DensityDField))
                    {
                        continue;
                    }
                }

                foreach (IAttributeStore attrstore in materialAndAttributes[materialClassValue])
                {
                    SummaryData summ = new SummaryData();
                    double polyArea = System.Convert.ToDouble(attrstore.Attributes[StringModelHelper.PolygonAttributeStore.PolyAreaKey]);
                    if (polyArea > 0.0)
                    {
                        PointToMaterial(attrstore, polygonModel, polyArea, qualities, summ);
                       
                        materialTotals[materialName].CumulateFrom(summ);                        
                    }  //polys with 0.0 area seem to "explode" strmdl
                }
            }

            return materialTotals;
        }

        /// <summary>
        /// Mass is taken before the volume adjustment, so the adjustment changes reported volume
        /// only: area 100, height 5, density 2.5 and adjustment 0.8 give Volume 500, Mass 1250,
        /// then Volume 400.
        /// </summary>
        private static void PointToMaterial(IAttributeStore poly, StringPolygonModelSource polygonModel, double polyArea, IEnumerable<MaterialQualityDefinition> qualities, SummaryData summary)
        {

            double materialDensity;
            if (polygonModel.DensityType == StringPolygonModelSource.DensityTypeEnum.DensityValue)
            {
                // A null Density falls back to 0, though the caller skips that case before
                // calling.
                materialDensity = (double)(polygonModel.Density ?? 0);
            }
            else
            {

                // With DensityDField, each polygon supplies its own density from its first-point
                // attributes.
                materialDensity = System.Convert.ToDouble(poly.Attributes[polygonModel.DensityDField]);
            }
            double volumeAdjust = 1;
            // When VolumeAdjustmentDField or HeightDField is not set, or the field
            // is absent from a polygon, the default of 1 is used.
            if(!string.IsNullOrEmpty(polygonModel.VolumeAdjustmentDField) && poly.Attributes.ContainsKey(polygonModel.VolumeAdjustmentDField))
            {
                volumeAdjust = System.Convert.ToDouble(poly.Attributes[polygonModel.VolumeAdjustmentDField]);
            }
            double height = 1;
            if (!string.IsNullOrEmpty(polygonModel.HeightDField) && poly.Attributes.ContainsKey(polygonModel.HeightDField))
            {
                height = System.Convert.ToDouble(poly.Attributes[polygonModel.HeightDField]);
            }

            summary.Volume = polyArea * height;
            summary.Mass = summary.Volume * materialDensity;
            summary.Volume *= volumeAdjust;         
            foreach (MaterialQualityDefinition qualDef in qualities)
            {                
                string qualAttrib = qualDef.ModelAttributes[polygonModel];
                if (qualAttrib != null && poly.Attributes.ContainsKey(qualAttrib))
                {
                    double aggregate;
                    // Non-aggregated qualities and unrecognised weightings use a weight of 1,
                    // storing the raw value; weighted ones use the adjusted volume or the mass set
                    // above.
                    switch (qualDef.ReportBy)        //Aggregate to Weight/Volume or Allof
                    {
                        case ValueAggregation.Aggregate:
                            switch (qualDef.WeightBy)        //Aggregate to Weight/Volume or Allof
                            {
                                case ValueWeighting.Volume:
                                    aggregate = (summary.Volume);
                                    break;
                                case ValueWeighting.Mass:
                                    aggregate = (summary.Mass);
                                    break;
                                default:
                                    aggregate = 1;
                                    break;
                            }
                            break;
                        default:
                            aggregate = 1.0;
                            break;
                    }
                    summary.SetQuantity(qualDef, aggregate * System.Convert.ToDouble(poly.Attributes[qualAttrib]));
                }
            }
        }

        /// <summary>
        /// Seeding every quality with 0 means each total holds a value for every quality, even if
        /// no store contributes to it.
        /// </summary>
        private static SummaryData CreateEmptySummaryData(IEnumerable<MaterialQualityDefinition> qualities)
        {
            SummaryData summary = new SummaryData();
            foreach (MaterialQualityDefinition qual in qualities)
            {
                summary.SetQuantity(qual, 0.0);
            }
            return summary;
        }
    }
}
