/*
 * Saves a scenario by writing it to a randomly named temporary file in the destination directory
 * and then moving that file over the destination. The zip writer is encrypted only when a password
 * is given. The XML writer receives both the scenario's current working directory and the working
 * directory it should have after saving, along with the format options for the requested version.
 */
using System;
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;

using System.Threading;

namespace MineSched.Model.IO
{
    public class ScenarioWriter
    {
        [NonLocalised]
        [Flags]
        public enum Options
        {
            Default = 0,

            AdjustRelativePaths = 1,
        }

        public static void Write( string filename, Scenario scenario, Options options, ScenarioVersion version, string password = null, IProgressFeedback progress = null, SynchronizationContext uiContext = null )
        {
            if (progress == null)
            {
                progress = new NoProgressFeedback();
            }

            string dirName = Path.GetDirectoryName( filename );
            string scenarioWorkingDir = scenario.WorkingDirectory;
            // With AdjustRelativePaths set, the target file's directory becomes the new working
            // directory. Otherwise the scenario's own working directory is kept.
            string newWorkingDir = (options & Options.AdjustRelativePaths) != 0 ? dirName : scenarioWorkingDir;
            string tempFileName = GetTempFilenameInDir( dirName );

            {
                // The archive is disposed before the move, so the temporary file is complete and
                // closed by then. If writing throws, the move never happens and the existing file
                // is left as it was.
                using ( IArchiveWriter archive = WriteScenarioArchive( tempFileName, password ) )
                {
                    // Only ScenarioVersion.V60 selects the V60 write options. Every other version
                    // uses the default options.
                    XML.WriteOptions writeOptions = (version == ScenarioVersion.V60 ? XML.WriteOptions.V60 : XML.WriteOptions.Default);

                    XML.ScenarioWriter writer = new XML.ScenarioWriter( scenario, archive, writeOptions, scenarioWorkingDir, newWorkingDir, progress, uiContext );

                    writer.Write();
                }
            }
            // File.Delete does not throw when the destination does not exist yet, so this works
            // for first-time saves too.
            File.Delete( filename );
            File.Move( tempFileName, filename );
        }


        private static IArchiveWriter WriteScenarioArchive( string tempFileName, string password )
        {
            // A null or empty password produces an unencrypted archive.
            if ( string.IsNullOrEmpty( password ) )
            {
                return new ZipArchiveWriter( tempFileName );
            }
            else
            {
                return new ZipArchiveWriter( tempFileName, password );
            }
        }


        private static string GetRandomFilename()
        {
            // The name ends in a number from 0 to 9999. GetTempFilenameInDir keeps generating
            // names until it finds one that does not exist yet.
            Random rand = new Random();
            return "minesched_temp_" + rand.Next( 10000 );
        }


        private static string GetTempFilenameInDir( string baseDir )
        {
            string tempFileame = null;
            do
            {
                tempFileame = Path.Combine( baseDir, GetRandomFilename() );
            } while ( File.Exists( tempFileame ) );
            return tempFileame;
        }
    }
}
