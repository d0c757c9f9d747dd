/*
 * Exposes sequences of geological models, block models and CSV models.
 */
using MineSched.Results.Types.GeologicalModelTypes;
using System.Collections.Generic;

namespace MineSched.Results.Tables.Reading
{
    public interface IGeologicalModelTableReader
    {
        IEnumerable<GeologicalModel> GeologicalModels { get; }

        IEnumerable<BlockModel> BlockModels { get; }

        IEnumerable<CSVModel> CSVModels { get; }
    }
}
