/*
 * Says whether a name resolves to a value when formulas are checked.
 */
namespace MineSched.Expression {
public interface IMaterialExpressionChecker
{
    bool HasQuantity(string name);
}
}
