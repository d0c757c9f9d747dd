/*
 * Material results. The first six members are arrays, so they have a fixed length and allow
 * indexing, while user parameters, user calculations and ancillary activity measures are plain
 * sequences. Standard and non-standard measures are exposed separately from MaterialMeasures.
 */
using System.Collections.Generic;
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Tables.Reading
{
    public interface IMaterialTableReader
    {
        MaterialClass[] MaterialClasses { get; }

        Measure[] Measures { get; }

        MaterialMeasure[] MaterialMeasures { get; }

        StandardMeasure[] StandardMeasures { get; }

        MaterialMeasure[] NonStandardMeasures { get; }
        
        Quality[] Qualities { get; }

        IEnumerable<NumericUserParameter> NumericUserParameters { get; }

        IEnumerable<TextUserParameter> TextUserParameters { get; }

        IEnumerable<UserCalculation> UserCalculations { get; }

        IEnumerable<AncillaryActivityMeasure> AncillaryActivityMeasures { get; }
    }
}
