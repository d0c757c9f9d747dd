using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MineSched.Graphics
{
	/// <summary>
	/// Compares items by reference, so two equal but distinct instances are different keys.
	/// </summary>
	public class InstanceEqualityComparer<T> : IEqualityComparer<T>
	{
		public bool Equals(T x, T y)
		{
			return ReferenceEquals(x, y);
		}

		public int GetHashCode(T obj)
		{
			return RuntimeHelpers.GetHashCode(obj);
		}
	}
}
