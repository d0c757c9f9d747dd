namespace MineSched.Maths
{
    /// <summary>
    /// The two halves of a split axis-aligned box.
    /// </summary>
    internal struct AABoxPair
    {
        public AABox A;
        public AABox B;
    }
}
