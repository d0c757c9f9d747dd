namespace MineSched.Maths
{
    /// <summary>
    /// The two halves of a split box.
    /// </summary>
    internal struct BoxPair
    {
        public Box A;
        public Box B;
    }
}
