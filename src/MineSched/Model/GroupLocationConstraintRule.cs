/*
 * Holds a constraint rule made of three item filters (locations, headings, materials), a unit
 * string and a nullable decimal value, on top of the base date-or-event timing. It also supports
 * user ordering, cloning and grid validation. Getters substitute FilterHelper.Nothing for an unset
 * filter and an empty string for an unset unit, so readers of those properties get no null. Each
 * setter raises a change notification only when the stored value actually changes. Filters are
 * compared by reference, so assigning an equal but distinct filter still notifies.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util.Localization;

namespace MineSched.Model
{
	public class GroupLocationConstraintRule : MineSched.Model.HasDateOrEvent, IHasUserOrder, ICloneable, IDXDataErrorInfo
	{
		ItemFilter locationsWildcard;
		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.None)]
		public ItemFilter Locations
		{
			get { return locationsWildcard ?? FilterHelper.Nothing; }
			set
			{
				if (!object.ReferenceEquals(locationsWildcard, value))
				{
					locationsWildcard = value;
					RaisePropertyChanged("Locations");
				}
			}
		}

		ItemFilter headingsWildcard;
		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.None)]
		public ItemFilter Headings
		{
			get { return headingsWildcard ?? FilterHelper.Nothing; }
			set
			{
				if (!object.ReferenceEquals(headingsWildcard, value))
				{
					headingsWildcard = value;
					RaisePropertyChanged("Headings");
				}
			}
		}

		ItemFilter materialsWildcard;
		/// <summary>
		/// Unlike Locations and Headings, materials default to matching everything, as the
		/// constructor also sets.
		/// </summary>
		[DefaultItemFilterValue(DefaultItemFilterValue.WildcardType.All)]
		public ItemFilter Materials
		{
			get { return materialsWildcard ?? FilterHelper.Nothing; }
			set
			{
				if (!object.ReferenceEquals(materialsWildcard, value))
				{
					materialsWildcard = value;
					RaisePropertyChanged("Materials");
				}
			}
		}

		string unit;
		[DefaultValue("Mass")]
		public string Unit
		{
			get { return unit ?? String.Empty; }
			set
			{
				if (unit != value)
				{
					unit = value;
					RaisePropertyChanged("Unit");
				}
			}
		}
		decimal? value;
		[DefaultValue(0)]
		public decimal? Value
		{
			get { return value; }
			set
			{
				// A switch between null and a number always counts as a change.
				if ((this.value != value) || ((Value == null) != (value == null)))
				{
					this.value = value;
					RaisePropertyChanged("Value");
				}
			}
		}
		
		/// <summary>
		/// Assigns through the setters, so each initial value raises its own change notification.
		/// </summary>
		public GroupLocationConstraintRule()
		{
			Locations = FilterHelper.Nothing;
			Headings = FilterHelper.Nothing;
			Materials = FilterHelper.All;
			Unit = "MASS";
			Value = 0;
		}


		#region IHasUserOrder Members

		public decimal? UserOrder { get; set; }

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			var clone = this.MemberwiseClone() as GroupLocationConstraintRule;

			// ClearPropertyChanged is called on the clone before its filters are reassigned below.
			clone.ClearPropertyChanged();

			// Each filter is cloned through its getter, so edits to the copy's filters leave the
			// original's untouched. An unset filter becomes a clone of FilterHelper.Nothing.
			clone.Locations = Locations.Clone() as ItemFilter;
			clone.Headings = Headings.Clone() as ItemFilter;
			clone.Materials = Materials.Clone() as ItemFilter;

			return clone;
		}

		#endregion
		#region IDXDataErrorInfo Members

		public void GetError(DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
		{
		}

		/// <summary>
		/// Only Value and Unit are checked. A null Value, or a Unit that is empty or whitespace
		/// only, is Critical. Any other property name stays None.
		/// </summary>
		public void GetPropertyError(string propertyName, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
		{
			info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.None;

			if (propertyName == "Value")
			{
				if (Value == null)
				{
					info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
					info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoNumericValue);
				}
			}
			if(propertyName == "Unit")
			{
                if (String.IsNullOrWhiteSpace(Unit))
                {
                    info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
			}
		}

		#endregion
	}
}
