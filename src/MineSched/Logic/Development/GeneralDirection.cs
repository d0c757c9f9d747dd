/*
 * Eight compass directions run clockwise from North (0) to NorthWest (7), followed by Up, Down and
 * Loop.
 */
namespace MineSched.Logic.Development {
    public enum GeneralDirection {
        North = 0,
        NorthEast,
        East,
        SouthEast,
        South,
        SouthWest,
        West,
        NorthWest,
        Up,
        Down,
        Loop
    }
}
