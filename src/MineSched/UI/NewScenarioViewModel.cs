/*
 * Supplies the default folder for new scenarios, which it reads from MineSchedSettings. It also
 * checks a proposed scenario file path through IFileTools and reports the cause of any failure as
 * a ValidationFailureReason.
 */
using System;
using MineSched.Util.IO;

namespace MineSched.UI
{
    public class NewScenarioViewModel : INewScenarioViewModel
    {
        private readonly IFileTools fileTools;
        private string defaultWorkingFolder;

        public NewScenarioViewModel(IFileTools fileTools)
        {
            this.fileTools = fileTools;
            // The folder is read once here, so DefaultWorkingFolder keeps this value until
            // GetCurrentDefaultWorkingFolder is called again.
            defaultWorkingFolder = GetCurrentDefaultWorkingFolder();
        }

        public string DefaultWorkingFolder
        {
            get { return defaultWorkingFolder; }
        }

        /// <summary>
        /// Reloads the settings on every call and overwrites the cached field, so it also refreshes
        /// DefaultWorkingFolder.
        /// </summary>
        public string GetCurrentDefaultWorkingFolder()
        {
            MineSchedSettings settings = MineSchedSettings.Load();
            defaultWorkingFolder = settings.DefaultNewScenarioFolder;
            return defaultWorkingFolder;
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure: blank path, then
        /// directory lookup, then folder string, then directory existence, then file existence. For
        /// example, a path whose folder exists and whose file also exists returns false with
        /// FileAlreadyExist.
        /// </summary>
        public bool ValidateNewScenarioFullPath(string newScenarioFullPath, out ValidationFailureReason validationFailureReason)
        {
            if (string.IsNullOrWhiteSpace(newScenarioFullPath))
            {
                validationFailureReason = ValidationFailureReason.InvalidPath;
                return false;
            }

            string directoryName;
            try
            {
                directoryName = fileTools.GetDirectoryName(newScenarioFullPath);
            }
            catch (Exception)
            {
                // Any exception from the directory lookup becomes InvalidPath instead of reaching
                // the caller.
                validationFailureReason = ValidationFailureReason.InvalidPath;
                return false;
            }

            if (!fileTools.IsStringValidFolderPath(directoryName))
            {
                validationFailureReason = ValidationFailureReason.InvalidPath;
                return false;
            }

            if (!fileTools.IsDirectoryExist(directoryName))
            {
                validationFailureReason = ValidationFailureReason.DirectoryNotExist;
                return false;
            }

            if (fileTools.IsFileExist(newScenarioFullPath))
            {
                validationFailureReason = ValidationFailureReason.FileAlreadyExist;
                return false;
            }

            validationFailureReason = ValidationFailureReason.None;
            return true;
        }
    }
}
