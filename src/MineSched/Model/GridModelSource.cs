using System;
using System.Linq;
using MineSched.Model.GeoData;
using MineSched.Util;

namespace MineSched.Model
{
    /// <summary>
    /// As for GeologicalModelSource, but for a Datamine 3D or 4D (other time points not available in 8/2009)
    /// which provides weathering and rock type/seam sequence parameters. In its current implementation 
    /// the datamine model is required as the first part of this source; it can't amalgamate multiple 3D
    /// models together. Also, the datamine blockmodels are accepted on disk, not converted or amalgamated. 
    /// </summary>
    [Serializable]
    public class GridModelSource : GeologicalModelSource
    {
        /// <summary>
        /// The reference is stored in the base slot; the Model property below reads it back as a
        /// GridModelReference.
        /// </summary>
        public GridModelSource(GridModelReference mdl)
        {
            base.Model = mdl;
        }
        
        public override string Summary
        {
            get
            {
                return "";
            }
        }

        public GridModelReference Model
        {
            get
            {
                // If the base model is not a grid reference, this is null instead of throwing.
                return base.Model as GridModelReference;
            }
        }
        
        private string _BaseWeatheringGridName;

        private DensityTypeEnum _DensityType;
        /// <summary>
        /// Defaults to 1.0, which the setter's positive rule allows.
        /// </summary>
        private decimal _Density = 1.0m;
        private string _DensityGridSuffix;

        public string BaseWeatheringGridName
        {
            get
            {
                return _BaseWeatheringGridName;
            }
            set
            {
                if (_BaseWeatheringGridName != value)
                {
                    _BaseWeatheringGridName = value;
                    RaisePropertyChanged("BaseWeatheringGridName");
                }
            }
        }

        public DensityTypeEnum DensityType
        {
            get
            {
                return _DensityType;
            }
            set
            {
                if (_DensityType != value)
                {
                    _DensityType = value;
                    RaisePropertyChanged("DensityType");
                }
            }
        }
        public decimal Density
        {
            get
            {
                return _Density;
            }
            set
            {
                if (_Density != value)
                {
                    // Zero or negative density is forced to a tiny positive value, 0.000001, so
                    // the density stays above zero. For example, setting -5 stores 0.000001.
                    if (value <= 0)
                    {
                        _Density = 0.000001m;
                    }
                    else
                    {
                        _Density = value;
                    }
                    RaisePropertyChanged("Density");
                }
            }
        }
        public string DensityGridSuffix
        {
            get
            {
                return _DensityGridSuffix;
            }
            set
            {
                if (_DensityGridSuffix != value)
                {
                    _DensityGridSuffix = value;
                    RaisePropertyChanged("DensityGridSuffix");
                }
            }
        }

        /// <summary>
        /// Duplicate - shallow copy - this object
        /// </summary>
        public override object Clone()
        {
            GridModelSource newSource = new GridModelSource(this.Model);
            newSource.AssignFrom(this);
            return newSource;
        }

        /// <summary>
        /// Assign all properties from another (combination-compatible) object to this one, as a deep copy. 
        /// </summary>
        public override void AssignFrom(GeologicalModelSource other)
        {
            // Assumes the other source is a GridModelSource; any other type would make gridOther
            // null and throw on the next line.
            base.AssignFrom(other);
            GridModelSource gridOther = other as GridModelSource;
            BaseWeatheringGridName = gridOther.BaseWeatheringGridName;
            // Density goes through the setter, so the positive clamp applies to copies as well.
            // DensityType is copied as well.
            DensityType = gridOther.DensityType;
            Density = gridOther.Density;
            DensityGridSuffix = gridOther.DensityGridSuffix;
        }

        public enum DensityTypeEnum
        {
            SeamSequence,
            ConstantDensity,
            DensityGrid,
            Calculated,
        }
    }
}
