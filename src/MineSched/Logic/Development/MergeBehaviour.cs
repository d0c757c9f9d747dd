/*
 * NonLocalised enum with three choices: keep the existing parameters, take the new ones, or merge
 * them.
 */
using MineSched.Util.Localization;

namespace MineSched.Logic.Development
{
    [NonLocalised]
    public enum MergeBehaviour
    {
        UseExistingParameters,
        UseNewParameters,
        MergeParameters
    }
}
