/*
 * Loads a scenario, or only its version, from a zip archive. Both paths open the archive through
 * ReadScenarioArchive and hand it to the XML scenario reader, and the archive is disposed once
 * reading ends.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using System.IO.Compression;
using MineSched.Util.IO;
using MineSched.Util.MineSchedTasks;
using MineSched.IO.Zip;


namespace MineSched.Model.IO
{
    public class ScenarioReader
    {
        /// <summary>
        /// Any failure, including a failure to open the archive or to get the password, is rethrown
        /// as a MineSchedIOException with the original error as its inner exception. The containing
        /// directory is passed to the reader along with the file name.
        /// </summary>
        public static Scenario ReadScenario( string filename, Func<string> askForPassword, IProgressFeedback progress = null )
        {
            try
            {

                string directory = Path.GetDirectoryName( filename );
                using ( IArchiveReader archive = ReadScenarioArchive( filename, askForPassword ) )
                {
                    XML.ScenarioReader reader = new XML.ScenarioReader( archive, progress );
                    return reader.Read( directory, filename );
                }
            }
            catch ( Exception e )
            {
                throw new MineSchedIOException( "Error loading scenario", e );
            }
        }


        public static ScenarioVersion ReadScenarioVersion( string filename )
        {
            // The password callback always returns an empty string and no progress feedback is
            // used. Unlike ReadScenario, exceptions here are not wrapped.
            using ( IArchiveReader archive = ReadScenarioArchive( filename, () => "" ) )
            {
                XML.ScenarioReader reader = new XML.ScenarioReader( archive, null );
                return reader.ReadScenarioVersion();
            }
        }

        static Func<string> ps;


        private static IArchiveReader ReadScenarioArchive( string filename, Func<string> askForPassword )
        {
            return new ZipArchiveReader( filename, askForPassword );
        }

    }
}
