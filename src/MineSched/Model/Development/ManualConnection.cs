using System;
using MineSched.Model.Properties;
using MineSched.Util.Localization;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Maths;

namespace MineSched.Model.Development
{
	/// <summary>
	/// A definition of a connection in a development schedule.
	/// </summary>
	/// <inheritdoc cref="OptionalEntity"/>
	/// <inheritdoc cref = "ISequence"/>
	public class ManualConnection
		: OptionalEntity, ISequence, ICloneable, IDXDataErrorInfo
	{
		public double DelayDays { get; set; }

		private Heading primary, secondary;
        private double primaryDistanceAlong;

		/// <summary>
		/// The primary path, the first one being developed
		/// </summary>
		public Heading Primary
		{
			get { return primary; }
			set
			{
				primary = value;
				RaisePropertyChanged("Primary");
			}
		}

		/// <summary>
		/// The distance along the primary path
		/// </summary>
		public double PrimaryDistanceAlong
		{
			get { return primaryDistanceAlong; }
			set
			{
				// Clamped to 0..Primary.Length, then rounded down to 3 decimals. On a 10-long
				// heading, 12.34567 becomes 10 and 4.56789 becomes 4.567. The clamp uses the
				// Primary set at the time, and assigning Primary later does not re-clamp.
				primaryDistanceAlong = LimitLength(value).RoundDown(3);
				RaisePropertyChanged("PrimaryDistanceAlong");
			}
		}

		/// <summary>
		/// The secondary path, the one being developed through
		/// </summary>
		public Heading Secondary
		{
			get { return secondary; }
			set
			{
				secondary = value;
				RaisePropertyChanged("Secondary");
			}
		}

		/// <summary>
		/// The key of this connection describing the connected paths
		/// </summary>
		public string Key { get { return NamedWildcardHelper.GetPrecedenceKey(Primary, Secondary); } }

		/// <summary>
		/// Create a copy of this class with the same values.
		/// </summary>
		/// <returns></returns>
		public ManualConnection Clone()
		{
			// Shallow copy, so Primary and Secondary still refer to the same Heading objects.
			// Clearing the handlers stops the clone from notifying the original's subscribers.
			var clone = (ManualConnection)MemberwiseClone();
			clone.ClearPropertyChanged();
			return clone;
		}

		double LimitLength(double value)
		{
			if (value < 0)
				value = 0;

			if (Primary != null && Primary != null && value > Primary.Length)
			{
				value = Primary.Length;
			}

			return value;
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		#region IDXDataErrorInfo Members

		/// <summary>
		/// *** IGNORE ***<br/>
		/// Provides information about a validation error.
		/// </summary>
		/// <param name="info">An <b>ErrorInfo</b> object that provides information about the error.</param>
		/// <exclude/>
		public void GetError(ErrorInfo info)
		{
		}

		/// <summary>
		/// Provides information about a validation error.
		/// </summary>
		/// <param name="propertyName">The name of the property that was checked.</param>
		/// <param name="info">An <b>ErrorInfo</b> object that provides information about an error.</param>
		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			// Reset first so no error from an earlier property check is carried over.
			info.ErrorType = ErrorType.None;
			if (propertyName == "Primary" && Primary == null)
			{
				info.ErrorType = ErrorType.Critical;
				info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
			}
			else if (propertyName == "PrimaryDistanceAlong" && Primary != null)
			{
				// The message shows the valid range, 0 to the heading length formatted to three
				// decimals.
				var primaryLength = Primary.Length;
				if (PrimaryDistanceAlong < 0 || (Primary != null && PrimaryDistanceAlong > primaryLength))
				{
					if (Primary != null)
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_InvalidHeadingLength, 0.0d, primaryLength.ToString("F3"));
					}
					else
					{
						info.ErrorType = ErrorType.Critical;
						info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_InvalidHeadingLengthGreaterThanZero);
					}
				}
			}
			else if (propertyName == "Secondary" && Secondary == null)
			{
				info.ErrorType = ErrorType.Critical;
				info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_NoTextValue);
			}
		}

		#endregion

		#region Implementation of ISequence

		/// <summary>
		/// These explicit ISequence members accept any node, but a node that is not a Heading is
		/// stored as null.
		/// </summary>
		ISequenceNode ISequence.Primary
		{
			get { return Primary; }
			set { Primary = value as Heading; }
		}

		ISequenceNode ISequence.Secondary
		{
			get { return Secondary; }
			set { Secondary = value as Heading; }
		}


		/// <summary>
		/// Always reports 0 and ignores writes.
		/// </summary>
		public double SecondaryDistanceAlong
		{
			get { return 0; }
			set { }
		}

		#endregion
	}
}
