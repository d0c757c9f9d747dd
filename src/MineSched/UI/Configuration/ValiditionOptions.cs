/*
 * Lists three choices for loading geometries: only valid ones, all of them, or asking the user.
 */
namespace MineSched.UI.Configuration
{
	public enum ValiditionOptions
	{
		OnlyLoadValidGeometries,
		LoadAllGeometries,
		PromptUser
	}
}
