/*
 * Holds a triangle as three vertex indices and can rotate them so the smallest index comes first.
 */
namespace MineSched.Maths
{
    public struct IndexedTriangle
    {
        public readonly int A;
        public readonly int B;
        public readonly int C;
        public IndexedTriangle(int a, int b, int c)
        {
            A = a;
            B = b;
            C = c;
        }

        public IndexedTriangle GetSorted()
        {
            int a = A;
            int b = B;
            int c = C;
            // Rotates rather than sorts, so cyclic order is kept: (5,2,7) becomes (2,7,5), and the
            // loop stops within two turns.
            while (a > b || a > c)
            {
                int first = a;
                a = b;
                b = c;
                c = first;
            }
            return new IndexedTriangle(a, b, c);
        }
    }
}
