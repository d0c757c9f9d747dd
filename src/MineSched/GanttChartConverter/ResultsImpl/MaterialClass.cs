/*
 * Wraps a results-model material class behind IMaterialClass, and turns a set of these wrappers
 * back into a material class subset for querying results. Name and CalculateGrades pass straight
 * through to the wrapped object. Equality depends on the identity of the wrapped instance, not of
 * the wrapper. The extension method unwraps each class and builds the subset against the reader's
 * material table.
 */
using System;
using MineSched.GanttChartConverter.Schedule;
using ResultsMaterialClass = MineSched.Results.Types.MaterialTypes.MaterialClass;
using System.Linq;
using System.Collections.Generic;
using MineSched.Results.Helpers.Material;

namespace MineSched.GanttChartConverter.ResultsImpl
{
    public class MaterialClass : IMaterialClass
    {
        readonly ResultsMaterialClass resultsMaterial;
        public MaterialClass(ResultsMaterialClass resultsMaterial)
        {
            this.resultsMaterial = resultsMaterial;
        }
        public string Name { get { return resultsMaterial.Name; } }

        public ResultsMaterialClass ResultsMaterialClass { get { return resultsMaterial; } }

        public bool CalculateGrades { get { return resultsMaterial.CalculateGrades; } }

        #region IEquatable<IMaterialClass> Members

        /// <summary>
        /// Two wrappers are equal only when both are this type and wrap the very same results
        /// instance. Distinct instances with the same name are unequal, and null or other
        /// implementations give false.
        /// </summary>
        public bool Equals(IMaterialClass other)
        {
            var implementation = other as MaterialClass;
            return implementation != null && ReferenceEquals(implementation.resultsMaterial, resultsMaterial);
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Material class: {0}", Name);
        }
    }

    internal static class MaterialClassExtensions
    {
        public static MaterialClassSubset ToMaterialClassSubset(this IEnumerable<IMaterialClass> materialClasses, MineSched.Results.Tables.IScheduleResultsReader reader)
        {
            // OfType silently drops elements that are not this wrapper type, and the hash set
            // collapses duplicates. An empty input gives an empty subset.
            var resultsClasses = new HashSet<MineSched.Results.Types.MaterialTypes.MaterialClass>(materialClasses.OfType<MaterialClass>().Select(mc => mc.ResultsMaterialClass));
            return new MaterialClassSubset(reader.MaterialTable, resultsClasses);
        }
    }
}
