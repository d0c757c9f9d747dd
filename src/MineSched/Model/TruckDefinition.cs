/*
 * Holds a truck's load mass, its availability, utilization and efficiency percentages, its start-
 * and end-of-haul delays and its comments. Each setter clamps numeric input to its range and
 * raises PropertyChanged only when the stored value actually changes. The minute-based delay
 * properties write through the TimeSpan properties, so one assignment can raise two notifications.
 * WorkingFraction multiplies the three percentages as fractions, and Clone makes a shallow copy
 * with its event subscribers cleared.
 */
using System;
using System.ComponentModel;

namespace MineSched.Model
{
	public class TruckDefinition : INamedObject, ICloneable, INotifyPropertyChanged
	{
		private string name;
		private decimal massPerLoad;
		private decimal availabilityPercent;
		private decimal utilizationPercent;
		private decimal efficiencyPercent;
		private TimeSpan delayAtStartOfHaul;
		private TimeSpan delayAtEndOfHaul;
		private string comments;

		/// <summary>
		/// The percentages start at 100, so a new truck's WorkingFraction is 1. Mass and delays
		/// keep their zero defaults, matching the DefaultValue attributes.
		/// </summary>
		public TruckDefinition()
		{
			this.AvailabilityPercent = 100m;
			this.UtilizationPercent = 100m;
			this.EfficiencyPercent = 100m;
		}

		#region INamedObject Members
		public string Name
		{
			get { return this.name; }
			set
			{
				string oldName = Name;
				// Null is treated as empty and the value is passed through MakeSafeName. Change
				// detection compares the sanitized results, so assigning a value that sanitizes to
				// the current name raises nothing.
				this.name = ScheduleDefinition.MakeSafeName(value ?? string.Empty);
				string newName = this.Name;
				if(!string.Equals(oldName, newName, StringComparison.Ordinal))
				{
					OnPropertyChanged("Name");
				}
			}
		}
		#endregion

		[DefaultValue(typeof(decimal), "0")]
		public decimal MassPerLoad
		{
			get { return this.massPerLoad; }
			set
			{
				decimal oldMassPerLoad = MassPerLoad;
				// A negative mass is stored as zero. There is no upper bound.
				decimal newMassPerLoad = Math.Max(0m, value);
				if(oldMassPerLoad != newMassPerLoad)
				{
					this.massPerLoad = newMassPerLoad;
					OnPropertyChanged("MassPerLoad");
				}
			}
		}

		[DefaultValue(typeof(decimal), "100")]
		public decimal AvailabilityPercent
		{
			get { return this.availabilityPercent; }
			set
			{
				decimal oldValue = AvailabilityPercent;
				// Clamped to 0–100: for example, 120 stores 100 and -5 stores 0. The same rule
				// applies to utilization and efficiency.
				decimal newValue = Math.Min(100.0m, Math.Max(0m, value));
				if(oldValue != newValue)
				{
					this.availabilityPercent = newValue;
					OnPropertyChanged("AvailabilityPercent");
				}
			}
		}

		[DefaultValue(typeof(decimal), "100")]
		public decimal UtilizationPercent
		{
			get { return this.utilizationPercent; }
			set
			{
				decimal oldValue = UtilizationPercent;
				decimal newValue = Math.Min(100.0m, Math.Max(0m, value));
				if(oldValue != newValue)
				{
					this.utilizationPercent = newValue;
					OnPropertyChanged("UtilizationPercent");
				}
			}
		}

		[DefaultValue(typeof(decimal), "100")]
		public decimal EfficiencyPercent
		{
			get { return this.efficiencyPercent; }
			set
			{
				decimal oldValue = EfficiencyPercent;
				decimal newValue = Math.Min(100.0m, Math.Max(0m, value));
				if(oldValue != newValue)
				{
					this.efficiencyPercent = newValue;
					OnPropertyChanged("EfficiencyPercent");
				}
			}
		}

		public TimeSpan  DelayAtStartOfHaul
		{
			get { return this.delayAtStartOfHaul; }
			set
			{
				TimeSpan oldValue = DelayAtStartOfHaul;
				// A negative duration is stored as zero, for example -2 minutes becomes
				// TimeSpan.Zero.
				TimeSpan newValue = value.TotalSeconds >= 0 ? value : TimeSpan.Zero;
				if(oldValue != newValue)
				{
					this.delayAtStartOfHaul = newValue;
					OnPropertyChanged("DelayAtStartOfHaul");
				}
			}
		}

		[DefaultValue(typeof(double), "0")]
		public double DelayAtStartOfHaulMinutes
		{
			get { return DelayAtStartOfHaul.TotalMinutes; }
			set
			{
				double oldValue = DelayAtStartOfHaulMinutes;
				// Going through DelayAtStartOfHaul applies its clamp and raises its own
				// notification. Comparing the minutes before and after then raises this property's
				// notification too. For example, setting -3 while the value is 0 clamps to 0, so
				// neither event fires.
				this.DelayAtStartOfHaul = TimeSpan.FromMinutes(value);
				double newValue = DelayAtStartOfHaulMinutes;
				if(oldValue != newValue)
				{
					OnPropertyChanged("DelayAtStartOfHaulMinutes");
				}
			}
		}

		public TimeSpan DelayAtEndOfHaul
		{
			get { return this.delayAtEndOfHaul; }
			set
			{
				TimeSpan oldValue = DelayAtEndOfHaul;
				TimeSpan newValue = value.TotalSeconds >= 0 ? value : TimeSpan.Zero;
				if(oldValue != newValue)
				{
					this.delayAtEndOfHaul = newValue;
					OnPropertyChanged("DelayAtEndOfHaul");
				}
			}
		}

		[DefaultValue(typeof(double), "0")]
		public double DelayAtEndOfHaulMinutes
		{
			get { return DelayAtEndOfHaul.TotalMinutes; }
			set
			{
				double oldValue = DelayAtEndOfHaulMinutes;
				// Works as in DelayAtStartOfHaulMinutes: clamping and the TimeSpan notification
				// happen inside DelayAtEndOfHaul, and a minutes notification follows only if the
				// stored value moved.
				this.DelayAtEndOfHaul = TimeSpan.FromMinutes(value);
				double newValue = DelayAtEndOfHaulMinutes;
				if(oldValue != newValue)
				{
					OnPropertyChanged("DelayAtEndOfHaulMinutes");
				}
			}
		}

		public string Comments
		{
			get { return this.comments; }
			set
			{
				// string.Equals compares ordinally and treats two nulls as equal, so resetting
				// null to null raises nothing.
				if(!string.Equals(this.comments, value))
				{
					this.comments = value;
					OnPropertyChanged("Comments");
				}
			}
		}

		/// <summary>
		/// An estimate of the fraction of the shift the truck spends working, as adjusted by the
		/// truck parameters.
		/// </summary>
		public double WorkingFraction
		{
			get
			{
				// The arithmetic stays in decimal and converts to double at the end. For example,
				// 90, 80 and 50 percent give 0.9 × 0.8 × 0.5 = 0.36.
				return (double)(
					(this.AvailabilityPercent / 100m) *
					(this.UtilizationPercent / 100m) *
					(this.EfficiencyPercent / 100m));
			}
		}

		#region ICloneable Members
		/// <summary>
		/// Returns a copy of the truck definition.
		/// </summary>
		/// <returns>A copy of the truck definition.</returns>
		public TruckDefinition Clone()
		{
			// MemberwiseClone copies every field, including the event's delegate. Without the
			// reset, the copy would notify the original's listeners.
			TruckDefinition copy = (TruckDefinition)this.MemberwiseClone();
			copy.ResetPropertyChangedHandlers();
			return copy;
		}

		object System.ICloneable.Clone()
		{
			return Clone();
		}
		#endregion

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			if(PropertyChanged != null)
			{
				PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name) );
			}
		}

		private void ResetPropertyChangedHandlers()
		{
			// Setting the field-like event to null from inside the class drops every subscriber at
			// once.
			this.PropertyChanged = null;
		}
		#endregion
	}
}
