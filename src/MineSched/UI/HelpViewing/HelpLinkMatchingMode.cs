using MineSched.Util.Localization;

namespace MineSched.UI.HelpViewing
{
	/// <summary>
	/// Slight oversimplification, but this is the way we flag things as non-localised by default.
	/// The localisation regime won't be applied to any code referencing these types.
	/// </summary>
	[NonLocalised]
	enum HelpLinkMatchingMode
	{
		/// <summary>
		/// Loose matching accepts a container or workflow match; strict matching needs the exact
		/// resource.
		/// </summary>
		LooseContainerOrWorkflowMatch,
		StrictResourceMatch
	}
}
