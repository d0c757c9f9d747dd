/*
 * Adds block models and CSV models; there is no generic geological model add.
 */
using MineSched.Results.Types.GeologicalModelTypes;

namespace MineSched.Results.Tables.Writing
{
    public interface IGeologicalModelTableWriter
    {
        void AddBlockModel(BlockModel value);

        void AddCSVModel(CSVModel value);
    }
}
