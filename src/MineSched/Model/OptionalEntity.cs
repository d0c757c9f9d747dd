/*
 * Serializable base entity carrying an Active flag, set true on construction, and free-text
 * Comments. It raises PropertyChanged only when a value really changes. Subscribers live in a
 * non-serialized delegate field that the event accessors update without locks. Subclasses can
 * suppress notifications by overriding RaiseEvents.
 */
using System;
using System.ComponentModel;

namespace MineSched.Model
{
	[Serializable]
	public class OptionalEntity : INotifyPropertyChanged
	{
		/// <summary>
		/// Excluded from serialization, so a deserialized instance starts with no subscribers.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler eventManager;

		private bool active;
		[DefaultValue(true)]
		public bool Active
		{
			get { return this.active; }
			set {
				if (this.active != value) {
					this.active = value;
					this.RaisePropertyChanged("Active");
				}
			}
		}

		private string comments;
		public string Comments
		{
			get { return this.comments; }
			set {
				// Null-aware comparison: null to an empty string fires, while equal strings
				// compare ordinally and do not.
				if ((this.comments == null) != (value == null) || (this.comments != null && !this.comments.Equals(value))) {
					this.comments = value;
					this.RaisePropertyChanged("Comments");
				}
			}
		}

		protected virtual bool RaiseEvents()
		{
			return true;
		}

		public OptionalEntity()
		{
			// The field starts false, so this assignment changes it, but no handler can be
			// attached yet, so nothing is raised.
			this.Active = true;
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add {
				PropertyChangedEventHandler handler;
				PropertyChangedEventHandler previousHandler = this.eventManager;
				// If another thread replaced the delegate after it was read, the compare-exchange
				// fails and the loop retries with the newer value, so no subscription is lost.
				do {
					handler = previousHandler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)PropertyChangedEventHandler.Combine(handler, value);
					previousHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
															 ref this.eventManager, newHandler, handler);
				} while (previousHandler != handler);
			}

			remove {
				PropertyChangedEventHandler handler;
				PropertyChangedEventHandler previousHandler = this.eventManager;
				do {
					handler = previousHandler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)PropertyChangedEventHandler.Remove(handler, value);
					previousHandler = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
															 ref this.eventManager, newHandler, handler);
				} while (previousHandler != handler);
			}
		}

		protected void RaisePropertyChanged(string property)
		{
			if (this.eventManager != null && RaiseEvents()) {
				this.eventManager(this, new PropertyChangedEventArgs(property));
			}
		}

		protected void ClearPropertyChanged()
		{
			eventManager = null;
		}


	}
}
