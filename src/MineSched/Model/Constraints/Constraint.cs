/*
 * Defines serializable location constraints that each describe one spatial or attribute test and
 * can render a localized one-line summary of it. Most settings are properties whose setters store
 * the value and then call RaisePropertyChanged with the property name, and every concrete class's
 * Clone makes a MemberwiseClone copy and calls ClearPropertyChanged on that copy. The DTM, solid
 * and string constraints keep a geometry source and its serialized file reference in step. Setting
 * Filename rebuilds the source through GeometrySourceFactory, and setting GeometrySource writes
 * the serialized reference back; unless the new file is of the kind that enables manual selection,
 * it also resets the dependent ID or range fields. Those three also override IsValidData, which
 * opens a GeometryFileReader over the source and asks it to validate the surface, solids or
 * polygons selected by their ID or range properties.
 */
using MineSched.Util.Localization;

namespace MineSched.Model.Constraints
{
    using MineSched.Model.Properties;
    using MineSched.Util.RuntimeResources;
    using MineSched.Util.Shared.Geometry;
    using MineSched.Util.Dratato;
    using System;
    using System.Linq;

    /// <summary>
    /// Constraint that pairs an attribute name with one of the Operators and a text value; this
    /// class stores those three settings and formats them for display.
    /// </summary>
    [Serializable]
    public class BlockConstraint : LocationConstraint
    {
        #region Nested classes

        /// <summary>
        /// A new BlockConstraint starts with Less, because _Operator is never assigned in a
        /// constructor and Less has underlying value 0. Summary shows the localized display text
        /// from EnumLocalizer, not these member names.
        /// </summary>
        public enum Operators
        {
            Less,
            LessOrEqual,
            Equal,
            NotEqual,
            GreaterOrEqual,
            Greater,
        }

        #endregion

        #region Member variables

        /// <summary>
        /// There is no constructor, so both strings start as null until their setters run.
        /// </summary>
        private string _AttributeName;
        private Operators _Operator;
        private string _Value;

        #endregion

        #region Override functions

        /// <summary>
        /// Formats the Constraint_Summary_Block template with three arguments in this order:
        /// attribute name, localized operator text and value. For example, AttributeName "grade",
        /// Operator GreaterOrEqual and Value "2.5" pass the GreaterOrEqual display string as the
        /// middle argument.
        /// </summary>
        public override string Summary
        {
            get
            {
                // The operator is localized on its own, using the resource culture and both
                // resource managers, so the template receives translated text rather than the enum
                // name.
                return Localizer.Format(() =>
                    Resources.Constraint_Summary_Block,
                    AttributeName,
                    EnumLocalizer.GetEnumDisplayValue(
                        typeof(Operators),
                        Operator,
                        Resources.Culture,
                        Resources.ResourceManager,
                        RuntimeResourceManager.Default),
                    Value);
            }
        }

        #endregion

        #region Public functions

        public string AttributeName
        {
            get
            {
                return _AttributeName;
            }
            // The field is written before RaisePropertyChanged, so listeners that read
            // AttributeName during the notification see the new value. There is no equality check,
            // so assigning the same value still notifies.
            set
            {
                _AttributeName = value;
                RaisePropertyChanged("AttributeName");
            }
        }

        public Operators Operator
        {
            get
            {
                return _Operator;
            }
            set
            {
                _Operator = value;
                RaisePropertyChanged("Operator");
            }
        }

        public string Value
        {
            get
            {
                return _Value;
            }
            // Value is kept as free text and is not parsed or checked against the operator here.
            set
            {
                _Value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// MemberwiseClone keeps the runtime type, so the cast cannot fail. The fields are two
        /// immutable strings and an enum, so the copy holds no shared mutable state.
        /// ClearPropertyChanged runs on the copy, not on this instance, before it is returned.
        /// </summary>
        public override LocationConstraint Clone()
        {
            BlockConstraint result = (BlockConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Constraint tied to a file reference with an inside or not-inside flag. It stores the
    /// reference as given, without building a geometry source or overriding IsValidData.
    /// </summary>
    [Serializable]
    public class ConstraintFileConstraint : LocationConstraint
    {
        #region Member variables

        private FileReference _Filename;
        private bool _Inside;

        #endregion

        #region Private functions

        /// <summary>
        /// Filename starts as FileReference.Empty and Inside as true. Inside is set through its
        /// property, so its setter, including RaisePropertyChanged, already runs during
        /// construction.
        /// </summary>
        public ConstraintFileConstraint()
        {
            _Filename = FileReference.Empty;
            Inside = true;
        }

        #endregion

        #region Override functions

        /// <summary>
        /// Chooses the Inside or Not_Inside template and passes Filename as its only argument.
        /// </summary>
        public override string Summary
        {
            get
            {
                if (Inside)
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_Constraint_File_Inside,
                        Filename);
                }
                else
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_Constraint_File_Not_Inside,
                        Filename);
                }
            }
        }

        #endregion

        #region Public functions

        public FileReference Filename
        {
            get
            {
                return _Filename;
            }
            set
            {
                _Filename = value;
                RaisePropertyChanged("Filename");
            }
        }


        public bool Inside
        {
            get
            {
                return _Inside;
            }
            set
            {
                _Inside = value;
                RaisePropertyChanged("Inside");
            }
        }

        /// <summary>
        /// Same shallow copy as the other constraints; _Inside is copied by value.
        /// </summary>
        public override LocationConstraint Clone()
        {
            ConstraintFileConstraint result = (ConstraintFileConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Shared base for the X, Y and Z plane constraints. It holds the numeric Value and the Above
    /// flag, while each subclass supplies only its Summary templates and its Clone.
    /// </summary>
    [Serializable]
    public abstract class SimplePlaneConstraint : LocationConstraint
    {
        #region Member variables

        /// <summary>
        /// _Value starts at 0 because the constructor sets only Above.
        /// </summary>
        private decimal _Value;
        private bool _Above;

        #endregion

        #region Private functions

        /// <summary>
        /// Protected, so only subclasses construct it. Above defaults to true and is set through
        /// its property, so its change notification fires during construction.
        /// </summary>
        protected SimplePlaneConstraint()
        {
            Above = true;
        }

        #endregion

        #region Public functions

        public decimal Value
        {
            get
            {
                return _Value;
            }
            // Any decimal, negative or zero included, is stored as given.
            set
            {
                _Value = value;
                RaisePropertyChanged("Value");
            }
        }

        public bool Above
        {
            get
            {
                return _Above;
            }
            set
            {
                _Above = value;
                RaisePropertyChanged("Above");
            }
        }

        #endregion
    }

    /// <summary>
    /// Y plane variant. Value and Above come from SimplePlaneConstraint, and only the summary
    /// wording and the cloned type differ from the X and Z classes.
    /// </summary>
    [Serializable]
    public class YPlaneConstraint : SimplePlaneConstraint
    {
        #region Override functions

        /// <summary>
        /// For example, Value 120 with Above false formats Constraint_Summary_YPlane_Not_Above with
        /// 120.
        /// </summary>
        public override string Summary
        {
            get
            {
                if (Above)
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_YPlane_Above,
                        Value);
                }
                else
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_YPlane_Not_Above,
                        Value);
                }
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// The cast is needed because MemberwiseClone returns object, while the override must keep
        /// LocationConstraint as its return type.
        /// </summary>
        public override LocationConstraint Clone()
        {
            YPlaneConstraint result = (YPlaneConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Z plane variant with the same Value and Above handling as the other SimplePlaneConstraint
    /// subclasses.
    /// </summary>
    [Serializable]
    public class ZPlaneConstraint : SimplePlaneConstraint
    {
        #region Override functions

        /// <summary>
        /// Selects ZPlane_Above when Above is true and ZPlane_Not_Above otherwise, with Value as
        /// the single argument.
        /// </summary>
        public override string Summary
        {
            get
            {
                if (Above)
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_ZPlane_Above,
                        Value);
                }
                else
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_ZPlane_Not_Above,
                        Value);
                }
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Both inherited fields are value types, so the copy is fully independent of this
        /// instance.
        /// </summary>
        public override LocationConstraint Clone()
        {
            ZPlaneConstraint result = (ZPlaneConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// X plane variant; it differs from the Y and Z classes only in its resource templates and
    /// cloned type.
    /// </summary>
    [Serializable]
    public class XPlaneConstraint : SimplePlaneConstraint
    {
        #region Override functions

        /// <summary>
        /// For example, Above true and Value 15.5 format Constraint_Summary_XPlane_Above with 15.5.
        /// </summary>
        public override string Summary
        {
            get
            {
                if (Above)
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_XPlane_Above,
                        Value);
                }
                else
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_XPlane_Not_Above,
                        Value);
                }
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Returns a copy with notifications cleared, using the same pattern as the other
        /// constraints.
        /// </summary>
        public override LocationConstraint Clone()
        {
            XPlaneConstraint result = (XPlaneConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Constraint against a surface read through an IGeometrySource. Above chooses the side, and
    /// optional object and trisolation numbers select one item in the file. Filename is the
    /// serialized form of GeometrySource and the two setters keep them matched. The working
    /// directory given at construction is used to turn a filename back into a source.
    /// </summary>
    [Serializable]
    public class DTMConstraint : LocationConstraint
    {
        #region Member variables

        /// <summary>
        /// Written only by the constructor and the GeometrySource setter; the Filename setter goes
        /// through GeometrySource rather than writing this field.
        /// </summary>
        private FileReference _Filename;
        private IGeometrySource _geometrySource;
        /// <summary>
        /// Used only by the Filename setter, as the directory passed to
        /// GeometrySourceFactory.FromSerialized.
        /// </summary>
        private readonly string _defaultWorkingDirectory;
        private bool _Above;
        /// <summary>
        /// Null means no number has been chosen. Once set through the setters, a non-null value is
        /// at least 1 because they clamp it.
        /// </summary>
        private int? _ObjectNumber;
        private int? _TrisolationNumber;

        #endregion

        #region Private functions

        /// <summary>
        /// Fields are assigned directly rather than through properties, so no notifications fire
        /// while constructing, and GeometrySource stays null until it is set.
        /// </summary>
        public DTMConstraint(string defaultWorkingDirectory)
        {
            _Filename = FileReference.Empty;
            _Above = true;
            _ObjectNumber = null;
            _TrisolationNumber = null;
            _defaultWorkingDirectory = defaultWorkingDirectory;
        }

        #endregion

        #region Override functions

        /// <summary>
        /// Uses the With_ID templates when either number is set, substituting "1" for whichever is
        /// null. For example, ObjectNumber 3 and TrisolationNumber null on an Above constraint
        /// format Constraint_Summary_DTM_Above_With_ID with Filename, "3" and "1". With both null,
        /// the Simple templates take only Filename.
        /// </summary>
        public override string Summary
        {
            get
            {
                if (ObjectNumber != null || TrisolationNumber != null)
                {
                    string object_id_text = ObjectNumber == null ? "1" : ObjectNumber.Value.ToString();

                    string trisolation_id_text = TrisolationNumber == null ? "1" : TrisolationNumber.Value.ToString();

                    if (Above)
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_DTM_Above_With_ID,
                            Filename, object_id_text, trisolation_id_text);
                    }
                    else
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_DTM_Not_Above_With_ID,
                            Filename, object_id_text, trisolation_id_text);
                    }
                }
                else
                {
                    if (Above)
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_DTM_Above_Simple,
                            Filename);
                    }
                    else
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_DTM_Not_Above_Simple,
                            Filename);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a GeometryFileReader over the current GeometrySource inside a using block, so the
        /// reader is disposed after the check. If either number is set, both are passed to
        /// ValidateSurface, nulls included; otherwise the parameterless overload runs. The second
        /// constructor argument is true here, as in StringConstraint, while SolidConstraint passes
        /// false.
        /// </summary>
        public override bool IsValidData()
        {
            using (var reader = new GeometryFileReader(GeometrySource, true))
                return ObjectNumber != null || TrisolationNumber != null
                    ? reader.ValidateSurface(ObjectNumber, TrisolationNumber)
                    : reader.ValidateSurface();
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Stores the new source first, then serializes it and compares the result with the stored
        /// Filename. Everything after the comparison runs only when the serialized reference
        /// changed, so assigning an equivalent source replaces the object but raises no
        /// notifications and keeps the ID fields.
        /// </summary>
        public IGeometrySource GeometrySource
        {
            get { return _geometrySource; }
            set
            {
                _geometrySource = value;
                var fileReference = GeometrySourceFactory.ToSerialized(_geometrySource);
                if (_Filename != (FileReference)fileReference)
                {
                    _Filename = (FileReference)fileReference;
                    RaisePropertyChanged("Filename");

                    // EnableObjectRangeAndTrisolationRange reads GeometrySource, so it already
                    // sees the new source here. When the new source is not a .dtm file, the
                    // current numbers are replaced: a Gems source with filters takes its first
                    // filter as ObjectNumber, and anything else clears it.
                    if (!EnableObjectRangeAndTrisolationRange)
                    {
                        // The parsed number goes through the ObjectNumber setter, so filters "0"
                        // and "5" give ObjectNumber 1. int.Parse throws FormatException or
                        // OverflowException for a first filter that is not an int. By that point
                        // _Filename is already updated and the Filename notification has been
                        // raised.
                        ObjectNumber = _geometrySource is GemsGeometrySource &&
                                       _geometrySource.Filters != null && _geometrySource.Filters.Length > 0
                            ? (int?)int.Parse(_geometrySource.Filters[0])
                            : null;
                        TrisolationNumber = null;
                    }

                    // Both enable flags are computed from GeometrySource and have no setters, so
                    // their changes are announced here, after any change of file.
                    RaisePropertyChanged("EnableObjectRangeAndTrisolationRange");
                    RaisePropertyChanged("EnableWorkspaceRecordSelection");
                }
            }
        }

        /// <summary>
        /// Assigning an equal reference does nothing. Otherwise FromSerialized builds a source from
        /// the value and the working directory, and the GeometrySource setter then stores its
        /// re-serialized reference, which the getter returns from then on.
        /// </summary>
        public FileReference Filename
        {
            get
            {
                return _Filename;
            }
            set
            {
                if (_Filename != value)
                    GeometrySource = GeometrySourceFactory.FromSerialized(_defaultWorkingDirectory, (string)value);
            }
        }


        public bool Above
        {
            get
            {
                return _Above;
            }
            set
            {
                _Above = value;
                RaisePropertyChanged("Above");
            }
        }

        /// <summary>
        /// True only for a FileGeometrySource whose RelativeAddress ends in ".dtm", compared
        /// without regard to case, so "pit.DTM" qualifies. A null source or any other source type
        /// gives false.
        /// </summary>
        public bool EnableObjectRangeAndTrisolationRange
        {
            get
            {
                var fileGeomtrySource = GeometrySource as FileGeometrySource;
                return fileGeomtrySource != null && fileGeomtrySource.RelativeAddress.EndsWith(".dtm", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// True only when the source is a GemsGeometrySource; null or any other source gives false.
        /// </summary>
        public bool EnableWorkspaceRecordSelection
        {
            get { return GeometrySource is GemsGeometrySource; }
        }

        public int? ObjectNumber
        {
            get
            {
                return _ObjectNumber;
            }
            // Non-null values are clamped to at least 1, so 0 or -4 are stored as 1 and 7 stays 7.
            // Null is kept as is, and Summary then shows "1" for it.
            set
            {
                _ObjectNumber = value;

                if (_ObjectNumber != null)
                    _ObjectNumber = Math.Max(_ObjectNumber.Value, 1);

                RaisePropertyChanged("ObjectNumber");
            }
        }

        public int? TrisolationNumber
        {
            get
            {
                return _TrisolationNumber;
            }
            // Same clamp as ObjectNumber: -2 becomes 1 and null stays null.
            set
            {
                _TrisolationNumber = value;

                if (_TrisolationNumber != null)
                    _TrisolationNumber = Math.Max(_TrisolationNumber.Value, 1);

                RaisePropertyChanged("TrisolationNumber");
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy refers to the same IGeometrySource object as the
        /// original. Assigning a new source to one of them later does not affect the other.
        /// </summary>
        public override LocationConstraint Clone()
        {
            DTMConstraint result = (DTMConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Constraint above or below a file. Filename is stored as given, with no geometry source and
    /// no IsValidData override.
    /// </summary>
    [Serializable]
    public class GridConstraint : LocationConstraint
    {
        #region Member variables

        private FileReference _Filename;
        private bool _Above;

        #endregion

        #region Private functions

        /// <summary>
        /// Only _Above is set, and directly, so no notification fires and _Filename keeps its
        /// default value.
        /// </summary>
        public GridConstraint()
        {
            _Above = true;
        }

        #endregion

        #region Override functions

        /// <summary>
        /// Selects Grid_Above or Grid_Not_Above and passes Filename as the only argument.
        /// </summary>
        public override string Summary
        {
            get
            {
                if (Above)
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_Grid_Above,
                        Filename);
                }
                else
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_Grid_Not_Above,
                        Filename);
                }
            }
        }

        #endregion

        #region Public functions

        public FileReference Filename
        {
            get
            {
                return _Filename;
            }
            set
            {
                _Filename = value;
                RaisePropertyChanged("Filename");
            }
        }


        public bool Above
        {
            get
            {
                return _Above;
            }
            set
            {
                _Above = value;
                RaisePropertyChanged("Above");
            }
        }

        /// <summary>
        /// Copies both fields and clears notifications on the copy, as the other constraints do.
        /// </summary>
        public override LocationConstraint Clone()
        {
            GridConstraint result = (GridConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Stores four decimal values A, B, C and D plus an Above flag. The four values start at 0 and
    /// Above at true, and Summary passes them to its template in that order.
    /// </summary>
    [Serializable]
    public class PlaneConstraint : LocationConstraint
    {
        #region Member variables

        private decimal _A;
        private decimal _B;
        private decimal _C;
        private decimal _D;
        private bool _Above;

        #endregion

        #region Private functions

        public PlaneConstraint()
        {
            _Above = true;
        }

        #endregion

        #region Override functions

        public override string Summary
        {
            get
            {
                // The Above and Not_Above templates both receive A, B, C and D as four separate
                // arguments.
                if (Above)
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_Plane_Above,
                        A, B, C, D);
                }
                else
                {
                    return Localizer.Format(() =>
                        Resources.Constraint_Summary_Plane_Not_Above,
                        A, B, C, D);
                }
            }
        }

        #endregion

        #region Public functions

        public decimal A
        {
            get
            {
                return _A;
            }
            set
            {
                _A = value;
                RaisePropertyChanged("A");
            }
        }

        public decimal B
        {
            get
            {
                return _B;
            }
            set
            {
                _B = value;
                RaisePropertyChanged("B");
            }
        }

        public decimal C
        {
            get
            {
                return _C;
            }
            set
            {
                _C = value;
                RaisePropertyChanged("C");
            }
        }

        public decimal D
        {
            get
            {
                return _D;
            }
            set
            {
                _D = value;
                RaisePropertyChanged("D");
            }
        }


        public bool Above
        {
            get
            {
                return _Above;
            }
            set
            {
                _Above = value;
                RaisePropertyChanged("Above");
            }
        }

        /// <summary>
        /// All fields are value types, so the copy shares no state with this instance.
        /// </summary>
        public override LocationConstraint Clone()
        {
            PlaneConstraint result = (PlaneConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Constraint on solids read through an IGeometrySource. It uses the same Filename and
    /// GeometrySource pairing as DTMConstraint, but selects items by the text ranges ObjectRange
    /// and TrisolationRange, and Inside picks the side.
    /// </summary>
    [Serializable]
    public class SolidConstraint : LocationConstraint
    {
        #region Member variables

        private FileReference _Filename;
        private IGeometrySource _geometrySource;
        private string _defaultWorkingDirectory;
        private bool _Inside;
        /// <summary>
        /// Both range strings start as null because the constructor does not set them; Summary
        /// treats null and empty alike through string.IsNullOrEmpty.
        /// </summary>
        private string _ObjectRange;
        private string _TrisolationRange;

        #endregion

        #region Private functions

        /// <summary>
        /// Inside is set through its property, so it notifies during construction. The working
        /// directory is assigned only afterwards, and no Filename assignment happens here that
        /// would need it.
        /// </summary>
        public SolidConstraint(string defaultWorkingDirectory)
        {
            _Filename = FileReference.Empty;
            Inside = true;
            _defaultWorkingDirectory = defaultWorkingDirectory;
        }

        #endregion

        #region Override functions

        /// <summary>
        /// For each Inside value, chooses among four templates by which ranges are non-empty,
        /// testing both together first. For example, Inside true, ObjectRange "2" and
        /// TrisolationRange null use Solid_Inside_Object_Range with Filename and "2".
        /// </summary>
        public override string Summary
        {
            get
            {
                if (Inside)
                {
                    if (!string.IsNullOrEmpty(ObjectRange) && !string.IsNullOrEmpty(TrisolationRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Inside_Object_Trisol_Range,
                            Filename, ObjectRange, TrisolationRange);
                    }
                    else if (!string.IsNullOrEmpty(ObjectRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Inside_Object_Range,
                            Filename, ObjectRange);
                    }
                    else if (!string.IsNullOrEmpty(TrisolationRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Inside_Trisol_Range,
                            Filename, TrisolationRange);
                    }
                    else
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Inside_No_Range,
                            Filename);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(ObjectRange) && !string.IsNullOrEmpty(TrisolationRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Not_Inside_Object_Trisol_Range,
                            Filename, ObjectRange, TrisolationRange);
                    }
                    else if (!string.IsNullOrEmpty(ObjectRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Not_Inside_Object_Range,
                            Filename, ObjectRange);
                    }
                    else if (!string.IsNullOrEmpty(TrisolationRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Not_Inside_Trisol_Range,
                            Filename, TrisolationRange);
                    }
                    else
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_Solid_Not_Inside_No_Range,
                            Filename);
                    }
                }
            }
        }

        /// <summary>
        /// Each range string is parsed with DratatoRange.Parse. An empty range is passed as null;
        /// otherwise its expanded values are cast to int. Select is deferred, so the casts run
        /// while ValidateSolids enumerates the sequences, still inside the using block before the
        /// reader is disposed.
        /// </summary>
        public override bool IsValidData()
        {
            using (var reader = new GeometryFileReader(GeometrySource, false))
            {
                var objectRange = DratatoRange.Parse(ObjectRange);
                var trisolationRange = DratatoRange.Parse(TrisolationRange);
                return reader.ValidateSolids(
                    objectRange.IsEmpty ? null : objectRange.Expand().Select(s => (int)s),
                    trisolationRange.IsEmpty ? null : trisolationRange.Expand().Select(s => (int)s));
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Same flow as DTMConstraint.GeometrySource, except in the reset branch. There, all
        /// filters of a Gems source are joined with ";" into ObjectRange, so filters "4" and "9"
        /// give "4;9", and TrisolationRange is set to empty rather than null.
        /// </summary>
        public IGeometrySource GeometrySource
        {
            get { return _geometrySource; }
            set
            {
                _geometrySource = value;
                var fileReference = GeometrySourceFactory.ToSerialized(_geometrySource);
                if (_Filename != (FileReference)fileReference)
                {
                    _Filename = (FileReference)fileReference;
                    RaisePropertyChanged("Filename");

                    if (!EnableObjectRangeAndTrisolationRange)
                    {
                        ObjectRange = _geometrySource is GemsGeometrySource &&
                                      _geometrySource.Filters != null && _geometrySource.Filters.Length > 0
                            ? string.Join(";", _geometrySource.Filters)
                            : string.Empty;

                        TrisolationRange = string.Empty;
                    }

                    RaisePropertyChanged("EnableObjectRangeAndTrisolationRange");
                    RaisePropertyChanged("EnableWorkspaceRecordSelection");
                }
            }
        }

        /// <summary>
        /// A changed value is turned into a source with the working directory, and the
        /// GeometrySource setter then updates the stored reference and raises Filename.
        /// </summary>
        public FileReference Filename
        {
            get
            {
                return _Filename;
            }
            set
            {
                if (_Filename != value)
                    GeometrySource = GeometrySourceFactory.FromSerialized(_defaultWorkingDirectory, (string)value);
            }
        }


        public bool Inside
        {
            get
            {
                return _Inside;
            }
            set
            {
                _Inside = value;
                RaisePropertyChanged("Inside");
            }
        }

        /// <summary>
        /// Uses the same case-insensitive ".dtm" test as DTMConstraint, so the ranges survive a
        /// change of source only for such a file.
        /// </summary>
        public bool EnableObjectRangeAndTrisolationRange
        {
            get
            {
                var fileGeomtrySource = GeometrySource as FileGeometrySource;
                return fileGeomtrySource != null && fileGeomtrySource.RelativeAddress.EndsWith(".dtm", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Drives whether Gems record selection is offered; it is true only for a
        /// GemsGeometrySource.
        /// </summary>
        public bool EnableWorkspaceRecordSelection
        {
            get { return GeometrySource is GemsGeometrySource; }
        }

        public string ObjectRange
        {
            get
            {
                return _ObjectRange;
            }
            set
            {
                _ObjectRange = value;
                RaisePropertyChanged("ObjectRange");
            }
        }

        public string TrisolationRange
        {
            get
            {
                return _TrisolationRange;
            }
            set
            {
                _TrisolationRange = value;
                RaisePropertyChanged("TrisolationRange");
            }
        }

        /// <summary>
        /// The copy shares the same source object as the original, while the range strings are
        /// immutable and cannot change under it.
        /// </summary>
        public override LocationConstraint Clone()
        {
            SolidConstraint result = (SolidConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Constraint on strings read through an IGeometrySource. It has an ExtendDirection, optional
    /// lower and upper bounds, and string and segment ranges. It pairs Filename and GeometrySource
    /// like the DTM and solid constraints, but its manual ranges are enabled for .str files.
    /// </summary>
    [Serializable]
    public class StringConstraint : LocationConstraint
    {
        #region Nested classes

        /// <summary>
        /// Summary shows these through EnumLocalizer. The constructor sets Z, not the zero value X,
        /// as the default.
        /// </summary>
        public enum Directions
        {
            X,
            Y,
            Z,
            None,
            Start,
            End,
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Used only by the Filename setter, as the directory passed to
        /// GeometrySourceFactory.FromSerialized.
        /// </summary>
        private readonly string defaultWorkingDirectory;
        private IGeometrySource geometrySource;
        private FileReference filename;
        private bool _Inside;
        private Directions _ExtendDirection;
        private decimal? _LowerBound;
        private decimal? _UpperBound;
        private string _StringRange;
        private string _SegmentRange;

        #endregion

        #region Private functions

        /// <summary>
        /// All fields are assigned directly, so no notifications fire. ExtendDirection starts as Z,
        /// Inside as true, and the range strings stay null.
        /// </summary>
        public StringConstraint(string defaultWorkingDirectory)
        {
            filename = FileReference.Empty;
            _Inside = true;
            _ExtendDirection = Directions.Z;
            this.defaultWorkingDirectory = defaultWorkingDirectory;
        }

        #endregion

        #region Override functions

        /// <summary>
        /// The localized direction text is computed once and passed after Filename to every
        /// template. Range selection follows the same four-way check as SolidConstraint. For
        /// example, Inside false, StringRange empty and SegmentRange "5" give
        /// String_Not_Inside_Segment_Range with Filename, the direction and "5".
        /// </summary>
        public override string Summary
        {
            get
            {
                var direction = EnumLocalizer.GetEnumDisplayValue(
                    typeof(Directions),
                    ExtendDirection,
                    Resources.Culture,
                    Resources.ResourceManager,
                    RuntimeResourceManager.Default);

                if (Inside)
                {
                    if (!string.IsNullOrEmpty(StringRange) && !string.IsNullOrEmpty(SegmentRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Inside_String_Segment_Range,
                            Filename, direction, StringRange, SegmentRange);
                    }
                    else if (!string.IsNullOrEmpty(StringRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Inside_String_Range,
                            Filename, direction, StringRange);
                    }
                    else if (!string.IsNullOrEmpty(SegmentRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Inside_Segment_Range,
                            Filename, direction, SegmentRange);
                    }
                    else
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Inside_No_Range,
                            Filename, direction);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(StringRange) && !string.IsNullOrEmpty(SegmentRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Not_Inside_String_Segment_Range,
                            Filename, direction, StringRange, SegmentRange);
                    }
                    else if (!string.IsNullOrEmpty(StringRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Not_Inside_String_Range,
                            Filename, direction, StringRange);
                    }
                    else if (!string.IsNullOrEmpty(SegmentRange))
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Not_Inside_Segment_Range,
                            Filename, direction, SegmentRange);
                    }
                    else
                    {
                        return Localizer.Format(() =>
                            Resources.Constraint_Summary_String_Not_Inside_No_Range,
                            Filename, direction);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the reader with true, as DTMConstraint does. It validates polygons selected by the
        /// parsed string and segment ranges, passing null for any empty range and int-cast expanded
        /// values otherwise.
        /// </summary>
        public override bool IsValidData()
        {
            using (var reader = new GeometryFileReader(GeometrySource, true))
            {
                var stringRange = DratatoRange.Parse(StringRange);
                var segmentRange = DratatoRange.Parse(SegmentRange);
                return reader.ValidatePolygons(
                    stringRange.IsEmpty ? null : stringRange.Expand().Select(s => (int)s),
                    segmentRange.IsEmpty ? null : segmentRange.Expand().Select(s => (int)s));
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Same flow as SolidConstraint.GeometrySource. When the new source is not a .str file, a
        /// Gems source's joined filters go into StringRange and SegmentRange is emptied. It
        /// announces EnableStringRangeAndSegmentRange in place of the DTM flag.
        /// </summary>
        public IGeometrySource GeometrySource
        {
            get { return geometrySource; }
            set
            {
                geometrySource = value;
                var fileReference = GeometrySourceFactory.ToSerialized(geometrySource);
                if (filename != (FileReference)fileReference)
                {
                    filename = (FileReference)fileReference;
                    RaisePropertyChanged("Filename");

                    if (!EnableStringRangeAndSegmentRange)
                    {
                        StringRange = geometrySource is GemsGeometrySource &&
                                      geometrySource.Filters != null && geometrySource.Filters.Length > 0
                            ? string.Join(";", geometrySource.Filters)
                            : string.Empty;

                        SegmentRange = string.Empty;
                    }

                    RaisePropertyChanged("EnableStringRangeAndSegmentRange");
                    RaisePropertyChanged("EnableWorkspaceRecordSelection");
                }
            }
        }

        public FileReference Filename
        {
            get
            {
                return filename;
            }
            set
            {
                // Setting an equal reference leaves the source untouched; any other value rebuilds
                // the source, which in turn resets the ranges when they are not enabled.
                if (filename != value)
                    GeometrySource = GeometrySourceFactory.FromSerialized(defaultWorkingDirectory, (string)value);
            }
        }


        public bool Inside
        {
            get
            {
                return _Inside;
            }
            set
            {
                _Inside = value;
                RaisePropertyChanged("Inside");
            }
        }

        /// <summary>
        /// True only for a FileGeometrySource whose RelativeAddress ends in ".str", ignoring case,
        /// so "roads.STR" qualifies.
        /// </summary>
        public bool EnableStringRangeAndSegmentRange
        {
            get
            {
                var fileGeomtrySource = GeometrySource as FileGeometrySource;
                return fileGeomtrySource != null && fileGeomtrySource.RelativeAddress.EndsWith(".str", StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool EnableWorkspaceRecordSelection
        {
            get { return GeometrySource is GemsGeometrySource; }
        }


        public Directions ExtendDirection
        {
            get
            {
                return _ExtendDirection;
            }
            set
            {
                _ExtendDirection = value;
                RaisePropertyChanged("ExtendDirection");
            }
        }

        public decimal? LowerBound
        {
            get
            {
                return _LowerBound;
            }
            // Stored without checking it against UpperBound, so any decimal or null is accepted.
            set
            {
                _LowerBound = value;
                RaisePropertyChanged("LowerBound");
            }
        }

        public decimal? UpperBound
        {
            get
            {
                return _UpperBound;
            }
            set
            {
                _UpperBound = value;
                RaisePropertyChanged("UpperBound");
            }
        }

        public string StringRange
        {
            get
            {
                return _StringRange;
            }
            set
            {
                _StringRange = value;
                RaisePropertyChanged("StringRange");
            }
        }

        public string SegmentRange
        {
            get
            {
                return _SegmentRange;
            }
            set
            {
                _SegmentRange = value;
                RaisePropertyChanged("SegmentRange");
            }
        }

        /// <summary>
        /// The shallow copy shares the source object, while the enum, the nullable decimals and the
        /// strings are copied by value or are immutable.
        /// </summary>
        public override LocationConstraint Clone()
        {
            StringConstraint result = (StringConstraint)MemberwiseClone();
            result.ClearPropertyChanged();
            return result;
        }

        #endregion
    }
}
