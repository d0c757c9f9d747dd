/*
 * Common view of a decoded block, identified by its integer ID.
 */
namespace MineSched.Util.Shared.Geometry.SharedMem
{
    public interface IBlock
    {
        int ID { get; }
    }
}
