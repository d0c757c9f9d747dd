/*
 * Heading parameter list that rejects add, insert, remove and clear unless the caller is inside an
 * update block from EnableUpdates. Each guarded override runs the check before the base call, so a
 * rejected edit leaves the list unchanged.
 */
using System;
using MineSched.Util;

namespace MineSched.Model.Development
{
	public class InitialHeadingParametersBindingList : HeadingParametersBindingList
	{
		/// <summary>
		/// Counter that the updater's two callbacks raise and lower. Edits are allowed while it is
		/// above zero, so nested blocks keep updates enabled.
		/// </summary>
		int allowAddRemoveItems = 0;
		BeginEndUpdater updater;

		bool AllowUpdates { get { return allowAddRemoveItems > 0; } }

		public InitialHeadingParametersBindingList()
		{
			updater = new BeginEndUpdater
				(
					() => allowAddRemoveItems++,
					() => allowAddRemoveItems--
				);
		}

		public IDisposable EnableUpdates()
		{
			return updater.UpdateBlock();
		}

		protected override object AddNewCore()
		{
			CheckUpdatesAreAllowed();
			return base.AddNewCore();
		}

		protected override void ClearItems()
		{
			CheckUpdatesAreAllowed();
			base.ClearItems();
		}

		protected override void InsertItem(int index, HeadingParameter item)
		{
			CheckUpdatesAreAllowed();
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			CheckUpdatesAreAllowed();
			base.RemoveItem(index);
		}

		void CheckUpdatesAreAllowed()
		{
			// Throws InvalidOperationException when no update block is open (counter zero or
			// below).
			if (!AllowUpdates)
				throw new InvalidOperationException("Cannot add or remove items from list");
		}
	}
}
