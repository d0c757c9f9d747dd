/*
 * Describes a working-time window that repeats on a RepeatingDateDefinition schedule, defaulting
 * to daily. It adds an optional start and end time, each of which notifies when set, and provides
 * a shallow clone.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
namespace MineSched.Model
{
    [System.Serializable]
    public class WorkingTimeDefinition : RepeatingDateDefinition, System.ICloneable
    {
        private DateTime? _StartTime;
        private DateTime? _EndTime;
        public WorkingTimeDefinition()
        {
            // Day is set here so the starting value matches the DefaultValue attribute on the
            // FrequencyUnit override.
            FrequencyUnit = MineSched.Model.RepeatingDateDefinition.FrequencyUnitEnum.Day;
        }
        /// <summary>
        /// Start and end are set independently, and nothing checks that the start comes before the
        /// end or that both are present.
        /// </summary>
        public DateTime? StartTime
        {
            get
            {
                return this._StartTime;
            }
            set
            {
                this._StartTime = value;
                base.RaisePropertyChanged("StartTime");
            }
        }
        public DateTime? EndTime
        {
            get
            {
                return this._EndTime;
            }
            set
            {
                this._EndTime = value;
                base.RaisePropertyChanged("EndTime");
            }
        }
        /// <summary>
        /// The override only forwards to the base property. It exists so that this class can carry
        /// the Day DefaultValue.
        /// </summary>
        [System.ComponentModel.DefaultValue(MineSched.Model.RepeatingDateDefinition.FrequencyUnitEnum.Day)]
        public override MineSched.Model.RepeatingDateDefinition.FrequencyUnitEnum FrequencyUnit
        {
            get
            {
                return base.FrequencyUnit;
            }
            set
            {
                base.FrequencyUnit = value;
            }
        }
        /// <summary>
        /// The copy is shallow, and ClearPropertyChanged is called on the copy only. The
        /// ICloneable.Clone implementation returns this same typed copy.
        /// </summary>
        public WorkingTimeDefinition Clone()
        {
            WorkingTimeDefinition workingTimeDefinition = (WorkingTimeDefinition)this.MemberwiseClone();
            workingTimeDefinition.ClearPropertyChanged();
            return workingTimeDefinition;
        }
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
