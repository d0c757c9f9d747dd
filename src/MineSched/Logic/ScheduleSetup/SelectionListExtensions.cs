/*
 * Adds a shorthand for setting a selection list to a single object under a given action.
 */
using MineSched.Model.Development;

namespace MineSched.Logic.ScheduleSetup
{
    public static class SelectionListExtensions
    {
        public static void SetSelectionSingle(this ISelectionList list, object value, SelectionAction action)
        {
            list.SetSelection(new object[] { value }, action);
        }
    }
}
