/*
 * Declares the NonLocalised SummaryDataFormat enum with two members, Detail (0, the default) and
 * Summary (1).
 */
using MineSched.Results.Types;
using MineSched.Util;
using MineSched.Util.Localization;
using AncillaryActivityTypes = MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MaterialMovementTypes = MineSched.Results.Types.MaterialMovementTypes;

namespace MineSched.Logic.DataPresentation
{
    [NonLocalised]
    public enum SummaryDataFormat {
        Detail,
        Summary
    }
}
