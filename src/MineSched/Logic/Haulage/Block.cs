/*
 * Immutable haulage block record holding its location, number, centre point and group, all set
 * once by the constructor.
 */
using MineSched.Maths;

namespace MineSched.Logic.Haulage
{
  internal class Block
  {
    public readonly Location Location;
    public readonly int Number;
    public readonly Vector3 Centre;
    public readonly string Group;

    public Block(Location location, int number, Vector3 centre, string group)
    {
      Location = location;
      Number = number;
      Centre = centre;
      Group = group;
    }
  }
}
