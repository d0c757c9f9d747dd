/*
 * Holds one row of location parameters: a location definition, comments and user-defined values
 * stored through the KeepsListReference base. Setters update a field only when it changes and
 * report the old and new value through Properties.OnItemPropertyChanged. CopyFrom overwrites,
 * ApplyFrom merges non-null values, and the ICloneable route builds a copy through CopyFrom.
 * GetPropertyError flags rows with no location definition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Globalization;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util;
using MineSched.Util.DynamicProperties;
using MineSched.Util.Localization;
using MineSched.Model.Development;
using MineSched.Model.Properties;

namespace MineSched.Model
{
	[SuppressMessage("Microsoft.Usage", "CA1001:TypesThatOwnDisposableFields")]
	public class LocationParameter : KeepsListReference<LocationParameter, UserDefinedParameterDefinition, object>, ICloneable, IDXDataErrorInfo
	{
		private LocationDefinition locationDefinition;
		private string comments;

		#region Properties

		public LocationDefinition LocationDefinition
		{
			get
			{
				return locationDefinition;
			}

			set
			{
				if (locationDefinition != value)
				{
					LocationDefinition oldValue = locationDefinition;
					locationDefinition = value;
					Properties.OnItemPropertyChanged(this, "LocationDefinition", oldValue, locationDefinition);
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

		public bool HasValues
		{
			get
			{
				// LocationDefinition is not counted; only comments or a user value whose ToString
				// is non-empty make the row count as having values.
				return (AnyUserParametersSet ||
						!string.IsNullOrEmpty(Comments));
			}
		}

		protected override LocationParameter Row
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
		public void CopyFrom(LocationParameter src)
		{
			// LocationDefinition is not copied here, so a clone made through ICloneable starts
			// with it null and gets the missing-location warning.
			Comments = src.Comments;
			CopyFrom((KeepsListReference<LocationParameter, UserDefinedParameterDefinition, object>)src);
		}

		/// <summary>
		/// Applies values from the given instance value to this one. Only sets values that are different from default.
		/// </summary>
		/// <param name="src">Profile to copy from</param>
		public void ApplyFrom(LocationParameter src)
		{
			// A null source comment keeps the current one, while an empty string replaces it.
			if (src.Comments != null)
			{
				Comments = src.Comments;
			}
			ApplyFrom((KeepsListReference<LocationParameter, UserDefinedParameterDefinition, object>)src);
		}


		#endregion Public methods

		#region IDXDataErrorInfo Members

		public void GetError(ErrorInfo info)
		{
			// The row-level error is the same warning given for a missing LocationDefinition.
			GetPropertyError("LocationDefinition", info);
		}

		public void GetPropertyError(string propertyName, ErrorInfo info)
		{
			if (propertyName == "LocationDefinition" &&
				LocationDefinition == null)
			{
				info.ErrorText = Localizer.Format(() => Resources.InvalidGridRow_LocationParameter_NoLocation);
				info.ErrorType = ErrorType.Warning;
			}
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Private, so callers copy a row only through the ICloneable interface.
		/// </summary>
		private LocationParameter Clone()
		{
			LocationParameter clone = new LocationParameter();
			clone.CopyFrom(this);
			return clone;
		}

		#endregion

		#region DynamicPropertiesBase Members

		protected override void SetValue(UserDefinedParameterDefinition userParameter, object value)
		{
			// Every user-defined value is formatted by
			// LocationParametersBindingList.FormatParameterValue with this row, the current
			// culture and false before the base stores it.
			base.SetValue(userParameter, LocationParametersBindingList.FormatParameterValue(userParameter, this, value, CultureInfo.CurrentCulture, false));
		}

		#endregion
	}
}
