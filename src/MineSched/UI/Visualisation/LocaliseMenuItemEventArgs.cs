/*
 * Hands a handler an array of menu items and an equal-length string array, initially all null,
 * that it fills with each item's localised text, index for index.
 */
using System;

namespace MineSched.UI.Visualisation
{
	public class LocaliseMenuItemEventArgs : EventArgs
	{
		readonly string[] localisedItems;
		readonly AnimationCanvasMenuItem[] items;

		public LocaliseMenuItemEventArgs(AnimationCanvasMenuItem[] items)
		{
			this.items = items;
			this.localisedItems = new string[this.items.Length];
		}

		public string[] LocalisedItems
		{ get { return localisedItems; } }

		public AnimationCanvasMenuItem[] Items
		{ get { return items; } }
	}
}
