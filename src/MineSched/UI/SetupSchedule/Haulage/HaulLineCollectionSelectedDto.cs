/*
 * Holds a haul line collection with a selected flag and full and empty velocities, raising
 * PropertyChanged whenever one of those three setters runs; Clone copies all four values into a
 * new instance through AssignFrom.
 */
using System;
using System.ComponentModel;
using MineSched.Model;
using MineSched.Model.Haulage;

namespace MineSched.UI.SetupSchedule.Haulage
{
	public class HaulLineCollectionSelectedDto : INotifyPropertyChanged, ICloneable
	{
		private bool isSelected;
		private double velocityFull;
		private double velocityEmpty;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				isSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}

		public double VelocityFull
		{
			get { return velocityFull; }
			set
			{
				velocityFull = value;
				OnPropertyChanged("VelocityFull");
			}
		}

		public double VelocityEmpty
		{
			get { return velocityEmpty; }
			set
			{
				velocityEmpty = value;
				OnPropertyChanged("VelocityEmpty");
			}
		}

		public HaulLineCollection HaulLineCollection { get; set; }

		public object Clone()
		{
			HaulLineCollectionSelectedDto res = new HaulLineCollectionSelectedDto();
			res.AssignFrom(this);
			return res;
		}

		internal void AssignFrom(HaulLineCollectionSelectedDto other)
		{
			// The collection is assigned directly and raises no change event, while each of the
			// three setters below raises one.
			HaulLineCollection = other.HaulLineCollection;
			VelocityFull = other.VelocityFull;
			VelocityEmpty = other.VelocityEmpty;
			IsSelected = other.IsSelected;
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Copying the delegate to a local first keeps a handler removed on another thread
			// between the check and the call from causing a null invocation.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
