/*
 * Writes CSV reports of development mining, with one row per block, period and material class, and
 * optionally one row per resource as well. Each Write method opens a UTF-8 writer that creates the
 * file and passes a lazy row iterator to CSVTools.SaveCSV, so the schedule is read while the file
 * is written. Both iterators fill one string array sized by the header. That array is yielded
 * first as the header and is then overwritten in place for every data row. A consumer must
 * therefore use each row before asking for the next, because a stored reference shows only the
 * latest values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.ResourceTypes;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;

namespace MineSched.PublishResults.StandardReports.CSV
{
    class DevelopmentDetailedCSV
    {
        /// <summary>
        /// Schedule results that every lookup and iteration below reads from.
        /// </summary>
        private readonly IScheduleResultsReader results;
        private readonly IFormatProvider formatProvider;
        private readonly string numberFormat;
        /// <summary>
        /// Block fractions, block factors and text parameter values are each set up once per report
        /// object from the same results.
        /// </summary>
        private readonly BlockFractionsCache blockFractionCache;
        private readonly MiningLocationBlockFactorCache blockFactors;
        private readonly MiningLocationUserParameterValues textParameterValues;

        public DevelopmentDetailedCSV(IScheduleResultsReader results, IFormatProvider formatProvider)
        {
            this.results = results;
            this.formatProvider = formatProvider;
            this.numberFormat = StandardReports.NumberFormat;

            this.blockFractionCache = new BlockFractionsCache(results);
            this.blockFactors = new MiningLocationBlockFactorCache(results);
            this.textParameterValues = new MiningLocationUserParameterValues(this.results);
        }

        /// <summary>
        /// The writer is disposed only after SaveCSV has pulled every row, so all reading of the
        /// schedule happens inside this using block.
        /// </summary>
        public void WriteNoResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (TextWriter w = fileSystem.GetTextWriter(path, TextWriterMode.Create, System.Text.Encoding.UTF8))
                CSVTools.SaveCSV(w, GetDevelopmentDetailedRows(periodFrom,periodTo));
        }

        

        public void WriteWithResources(ISimpleFileSystem fileSystem, string path, int periodFrom, int periodTo)
        {
            using (TextWriter w = fileSystem.GetTextWriter(path, TextWriterMode.Create, System.Text.Encoding.UTF8))
                CSVTools.SaveCSV(w, GetDevelopmentDetailedResourcesRows(periodFrom, periodTo));
        }

        /// <summary>
        /// Takes the material the block moved before swell and passes it through
        /// blockFactors.Unapply for the block's own period and location. The report then shows that
        /// adjusted quantity rather than the raw movement.
        /// </summary>
        private CombinedQuantity GetRecoveredMaterial(BlockMiningSequence.BlockMinedInPeriod blockMined)
        {
            CombinedQuantity materialMoved = blockMined.MaterialMovedBeforeSwell;
            return blockFactors.Unapply(blockMined.Period, blockMined.MiningLocation, materialMoved);
        }

        /// <summary>
        /// Same adjustment as GetRecoveredMaterial, but it starts from only the part of the
        /// movement made by one resource.
        /// </summary>
        private CombinedQuantity GetRecoveredMaterialByResource(BlockMiningSequence.BlockMinedInPeriod blockMined, Resource resource)
        {
            CombinedQuantity materialMoved = blockMined.GetMaterialMovedByResource(resource, MaterialMovementContainer.CumulateBehaviour.Remove);
            return blockFactors.Unapply(blockMined.Period, blockMined.MiningLocation, materialMoved);
        }

        /// <summary>
        /// The order of these titles fixes the column order the row builders must follow, and the
        /// array length fixes the width of every row. With no resources, two extra measures and one
        /// text parameter, the row has 10 fixed + 2 + 1 = 13 columns.
        /// </summary>
        private string[] GetDevelopmentDetailedRowTitles(bool includeResources)
        {
            List<string> titles = new List<string>();
            titles.Add("Period Number");
            titles.Add("Start Date");
            titles.Add("End Date");
            titles.Add("Heading");
            // The Resource column goes between Heading and Block, which matches where the resource
            // builder writes the resource name.
            if(includeResources)
               titles.Add("Resource");
            titles.Add("Block");
            titles.Add("Fraction Mined");
            titles.Add("Material");
            titles.Add("Length");
            titles.Add("Volume");
            titles.Add("Mass");

            // This filter must stay identical to the ones in both row builders, or the values will
            // fall under the wrong headings.
            foreach (MaterialMeasure m in results.MaterialTable.MaterialMeasures.Where(
                m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
            {
                titles.Add(m.Name);
            }

            foreach (var p in results.MaterialTable.TextUserParameters)
            {
                titles.Add(p.Name);
            }
            return titles.ToArray();
        }

        /// <summary>
        /// Reads one measure for one material class. Measures that are not NumericUserParameter are
        /// returned unchanged. For a mass-weighted parameter whose class mass is zero, the
        /// background value replaces whatever the material table holds.
        /// </summary>
        private double GetMeasureValue(CombinedQuantity material, MaterialClass mc, MaterialMeasure q)
        {
            double value = material[mc, q].Value;

            if (q is NumericUserParameter)
            {
                // When WeightBy=mass and mass is zero use the background value.
                // When WeightBy=volume and volume is zero use the background value.
                // Other situations (typically cumulative or exponentially weighted) can't easily check
                // for weight by mass being zero.  Throughput weighted measures would also be awkward
                // to check against, so don't.
                var wb = q.WeightBy;
                if (wb == WeightingType.Mass
                    && material[mc, StandardMeasure.Mass].IsZero)
                {
                    value = ((NumericUserParameter)q).BackgroundValue;
                }
                else if (wb == WeightingType.Volume
                    && material[mc, StandardMeasure.Volume].IsZero)
                {
                    value = ((NumericUserParameter)q).BackgroundValue;
                }
            }

            return value;
        }

        /// <summary>
        /// Yields the header first and then one row for each development block and material class
        /// whose recovered volume exceeds 0.0001. A block with no class above that threshold
        /// produces no row at all.
        /// </summary>
        private IEnumerable<string[]> GetDevelopmentDetailedRows(int periodFrom, int periodTo)
        {
            IMaterialTableReader material = results.MaterialTable;
            // This same array is the buffer that every data row below reuses.
            string[] row = GetDevelopmentDetailedRowTitles(false);

            yield return row;

            var blocks = new BlockMiningSequence(results);

            foreach (var blockMined in blocks.OrderByPeriod(periodFrom, periodTo))
            {
                // Blocks mined at any location that is not a DevelopmentLocation are skipped
                // entirely.
                if (!(blockMined.MiningLocation is DevelopmentLocation))
                    continue;

                int c = 0;
                row[c++] = blockMined.Period.Number.ToString(formatProvider);
                row[c++] = StandardReports.FormatPeriodDate(results, blockMined.Period.StartDate);
                row[c++] = StandardReports.FormatPeriodDate(results, blockMined.Period.EndDate);
                row[c++] = blockMined.MiningLocation.Name;
                row[c++] = blockMined.Block.Number.ToString(formatProvider);

                // The fraction covers the whole block for this period and location, so every class
                // row of the block repeats it.
                double totalFraction = blockFractionCache.GetTotalBlockFraction(
                    blockMined.Period, blockMined.MiningLocation, blockMined.Block);
                row[c++] = totalFraction.ToString(numberFormat, formatProvider);

                CombinedQuantity recoveredMaterial = GetRecoveredMaterial(blockMined);

                // Columns before this index are shared by all class rows of the block. Each class
                // resets c here and overwrites only its own columns.
                int cBeforeMatClassLoop = c;

                for (int mcIndex = 0; mcIndex < material.MaterialClasses.Length; ++mcIndex)
                {
                    MaterialClass mc = material.MaterialClasses[mcIndex];
                    c = cBeforeMatClassLoop;
                    row[c++] = mc.Name;

                    // The threshold drops classes with negligible volume, so a class with 0.00005
                    // of volume gives no row even if its mass or length is non-zero.
                    if (recoveredMaterial[mc, StandardMeasure.Volume].Value > 0.0001d)
                    {
                        row[c++] = recoveredMaterial[mc, StandardMeasure.Length].Value.ToString(numberFormat, formatProvider);
                        row[c++] = recoveredMaterial[mc, StandardMeasure.Volume].Value.ToString(numberFormat, formatProvider);
                        row[c++] = recoveredMaterial[mc, StandardMeasure.Mass].Value.ToString(numberFormat, formatProvider);

                        foreach (MaterialMeasure m in material.MaterialMeasures.Where(
                            m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
                        {
                            row[c++] = GetMeasureValue(recoveredMaterial, mc, m).ToString(numberFormat, formatProvider);
                        }

                        foreach (var parameter in results.MaterialTable.TextUserParameters)
                        {
                            // Text parameters are looked up by location alone, so every class and
                            // block row of one heading shows the same text.
                            string value = textParameterValues[blockMined.MiningLocation, parameter];
                            row[c++] = value;
                        }
                        // The row is yielded while still being the shared buffer, and the next
                        // class overwrites it.
                        yield return row;
                    }
                }
            }
        }

        /// <summary>
        /// Works like GetDevelopmentDetailedRows, with an extra resource loop inside each block.
        /// The output holds one row per block, resource and material class whose per-resource
        /// recovered volume exceeds 0.0001. A block with no resources yields nothing.
        /// </summary>
        private IEnumerable<string[]> GetDevelopmentDetailedResourcesRows(int periodFrom, int periodTo)
        {
            IMaterialTableReader material = results.MaterialTable;
            string[] row = GetDevelopmentDetailedRowTitles(true);
            yield return row;

            var blocks = new BlockMiningSequence(results);
            var textParameterValues = new MiningLocationUserParameterValues(this.results);

            foreach (var blockMined in blocks.OrderByPeriod(periodFrom, periodTo))
            {
                if (!(blockMined.MiningLocation is DevelopmentLocation))
                    continue;

                int c = 0;
                row[c++] = blockMined.Period.Number.ToString(formatProvider);
                row[c++] = StandardReports.FormatPeriodDate(results, blockMined.Period.StartDate);
                row[c++] = StandardReports.FormatPeriodDate(results, blockMined.Period.EndDate);
                row[c++] = blockMined.MiningLocation.Name;

                // Period, dates and heading stay fixed for the block, while every column from
                // Resource onward is rewritten for each resource.
                int cBeforeResourceLoop = c;

                foreach (Resource r in blockMined.Resources)
                {
                    // The recovered material is worked out per resource, so the volume threshold
                    // and the measures apply to that resource's share only.
                    CombinedQuantity recoveredMaterial = GetRecoveredMaterialByResource(blockMined, r);

                    c = cBeforeResourceLoop;
                    row[c++] = r.Name;
                    row[c++] = blockMined.Block.Number.ToString(formatProvider);

                    // The fraction here is limited to resource r, unlike the whole-block fraction
                    // in the report without resources.
                    double totalFraction = blockFractionCache.GetTotalBlockFractionResource(
                        blockMined.Period, blockMined.MiningLocation, blockMined.Block, r);
                    row[c++] = totalFraction.ToString(numberFormat, formatProvider);

                    // This index sits one column further right than in the report without
                    // resources because of the Resource column. Each material class restarts from
                    // it.
                    int cBeforeMatClassLoop = c;

                    for (int mcIndex = 0; mcIndex < material.MaterialClasses.Length; ++mcIndex)
                    {
                        MaterialClass mc = material.MaterialClasses[mcIndex];

                        c = cBeforeMatClassLoop;
                        row[c++] = mc.Name;

                        if (recoveredMaterial[mc, StandardMeasure.Volume].Value > 0.0001d)
                        {
                            row[c++] = recoveredMaterial[mc, StandardMeasure.Length].Value.ToString(numberFormat, formatProvider);
                            row[c++] = recoveredMaterial[mc, StandardMeasure.Volume].Value.ToString(numberFormat, formatProvider);
                            row[c++] = recoveredMaterial[mc, StandardMeasure.Mass].Value.ToString(numberFormat, formatProvider);

                            foreach (MaterialMeasure m in material.MaterialMeasures.Where(
                                m => !(m is StandardMeasure) && !(m is AncillaryActivityMeasure)))
                            {
                                row[c++] = GetMeasureValue(recoveredMaterial, mc, m).ToString(numberFormat, formatProvider);
                            }

                            foreach (var parameter in results.MaterialTable.TextUserParameters)
                            {
                                string value = textParameterValues[blockMined.MiningLocation, parameter];
                                row[c++] = value;
                            }
                            // As in the report without resources, the shared buffer is yielded and
                            // then overwritten by the next class or resource.
                            yield return row;
                        }
                    }
                }
            }
        }
    }
}
