/*
 * Supplies each identifier's value, or null, during one formula evaluation.
 */
namespace MineSched.Expression {
	public interface IMaterialExpressionContext
	{
		double? GetQuantity(string name);
	}
}
