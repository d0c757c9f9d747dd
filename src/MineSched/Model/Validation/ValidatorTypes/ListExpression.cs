using System.Collections.Generic;
using System.Linq;

namespace MineSched.Model.Validation.ValidatorTypes
{
    /// <summary>
    /// The kinds of element a list expression holds.
    /// </summary>
    public enum ExpressionType
    {
        Constant,
        List
    }

    /// <summary>
    /// An element of a list expression.
    /// </summary>
    public abstract class BaseExpression
    {
        public abstract ExpressionType Type { get; }
    }

    /// <summary>
    /// A constant element; a material is written quoted, e.g. 'Ore'.
    /// </summary>
    public class ConstantExpression : BaseExpression
    {
        public ConstantExpression(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        public override ExpressionType Type
        {
            get { return ExpressionType.Constant; }
        }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    /// <summary>
    /// A list of elements used as a filter: it accepts the items its constant elements name,
    /// with or without their quotes.
    /// </summary>
    public class BaseListExpression : BaseExpression, ItemFilter
    {
        private readonly List<BaseExpression> _Elements;

        public BaseListExpression(IEnumerable<BaseExpression> elements)
        {
            _Elements = elements.ToList();
        }

        public IEnumerable<BaseExpression> Elements
        {
            get { return _Elements; }
        }

        public override ExpressionType Type
        {
            get { return ExpressionType.List; }
        }

        public bool AcceptItem(string item)
        {
            return _Elements.Any(e => e.ToString() == item || e.ToString().Trim('\'', '"') == item);
        }

        public bool AcceptItem(INamedObject item)
        {
            return item != null && AcceptItem(item.Name);
        }

        public override string ToString()
        {
            return string.Join(" ", _Elements.Select(e => e.ToString()));
        }

        public int CompareTo(object obj)
        {
            return obj is ItemFilter ? string.Compare(ToString(), obj.ToString()) : -1;
        }

        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public object Clone()
        {
            return new BaseListExpression(_Elements);
        }
    }

    /// <summary>
    /// The parts of a property monitor's flag name, joined by <see cref="MineSched.Logic.Parameters.ParametersManager.BuildFlagName"/>.
    /// </summary>
    public static class PropertyMonitorParam
    {
        public const string OP = "OP";
        public const string MaxCapacity = "MAX_CAPACITY";
    }
}
