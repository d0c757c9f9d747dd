/*
 * Fills a DevExpress LookUpEdit with geometry file types by wrapping each GeometryFileTypeInfo in
 * an item whose properties the editor binds to by name. InitialiseLookupEdit builds the two
 * visible columns, stores SourceType as the value, shows DisplayValue as text, sorts the rows and
 * selects the first one. The private constructor means items are created only through that method.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.UI.Production.Results.Detail
{
    public class GeometryFileTypeLookupEditItem
    {
        public static void InitialiseLookupEdit(LookUpEdit lookUpEdit, IEnumerable<GeometryFileTypeInfo> fileTypes)
        {
            lookUpEdit.Properties.Columns.Clear();
            // These FieldName strings must match this class's property names, or the columns will
            // not bind.
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo { FieldName = "Description", Caption = Localizer.Format(() => Resources.GeometryFileType_Description_Title) });
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo { FieldName = "Extension", Caption = Localizer.Format(() => Resources.GeometryFileType_Extension_Title) });

            lookUpEdit.Properties.ValueMember = "SourceType";
            lookUpEdit.Properties.DisplayMember = "DisplayValue";
            // Because false sorts before true, negating the flag puts preferred types first. For
            // example, a preferred ".b" comes before a non-preferred ".a", and extension order
            // breaks ties within each group.
            var sortedFileTypes = fileTypes.OrderBy(t => !t.IsPreferredByProduct).ThenBy(t => t.Extension);
            lookUpEdit.Properties.AllowNullInput = DefaultBoolean.True;
            lookUpEdit.Properties.DataSource = sortedFileTypes.Select(t => new GeometryFileTypeLookupEditItem(t)).ToArray();
            // This selects the first sorted row, which is a preferred type whenever one exists.
            lookUpEdit.ItemIndex = 0;
        }

        private GeometryFileTypeLookupEditItem(GeometryFileTypeInfo fileTypeInfo)
        {
            FileTypeInfo = fileTypeInfo;
        }

        public GeometryFileTypeInfo FileTypeInfo { get; private set; }

        public GeometrySourceType SourceType { get { return FileTypeInfo.Type; } }

        public string Extension { get { return FileTypeInfo.Extension; } }
        public string Description { get { return Localizer.Format(FileTypeInfo.Description); } }
        /// <summary>
        /// A description "Foo" with extension ".x" gives "Foo (.x)".
        /// </summary>
        public string DisplayValue { get { return string.Format("{0} ({1})", Description, Extension); } }

    }
}
