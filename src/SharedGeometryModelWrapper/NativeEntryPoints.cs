// The native entry points the managed wrapper calls, handed on to the geometry model stand-in
// (stubs/GeometryModel). Module1.cs holds the rest of the native module and is not built.
using System.Windows.Media.Media3D;
using GEMSDataAccess;
using SADM;

internal partial class Module1
{
    internal unsafe static void* AllocateMemory(uint size)
    {
        return Handles.Allocate(size);
    }

    internal unsafe static SADM.DataSetHelper* AssignDataSet(SADM.DataSetHelper* destination, SADM.DataSetHelper* source)
    {
        return Handles.Assign(destination, source);
    }

    internal unsafe static void ClearDataSet(SADM.DataSetHelper* dataSet)
    {
        Handles.Target<GeometryDataSet>(dataSet).Clear();
    }

    internal unsafe static bool SetDataSetFlag(SADM.DataSetHelper* dataSet, bool setAsSolid)
    {
        Handles.Target<GeometryDataSet>(dataSet).IsSolid = setAsSolid;
        return true;
    }

    internal unsafe static int GetDataSetCount(SADM.DataSetHelper* dataSet)
    {
        return Handles.Target<GeometryDataSet>(dataSet).TriangleCount;
    }

    internal unsafe static void RemoveTrisolation(SADM.TriobjectHelper* triobject, SADM.TrisolationHelper* trisolation)
    {
        Handles.Target<Triobject>(triobject).Trisolations.Remove(Handles.Target<Trisolation>(trisolation));
    }

    /// <summary>
    /// The stand-in activates no activation context, so there is nothing to deactivate.
    /// </summary>
    internal unsafe static void DeactivateActivator(ActivationContextActivator* activator)
    {
    }

    internal unsafe static void delete(void* block)
    {
        Handles.Release(block);
        Handles.Free(block);
    }
}

internal static class NativeMethods
{
    internal unsafe static void DestroyPoint(SADM.PointHelper* point)
    {
        Handles.Release(point);
    }

    internal unsafe static void SetPoint(SADM.PointHelper* point, double x, double y, double z)
    {
        var target = Handles.Target<GeometryPoint>(point);
        target.X = x;
        target.Y = y;
        target.Z = z;
    }

    internal unsafe static Point3D GetPoint(SADM.PointHelper* point)
    {
        var target = Handles.Target<GeometryPoint>(point);
        return new Point3D(target.X, target.Y, target.Z);
    }

    internal unsafe static void DestroyTriangle(SADM.TriangleHelper* triangle)
    {
        Handles.Release(triangle);
    }

    internal unsafe static void delete(void* block)
    {
        Handles.Free(block);
    }
}
