/*
 * Typed view over the header row of a GEMS TIN, mapping each property to a named column through
 * the base class indexer. Construction rejects any header table that lacks the eight expected
 * columns, so reads need not handle a missing column. Enum properties are stored as ints, and both
 * colours are limited to 0 through 31 when written.
 */
using SharedGeometryModelWrapper;
using System;
using System.Collections.Generic;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    public class GEMSTinHeaderHelper : GEMSHeaderHelper
    {
        private const string VariantColumnName = "VARIANT";
        private const string VariantExColumnName = "VARIANTEX";
        private const string Name1ColumnName = "NAME1";
        private const string Name2ColumnName = "NAME2";
        private const string Name3ColumnName = "NAME3";
        private const string ColourColumnName = "COLOUR";
        private const string MeshColourColumnName = "MESHCOLOUR";
        private const string IsTransparentColumnName = "TRANSPRNT";

        public GEMSTinHeaderHelper(TagDataObject parent, GEMSTableInfo headerTableInfo)
            : base(parent, headerTableInfo)
        {
            // ExpectedColumns is an iterator, so each use builds fresh column descriptions; the
            // check happens once, when the helper is created.
            if (!headerTableInfo.HasColumns(ExpectedColumns))
            {
                throw new ArgumentException("Header table does not have the required expected columns for GEMS tin");
            }
        }

        /// <summary>
        /// The types given here are the ones the getters below cast to when unboxing: int for
        /// variants and colours, string for names, bool for transparency.
        /// </summary>
        public IEnumerable<GEMSColumnInfo> ExpectedColumns
        {
            get
            {
                yield return new GEMSColumnInfo(VariantColumnName, typeof(int));
                yield return new GEMSColumnInfo(VariantExColumnName, typeof(int));
                yield return new GEMSColumnInfo(Name1ColumnName, typeof(string));
                yield return new GEMSColumnInfo(Name2ColumnName, typeof(string));
                yield return new GEMSColumnInfo(Name3ColumnName, typeof(string));
                yield return new GEMSColumnInfo(ColourColumnName, typeof(int));
                yield return new GEMSColumnInfo(MeshColourColumnName, typeof(int));
                yield return new GEMSColumnInfo(IsTransparentColumnName, typeof(bool));
            }
        }

        /// <summary>
        /// GEMS TIN variant.
        /// Default is GEMSTinVariantType.Tin
        /// </summary>
        public GEMSTinVariantType Variant
        {
            // Values are written as int and unboxed straight back to the enum, so any int stored
            // in the column is returned as that enum value even when no named member matches it.
            get { return (GEMSTinVariantType)this[VariantColumnName]; }
            set { this[VariantColumnName] = (int)value; }
        }

        /// <summary>
        /// GEMS TIN extended variant/wireframe.
        /// Default is GEMSTinVariantExType.NotAWireframe
        /// </summary>
        public GEMSTinVariantExType VariantEx
        {
            get { return (GEMSTinVariantExType)this[VariantExColumnName]; }
            set { this[VariantExColumnName] = (int)value; }
        }

        /// <summary>
        /// Name1, aka Source.
        /// </summary>
        public string Name1
        {
            // The value is read through ToString, so a non-string value stored in the column comes
            // back as its text form.
            get { return this[Name1ColumnName].ToString(); }
            set { this[Name1ColumnName] = value; }
        }

        /// <summary>
        /// Name2, aka Dig.
        /// </summary>
        public string Name2
        {
            get { return this[Name2ColumnName].ToString(); }
            set { this[Name2ColumnName] = value; }
        }

        /// <summary>
        /// Name3, aka LastOp.
        /// </summary>
        public string Name3
        {
            get { return this[Name3ColumnName].ToString(); }
            set { this[Name3ColumnName] = value; }
        }

        /// <summary>
        /// Surface Colour. 0..15 is the range WhiteBlack/BlackWhite/RedBlack/BlackRed/BlueBlack/BlackBlue/GreenBlack/BlackGreen/MagentaBlack/BlackMagenta/CyanBlack/BlackCyan/OrangeBlack/BlackOrange/YellowBlack/BlackYellow; 16..31 is WhiteWhite/BlackBlack/RedRed/WhiteRed/BlueBlue/WhiteBlue/GreenGreen/WhiteGreen/MagentaMagenta/WhiteMagenta/CyanCyan/WhiteCyan/OrangeOrange/WhiteOrange/YellowYellow/WhiteYellow.
        /// </summary>
        public int Colour
        {
            get { return (int)this[ColourColumnName]; }
            // The range is checked before writing, so an invalid value leaves the stored colour
            // unchanged. For example, 32 or -1 throws ArgumentException, while 16 is accepted.
            set { if (!IsValidColour(value)) throw new ArgumentException(string.Format("Invalid colour: {0}", value)); this[ColourColumnName] = value; }
        }

        /// <summary>
        /// Uses the same 0..31 palette and the same validation as Colour.
        /// </summary>
        public int MeshColour
        {
            get { return (int)this[MeshColourColumnName]; }
            set { if (!IsValidColour(value)) throw new ArgumentException(string.Format("Invalid colour: {0}", value)); this[MeshColourColumnName] = value; }
        }

        public bool IsTransparent
        {
            // Unboxed directly to bool, matching the type declared for this column in
            // ExpectedColumns.
            get { return (bool)this[IsTransparentColumnName]; }
            set { this[IsTransparentColumnName] = value; }
        }

        /// <summary>
        /// Inclusive range 0 through 31, matching the 32 entries listed on Colour.
        /// </summary>
        private bool IsValidColour(int value)
        {
            return value >= 0 && value <= 31;
        }
    }
}
