/*
 * Exposes a GEMS entity's workspace info, header helper and named sub-tables through
 * IGEMSEntityHelper, and defines public enums whose members take their numbers from the native
 * GeometryModel enums. Because each member is assigned from its native counterpart, a value cast
 * between the two enums keeps its meaning.
 */
using MineSched.Shared.Native.GeometryModel;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace MineSched.Util.Shared.Geometry.GEMS
{
    /// <summary>
    /// This interface is used to access GEMS Entity file's within header content.
    /// </summary>
    public interface IGEMSEntityHelper
    {
        GEMSWorkspaceInfo WorkspaceInfo { get; }

        GEMSHeaderHelper Header { get; }

        GEMSTableHelper GetSubTable(string subTableName);
    }

    #region the types
    public enum GEMSPolylineWorkspaceType
    {
        Polyline = 0, //GEMS Polyline
        Polygon = 1 //GEMS polygon
    }

    public enum GEMSPolylineVariantType
    {
        Generic = GEMSPolylineVariant.Generic,
        StatusLine = GEMSPolylineVariant.StatusLine,
        TieLine = GEMSPolylineVariant.TieLine,
        ThreeDRing = GEMSPolylineVariant.ThreeDRing,
        CadPitFeature = GEMSPolylineVariant.CadPitFeature,
        Polygon = GEMSPolylineVariant.Polygon,
        DrillholeTrace = GEMSPolylineVariant.DrillholeTrace,
        Tunnel = GEMSPolylineVariant.Tunnel,
        RouteSegment = GEMSPolylineVariant.RouteSegment,
        GenericDratatoString = GEMSPolylineVariant.GenericDratatoString,
        /// <summary>
        /// Default shares Generic's number, so it is a second name for Generic and not a separate
        /// variant; Enum.ToString on that value may return either name.
        /// </summary>
        Default = Generic,
    }


    public enum GEMSTinVariantType
    {
        Geology = GEMSTinVariant.Geology,
        Excavation = GEMSTinVariant.Excavation,
        Surface = GEMSTinVariant.Surface,
        /// <summary>
        /// As with polylines, Default is Geology's number under a second name.
        /// </summary>
        Default = Geology,
    }

    public enum GEMSTinVariantExType
    {
        GeologySolid = GEMSTinVariantEx.GeologySolid,
        ExcavationSolid = GEMSTinVariantEx.ExcavationSolid,
        ExcavationSurface = GEMSTinVariantEx.ExcavationSurface,
        SeamSolid = GEMSTinVariantEx.SeamSolid,
        SeamSurface = GEMSTinVariantEx.SeamSurface,
        TopoSurface = GEMSTinVariantEx.TopographicSurface,
        /// <summary>
        /// Tin takes the native NotAWireframe value; unlike the other variant enums, this one has
        /// no Default alias.
        /// </summary>
        Tin = GEMSTinVariantEx.NotAWireframe,
    }

    #endregion

}
