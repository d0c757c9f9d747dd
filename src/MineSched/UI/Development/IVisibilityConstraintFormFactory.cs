/*
 * Factory whose single method creates a new visibility constraint form.
 */
namespace MineSched.UI.Development
{
	public interface IVisibilityConstraintFormFactory
	{
		IVisibilityConstraintForm CreateVisibilityConstraintForm();
	}
}
