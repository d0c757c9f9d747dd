/*
 * Enumerations choosing which schedule fields and names are written out for bench plans, blocks,
 * development, development solids and end-of-period surfaces. The bench-plan and block field
 * mappings declare the same members in the same order, so their numeric values coincide. They are
 * still distinct types, and converting between them needs an explicit cast. The block and
 * development-solid name mappings both start with Blank, so Blank is their zero and default value.
 */
using System;
using Localization = MineSched.Util.Localization;

namespace MineSched.Model.GraphicalOutput
{
    #region GemsBenchPlansFieldMappingEnum
    [Serializable]
    public enum GemsBenchPlansFieldMappingEnum
    {
        PeriodNumber,
        PeriodStartDate,
        PeriodEndDate,
        LocationName,
        GroupName,
        Elevation,
        MiningOrFillDirection,
        BenchHeight
    }
    #endregion

    #region GemsBlocksFieldMappingEnum
    public enum GemsBlocksFieldMappingEnum
    {
        PeriodNumber,
        PeriodStartDate,
        PeriodEndDate,
        LocationName,
        GroupName,
        Elevation,
        MiningOrFillDirection,
        BenchHeight
    }
    #endregion

    #region GemsBlocksNameMappingEnum
    public enum GemsBlocksNameMappingEnum
    {
        Blank,
        Location,
        Period,
        Group,
        Elevation
    }
    #endregion

    #region GemsDevelopmentFieldMappingEnum
    public enum GemsDevelopmentFieldMappingEnum
    {
        /// <summary>
        /// Development output uses heading name and start and end lengths where pit outputs use
        /// location, elevation and bench height.
        /// </summary>
        PeriodNumber,
        PeriodStartDate,
        PeriodEndDate,
        HeadingName,
        StartLength,
        EndLength,
    }
    #endregion

    #region GemsDevelopmentSolidsNameMappingEnum
    public enum GemsDevelopmentSolidsNameMappingEnum
    {
        Blank,
        Location,
        Period,
        Generated
    }
    #endregion

    #region GemsEndOfPeriodSurfacesNameFieldEnum
    [Localization.NonLocalised()]
    public enum GemsEndOfPeriodSurfacesNameFieldEnum
    {
        Name1,
        Name2,
        Name3,
    }
    #endregion
}
