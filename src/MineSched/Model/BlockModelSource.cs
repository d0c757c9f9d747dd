/*
 * Describes a block model used as the geological model source for a schedule. It adds the file
 * format, a material attribute, a density given either as a fixed value or as an attribute, and a
 * volume adjustment attribute. The base Model is typed here as a BlockModelReference. Clone and
 * AssignFrom work together: Clone builds a fresh instance for the same schedule and then copies
 * every setting across through AssignFrom.
 */
using System;
using System.CodeDom;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

using MineSched.Model.GeoData;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Model
{
    [Serializable]
    public class BlockModelSource : GeologicalModelSource
    {
        [NonLocalised]
        public enum Format
        {
            Dratato,
            FreeFormatDratato,
            Datamine,
            Vulcan,
            Gems,
            MineSeed,
            FileBlockModel,
            DATA,
        }

        public enum DensityTypeEnum
        {
            DensityValue,
            DensityAttribute,
        }

        private Format _ModelFormat;
        private DensityTypeEnum _DensityType;
        private string _MaterialAttribute;
        private decimal? _Density;
        private string _DensityAttribute;
        private string _VolumeAdjustmentAttribute;

        /// <summary>
        /// Every instance starts with a new BlockModelReference for the given schedule, which is
        /// stored through the base Model.
        /// </summary>
        public BlockModelSource( ScheduleDefinition schedule )
        {
            Model = new BlockModelReference( schedule );
        }

        public virtual Format ModelFormat
        {
            get { return _ModelFormat; }
            set { _ModelFormat = value; RaisePropertyChanged( "ModelFormat" ); }
        }


        /// <summary>
        /// This hides the base Model. Because of the `as` cast, the getter returns null if the base
        /// model has been replaced with something that is not a BlockModelReference.
        /// </summary>
        public new BlockModelReference Model
        {
            get { return base.Model as BlockModelReference; }
            set { base.Model = value; }
        }

        public override string Summary
        {
            get { return ""; }
        }

        public string MaterialAttribute
        {
            get { return _MaterialAttribute; }
            set
            {
                // The MaterialAttribute, Density, DensityAttribute and VolumeAdjustmentAttribute
                // setters notify only on a real change. The DensityType and ModelFormat setters
                // notify on every assignment.
                if ( _MaterialAttribute != value )
                {
                    _MaterialAttribute = value;
                    RaisePropertyChanged( "MaterialAttribute" );
                }
            }
        }

        public DensityTypeEnum DensityType
        {
            get { return _DensityType; }
            set
            {
                _DensityType = value;
                RaisePropertyChanged( "DensityType" );
            }
        }

        public decimal? Density
        {
            get { return _Density; }
            set
            {
                // For nullable decimals, going from null to a value, or from a value to null,
                // counts as a change.
                if (_Density != value)
                {
                    _Density = value;
                    RaisePropertyChanged("Density");
                }
            }
        }

        public string DensityAttribute
        {
            get { return _DensityAttribute; }
            set
            {
                if (_DensityAttribute != value)
                {
                    _DensityAttribute = value;
                    RaisePropertyChanged("DensityAttribute");
                }
            }
        }


        public string VolumeAdjustmentAttribute
        {
            get { return _VolumeAdjustmentAttribute; }
            set
            {
                if (_VolumeAdjustmentAttribute != value)
                {
                    _VolumeAdjustmentAttribute = value;
                    RaisePropertyChanged("VolumeAdjustmentAttribute");
                }
            }
        }

        public override object Clone()
        {
            // The new instance gets its own BlockModelReference for the same schedule. AssignFrom
            // then copies the remaining settings.
            BlockModelSource clone = new BlockModelSource(Model.Schedule);
            clone.AssignFrom( this );

            return clone;
        }


        public override void AssignFrom(GeologicalModelSource other)
        {
            base.AssignFrom(other);

            // The argument must be a BlockModelSource. Otherwise tother is null and the next line
            // throws a NullReferenceException after base.AssignFrom has already run.
            var tother = other as BlockModelSource;
            // Each value is copied through its public setter, so copying raises property-changed
            // notifications on this object.
            MaterialAttribute = tother.MaterialAttribute;
            DensityType = tother.DensityType;
            Density = tother.Density;
            DensityAttribute = tother.DensityAttribute;
            VolumeAdjustmentAttribute = tother.VolumeAdjustmentAttribute;
            ModelFormat = tother.ModelFormat;
        }
    }
}
