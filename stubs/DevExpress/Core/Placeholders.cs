// Stand-in for the DevExpress WinForms suite: namespaces the code imports but takes no type from. Each holds
// one public placeholder type so that the using lines resolve.
namespace DevExpress.Xpo
{
    /// <summary>Placeholder: nothing of this namespace is used.</summary>
    public static class XpoPlaceholder { }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Placeholder: nothing of this namespace is used.</summary>
    public static class FilteringPlaceholder { }
}

namespace DevExpress.Data
{
    /// <summary>Placeholder until the shared data enums are in.</summary>
    public static class DataPlaceholder { }
}

namespace DevExpress.Utils
{
    /// <summary>Placeholder until the utilities are in.</summary>
    public static class UtilsPlaceholder { }
}
