namespace MineSched.UI.Configuration
{
	/// <summary>
	/// Interface for classes to implement to provide a few services specific to 
	/// settings ViewModel from View / ViewModel separation of concerns.
	/// </summary>
	public interface INewScenarioSettingsViewModel
	{
		/// <summary>
		/// Returns the default folder that is used for new scenarios
		/// </summary>
		string GetDefaultNewScenarioFolder();

		/// <summary>
		/// Sets the default working folder that will be used as the default location for new scenarios
		/// </summary>
		/// <param name="folder">The specified folder</param>
		/// <param name="failureReason">The reason why the folder is refused</param>
		/// <returns>True if user settings is updated</returns>
		bool SetDefaultNewScenarioFolder(string folder, out ValidationFailureReason failureReason);
	}
}
