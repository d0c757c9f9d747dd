/*
 * Declares the base filter contract, which tests an INamedObject, plus a NonLocalised option enum:
 * Development, Production or Both.
 */
using MineSched.Model;
using MineSched.Util.Localization;

namespace MineSched.Logic.ScheduleSetup.Filtering {
    public interface IScheduleItemFilter {
        bool AcceptItem(INamedObject item);
    }

    [NonLocalised]
    public enum ScheduleItemFilterOption {
        Development,
        Production,
        Both
    }
}
