using System.ComponentModel;
using DevExpress.XtraEditors;
using MineSched.Model.Constraints;
using MineSched.UI.DX;
using MineSched.UI.GEMS;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;

namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor
{
    /// <summary>
    /// Detail editor for a constraint file: the file, and whether blocks inside or outside it
    /// qualify.
    /// </summary>
    [ToolboxItem(false)]
    public class ConstraintFileConstraintEditor : ConstraintEditorBase
    {
        public ConstraintFileConstraintEditor()
        {
            Fields.DataSource = typeof(ConstraintFileConstraint);
            AddFileRow("File", () =>
            {
                string path = ((ConstraintFileConstraint)DataSource).Filename;
                if (CurrentScenario.OpenRelativeFile(ref path, Localizer.Format(() => Resources.ChooseConstraintFile_Title), FileTypes.All))
                    ((ConstraintFileConstraint)DataSource).Filename = path;
            });
            AddCheckRow("Inside", "Inside");
        }
    }

    /// <summary>
    /// Detail editor for a surface: the surface file (checked on loading), the side, and the object
    /// and trisolation numbers, which only a .dtm file takes.
    /// </summary>
    [ToolboxItem(false)]
    public class DTMConstraintEditor : ConstraintEditorBase
    {
        public DTMConstraintEditor()
        {
            Fields.DataSource = typeof(DTMConstraint);
            AddFileRow("Surface", () =>
            {
                var constraint = (DTMConstraint)DataSource;
                var source = FileDialogHelper.OpenGeometrySource(CurrentScenario.WorkingDirectory, constraint.GeometrySource,
                    Localizer.Format(() => Resources.ChooseDTM_Title), WorkspaceTypes.Tin, false, GeometryDataType.Triangulation);
                if (source != null && ConstraintEditorHelper.ContinueLoadingAfterSurfaceValidation(source))
                    constraint.GeometrySource = source;
            });
            AddCheckRow("Above", "Above");
            EnableBy(AddRow("Object", new SpinEdit(), "ObjectNumber"), "EnableObjectRangeAndTrisolationRange");
            EnableBy(AddRow("Trisolation", new SpinEdit(), "TrisolationNumber"), "EnableObjectRangeAndTrisolationRange");
        }
    }

    /// <summary>
    /// Detail editor for solids: the solids file (checked on loading), inside or outside, and the
    /// object and trisolation ranges.
    /// </summary>
    [ToolboxItem(false)]
    public class SolidConstraintEditor : ConstraintEditorBase
    {
        public SolidConstraintEditor()
        {
            Fields.DataSource = typeof(SolidConstraint);
            AddFileRow("Solids", () =>
            {
                var constraint = (SolidConstraint)DataSource;
                var source = FileDialogHelper.OpenGeometrySource(CurrentScenario.WorkingDirectory, constraint.GeometrySource,
                    Localizer.Format(() => Resources.Solid_FileDialog_Title), WorkspaceTypes.Tin, true, GeometryDataType.Triangulation);
                if (source != null && ConstraintEditorHelper.ContinueLoadingAfterSolidsValidation(source))
                    constraint.GeometrySource = source;
            });
            AddCheckRow("Inside", "Inside");
            EnableBy(AddRow("Objects", new TextEdit(), "ObjectRange"), "EnableObjectRangeAndTrisolationRange");
            EnableBy(AddRow("Trisolations", new TextEdit(), "TrisolationRange"), "EnableObjectRangeAndTrisolationRange");
        }
    }

    /// <summary>
    /// Detail editor for a grid surface file and the side of it.
    /// </summary>
    [ToolboxItem(false)]
    public class GridConstraintEditor : ConstraintEditorBase
    {
        public GridConstraintEditor()
        {
            Fields.DataSource = typeof(GridConstraint);
            AddFileRow("Grid", () =>
            {
                string path = ((GridConstraint)DataSource).Filename;
                if (CurrentScenario.OpenRelativeFile(ref path, Localizer.Format(() => Resources.ChooseGridModel_Title), FileTypes.GridSurface))
                    ((GridConstraint)DataSource).Filename = path;
            });
            AddCheckRow("Above", "Above");
        }
    }

    /// <summary>
    /// Detail editor for outlines: the string file, inside or outside, the direction the outlines
    /// are extended in, the optional bounds along it, and the string and segment ranges, which
    /// only a .str file takes.
    /// </summary>
    [ToolboxItem(false)]
    public class StringConstraintEditor : ConstraintEditorBase
    {
        public StringConstraintEditor()
        {
            Fields.DataSource = typeof(StringConstraint);
            AddFileRow("Strings", () =>
            {
                var constraint = (StringConstraint)DataSource;
                var source = FileDialogHelper.OpenGeometrySource(CurrentScenario.WorkingDirectory, constraint.GeometrySource,
                    Localizer.Format(() => Resources.ChoosePolygonFileTitle), WorkspaceTypes.StringTypes, true, GeometryDataType.Polyline);
                if (source != null)
                    constraint.GeometrySource = source;
            });
            AddCheckRow("Inside", "Inside");
            var direction = AddRow("Extend along", new LookUpEdit(), "ExtendDirection");
            direction.Properties.SetEnumBindingSourceWithIgnore(MineSched.Model.Properties.Resources.Culture,
                MineSched.Model.Properties.Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager, StringConstraint.Directions.None, StringConstraint.Directions.Start, StringConstraint.Directions.End);
            AddRow("Lower bound", new SpinEdit(), "LowerBound").Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            AddRow("Upper bound", new SpinEdit(), "UpperBound").Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            EnableBy(AddRow("Strings", new TextEdit(), "StringRange"), "EnableStringRangeAndSegmentRange");
            EnableBy(AddRow("Segments", new TextEdit(), "SegmentRange"), "EnableStringRangeAndSegmentRange");
        }
    }

    /// <summary>
    /// Detail editor for the plane Ax + By + Cz = D and the side of it.
    /// </summary>
    [ToolboxItem(false)]
    public class PlaneConstraintEditor : ConstraintEditorBase
    {
        public PlaneConstraintEditor()
        {
            Fields.DataSource = typeof(PlaneConstraint);
            AddRow("A", new SpinEdit(), "A");
            AddRow("B", new SpinEdit(), "B");
            AddRow("C", new SpinEdit(), "C");
            AddRow("D", new SpinEdit(), "D");
            AddCheckRow("Above", "Above");
        }
    }

    /// <summary>
    /// Detail editor for the X, Y and Z planes: the coordinate and the side of it.
    /// </summary>
    [ToolboxItem(false)]
    public class SimplePlaneConstraintEditor : ConstraintEditorBase
    {
        public SimplePlaneConstraintEditor()
        {
            Fields.DataSource = typeof(SimplePlaneConstraint);
            AddRow("Value", new SpinEdit(), "Value");
            AddCheckRow("Above", "Above");
        }
    }
}
