namespace MineSched.Maths
{
    /// <summary>
    /// A spatial index that finds the items stored near a position; it may give items a little
    /// beyond the distance asked for, so callers check each candidate.
    /// </summary>
    public interface ISpatialIndex<T>
    {
        T[] GetItemsNear(Vector3 pos, double distance);

        T[] GetItemsNear(Segment pos, double distance);
    }
}
