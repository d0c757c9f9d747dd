/*
 * Wraps a results-model material measure behind IMaterialMeasure. It exposes the wrapped instance
 * so callers can index material quantities with it, and it compares by the identity of that
 * instance.
 */
using System;
using MineSched.GanttChartConverter.Schedule;
using ResultsMaterialMeasure = MineSched.Results.Types.MaterialTypes.MaterialMeasure;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.GanttChartConverter.ResultsImpl
{
    public class MaterialMeasure : IMaterialMeasure
    {
        readonly ResultsMaterialMeasure resultsMaterialMeasure;
        public MaterialMeasure(ResultsMaterialMeasure resultsMaterialMeasure)
        {
            this.resultsMaterialMeasure = resultsMaterialMeasure;
        }
        public string Name
        {
            get
            {
                // Standard measures are shown upper-cased, for example a name "tonnes" becomes
                // "TONNES". Any other kind of measure keeps its name as stored.
                if (resultsMaterialMeasure as StandardMeasure != null)
                    { return resultsMaterialMeasure.Name.ToUpper(); }
                return resultsMaterialMeasure.Name;
            }
        }

        public ResultsMaterialMeasure ResultsMaterialMeasure { get { return resultsMaterialMeasure; } }

        #region IEquatable<IMaterialMeasure> Members

        public bool Equals(IMaterialMeasure other)
        {
            var implementation = other as MaterialMeasure;
            // Equal only to another wrapper of the same results instance. Null or other
            // IMaterialMeasure implementations give false.
            return implementation != null && ReferenceEquals(implementation.resultsMaterialMeasure, resultsMaterialMeasure);
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Material measure: {0}", Name);
        }
    }
}
