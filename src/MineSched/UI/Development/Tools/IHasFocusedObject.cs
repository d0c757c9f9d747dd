/*
 * Exposes a focused object and an event raised when it changes.
 */
using System;

namespace MineSched.UI.Development.Tools
{
	public interface IHasFocusedObject
	{
		event EventHandler FocusedObjectChanged;
		object FocusedObject { get; }
	}
}
