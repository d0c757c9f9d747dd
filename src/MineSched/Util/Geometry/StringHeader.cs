namespace MineSched.Util.Geometry
{
    /// <summary>
    /// The header of a string layer. A layer has one; string readers publish it before the
    /// segments. The string files read here carry no header fields.
    /// </summary>
    public class StringHeader
    {
    }
}
