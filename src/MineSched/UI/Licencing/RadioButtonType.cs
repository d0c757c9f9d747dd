/*
 * Radio button choices: none, local or network.
 */
namespace MineSched.UI.Licencing
{
	public enum RadioButtonType
	{
		None,
		Local,
		Network,
	}
}
