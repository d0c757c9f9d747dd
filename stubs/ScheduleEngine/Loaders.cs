// Stand-in for the product's scheduling engine: block input, block subsets and geological setup.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MineSched.Maths;
using MineSched.PublishResults;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.LocationTypes.SubsetTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.ScheduleEngine.Public.GeologicalSetup.GeologicalModels;
using MineSched.ScheduleEngine.Public.Loaders;
using MineSched.ScheduleEngine.Public.Scheduling;
using MineSched.Util.IO;

namespace MineSched.ScheduleEngine.Public.Loaders
{
    public interface IMiningModelLoader
    {
        void Load(WritableMiningBlockContainer target, IEngineFeedback feedback);

        string[] PeekGroupNames(SpatialLocationDescription description);

        string[] GroupNames { get; }
    }

    public interface IMiningModelSummary
    {
        ImmutableCombinedQuantity GetTotal();

        ImmutableCombinedQuantity GetTotal(Scheduling.Mining.GroupSubset[] subsets);
    }

    public interface IMiningModelLoaderWithSummary
    {
        IMiningModelLoader Loader { get; }

        IMiningModelSummary Summary { get; }
    }

    public interface IFillModelLoader
    {
    }

    public interface IMiningModelUpdater
    {
    }

    public interface IBlockPrecedenceLoader
    {
    }

    /// <summary>
    /// Blocks are mined one after the other in their load order (the stand-in's only order).
    /// </summary>
    public class BlocksInSequence : IBlockPrecedenceLoader
    {
    }

    public class BlockPrecedenceDescription
    {
        public GeologicalSetup.ModelDescription ModelDescription { get; set; }

        public bool MineBlocksInSequence { get; set; }
    }

    /// <summary>
    /// One block handed in by a loader.
    /// </summary>
    public class WritableMiningBlock
    {
        internal readonly List<Tuple<MaterialClass, Quantity>> material = new List<Tuple<MaterialClass, Quantity>>();

        internal WritableMiningBlock(Vector3 centre)
        {
            Bounds = new AABox(centre, new Vector3(0, 0, 0));
        }

        public AABox Bounds { internal get; set; }

        public BlockSubset ResultsSubset { internal get; set; }

        public void SetMaterial(params Tuple<MaterialClass, Quantity>[] quantities)
        {
            material.Clear();
            material.AddRange(quantities);
        }
    }

    /// <summary>
    /// Takes the blocks of one location from its loader, in load order.
    /// </summary>
    public class WritableMiningBlockContainer
    {
        internal readonly List<WritableMiningBlock> blocks = new List<WritableMiningBlock>();

        internal WritableMiningBlockContainer()
        {
        }

        public void Add(Vector3 centre, Action<WritableMiningBlock> init)
        {
            var block = new WritableMiningBlock(centre);
            init(block);
            blocks.Add(block);
        }
    }
}

namespace MineSched.ScheduleEngine.Public.Scheduling.Mining
{
    public interface ISubsetOfBlocks
    {
        Precedence Finished { get; }

        Precedence Activated { get; }

        void AddPredecessor(Precedence precedence);
    }

    public interface ISplittableSubsetOfBlocks : ISubsetOfBlocks
    {
        ISubsetOfBlocks WithGroup(string group);

        ISubsetOfBlocks WithElevation(decimal elevation);
    }

    /// <summary>
    /// Some blocks of one or more locations; conditions on it follow those blocks. The blocks are
    /// looked up when asked, since locations load theirs only when the schedule runs.
    /// </summary>
    internal class SubsetOfBlocks : ISplittableSubsetOfBlocks
    {
        private readonly ScheduleSetup setup;
        private readonly Func<IEnumerable<EngineBlock>> blocks;
        private readonly string name;

        internal SubsetOfBlocks(ScheduleSetup setup, Func<IEnumerable<EngineBlock>> blocks, string name)
        {
            this.setup = setup;
            this.blocks = blocks;
            this.name = name;
        }

        internal IEnumerable<EngineBlock> Blocks
        {
            get { return blocks(); }
        }

        public Precedence Finished
        {
            get
            {
                return new Precedence(() =>
                    {
                        var all = blocks().ToArray();
                        return all.Any(b => !b.Finished.HasValue) ? null : all.Length == 0 ? DateTime.MinValue : all.Max(b => b.Finished);
                    }, name + " finished");
            }
        }

        public Precedence Activated
        {
            get { return new Precedence(() => blocks().Min(b => b.Started), name + " started"); }
        }

        /// <summary>
        /// Not one block of the subset is mined before the condition holds.
        /// </summary>
        public void AddPredecessor(Precedence precedence)
        {
            setup.blockPredecessors.Add(Tuple.Create(this, precedence));
        }

        public ISubsetOfBlocks WithGroup(string group)
        {
            return new GroupSubset(setup, () => blocks().Where(b => b.Group == group), name + " group " + group, group);
        }

        public ISubsetOfBlocks WithElevation(decimal elevation)
        {
            return new SubsetOfBlocks(setup, () => blocks().Where(b => Math.Abs(b.Elevation - (double)elevation) < 0.001), name + " elevation " + elevation);
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GroupSubset : ISubsetOfBlocks
    {
        private readonly SubsetOfBlocks subset;

        internal GroupSubset(ScheduleSetup setup, Func<IEnumerable<EngineBlock>> blocks, string name, string groupName)
        {
            subset = new SubsetOfBlocks(setup, blocks, name);
            GroupName = groupName;
        }

        public string GroupName { get; private set; }

        internal SubsetOfBlocks Subset
        {
            get { return subset; }
        }

        public Precedence Finished
        {
            get { return subset.Finished; }
        }

        public Precedence Activated
        {
            get { return subset.Activated; }
        }

        public void AddPredecessor(Precedence precedence)
        {
            subset.AddPredecessor(precedence);
        }
    }
}

namespace MineSched.ScheduleEngine.Public.GeologicalSetup
{
    /// <summary>
    /// Names the model of one location.
    /// </summary>
    public class SimpleModelDescription
    {
        public SimpleModelDescription(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The model of one location and the geological data it comes from.
    /// </summary>
    public class ModelDescription : SimpleModelDescription
    {
        public ModelDescription(string name) : base(name)
        {
        }

        public GeologicalData InputData { get; set; }
    }

    /// <summary>
    /// Hands out the blocks that preparing the model wrote for each location into the results
    /// folder: Model/material_blocks_&lt;location&gt;.csv where the model places its blocks (a header
    /// line X,Y,Z,DX,DY,DZ,MATERIAL CLASS, then its properties; a block a line), else one block of
    /// the location from Model/material_summary_&lt;location&gt;.csv (a header line, then material
    /// class, property, value).
    /// </summary>
    public class MsiModelLoaderProvider
    {
        private readonly ScheduleSetup setup;
        private readonly ISimpleFileSystem resultsFolder;
        private readonly IScheduleResultsWriter writer;

        public MsiModelLoaderProvider(ScheduleSetup setup, ISimpleFileSystem resultsFolder, IScheduleResultsWriter writer, object fileBlockMapping)
        {
            this.setup = setup;
            this.resultsFolder = resultsFolder;
            this.writer = writer;
        }

        public void SetQualityOrdering(Dictionary<Quality, int> ordering)
        {
        }

        public IMiningModelLoaderWithSummary GetMiningModelLoader(SimpleModelDescription description, SpatialLocationDescription spatialDescription)
        {
            var name = FileTools.MakeSafeFilename(description.Name) + ".csv";
            return new SummaryModelLoader(setup, resultsFolder, "Model/material_summary_" + name, "Model/material_blocks_" + name);
        }

        public IFillModelLoader GetFillModelLoader(SimpleModelDescription description)
        {
            return new FillModelLoader();
        }

        public IMiningModelUpdater GetMiningModelUpdater(SimpleModelDescription description, DateTime date)
        {
            return new MiningModelUpdater();
        }

        /// <summary>
        /// Group names of a range such as "1-3,7" (1, 2, 3, 7); other items stay as they are.
        /// </summary>
        public static string[] GetGroupSequence(string range)
        {
            var result = new List<string>();
            foreach (var item in (range ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()))
            {
                var ends = item.Split('-');
                int first, last;
                if (ends.Length == 2 && int.TryParse(ends[0], out first) && int.TryParse(ends[1], out last))
                {
                    for (int i = first; first <= last ? i <= last : i >= last; i += first <= last ? 1 : -1)
                    {
                        result.Add(i.ToString(CultureInfo.InvariantCulture));
                    }
                }
                else
                {
                    result.Add(item);
                }
            }
            return result.ToArray();
        }

        private class FillModelLoader : IFillModelLoader
        {
        }

        private class MiningModelUpdater : IMiningModelUpdater
        {
        }

        private class SummaryModelLoader : IMiningModelLoader, IMiningModelSummary, IMiningModelLoaderWithSummary
        {
            private readonly ScheduleSetup setup;
            private readonly ISimpleFileSystem folder;
            private readonly string fileName;
            private readonly string blocksFileName;

            public SummaryModelLoader(ScheduleSetup setup, ISimpleFileSystem folder, string fileName, string blocksFileName)
            {
                this.setup = setup;
                this.folder = folder;
                this.fileName = fileName;
                this.blocksFileName = blocksFileName;
            }

            public IMiningModelLoader Loader
            {
                get { return this; }
            }

            public IMiningModelSummary Summary
            {
                get { return this; }
            }

            public string[] GroupNames
            {
                get { return new[] { "1" }; }
            }

            public string[] PeekGroupNames(SpatialLocationDescription description)
            {
                return GroupNames;
            }

            public void Load(WritableMiningBlockContainer target, IEngineFeedback feedback)
            {
                var blocks = ReadRows(blocksFileName);
                foreach (var values in blocks.Skip(1))
                {
                    var bounds = new AABox(new Vector3(Parse(values[0]), Parse(values[1]), Parse(values[2])), new Vector3(Parse(values[3]), Parse(values[4]), Parse(values[5])));
                    var blockMaterial = Material(blocks[0].Skip(7).Select((property, i) => new[] { values[6], property, values[7 + i] }));
                    target.Add(bounds.Centre, block =>
                    {
                        block.Bounds = bounds;
                        block.SetMaterial(blockMaterial);
                    });
                }
                if (blocks.Count > 0)
                {
                    return;
                }
                var material = ReadMaterial();
                if (material.Length == 0)
                {
                    feedback.Message(string.Format("No prepared model in {0}", fileName));
                    return;
                }
                target.Add(new Vector3(0, 0, 0), block => block.SetMaterial(material));
            }

            public ImmutableCombinedQuantity GetTotal()
            {
                var total = new CombinedQuantity();
                foreach (var m in ReadMaterial())
                {
                    total.Add(m.Item1, m.Item2);
                }
                return total;
            }

            public ImmutableCombinedQuantity GetTotal(Scheduling.Mining.GroupSubset[] subsets)
            {
                return subsets.Any(s => s.GroupName == "1") ? GetTotal() : new CombinedQuantity();
            }

            private Tuple<MaterialClass, Quantity>[] ReadMaterial()
            {
                return Material(ReadRows(fileName).Skip(1).Where(r => r.Length >= 3));
            }

            /// <summary>
            /// The lines of a file of the results folder, each split into its values; none when it
            /// does not exist.
            /// </summary>
            private List<string[]> ReadRows(string name)
            {
                var rows = new List<string[]>();
                if (folder.FileExists(name))
                {
                    using (var reader = folder.GetTextReader(name, Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            rows.Add(line.Split(',').Select(v => v.Trim().Trim('"')).ToArray());
                        }
                    }
                }
                return rows;
            }

            /// <summary>
            /// The material of rows of material class, property and value. Volume, mass (or tonnes)
            /// and length are the standard measures; any other property is a quality, an average
            /// weighted by the class's mass, volume or length as the quality is weighted.
            /// </summary>
            private Tuple<MaterialClass, Quantity>[] Material(IEnumerable<string[]> rows)
            {
                var result = new List<Tuple<MaterialClass, Quantity>>();
                foreach (var classRows in rows.GroupBy(r => r[0]))
                {
                    var materialClass = setup.Materials.MaterialClasses.FirstOrDefault(c => c.Name.Equals(classRows.Key, StringComparison.OrdinalIgnoreCase));
                    if (materialClass == null)
                    {
                        continue;
                    }
                    Func<StandardMeasure, double> amount = s => classRows.Where(r => s == StandardMeasure.Mass ? IsMass(r[1]) : r[1].Equals(s.Name, StringComparison.OrdinalIgnoreCase)).Sum(r => Parse(r[2]));
                    foreach (var row in classRows)
                    {
                        Measure measure = IsMass(row[1]) ? StandardMeasure.Mass
                            : row[1].Equals("VOLUME", StringComparison.OrdinalIgnoreCase) ? StandardMeasure.Volume
                            : row[1].Equals("LENGTH", StringComparison.OrdinalIgnoreCase) ? StandardMeasure.Length
                            : setup.Materials.MaterialMeasures.FirstOrDefault(q => q.Name.Equals(row[1], StringComparison.OrdinalIgnoreCase));
                        if (measure == null)
                        {
                            continue;
                        }
                        result.Add(Tuple.Create(materialClass, measure.Aggregation == AggregationType.Average
                            ? Quantity.FromAveragedActualValue(Parse(row[2]), EngineBlock.Weight(measure.WeightBy, amount), measure)
                            : Quantity.FromAggregate(Parse(row[2]), measure)));
                    }
                }
                return result.ToArray();
            }

            private static bool IsMass(string property)
            {
                return property.Equals("MASS", StringComparison.OrdinalIgnoreCase) || property.Equals("TONNES", StringComparison.OrdinalIgnoreCase);
            }

            private static double Parse(string value)
            {
                double result;
                return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
            }
        }
    }
}

namespace MineSched.ScheduleEngine.Public.GeologicalSetup.GeologicalModels
{
    /// <summary>
    /// Where the blocks of a model come from; preparing the model reads it, the stand-in keeps it.
    /// </summary>
    public abstract class GeologicalData
    {
    }

    public class BlockModel : GeologicalData
    {
        public string Filename { get; set; }

        public string MaterialClassAttribute { get; set; }

        public double Density { get; set; }

        public string DensityAttribute { get; set; }

        public string VolumeAdjustmentAttribute { get; set; }
    }

    public class CSVModel : GeologicalData
    {
    }

    public class StringCentroidModel : GeologicalData
    {
    }

    public class StringPolygonModel : GeologicalData
    {
    }

    public class GridModel : GeologicalData
    {
        public List<Seam> Seams { get; } = new List<Seam>();

        public ICollection<string> SeamTypes { get; } = new HashSet<string>();

        public Dictionary<MaterialClass, string> MaterialClassModelValues { get; } = new Dictionary<MaterialClass, string>();

        public Dictionary<DateTime, List<Cutoff>> Cutoffs { get; } = new Dictionary<DateTime, List<Cutoff>>();

        public class Seam
        {
            public static string WasteType = "WASTE";

            public string Code { get; set; }

            public string Type { get; set; }
        }

        public class Cutoff
        {
            public Cutoff(string modelValue, Quality quality, double min, double max)
            {
                ModelValue = modelValue;
                Quality = quality;
                Min = min;
                Max = max;
            }

            public string ModelValue { get; private set; }

            public Quality Quality { get; private set; }

            public double Min { get; private set; }

            public double Max { get; private set; }
        }
    }
}
