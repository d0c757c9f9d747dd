/*
 * Abstract base for a named geological model source. It holds a sanitised name, an image, a
 * reference to the geological model and per-key summary data, and raises PropertyChanged for the
 * first three. Subclasses supply Summary and Clone and may extend AssignFrom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using MineSched.Model.GeoData;

namespace MineSched.Model
{
	[Serializable]
	public abstract class GeologicalModelSource : INotifyPropertyChanged, ICloneable, INamedObject
	{
		public abstract string Summary { get; }

		public abstract object Clone();

		public string Name
		{
			get
			{
				return _Name;
			}

			set
			{
				// The incoming value is compared before it is sanitised, and the name is stored
				// only after passing through MakeSafeName.
				if (_Name != value)
				{
					_Name = ScheduleDefinition.MakeSafeName(value);
					RaisePropertyChanged("Name");
				}
			}
		}

		public Image Image
		{
			get
			{
				return _Image;
			}

			set
			{
				_Image = value;
				RaisePropertyChanged("Image");
			}
		}

		public GeologicalModelReference Model
		{
			get
			{
				return _ModelReference;
			}
			set
			{
				_ModelReference = value;
				RaisePropertyChanged("Model");
			}
		}

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public void StoreSummaryData(IDictionary<string, SummaryData> data)
		{
			this._SummaryData = data;
		}

		public IDictionary<string, SummaryData> GetSummaryData()
		{
			// When nothing has been stored, a fresh empty dictionary is returned and not kept.
			return this._SummaryData ?? new Dictionary<string, SummaryData>();
		}

		public virtual void AssignFrom(GeologicalModelSource other)
		{
			Name = other.Name;
			Image = other.Image;
			// Model is cloned rather than shared, so other.Model must not be null. Summary data is
			// not copied.
			Model = other.Model.Clone() as GeologicalModelReference;
		}

		#region Private fields

		private Image _Image;
		private string _Name;
		private GeologicalModelReference _ModelReference;
		private IDictionary<string, SummaryData> _SummaryData;

		#endregion
	}
}
