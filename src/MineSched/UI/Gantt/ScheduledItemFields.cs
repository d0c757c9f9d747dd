/*
 * Enumerates the fields a scheduled item can be keyed by, plus None.
 */
namespace MineSched.UI.Gantt
{
    public enum ScheduledItemFields
    {
        Location,
        Activity,
        Group,
        None
    }
}
