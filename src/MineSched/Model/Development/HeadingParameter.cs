/*
 * Holds one row of heading parameters: a heading, a position along it, and an optional profile,
 * density, geological model, comments and user-defined values stored through the
 * KeepsListReference base. Each setter changes its field only when the value differs, then reports
 * the old and new value through Properties.OnItemPropertyChanged. LengthAlong and Density are
 * clamped on write, and GetPropertyError reports rows that should be flagged. CopyFrom overwrites
 * every field, ApplyFrom merges only the non-null ones, and Clone builds a fresh copy through
 * CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util;
using MineSched.Util.DynamicProperties;
using MineSched.Util.Localization;
using MineSched.Model.Properties;

namespace MineSched.Model.Development
{
	[SuppressMessage("Microsoft.Usage", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public class HeadingParameter : KeepsListReference<HeadingParameter, UserDefinedParameterDefinition, object>, IHeadingParameter, ICloneable, IDXDataErrorInfo
	{
		private Heading heading;
		private decimal lengthAlong;
		private Profile profile;
		private decimal? density;
		[SuppressMessage("Microsoft.Design", "CA1049:TypesThatOwnNativeResourcesShouldBeDisposable")]
		private GeologicalModelSource model;
		private string comments;

		#region Properties

		public Heading Heading
		{
			get
			{
				return heading;
			}

			set
			{
				if (heading != value)
				{
					Heading oldValue = heading;
					heading = value;
					Properties.OnItemPropertyChanged(this, "Heading", oldValue, heading);
				}
			}
		}

		public decimal LengthAlong
		{
			get
			{
				return lengthAlong;
			}

			// Clamps to the range from 0 to the heading's Length as given by
			// NumberFormatHelper.ToDecimal with 3. For a heading of length 12.5, setting 20 stores
			// 12.5 and setting -3 stores 0. With no heading only the lower bound applies, and
			// changing Heading later does not re-clamp.
			set
			{
				if (value < 0)
				{
					value = 0;
				}
				else if (heading != null && value > NumberFormatHelper.ToDecimal(heading.Length, 3))
				{
					value = NumberFormatHelper.ToDecimal(heading.Length, 3);
				}

				if (lengthAlong != value)
				{
					decimal oldValue = lengthAlong;
					lengthAlong = value;
					Properties.OnItemPropertyChanged(this, "LengthAlong", oldValue, lengthAlong);
				}
			}
		}

		public Profile Profile
		{
			get
			{
				return profile;
			}

			set
			{
				if (profile != value)
				{
					Profile oldValue = profile;
					profile = value;
					Properties.OnItemPropertyChanged(this, "Profile", oldValue, profile);
				}
			}
		}

		public decimal? Density
		{
			get
			{
				return density;
			}

			set
			{
				// A null value fails the lifted comparison and stays null; only negative numbers
				// become 0.
				if (value < 0)
				{
					value = 0;
				}

				if (density != value)
				{
					decimal? oldValue = density;
					density = value;
					Properties.OnItemPropertyChanged(this, "Density", oldValue, density);
				}
			}
		}

		public GeologicalModelSource Model
		{
			get
			{
				return model;
			}

			set
			{
				if (model != value)
				{
					GeologicalModelSource oldValue = model;
					model = value;
					Properties.OnItemPropertyChanged(this, "Model", oldValue, model);
				}
			}
		}

		public string Comments
		{
			get
			{
				return comments;
			}

			set
			{
				if (comments != value)
				{
					string oldValue = comments;
					comments = value;
					Properties.OnItemPropertyChanged(this, "Comments", oldValue, comments);
				}
			}
		}

		public IEnumerable<UserDefinedParameterDefinition> StoredUserParameters
		{
			get
			{
				return Properties.Properties;
			}
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters")]
		public bool HasValues
		{
			get
			{
				// Heading and LengthAlong are not counted, so a row with only a heading and a
				// position reports no values.
				return (Profile != null ||
						Density != null ||
						Model != null ||
						!string.IsNullOrEmpty(Comments) ||
						AnyUserParametersSet);
			}
		}

		protected override HeadingParameter Row
		{
			get
			{
				return this;
			}
		}

		private bool AnyUserParametersSet
		{
			get
			{
				// A user value counts as set when it is non-null and its ToString is not empty.
				return StoredUserParameters
					.Select(p => base[p])
					.Any(value => value != null && !string.IsNullOrEmpty(value.ToString()));
			}
		}

		#endregion Properties

		#region Public methods

		/// <summary>
		/// Copy values from one Profile instance to this one. Overwrites all values and will remove values if properties are set to null values.
		/// </summary>
		/// <param name="src">Profile to copy from</param>
		public void CopyFrom(HeadingParameter src)
		{
			Profile = src.Profile;
			Density = src.Density;
			Model = src.Model;
			Comments = src.Comments;
			// Heading is assigned before LengthAlong so the length clamp checks against the copied
			// heading rather than the previous one.
			Heading = src.Heading;
			LengthAlong = src.LengthAlong;
			CopyFrom((KeepsListReference<HeadingParameter, UserDefinedParameterDefinition, object>)src);
		}

		/// <summary>
		/// Applies values from the given instance value to this one. Only sets values that are different from default.
		/// </summary>
		/// <param name="src">Profile to copy from</param>
		public void ApplyFrom(HeadingParameter src)
		{
			// Null source fields leave this instance's values untouched. Comments is applied when
			// empty but not null, and LengthAlong is never taken from the source.
			if (src.Profile != null)
			{
				Profile = src.Profile;
			}

			if (src.Density != null)
			{
				Density = src.Density;
			}

			if (src.Model != null)
			{
				Model = src.Model;
			}

			if (src.Comments != null)
			{
				Comments = src.Comments;
			}

			if (src.Heading != null)
			{
				Heading = src.Heading;
			}

			ApplyFrom((KeepsListReference<HeadingParameter, UserDefinedParameterDefinition, object>)src);
		}

		public HeadingParameter Clone()
		{
			var clone = new HeadingParameter();
			clone.CopyFrom(this);
			return clone;
		}

		#endregion Public methods

		#region IDXDataErrorInfo Members

		public void GetError(ErrorInfo info)
		{
			// The row-level error reflects only the missing-heading check; a LengthAlong problem
			// shows only when that property is asked for.
			GetPropertyError("Heading", info);
		}

		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			if (propertyName == "Heading")
			{
				if (Heading == null)
				{
					info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_HeadingParameter_NoHeading);
					info.ErrorType = ErrorType.Warning;
				}
			}
			else if (propertyName == "LengthAlong")
			{
				// Catches a stored position beyond the heading's length, which the setter cannot
				// prevent when Heading is changed after LengthAlong was set.
				if (LengthAlong < 0 ||
					(Heading != null && LengthAlong > NumberFormatHelper.ToDecimal(Heading.Length, 3)))
				{
					if (Heading != null)
					{
						info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_InvalidHeadingLength, 0d, Heading.Length.ToString("F3"));
						info.ErrorType = ErrorType.Warning;
					}
					else
					{
						info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_InvalidHeadingLengthGreaterThanZero);
						info.ErrorType = ErrorType.Warning;
					}
				}
			}
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		#region DynamicPropertiesBase Members

		protected override void SetValue(UserDefinedParameterDefinition userParameter, object value)
		{
			// Every user-defined value is passed, with this row, through
			// HeadingParametersBindingList.FormatParameterValue before the base stores it.
			base.SetValue(userParameter, HeadingParametersBindingList.FormatParameterValue(userParameter, this, value));
		}

		#endregion
	}
}
