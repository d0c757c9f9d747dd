/*
 * Holds the settings for how one activity is drawn in an animation: which mining locations it
 * covers, the drawing style, the geometry source, the display mode, the direction, the line
 * thickness and the solids transparency. Each setter raises a property-changed notification. The
 * colour is not stored here: it is read from and written to the linked Activity. Transparency can
 * be read and written as a raw 0–255 value, as an opacity, as a percentage or in 10% steps, and
 * all of these views share one backing field. Validation for the editor grid only reports a
 * warning when no Activity is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq.Expressions;
using System.Linq;
using System.ComponentModel;

using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.Model.GeoData;
using MineSched.Util;

using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;

using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.Model
{
    [Serializable]
    public class ActivityAnimationDefinition : OptionalEntity, ICloneable, IDXDataErrorInfo
    {
        public enum DisplayMode
        {
            Add,
            Individual,
            Remove,
            AlwaysVisible,
        }

        public enum DisplayStyle
        {
            Line,
            Polygon,
            Solid
        }

        /// <summary>
        /// Activity is still null at this point, so assigning DisplayColour does nothing and raises
        /// no notification. LineThickness goes through its setter, so the 0.01 floor applies even
        /// here.
        /// </summary>
        public ActivityAnimationDefinition()
        {
            LineThickness = 1.0M;
            SolidsTransparency = 0;
            DisplayColour = null;
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same Activity, filter and geometry
        /// source objects as the original. ClearPropertyChanged is called on the clone only.
        /// </summary>
        object ICloneable.Clone()
        {
            ActivityAnimationDefinition clone = (ActivityAnimationDefinition)MemberwiseClone();
            clone.ClearPropertyChanged();
            return clone;
        }

        /// <summary>
        /// The typed Clone goes through the explicit interface implementation, so both clone paths
        /// produce the same result.
        /// </summary>
        public ActivityAnimationDefinition Clone()
        {
            return ( this as ICloneable ).Clone() as ActivityAnimationDefinition;
        }

        public enum DisplayDirection
        {
            North,
            East,
            South,
            West,
            Up,
            Down,
        }
        
        private Activity _Activity;
        private ItemFilter _MiningLocationNames;
        private DisplayStyle _Style;
        private IGeometrySource _stringGeometrySource;
        private FileReference _StringFileName;
        private string _StringRange;
        private DisplayMode _Mode;
        private decimal _LineThickness;
        private int _SolidsTransparency;
        private DisplayDirection _Direction;

        
        public Activity Activity
        {
            get { return _Activity; }
            set { _Activity = value; RaisePropertyChanged( "Activity" ); }
        }

        [DefaultItemFilterValue( DefaultItemFilterValue.WildcardType.None )]
        public ItemFilter MiningLocationNames
        {
            // The getter never returns null. When no filter has been set, it returns
            // FilterHelper.Nothing.
            get { return _MiningLocationNames ?? FilterHelper.Nothing; }
            set { _MiningLocationNames = value; RaisePropertyChanged( "MiningLocationNames" ); }
        }

        public DisplayStyle Style
        {
            get { return _Style; }
            set { _Style = value; RaisePropertyChanged( "Style" ); }
        }

        public IGeometrySource StringGeometrySource
        {
            get { return _stringGeometrySource; }
            // The source is serialised and cached as a FileReference. The notification is raised
            // under the name "StringFileName", and only when the serialised form differs from the
            // cached one, so setting an equivalent source raises nothing.
            set
            {
                _stringGeometrySource = value;
                string temp = GeometrySourceFactory.ToSerialized( _stringGeometrySource );
                if ( _StringFileName != (FileReference)temp )
                {
                    _StringFileName = (FileReference)temp;
                    RaisePropertyChanged( "StringFileName" );
                }
            }
        }

        public string StringRange
        {
            get { return _StringRange; }
            set { _StringRange = value; RaisePropertyChanged( "StringRange" ); }
        }

        public DisplayMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; RaisePropertyChanged( "Mode" ); }
        }

        public Color? DisplayColour
        {
            // The colour belongs to the linked Activity. When there is no Activity, the getter
            // returns null.
            get { return Activity != null ? Activity.ImageColor : (Color?)null; }
            set
            {
                // With no Activity, the value is silently dropped. Otherwise the notification
                // fires only when the colour actually changes.
                if( Activity != null && Activity.ImageColor != value) 
                {
                    Activity.ImageColor = value ?? (Color?)null;
                    RaisePropertyChanged( "DisplayColour" );
                }
            }
        }

        [DefaultValue( 1 )]
        public decimal LineThickness
        {
            get { return _LineThickness; }
            // Values below 0.01 are raised to 0.01. For example, 0 or -2 are stored as 0.01.
            set { _LineThickness = Math.Max( 0.01m, value ); RaisePropertyChanged( "LineThickness" ); }
        }

        [DefaultValue( 0 )]
        public int SolidsTransparency
        {
            // The raw value is stored unclamped, but reads are clamped to 0..255. For example,
            // storing 300 reads back as 255 and storing -5 reads back as 0.
            get { return Math.Max( 0, Math.Min( 255, _SolidsTransparency ) ); }
            set { _SolidsTransparency = value; RaisePropertyChanged( "SolidsTransparency" ); }
        }

        [DefaultValue( 255 )]
        public int SolidsOpacity
        {
            get { return 255 - SolidsTransparency; }
            // Writing opacity 200 stores transparency 55 and raises both the "SolidsTransparency"
            // and "SolidsOpacity" notifications. Writing 300 stores -45, which reads back as
            // transparency 0 and opacity 255.
            set { SolidsTransparency = 255 - value; RaisePropertyChanged( "SolidsOpacity" ); }
        }

        public decimal SolidsTransparencyPercent
        {
             get
            {
                // Both directions round away from zero. Transparency 128 gives 50.196, which reads
                // as 50%. Setting 50% gives 127.5, which is stored as 128, so the value survives
                // the round trip.
                return Math.Round( SolidsTransparency / 255.0m * 100.0m, MidpointRounding.AwayFromZero );
            }
            set
            {
                SolidsTransparency = (int)Math.Round( value * 255.0m / 100.0m, MidpointRounding.AwayFromZero ); 
            }
        }

        public int SolidsTransparencyPercent10Increment
        {
            get
            {
                // The int cast truncates. For example, 59% reads as 5. Setting 5 writes 50%, which
                // is stored as 128.
                return (int)SolidsTransparencyPercent / 10;
            }
            set 
            {
                SolidsTransparencyPercent = value * 10;
            }
        }

        public DisplayDirection Direction
        {
            get { return _Direction; }
            set { _Direction = value; RaisePropertyChanged( "Direction" ); }
        }



        public void GetError( ErrorInfo info )
        {
        }

        /// <summary>
        /// Only the "Activity" property is checked. It gets a warning when no Activity is linked,
        /// and every other property name reports ErrorType.None.
        /// </summary>
        public void GetPropertyError( string propertyName, ErrorInfo info )
        {
            info.ErrorType = ErrorType.None;

            if ( propertyName == "Activity" )
            {
                if ( Activity == null )
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format( () => Properties.Resources.InvalidGridRow_NoTextValue );
                }
            }
        }
    }
}
