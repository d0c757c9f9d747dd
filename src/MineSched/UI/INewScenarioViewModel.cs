using MineSched.UI.Configuration;

namespace MineSched.UI
{
	/// <summary>
	/// Interface for classes to implement to provide a few services specific to the New Scenario
	/// from a View / ViewModel separation of concerns.
	/// </summary>
	public interface INewScenarioViewModel
	{
		/// <summary>
		/// The location/folder that should be presented to the user when asked for the location
		/// to create a new scenario.
		/// </summary>
		string GetCurrentDefaultWorkingFolder();


		/// <summary>
		/// Tests whether the scenario full path is valid, and return reason if it isn't.
		/// </summary>
		/// <param name="newScenarioFullPath">The full path including filename for the new scenario</param>
		/// <param name="validationFailureReason">Reason for failure</param>
		/// <returns>True if the full path is valid</returns>
		bool ValidateNewScenarioFullPath(string newScenarioFullPath,
			out ValidationFailureReason validationFailureReason);	
	}

	/// <summary>
	/// Shared by new scenario path validation and the default folder setting, so a new member
	/// affects both callers.
	/// </summary>
	public enum ValidationFailureReason
	{
		/// <summary>
		/// Success, valid filename with directory located where specified
		/// </summary>
		None,

		/// <summary>
		/// Filename is not valid
		/// </summary>
		InvalidPath,

		/// <summary>
		/// Specified directory for scenario does not exist
		/// </summary>
		DirectoryNotExist,

		/// <summary>
		/// Filename already exist in specified directory
		/// </summary>
		FileAlreadyExist
	}
}
