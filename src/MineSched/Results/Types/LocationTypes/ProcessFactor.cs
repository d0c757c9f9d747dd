/*
 * Holds a factor for one measure of one material class, keyed by period and process. The public
 * constructor stores its five arguments unchanged. The internal one leaves the references null and
 * Factor at zero; setters are internal.
 */
#region Namespace Imports
using MineSched.Results.Types.MaterialTypes;
using System;

#endregion

namespace MineSched.Results.Types.LocationTypes
{
    [Serializable]
    public class ProcessFactor
    {
        public Period Period
        {
            get;
            internal set;
        }
        public Process Process
        {
            get;
            internal set;
        }
        public MaterialClass MaterialClass
        {
            get;
            internal set;
        }
        public MaterialMeasure Measure
        {
            get;
            internal set;
        }
        public Double Factor
        {
            get;
            internal set;
        }

        public ProcessFactor(
            Period period,
            Process process,
            MaterialClass materialClass,
            MaterialMeasure measure,
            Double factor)
        {
            this.Period = period;
            this.Process = process;
            this.MaterialClass = materialClass;
            this.Measure = measure;
            this.Factor = factor;
        }

        internal ProcessFactor()
        {

        }
    }
}
