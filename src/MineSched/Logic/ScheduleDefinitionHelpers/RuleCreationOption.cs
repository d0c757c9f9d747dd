/*
 * NonLocalised two-member enum: AddToList (0, the default) and DontAddToList.
 */
using MineSched.Util.Localization;

namespace MineSched.Logic.ScheduleDefinitionHelpers
{
    [NonLocalised]
    public enum RuleCreationOption
    {
        AddToList,
        DontAddToList
    }
}
