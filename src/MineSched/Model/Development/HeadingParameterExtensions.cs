using System;
using System.Linq;

namespace MineSched.Model.Development
{
	/// <summary>
	/// Get the parameter values from the heading parameters
	/// </summary>
	public static class HeadingParameterExtensions
	{
		/// <summary>
		/// Get the value of the specified userParameter from the heading parameter list
		/// </summary>
		/// <typeparam name="T">The type to return the value as</typeparam>
		/// <param name="headingParameter">The heading parameter to get the value from</param>
		/// <param name="userParameter">The user defined parameter to extract the value for</param>
		/// <returns>The value of userParameter otherwise null</returns>
		public static T Get<T>(this IHeadingParameter headingParameter, UserDefinedParameterDefinition userParameter)
			where T : class
		{
			// A null definition gives null without reading the indexer.
			if (userParameter == null)
				return default(T);

			var value = headingParameter[userParameter];
			if (value == null)
				return default(T);
			// An empty database cell comes back as DBNull and is treated the same as null.
			if (value is DBNull)
				return default(T);
			if (value is T)
				return (T)value;
			// Convertible values such as numbers and strings use the current thread culture, so
			// "1,5" parses differently by locale. A failed conversion here throws instead of
			// returning null.
			if (value is IConvertible)
			{
				var result = ((IConvertible)value).ToType(typeof(T), System.Threading.Thread.CurrentThread.CurrentCulture);
				return (T)result;
			}

			// Fallback for values that are not IConvertible; any failure gives null.
			try
			{
				var obj = Convert.ChangeType(value, typeof(T));
				return (T)obj;
			}
			catch
			{
				return default(T);
			}
		}

		/// <summary>
		/// Get the value of the specified userParameter from the heading parameter list
		/// </summary>
		/// <typeparam name="T">The type to return the value as</typeparam>
		/// <param name="headingParameter">The heading parameter to get the value from</param>
		/// <param name="userParameter">The user defined parameter to extract the value for</param>
		/// <returns>The value of userParameter otherwise null</returns>
		public static T? GetNullable<T>(this IHeadingParameter headingParameter, UserDefinedParameterDefinition userParameter)
			where T : struct
		{
			if (userParameter == null)
				return null;

			var value = headingParameter[userParameter];
			if (value == null)
				return null;
			if (value is DBNull)
				return null;
			if (value is T)
				return (T)value;
			// Same order of checks as Get: null and DBNull give null, an exact type is unboxed
			// directly, and convertible values use the current culture and can throw.
			if (value is IConvertible)
			{
				var result = ((IConvertible)value).ToType(typeof(T), System.Threading.Thread.CurrentThread.CurrentCulture);
				return (T)result;
			}

			try
			{
				var obj = Convert.ChangeType(value, typeof(T));
				return (T)obj;
			}
			catch
			{
				return new T?(default(T));
			}
		}

	}
}
