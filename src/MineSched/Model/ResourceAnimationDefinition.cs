/*
 * Holds how one resource is shown in an animation: which resource and mining locations it matches,
 * what kind of data it displays, the size and colour, and its position and rotation offsets.
 * Unlike the activity definition, the setters here raise no property-changed notifications. Clone
 * returns a shallow copy.
 */
using System;
using MineSched.Model;
using MineSched.Model.GeoData;
using System.Drawing;
using System.ComponentModel;


namespace MineSched.Model
{
    [Serializable]
    public class ResourceAnimationDefinition : OptionalEntity, ICloneable
    {
        public enum ResourceDataType
        {
            Shovel,
            Bogger,
            Truck,
            ResourceNameAndLocation,
            File,
            Text,
            Marker,
            FlowRate,
            TimeAfterStartTime,
            ExpressionFromFormula,
            ProductionRate,
            AbsoluteModelFilepath,
            Error,
        }
        
        private ItemFilter _ResourceName;
        private ItemFilter _MiningLocationNames;
        private ResourceDataType _DataType;
        private string _DataDetails;
        private decimal _DisplaySize;
        private Color? _DisplayColour;
        private decimal _YPosOffset;
        private decimal _XPosOffset;
        private decimal _ZPosOffset;
        private decimal _YRotOffset;
        private decimal _XRotOffset;
        private decimal _ZRotOffset;

        /// <summary>
        /// The constructor defaults are size 1, cyan and ResourceNameAndLocation. The first and
        /// last of these match the DefaultValue attributes on their properties. The colour has no
        /// such attribute.
        /// </summary>
        public ResourceAnimationDefinition()
        {             
            DisplaySize = 1.0m;
            DisplayColour = Color.Cyan;

            DataType = ResourceDataType.ResourceNameAndLocation;
        }

        [DefaultItemFilterValue( DefaultItemFilterValue.WildcardType.None )]
        public ItemFilter ResourceName
        {
            // Both filters fall back to FilterHelper.Nothing instead of returning null.
            get { return _ResourceName ?? FilterHelper.Nothing; }
            set { _ResourceName = value; }
        }

        [DefaultItemFilterValue( DefaultItemFilterValue.WildcardType.None )]
        public ItemFilter MiningLocationNames
        {
            get { return _MiningLocationNames ?? FilterHelper.Nothing; }
            set { _MiningLocationNames = value; }
        }

        [DefaultValue( ResourceDataType.ResourceNameAndLocation )]
        public ResourceDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }

        public string DataDetails
        {
            get { return _DataDetails; }
            set { _DataDetails = value; }
        }

        [DefaultValue( 1 )]
        public decimal DisplaySize
        {
            get { return _DisplaySize; }
            set { _DisplaySize = value; }
        }

        public Color? DisplayColour
        {
            get { return _DisplayColour; }
            set { _DisplayColour = value; }
        }

        /// <summary>
        /// All six position and rotation offsets are plain decimals that start at 0, with no range
        /// checks.
        /// </summary>
        [DefaultValue( 0 )]
        public decimal YPosOffset
        {
            get { return _YPosOffset; }
            set { _YPosOffset = value; }
        }

        [DefaultValue( 0 )]
        public decimal XPosOffset
        {
            get { return _XPosOffset; }
            set { _XPosOffset = value; }
        }

        [DefaultValue( 0 )]
        public decimal ZPosOffset
        {
            get { return _ZPosOffset; }
            set { _ZPosOffset = value; }
        }

        [DefaultValue( 0 )]
        public decimal YRotOffset
        {
            get { return _YRotOffset; }
            set { _YRotOffset = value; }
        }

        [DefaultValue( 0 )]
        public decimal XRotOffset
        {
            get { return _XRotOffset; }
            set { _XRotOffset = value; }
        }

        [DefaultValue( 0 )]
        public decimal ZRotOffset
        {
            get { return _ZRotOffset; }
            set { _ZRotOffset = value; }
        }
        
        /// <summary>
        /// The copy is shallow, so both filters are shared with the original. ClearPropertyChanged
        /// is called on the copy only.
        /// </summary>
        public object Clone()
        {
            var newResourceAnimationDefinition = (ResourceAnimationDefinition)MemberwiseClone();
            newResourceAnimationDefinition.ClearPropertyChanged();
            
            return newResourceAnimationDefinition;
        }
    }
}
