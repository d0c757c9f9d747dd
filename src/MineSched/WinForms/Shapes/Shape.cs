/*
 * Declares an empty internal class with no members or behavior.
 */
namespace MineSched.WinForms.Shapes
{
    class Shape
    {
    }
}
