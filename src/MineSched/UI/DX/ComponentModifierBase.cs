/*
 * Keeps per-target values in a store, applies each one when initialization ends at run time, and
 * undoes each one on disposal; subclasses override CanExtend, Apply and UnApply and fill the store
 * through Store.
 */
using System.ComponentModel;
using MineSched.Util;

namespace MineSched.UI.DX
{
	public class ComponentModifierBase<KeyT, ValueT> : Component, IExtenderProvider, ISupportInitialize
		where KeyT : new()
		where ValueT : new()
	{
		private ValueStore<KeyT, ValueT> _Store = new ValueStore<KeyT, ValueT>();

		public virtual bool CanExtend (object extendee)
		{
			return false;
		}

		protected virtual void Apply (KeyT target, ValueT value)
		{
		}

		protected virtual void UnApply (KeyT target, ValueT value)
		{
		}

		protected ValueStore<KeyT, ValueT> Store
		{
			get { return _Store; }
		}

		protected override void Dispose(bool disposing)
		{
			foreach (var kv in _Store)
			{
				UnApply(kv.Key, kv.Value);
			}
			// Clearing after undoing means a repeated Dispose does not undo the same entries
			// twice.
			_Store.Clear();
			base.Dispose(disposing);
		}

		#region ISupportInitialize Members
		public void BeginInit ()
		{
		}

		public void EndInit ()
		{
			if (!DesignMode)
			{
				foreach (var kv in _Store)
				{
					Apply(kv.Key, kv.Value);
				}
			}
		}
		#endregion
	}
}
