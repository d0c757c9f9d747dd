/*
 * Holds the geological models recorded for a schedule in two lists, one for block models and one
 * for CSV models. Writers add through the Add methods, and readers see each list separately or
 * both combined as GeologicalModel values.
 */
using System;
using System.Collections.Generic;
using MineSched.Results.Types.GeologicalModelTypes;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;

namespace MineSched.Results.Tables.Implementation
{
    /// <summary>
    /// Contains methods for retrieving and asserting results from geological models for mining locations.
    /// </summary>
    [Serializable]
    class GeologicalModelTable : IGeologicalModelTableReader, IGeologicalModelTableWriter
    {
        #region Internal Fields
        internal List<BlockModel> blockModels = new List<BlockModel>();
        internal List<CSVModel> csvModels = new List<CSVModel>();
        #endregion
        #region Public Properties
        /// <summary>
        /// A new list is built on every call, with block models first and then CSV models. For
        /// example, two block models and one CSV model give three entries, with the CSV model at
        /// index 2. Changes to the returned list do not affect the table.
        /// </summary>
        public IEnumerable<GeologicalModel> GeologicalModels { get { var a = new List<GeologicalModel>(); a.AddRange(blockModels.AsIndexedEnumerable()); a.AddRange(csvModels.AsIndexedEnumerable()); return a; } }
        public IEnumerable<BlockModel> BlockModels { get { return blockModels.AsIndexedEnumerable(); } }
        public IEnumerable<CSVModel> CSVModels { get { return csvModels.AsIndexedEnumerable(); } }
        #endregion
        #region Public Methods
        /// <summary>
        /// Appends with no null or duplicate check.
        /// </summary>
        public void AddBlockModel(BlockModel value)
        {
            blockModels.Add(value);
        }

        public void AddCSVModel(CSVModel value)
        {
            csvModels.Add(value);
        }
        #endregion
    }
}
