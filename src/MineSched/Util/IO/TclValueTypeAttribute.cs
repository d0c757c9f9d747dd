using System;

namespace MineSched.Util.IO
{
	/// <summary>
	/// Marks an engine model class whose instances are written out as values rather than as
	/// objects referred to by ID.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class TclValueTypeAttribute : Attribute
	{
	}
}
