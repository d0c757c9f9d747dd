// Stand-in for the DevExpress WinForms suite: the shared enums of DevExpress.Utils, DevExpress.Data and
// DevExpress.LookAndFeel, and placeholder types for namespaces the code imports but takes nothing from.
namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum HKeyPrefix { Default, None, Show, Hide }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public enum Locations { Default, Top, Bottom, Left, Right }

    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

    public enum GroupElementLocation { Default, BeforeText, AfterText }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum CustomSummaryProcess { Start, Calculate, Finalize }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
}

namespace DevExpress.Xpo
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class XpoPlaceholder { }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class FilteringPlaceholder { }
}

namespace DevExpress.Utils.Controls
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class ControlsPlaceholder { }
}

namespace DevExpress.Utils.Design
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class DesignPlaceholder { }
}

namespace DevExpress.Utils.Localization.Internal
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class LocalizationPlaceholder { }
}

namespace DevExpress.Utils.Paint
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class PaintPlaceholder { }
}

namespace DevExpress.Utils.Popup
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class PopupPlaceholder { }
}

namespace DevExpress.Utils.Serializing
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class SerializingPlaceholder { }
}

namespace DevExpress.Utils.Text
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class TextPlaceholder { }
}

namespace DevExpress.XtraEditors.Base
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class BasePlaceholder { }
}

namespace DevExpress.XtraEditors.Container
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class ContainerPlaceholder { }
}

namespace DevExpress.XtraEditors.Filtering
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class FilteringPlaceholder { }
}

namespace DevExpress.XtraEditors.SpinEditControls
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class SpinEditControlsPlaceholder { }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class SplashScreenPlaceholder { }
}

namespace DevExpress.Printing
{
    /// <summary>Placeholder: the code imports this namespace but uses nothing from it.</summary>
    public static class PrintingPlaceholder { }
}
