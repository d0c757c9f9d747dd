namespace MineSched.UI.SetupSchedule.Haulage
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using MineSched.Util;
    using MineSched.Util.IO;
    using MineSched.Util.Shared.Geometry;
    using MineSched.Logic.Haulage;
    using MineSched.Logic.Scheduling;
    using MineSched.Model;
    using MineSched.Model.Haulage;
    using MineSched.Exceptions;
    using MineSched.UI.GEMS;

    /// <summary>
    /// A view model for the import Wizard.
    /// </summary>
    public class ImportGeometryViewModel : IImportGeometryViewModel
    {
        private readonly IFileTools fileTools;
        private readonly IStringFileReader stringFileReader;
        private readonly IHaulageImporter haulageImporter;
        private readonly IEnumerable<string> allowedFileTypes;
        private readonly IList<string> allowedExtensions;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportGeometryViewModel"/> class.
        /// </summary>
        public ImportGeometryViewModel()
        {
            // Only this constructor fills allowedFileTypes and allowedExtensions. With the
            // injecting constructor, AllowedFileExtensions returns null.
            this.fileTools = new FileTools();
            this.stringFileReader = new StringFileReader();
            this.haulageImporter = new HaulageImporter(fileTools, stringFileReader, new GeometrySourceProvider());
            this.allowedFileTypes = this.GetAllowedFileTypes();
            this.allowedExtensions = this.GetAllowedFileExtensions();
        }

        public ImportGeometryViewModel(IFileTools fileTools, IStringFileReader stringFileReader, IHaulageImporter haulageImporter)
        {
            this.fileTools = fileTools;
            this.stringFileReader = stringFileReader;
            this.haulageImporter = haulageImporter;
        }

        /// <summary>
        /// Converts the given string file to haul lines for the scenario.
        /// </summary>
        /// <param name="scenario">The scenario.</param>
        /// <param name="filePath">The file path for the string file.</param>
        /// <param name="stringId">The stringId to be used to distinguish multiple lines defined in the same StringFile.</param>
        /// <param name="collection">The haulage collection.</param>
        /// <returns>The haul lines imported from the string file.</returns>
        public IList<HaulLine> ConvertStringFileToLine(Scenario scenario, string filePath, string stringId, HaulLineCollection collection)
        {
            if (!this.fileTools.IsFileExist(filePath))
            {
                throw new FileNotFoundException(string.Format(Properties.Resources.FileDoesNotExist, filePath));
            }

            // The check runs on the target collection's name even though the error text is about
            // line names. A reserved word stops the import before any geometry is copied or read.
            if (SchedulingHelper.IsReservedWord(collection.Name))
            { 
                 throw new MineSchedReservedWordException(() => Properties.Resources.Validation_LineName_ErrorText); 
            }

            // A null result means nothing was created, and the method then returns null instead of a
            // list.
            var geometryReference = FileDialogHelper.CreateGeometrySourceFromFile(scenario.WorkingDirectory, filePath,  WorkspaceTypes.Polyline);

            if (geometryReference != null)
            {
                // A string ID that is not an integer becomes -1. For example, "7" gives 7, while
                // "" or "A" gives -1.
                var stringIdInt = int.TryParse(stringId, out int z) ? z : -1;
                var geometrySource = stringFileReader.Read(geometryReference);
                return this.haulageImporter.ImportHaulLines(scenario, geometrySource, collection, filePath, stringIdInt);
            }

            return null;
        }

        /// <summary>
        /// Add the haul lines to the scenario
        /// </summary>
        /// <param name="scenario">The scenario.</param>
        /// <param name="lines">The haulage collection.</param>
        public void UpdateHaulLines(Scenario scenario, IList<HaulLine> lines)
        {
            // Adding the lines inside one update block groups the list changes into a single
            // batch.
            using (scenario.ScheduleDefinition.HaulLines.UpdateBlock(true))
            {
                scenario.ScheduleDefinition.HaulLines.AddRange(lines);
            }
        }

        /// <summary>
        /// Converts the given string files to HaulRoutes for the scenario.
        /// </summary>
        /// <param name="scenario">The scenario.</param>
        /// <param name="name">The scenario.</param>
        /// <param name="filePath">The file path for the string file.</param>
        /// <param name="rampStringId">The ramp string file name.</param>
        /// <param name="benchStringId">The bench string file name.</param>
        /// <param name="fullVelocityDField">The full velocity / speed data field (-1 to use constant speed from operating envelope)</param>
        /// <param name="emptyVelocityDField">The empty velocity / speed data field(-1 to use constant speed from operating envelope)</param>
        public void ConvertStringFileToLineAndHaulRoute(Scenario scenario, string name, string filePath, string rampStringId, string benchStringId, string fullVelocityDField, string emptyVelocityDField)
        {
            if (!this.fileTools.IsFileExist(filePath))
            {
                throw new FileNotFoundException(string.Format(Properties.Resources.FileDoesNotExist, filePath));
            }

            var haulageDefinition = new LegacyHaulageRouteDefinition()
            {
                Name = name,
                StringFile = new FileReference(filePath),
                RampStringId = rampStringId,
                BenchStringId = benchStringId,
                FullVelocityDField = fullVelocityDField,
                EmptyVelocityDField = emptyVelocityDField
            };

            this.haulageImporter.CreateHaulageRoutesByGeometryImport(scenario, haulageDefinition);            
        }

        /// <summary>
        /// Extracts collection name from filename.
        /// </summary>
        /// <param name="filename">The path to the file where geometry will be imported from.</param>
        /// <returns>A suggested collection name.</returns>
        public string CreateCollectionNameFromFilename(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                return string.Empty;
            }

            try
            {
                // If the path cannot be parsed, the exception is ignored and the whole input
                // string is passed to MakeSafeName.
                filename = Path.GetFileNameWithoutExtension(filename);
            }
            catch
            {
            }

            return ScheduleDefinition.MakeSafeName(filename);
        }

        public IList<string> AllowedFileExtensions
        {
            get
            {
                return this.allowedExtensions;
            }
        }

        private IList<string> GetAllowedFileExtensions()
        {
            // Wildcards are joined and then split again, so entries that hold several patterns
            // such as "*.a;*.b" come out as separate items. For example, "*.a;*.b" gives "a" and
            // "b".
            var allowedExtensionsString = string.Join(";", this.allowedFileTypes.Distinct());
            var arrayOfAllowedExtensions = allowedExtensionsString.Split(';');
            IList<string> removedStarAllowedExtensions = new List<string>();

            foreach (var extension in arrayOfAllowedExtensions)
            {
                removedStarAllowedExtensions.Add(extension.Replace("*.", string.Empty));
            }

            return removedStarAllowedExtensions;
        }

        private IEnumerable<string> GetAllowedFileTypes()
        {
            return FileDialogHelper.GetFileWildcards(FileTypes.AllArrayStringFiles);
        }
    }
}
