/*
 * Describes a data mapping by numeric ID and display name.
 */
namespace MineSched.InSite
{
    public interface IDatabaseMapping
    {
        int ID { get; }
        string Name { get; }
    }
}
