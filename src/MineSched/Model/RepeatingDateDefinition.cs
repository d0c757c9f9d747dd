using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MineSched.Util;

namespace MineSched.Model
{
	/// <summary>
	/// Definition of a repeating date as used within the unavailability definition for example.
	/// </summary>
	[Serializable]
	public class RepeatingDateDefinition : INotifyPropertyChanged
	{

		public RepeatingDateDefinition()
		{
			// These match the DefaultValue attributes, so a new instance reads "1 in 1" weekly.
			FrequencyNumerator = 1;
			FrequencyDenominator = 1;
			FrequencyUnit = FrequencyUnitEnum.Week;
		}
		

		/// <summary>
		/// Null value for Start means from the beginning of time.
		/// </summary>
		[DefaultValue(null)]
        public DateTime? Start
		{
			get { return _Start; }
			set
			{
				_Start = value;
				RaisePropertyChanged("Start");
			}
		}

	    private DateTime? _Start;

		/// <summary>
		/// Null value for End means until the end of time.
		/// </summary>
        [DefaultValue(null)]
        public DateTime? End
		{
			get { return _End; }
			set
			{
				_End = value;
				RaisePropertyChanged("End");
			}
		}
	    private DateTime? _End;

        /// <summary>
        /// The frequency in format "a in b" e.g. "5 days every 2 weeks" i.e. a in b
        /// </summary>
        [DefaultValue("1 in 1")]
		public string Frequency
		{
			get { return CalendarHelper.RatioToString(FrequencyNumerator, FrequencyDenominator); }
			set
			{
				int num;
				int denom;
				// Text that does not parse leaves the ratio unchanged and raises no event.
				if (CalendarHelper.StringToRatio(value, out num, out denom))
				{
					// Two separate sets mean listeners briefly see a mixed ratio, e.g. going from
					// "1 in 3" to "5 in 2" passes through "5 in 3".
					FrequencyNumerator = num;
					FrequencyDenominator = denom;
				}
			}
		}

		/// <summary>
		/// The FrequencyNumerator is by default 1. It is used to indicate repeating suspensions with a frequency such
		/// as every 3 weeks (referring to a frequency of 1 FrequencyUnit every 3 FrequencyUnits). You can further narrow
		/// the time range using Start and End.
		/// </summary>
		public int FrequencyNumerator
		{
			get { return _FrequencyNumerator; }
			set
			{
				// Zero or negative input is stored as 1, e.g. -3 becomes 1, so the ratio never has
				// a zero part.
				_FrequencyNumerator = Math.Max(value, 1);
				RaisePropertyChanged("FrequencyNumerator");
				RaisePropertyChanged("Frequency");
			}
		}

	    private int _FrequencyNumerator;

		/// <summary>
		/// The FrequencyDenominator is by default 1 and together with FrequencyNumerator provides a naming of the frequency
		/// e.g. every 3 weeks.
		/// </summary>
		public int FrequencyDenominator
		{
			get { return _FrequencyDenominator; }
			set
			{
				_FrequencyDenominator = Math.Max(value, 1);
				RaisePropertyChanged("FrequencyDenominator");
				RaisePropertyChanged("Frequency");
			}
		}
	    private int _FrequencyDenominator;

		/// <summary>
		/// The unit of the frequency such as day, week or month.
		/// </summary>
		[DefaultValue(FrequencyUnitEnum.Week)]
		public virtual FrequencyUnitEnum FrequencyUnit
		{
			get { return _FrequencyUnit; }
			set
			{
				_FrequencyUnit = value;
				RaisePropertyChanged("FrequencyUnit");
			}
		}

	    private FrequencyUnitEnum _FrequencyUnit;

		public enum FrequencyUnitEnum
		{
			Day,
			Week,
			Month,
			Year,
			Once,
		}

		
		/// <summary>
		/// Handlers are left out of serialisation, so bound editors are not written with the
		/// setting, and a deserialised copy raises no change events until something subscribes
		/// again.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler propertyChanged;

		protected void RaisePropertyChanged(string name)
		{
			if (propertyChanged != null) propertyChanged(this, new PropertyChangedEventArgs(name));
		}

		protected void ClearPropertyChanged()
		{
			propertyChanged = null;
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// Lock-free subscribe: if another thread swaps propertyChanged between the read and the
				// exchange, the loop retries with the newer list, so no concurrent subscription is
				// lost.
				PropertyChangedEventHandler current = propertyChanged;
				PropertyChangedEventHandler original;
				do
				{
					original = current;
					PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, combined, original);
				}
				while ((object)current != original);
			}
			remove
			{
				PropertyChangedEventHandler current = propertyChanged;
				PropertyChangedEventHandler original;
				do
				{
					original = current;
					PropertyChangedEventHandler remaining = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref propertyChanged, remaining, original);
                }
				while ((object)current != original);
			}
		}
	}
}
