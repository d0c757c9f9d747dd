/*
 * A maximum rate for a process: a value in a given measure, applying to a set of material classes,
 * with an effective date. Every property is set once in the public constructor. The reflection
 * constructor leaves them, including the class list, null.
 */
namespace MineSched.Results.Types.LocationTypes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MineSched.Results.Types.MaterialTypes;

    [Serializable]
    public class ProcessMaximumRate
    {
        public Process Process { get; internal set; }
        public List<MaterialClass> MaterialClasses { get; internal set; }
        public Measure Measure { get; internal set; }
        public double Value { get; internal set; }
        public System.DateTime DateEffective { get; internal set; }

        /// <summary>
        /// Constructor intended for public user code
        /// </summary>>
        public ProcessMaximumRate(
            Process process,
            IEnumerable<MaterialClass> materialClasses,
            double value,
            Measure measure,
            DateTime dateEffective)
        {
            this.Process = process;
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not affect this rate. A null sequence makes ToList throw ArgumentNullException.
            this.MaterialClasses = materialClasses.ToList();
            this.Value = value;
            this.Measure = measure;
            this.DateEffective = dateEffective;
        }
        
        /// <summary>
        /// Reflection constructor: only called reflectively &aring; la MiniSchedPersistence
        /// </summary>
        [Reflection]
        internal ProcessMaximumRate()
        {
        }
    }
}
