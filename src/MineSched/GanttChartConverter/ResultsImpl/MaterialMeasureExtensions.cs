/*
 * Reads a single value for a measure from a combined material quantity, limited to the given
 * material classes. The classes are first turned into a subset against the reader's material
 * table. The measure's concrete type then decides how the value is found: a wrapped results
 * measure indexes the quantity directly, while a user calculation is evaluated over the
 * class-limited material.
 */
using MineSched.GanttChartConverter.Schedule;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using System;
using System.Collections.Generic;

namespace MineSched.GanttChartConverter.ResultsImpl
{
    internal static class MaterialMeasureExtensions
    {
        public static double GetValueFromMaterial(this IMaterialMeasure measure, IScheduleResultsReader reader,
                                                  IEnumerable<IMaterialClass> materialClasses,
                                                  ImmutableCombinedQuantity material)
        {
            var classSubset = materialClasses.ToMaterialClassSubset(reader);
            var standardMeasure = measure as MaterialMeasure;
            var calculationMeasure = measure as UserCalculation;
            if (standardMeasure != null)
            {
                var quantity = material[classSubset, standardMeasure.ResultsMaterialMeasure];
                return quantity.Value;
            }
            if (calculationMeasure != null)
            {
                var result = calculationMeasure.Evaluate(material[classSubset]);
                // A null, NaN or infinite result is returned as 0, so it does not carry into later
                // sums.
                if (result == null || double.IsNaN(result.Value) || double.IsInfinity(result.Value))
                    return 0;
                return result.Value;
            }
            // Any other IMaterialMeasure implementation ends in an exception.
            throw new Exception("Unknown material measure type for results model");
        }
    }
}
