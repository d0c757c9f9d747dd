/*
 * Exports the application's default resources to files for translation. The export path names a
 * folder and a base file name. Existing files in that folder whose names start with the base are
 * deleted first. A resource manager named after the base then collects assembly resources and,
 * optionally, those from a translation master file, and saves them into that folder.
 */
using System;
using Util = MineSched.Util;
using Dratato = MineSched.Util.Dratato;
using RuntimeResources = MineSched.Util.RuntimeResources;
using System.IO;
using MineSched.UI.RunTimeCustomisation;

namespace MineSched.MainApp
{
    internal class ResourceExporting : ICommandLineAction
    {
        string exportPath = string.Empty;
        string translationMasterFile = string.Empty;

        private ResourceExporting()
        {
        }

        public static ResourceExporting CreateFromCommandLine(string[] args)
        {
            var resourceExporter = new ResourceExporting();

            if (resourceExporter.ParseCommandline(args))
                return resourceExporter;

            return null;
        }

        public void Execute()
        {
            Console.OpenStandardOutput();

            if (string.IsNullOrEmpty(exportPath))
                throw new InvalidOperationException("Export path can't be empty");

            Util.MSLog.LoggingLevel = Util.MSLog.LevelAll;

            // For an export path of out\res, the directory becomes out resolved against the
            // current directory and the file name becomes res, so every file in it whose name
            // begins with res is deleted.
            var path = Path.GetDirectoryName(exportPath);
            var directory = Util.IO.FileTools.GetAbsolutePath(Directory.GetCurrentDirectory(), path);

            var filename = Path.GetFileName(exportPath);

            // delete existing files!
            foreach (var file in Directory.GetFiles(directory, filename + "*"))
            {
                File.Delete(file);
            }

            var rm = RuntimeResources.RuntimeResourceManager.Create(filename);
            // The folder's parent is added as a system search path, and the folder itself becomes
            // the user resource directory that Save writes into.
            rm.SystemSearchPaths.Add(Path.GetDirectoryName(directory));
            rm.UserResourceDirectory = directory;

            RuntimeResourceHelper.CollectDefaultAssemblyResources(rm);
            // The master file path is passed exactly as typed and may be empty.
            RuntimeResourceHelper.CollectDefaultDratatoResources(rm, this.translationMasterFile);

            rm.Save();
        }

        /// <summary>
        /// Only the export path is required, and translationmasterfile is optional. Switches of the
        /// other tools are ignored here.
        /// </summary>
        bool ParseCommandline(string[] arguments)
        {
            try
            {
                for (int arg = 0; arg < arguments.Length; arg++)
                {
                    if (Util.StringTools.IsSwitch(arguments[arg], "exportresources"))
                    {
                        arg++;

                        if (arg < arguments.Length)
                            exportPath = arguments[arg];
                    }

                    if (Util.StringTools.IsSwitch(arguments[arg], "translationmasterfile"))
                    {
                        arg++;

                        if (arg < arguments.Length)
                            translationMasterFile = arguments[arg];
                    }
                }
            }
            catch (Exception)
            {
            }

            if (!string.IsNullOrEmpty(exportPath))
                return true;

            return false;
        }
    }
}
