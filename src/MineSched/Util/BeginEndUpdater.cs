/*
 * Counts nested begin and end calls under one lock. The begin callback runs only when the count
 * leaves zero. The end callback runs when the count returns to zero, followed by any actions
 * deferred through LaterIfNeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Util
{
	public sealed class BeginEndUpdater
	{
		private int updateCount = 0;

#pragma warning disable 414
        private object threadLock = new object();
#pragma warning restore 414

		public bool IsUpdating { get { return updateCount > 0; } }

		private Action beginUpdate;
		private Action endUpdate;
		List<Action> callOnEndUpdate = new List<Action>();

		public BeginEndUpdater(Action endUpdate)
		{
			this.endUpdate = endUpdate;
		}
        public BeginEndUpdater(Action beginUpdate, Action endUpdate)
        {
            this.beginUpdate = beginUpdate;
            this.endUpdate = endUpdate;
        }

        public void BeginUpdate() {
            lock (threadLock) {
                if (!IsUpdating && beginUpdate != null) { beginUpdate(); }
                updateCount++;
            }
        }
		public void EndUpdate()
		{
			lock (threadLock)
			{
				updateCount--;
				if (!IsUpdating)
				{
					if (endUpdate != null) { endUpdate(); }
					
					//completeActions
					Action[] complete = callOnEndUpdate.ToArray();
					callOnEndUpdate.Clear();
					foreach (Action a in complete) { a(); }
				}
			}
		}

		public IDisposable UpdateBlock()
		{
				// Hands the paired calls to DisposableAction so that a using block can bracket an
				// update.
				return new DisposableAction(
					() => BeginUpdate(),
					() => EndUpdate());
		}

		public void LaterIfNeeded(Action action)
		{
			lock (threadLock)
			{
				// Outside any update the action runs at once, while the lock is still held.
				if (IsUpdating)
				{
					callOnEndUpdate.Add(action);
				}
				else { action(); }
			}
		}

	}
}
