/*
 * Adds material classes, qualities, numeric and text user parameters, user calculations and
 * ancillary activity measures. The reader's measure arrays have no add method here.
 */
using MineSched.Results.Types.MaterialTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface IMaterialTableWriter
    {
        void AddMaterialClass(MaterialClass value);

        void AddQuality(Quality value);

        void AddNumericUserParameter(NumericUserParameter value);

        void AddTextUserParameter(TextUserParameter value);

        void AddUserCalculation(UserCalculation value);

        void AddAncillaryActivityMeasure(AncillaryActivityMeasure value);
    }
}
