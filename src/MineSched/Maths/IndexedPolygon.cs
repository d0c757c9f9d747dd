namespace MineSched.Maths
{
    /// <summary>
    /// A polygon given by indices into the point list of its mesh, in winding order.
    /// </summary>
    public class IndexedPolygon
    {
        public int[] Points { get; set; }
    }
}
