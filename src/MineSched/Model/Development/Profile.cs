/*
 * Describes a development cross-section as a rectangle, a circle, or a point set supplied from
 * outside (ProfileType.StringFile). For the built-in shapes, Points is generated on first read and
 * cached in shapePoints; outside points are kept in stringPoints through SetStringPoints. Bounds,
 * Size, Width, Height and Centre are recomputed from Points on every read. Setters raise
 * PropertyChanged and clear the cached points, preview and triangulation, so derived data is
 * rebuilt from the new values. Filename and GeometrySource are kept in step through
 * GeometrySourceFactory.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Maths;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry;
using System;
using MineSched.Model.Properties;

namespace MineSched.Model.Development
{
	public class Profile : INamedObject, ICloneable, INotifyPropertyChanged, IDXDataErrorInfo
	{
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Created on first read and then shared. Every caller gets the same mutable instance, so
        /// use Clone for a copy that can be edited without affecting others.
        /// </summary>
        private static Profile defaultProfile;
        public static Profile Default
        {
            get
            {
                return defaultProfile ??
                       (defaultProfile = new Profile
                       {
                           Name = "default",
                           Type = ProfileType.Rectangle,
                           RectangleWidth = 3,
                           RectangleHeight = 3,
                       });
            }
        }

        private static Profile emptyProfile;
        /// <summary>
        /// Width and height are stored as 0, but the RectangleHeight getter floors at 0.1. Its
        /// points therefore span (0,0)-(0,0.1) rather than collapsing to a single point.
        /// </summary>
        public static Profile Empty
        {
            get
            {
                return emptyProfile ??
                       (emptyProfile = new Profile
                       {
                           Name = string.Empty,
                           Type = ProfileType.Rectangle,
                           RectangleWidth = 0,
                           RectangleHeight = 0,
                       });
            }
        }

		private string name;
        /// <summary>
        /// Sets the field to 50 to match the DefaultValue attribute on MaximumChunkLength.
        /// defaultWorkingDirectory stays null here, and that null is what Filename passes to
        /// GeometrySourceFactory.
        /// </summary>
        public Profile()
        {
            maximumChunkLength = 50;
        }

		public Profile(string defaultWorkingDirectory)
		{
		    maximumChunkLength = 50;
            this.defaultWorkingDirectory = defaultWorkingDirectory;
		}

        public string Name
        {
            // Never returns null, so ToString and the Name validation rule always get a string.
            get { return name ?? string.Empty; }
            set
            {
                if (!string.Equals(name, value))
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private ProfileType type;
        public ProfileType Type
        {
            get { return type; }
            // ClearShapePoints only calls OnShapeChanged when the new type is not StringFile. The
            // explicit call covers switching to StringFile, so the old preview and triangulation
            // are dropped in that case too.
            set
            {
                if (type != value)
                {
                    type = value;
                    ClearShapePoints();
                    OnShapeChanged();
                    OnPropertyChanged("Type");
                }
            }
        }

        public bool CanTwist
        {
            get { return Type == ProfileType.Circle; }
        }

        /// <summary>
        /// Comes from the bounds of Points. For the 3x3 default rectangle, min is (-1.5,0,0) and
        /// max is (1.5,3,0), giving (3,3,0). A 20-point circle includes the 90° and -90° points, so
        /// Y equals the diameter.
        /// </summary>
        public Vector3 Size
        {
            get { return PointsMax - PointsMin; }
        }

        /// <summary>
        /// Reads the real extent of the points but writes RectangleWidth (converted with
        /// ToDecimal(3)). For a circle that value is the diameter. For StringFile the write is
        /// ignored, because the shape comes from stringPoints.
        /// </summary>
        public double Width
        {
            get { return Size.X; }
            set
            {
                if (Type != ProfileType.StringFile)
                {
                    RectangleWidth = value.ToDecimal(3);
                }
            }
        }

        public double Height
        {
            get { return Size.Y; }
            set
            {
                if (Type != ProfileType.StringFile)
                {
                    RectangleHeight = value.ToDecimal(3);
                }
            }
        }

        private decimal rectangleWidth;
        public decimal RectangleWidth
        {
            get { return rectangleWidth; }
            set
            {
                if (rectangleWidth != value)
                {
                    rectangleWidth = value;
                    OnPropertyChanged("RectangleWidth");
                    if (Type != ProfileType.StringFile)
                    {
                        ClearShapePoints();
                        OnPropertyChanged("Size");
                        OnPropertyChanged("Width");
                    }
                }
            }
        }

        private decimal rectangleHeight;
        public decimal RectangleHeight
        {
            // Floors only on read. Setting 0 stores 0 but reads back as 0.1, and a later set to 0
            // raises no change event because it compares against the raw field.
            get { return Math.Max(rectangleHeight, 0.1M); }
            set
            {
                if (rectangleHeight != value)
                {
                    rectangleHeight = value;
                    OnPropertyChanged("RectangleHeight");
                    if (Type != ProfileType.StringFile)
                    {
                        ClearShapePoints();
                        OnPropertyChanged("Size");
                        OnPropertyChanged("Height");
                    }
                }
            }
        }

        /// <summary>
        /// Clamps to at least 0.2 before delegating to Width, so Width's StringFile rule still
        /// applies.
        /// </summary>
        public double SafeWidth
        {
            get { return Width; }
            set { Width = Math.Max(value, 0.2); }
        }

        public double SafeHeight
        {
            get { return Height; }
            set { Height = Math.Max(value, 0.2); }
        }

        private decimal? minHeight;
        public decimal? MinHeight
        {
            get { return minHeight; }
            set
            {
                // The value is converted through double and ToDecimal(3) before comparing, so a
                // change event is raised only when the converted value differs. Null passes
                // through unchanged.
                decimal? d = value.HasValue ? ((double)value.Value).ToDecimal(3) : value;
                if(d != minHeight)
                {
                    minHeight = d;
                    OnPropertyChanged("MinHeight");
                }
            }
        }

        private decimal? maxHeight;
        public decimal? MaxHeight
        {
            get { return maxHeight; }
            set
            {
                decimal? d = value.HasValue ? ((double)value.Value).ToDecimal(3) : value;
                if (d != maxHeight)
                {
                    maxHeight = d;
                    OnPropertyChanged("MaxHeight");
                }
            }
        }

        /// <summary>
        /// Null means "not set" and reads as 20. Clone copies the field rather than the property so
        /// that unset state is kept.
        /// </summary>
        private int? circlePointCount;

        [System.ComponentModel.DefaultValue(20)]
        public int CirclePointCount
        {
            get
            {
                return circlePointCount ?? 20;
            }
            // Always drops the cached points, even if the value is unchanged, and raises no
            // PropertyChanged.
            set
            {
                circlePointCount = value;
                ClearShapePoints();
            }
        }

        private decimal maximumChunkLength;

        [DefaultValue(typeof(decimal), "50")]
        public decimal MaximumChunkLength
        {
            get
            {
                return maximumChunkLength;
            }
            set
            {
                if (maximumChunkLength != value)
                {
                    maximumChunkLength = value;
                    OnPropertyChanged("MaximumChunkLength");
                }
            }
        }

        
        private FileReference filename;
		private readonly string defaultWorkingDirectory;

        public IGeometrySource GeometrySource
	    {
	        get { return geometrySource; }
            // Stores the source first, then derives the filename from its serialized form.
            // Filename is raised only when that form differs, so assigning an equivalent source is
            // silent.
            set
            {
                geometrySource = value;
                var newFilename = (FileReference)GeometrySourceFactory.ToSerialized(geometrySource);
                if(filename != newFilename)
                {
                    filename = newFilename;
                    OnPropertyChanged("Filename");
                }
            }
        }

		public FileReference Filename
		{
			get { return filename; }
			set
			{
				if (filename != value)
				{
                    // Does not assign the field directly: it rebuilds the source and lets the
                    // GeometrySource setter store the filename. This keeps both values consistent.
                    GeometrySource = GeometrySourceFactory.FromSerialized(defaultWorkingDirectory, (string)value);
			    }
			}
		}

        /// <summary>
        /// Drops all data derived from the outline so consumers rebuild preview and triangulation
        /// from the current Points.
        /// </summary>
        private void OnShapeChanged()
        {
            preview = null;
            Triangles = null;
            TriangulatedPoints = null;
        }

        public Vector3[] Points
		{
			get
			{
                if (type == ProfileType.StringFile)
                {
                    // Returns a fresh empty array when no outside points are set; that result is
                    // not cached.
                    return stringPoints ?? new Vector3[0];
                }
                if (type == ProfileType.Circle)
                {
                    // RectangleWidth serves as the diameter. The cached array is returned
                    // directly, and Clone shares it by reference.
                    return shapePoints ?? (shapePoints = GetCircularProfilePoints((double) RectangleWidth,
                        CirclePointCount));
                }

                return shapePoints ?? (shapePoints = GetRectangularProfilePoints((double)RectangleWidth, (double)RectangleHeight));
			}
		}

        public Vector3[] TriangulatedPoints { get; set; }
        public IndexedTriangle[] Triangles { get; set; }

        /// <summary>
        /// Each of these three properties recomputes bounds from Points, so reading all three scans
        /// the points three times.
        /// </summary>
        public Vector3 PointsMin
		{
			get
			{
				Vector3 min, max;
				GetBounds(out min, out max);
				return min;
			}
		}

		public Vector3 PointsMax
		{
			get
			{
				Vector3 min, max;
				GetBounds(out min, out max);
				return max;
			}
		}

		public Vector3 Centre
		{
			get
			{
				Vector3 min, max;
				GetBounds(out min, out max);
				return 0.5*(min + max);
			}
		}

		public override string ToString()
		{
			return Name;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Row-level validation checks only the Filename rule.
		/// </summary>
		public void GetError(ErrorInfo info)
		{
			GetPropertyError("Filename", info);
		}

		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			// Reset first, so an ErrorInfo left over from an earlier property does not carry its
			// error over.
			info.ErrorType = ErrorType.None;
			switch (propertyName)
			{
				case "Name":
					if(string.IsNullOrEmpty(Name))
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_Profile_NoName);
					}
					break;
				case "Filename":
                    // A missing geometry source is an error only for StringFile profiles; the
                    // built-in shapes need no file.
                    if(Type == ProfileType.StringFile)
                    {
                        if(GeometrySource == null)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_Profile_NoFilename);
                        }
                    }
					break;
			}
		}
		public void GetBounds(out Vector3 min, out Vector3 max)
		{
			Points.GetBounds(out min, out max);
		}
        /// <summary>
        /// The points are kept even when the type is not StringFile, so they survive type switches.
        /// Derived data is reset only when the current type actually uses them.
        /// </summary>
        public void SetStringPoints(Vector3[] points)
        {
            stringPoints = points;
            if (type == ProfileType.StringFile)
            {
                OnShapeChanged();
            }
        }
        public void ClearStringPoints()
        {
            stringPoints = null;
            if (type == ProfileType.StringFile)
            {
                OnShapeChanged();
            }
        }
        /// <summary>
        /// For StringFile profiles Points does not come from shapePoints, so their preview and
        /// triangulation are kept.
        /// </summary>
        public void ClearShapePoints()
        {
            shapePoints = null;
            if (type != ProfileType.StringFile)
			{
                OnShapeChanged();
            }
        }

        public Profile Clone()
		{
			// Initializer order matters: the Type and size setters clear shapePoints, so the
			// cached arrays are assigned after them. Points arrays, Preview and GeometrySource are
			// shared, not copied. Triangles and TriangulatedPoints are not copied, so the clone
			// starts without them.
			var p = new Profile(defaultWorkingDirectory)
			{
				Name = Name,
				Type = Type,
				RectangleWidth = RectangleWidth,
                RectangleHeight = RectangleHeight,
                GeometrySource = GeometrySource,
			    Preview = Preview,
                stringPoints = stringPoints,
                shapePoints = shapePoints,
                MinHeight = MinHeight,
                MaxHeight = MaxHeight,
                circlePointCount = circlePointCount,
                MaximumChunkLength = MaximumChunkLength,
			};

			return p;
		}

        private IGeometrySource geometrySource;

        private Vector3[] stringPoints;
        private Vector3[] shapePoints;

        /// <summary>
        /// The bottom edge is centred on the origin at y=0. For w=3, h=3 this gives (-1.5,0),
        /// (1.5,0), (1.5,3), (-1.5,3).
        /// </summary>
        private static Vector3[] GetRectangularProfilePoints(double w, double h)
        {
            return new[]
            {
                new Vector3(-w / 2, 0.0, 0.0), 
                new Vector3(w / 2, 0.0, 0.0), 
                new Vector3(w / 2, h, 0.0), 
                new Vector3(-w / 2, h, 0.0)
            };
        }

        /// <summary>
        /// Centred on the origin, unlike the rectangle, and starts at 180° with angles decreasing.
        /// For 4 points of diameter 2 this gives (-1,0), (0,1), (1,0), (0,-1).
        /// </summary>
        private static Vector3[] GetCircularProfilePoints(double diameter, int numPoints)
        {
            var points = new Vector3[numPoints];
            for (int i = 0; i < numPoints; i++)
            {
                var d = 180.0 - (double)(i) * 360 / numPoints;
                var k = d * Math.PI / 180.0;
                points[i] = new Vector3((0.5 * diameter) * Math.Cos(k), (0.5 * diameter) * Math.Sin(k), 0.0);
            }
            return points;
        }

        private System.Drawing.Image preview;
        /// <summary>
        /// Raises no change event. OnShapeChanged sets the field to null so a new preview gets
        /// built.
        /// </summary>
        public Image Preview
        {
            get { return preview; }
            set
            {
                if (!ReferenceEquals(preview, value))
                {
                    preview = value;
                }
            }
        }

	    private void OnPropertyChanged(string name)
	    {
	        if (PropertyChanged != null)
	        {
	            // An exception from a handler is swallowed so the setter still completes. Handlers
	            // later in the invocation list than the one that threw are not called for that
	            // change.
	            try
	            {
	                PropertyChanged(this, new PropertyChangedEventArgs(name));
	            }
	            catch (Exception) { } // Allows bad acting code to Orphan this event
	        }
	    }
	}
}
