/*
 * NonLocalised enum with two members: UseOnlyGivenHeadings and UseAllHeadingsIfListIsEmpty.
 */
using MineSched.Util.Localization;

namespace MineSched.Logic.PrepareModel
{
    [NonLocalised]
    public enum DevelopmentPrepareModelFiltering
    {
        UseOnlyGivenHeadings,
        UseAllHeadingsIfListIsEmpty
    }
}
