/*
 * Decides whether block precedences have to be rebuilt. It serialises the scenario's
 * precedence-related setup into a binary state file and compares it byte for byte with the state
 * kept from the previous build. Reading NeedsToUpdatedPrecedences writes the new state to a
 * temporary file. StoreDependencies then moves that file over the stored state, so it has to be
 * called after the property has been read. Disposing releases the temporary file.
 */
using System;
using System.Linq;
using MineSched.Logic.PrepareModel;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace MineSched.Logic.Scheduling
{
    class BlockPrecedencesDependencyChecker : IDisposable
    {
        private readonly Scenario scenario;
        private readonly IScriptedTaskHost host;
        private readonly TempFile tempStateFile;

        public BlockPrecedencesDependencyChecker(Scenario scenario, IScriptedTaskHost host)
        {
            this.scenario = scenario;
            this.host = host;
            tempStateFile = new TempFile(TempStateFilename);
        }

        private string TempStateFilename
        {
            get
            {                
                return scenario.EnsureResultsPath("Precedences", "new_precedence_setup.state");
            }
        }

        private string LastStateFilename
        {
            get
            {                
                return scenario.EnsureResultsPath("Precedences", "last_precedence_setup.state");
            }
        }

        public bool NeedsToUpdatedPrecedences
        {
            // Each read rewrites the temporary state file from the current scenario.
            get
            {
                // Write out the current state
                WriteOutPrecedenceSetup(tempStateFile.Filename);

                // Compare with the last state.. if they're both different, we need to update our block precedences
                bool previousStateMatches = ArePrecedenceSetupEqual(LastStateFilename, TempStateFilename);

                // Also check if the blocks file exists
                bool blocksFileExists = File.Exists(scenario.EnsureResultsPath("Precedences", "blocks.bin"));

                // An update is needed when the states differ or when blocks.bin is missing.
                return (!previousStateMatches || !blocksFileExists);
            }
        }

        private void WriteOutPrecedenceSetup(string filename)
        {
            // FileMode.Create truncates any earlier temporary state, so stale bytes cannot be left
            // over.
            using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                // Sections are written in a fixed order because the comparison is byte-wise.
                // Reordering them would make every stored state mismatch once.
                using (BinaryWriter writer = new BinaryWriter(fileStream, Encoding.UTF8))
                {
                    // Write blocks version
                    WriteBlocksVersion(writer);

                    // First write out all the precedence rules
                    WritePrecedenceProperties(writer);
                    WriteManualBlockPrecedenceProperties(writer);
                    WriteSpatialRelationships(writer);
                    WritePolygonPrecedences(writer);
                    WriteLocationModelHashes(writer);                    
                }
            }
        }

        private void WriteBlocksVersion(BinaryWriter writer)
        {
            // The marker string at the front makes stored states written under a different marker
            // fail the comparison.
            writer.Write("binary block precedences");
        }

        private void WriteLocationModelHashes(BinaryWriter writer)
        {   
            // Only active locations are included, ordered by name, so the order of the location
            // list does not affect the bytes.
            var locationModelHashes = from l in scenario.ScheduleDefinition.Locations
                                      where l.Active
                                      orderby l.Name
                                      select new {Location = l, Hash = CalculateLocationModelHash(l)};
            foreach (var item in locationModelHashes.ToArray())
            {
                WriteLocationModelHash(writer, item.Location, item.Hash);
            }
        }

        /// <summary>
        /// Returns null on any failure, such as a missing or unreadable file.
        /// </summary>
        private byte[] CalculateFileHash(string fileName)
        {
            byte[] hash = null;

            try
            {
                SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    hash = sha1.ComputeHash(stream);
                }
            }
            catch (Exception)
            {
            }
            
            return hash;
        }

        private byte[] CalculateLocationModelHash(LocationDefinition location)
        {
            string generatedFolder = scenario.EnsureResultsPath();
            string locationFileName = PrepareModelManager.GetModelFilename(generatedFolder, location);

            var hash = CalculateFileHash(locationFileName);

            return hash;
        }

        private void WriteLocationModelHash(BinaryWriter writer, LocationDefinition location, byte[] hash)
        {
            // A location whose model file cannot be hashed is left out entirely, so the state
            // changes when that file appears or disappears.
            if (hash != null)
            {
                writer.Write(location.Name);
                writer.Write(hash);                      
            }
        }

        private void WritePolygonPrecedences(BinaryWriter writer)
        {
            foreach (var polygonPrecedence in scenario.ScheduleDefinition.PolygonPrecedences)
            {
                // Nulls are written as empty strings because BinaryWriter.Write(string) rejects
                // null.
                writer.Write(polygonPrecedence.Primary ?? String.Empty);
                writer.Write(polygonPrecedence.Secondary ?? String.Empty);
            }
        }

        private void WriteSpatialRelationships(BinaryWriter writer)
        {
            foreach (var spatalRelationship in scenario.ScheduleDefinition.SpatialRelationships)
            {
                writer.Write(spatalRelationship.Primary ?? String.Empty);
                writer.Write(spatalRelationship.Secondary ?? String.Empty);
            }
        }

        private void WritePrecedenceProperties(BinaryWriter writer)
        {            
            foreach (var property in scenario.ScheduleDefinition.PrecedenceProperties)
            {
                // Inactive properties are skipped, so switching one on or off changes the state.
                if (property.Active)
                {
                    // BinaryWriter length-prefixes each string, so adjacent fields cannot run
                    // together and produce equal bytes for different values.
                    writer.Write(property.LocationsWildcard.ToString());
                    writer.Write(property.Property.ToString());
                    writer.Write(property.Value.ToString());
                    writer.Write(property.DateOrEvent.ToString());
                    writer.Write(property.DateOrEventLag.ToString());
                }
            }

        }

        private void WriteManualBlockPrecedenceProperties(BinaryWriter writer)
        {
            foreach (var property in scenario.ScheduleDefinition.ManualBlockPrecedences)
            {
                if (property.Active)
                {
                    // Calculate the file hash
                    string fullPath = property.StringFile.GetAbsolutePath(scenario.WorkingDirectory);
                    byte[] fileHash = CalculateFileHash(fullPath);
                    // A file that cannot be hashed gives null here; write unique bytes instead so
                    // the state never matches and an update is reported.
                    writer.Write(fileHash ?? Guid.NewGuid().ToByteArray());
                }
            }
        }

        /// <summary>
        /// Returns false when either file is missing or cannot be read. The first run therefore
        /// always reports that an update is needed.
        /// </summary>
        private bool ArePrecedenceSetupEqual(string filenameA, string filenameB)
        {   
            try
            {
                if (File.Exists(filenameA) && File.Exists(filenameB))
                {
                    var byptesA = File.ReadAllBytes(filenameA);
                    var bytesB = File.ReadAllBytes(filenameB);

                    return byptesA.SequenceEqual(bytesB);
                }
            }
            catch (Exception)
            {                            
            }

            return false;
        }

        public void Dispose()
        {
            tempStateFile.Dispose();
        }

        public void StoreDependencies()
        {
            try
            {
                // The old state is deleted first because File.Move does not overwrite an existing
                // target.
                File.Delete(LastStateFilename);
                File.Move(TempStateFilename, LastStateFilename);
            }
            catch (Exception)
            {
            }
        }
    }
}
