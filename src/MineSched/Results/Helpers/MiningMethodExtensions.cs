/*
 * Orders a sequence ascending or descending according to a vertical direction, keyed either by a
 * selector or by the elements themselves, and returns an ordered sequence that ThenBy calls can
 * extend.
 */
using System.Collections.Generic;
using System.Linq;

using MineSched.Results.Types;

namespace MineSched.Results.Helpers
{
	/// <summary>
	/// Sorts so that TopToBottom gives ascending order and any other direction gives descending
	/// order.
	/// </summary>
	public static class MiningMethodExtensions
	{
		public static IOrderedEnumerable<T> OrderBy<T, TValue>(
			this IEnumerable<T> values, 
		   Types.MiningMethodTypes.VerticalDirection direction,
		   System.Func<T, TValue> selector
	   )
		{
			return direction == Types.MiningMethodTypes.VerticalDirection.TopToBottom ? values.OrderBy(e => selector(e)) : values.OrderByDescending(e => selector(e));			
		}
		public static IOrderedEnumerable<T> OrderBy<T>(
			this IEnumerable<T> values,
		   Types.MiningMethodTypes.VerticalDirection direction)
		{
			// Elements are compared with their default comparer, so T must be comparable; for
			// TopToBottom, {3,1,2} yields 1,2,3, and any other direction yields 3,2,1.
			return direction == Types.MiningMethodTypes.VerticalDirection.TopToBottom ? values.OrderBy(e => e) : values.OrderByDescending(e => e);
		}
	}
}
