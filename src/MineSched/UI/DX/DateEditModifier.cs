using System;
using System.ComponentModel;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace MineSched.UI.DX
{
	public class DateEditModifiers
	{
		public bool AllowTime;
		public bool UseDefaultDate;
	}

	/// <summary>
	/// Adds two settings to date editors: AllowTime shows and edits the time of day with the date,
	/// and UseDefaultDate starts an empty editor's calendar on today's date.
	/// </summary>
	[ProvideProperty("AllowTime", typeof(object))]
	[ProvideProperty("UseDefaultDate", typeof(object))]
	public class DateEditModifier : ComponentModifierBase<object, DateEditModifiers>
	{
		public DateEditModifier()
		{
		}

		public DateEditModifier(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Raised when an empty editor with UseDefaultDate opens; a handler may set Value and
		/// Handled to give another date than today.
		/// </summary>
		public event EventHandler<ConvertEditValueEventArgs> DefaultEditValue;

		private static string DatePattern
		{
			get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; }
		}

		private static string DateAndTimePattern
		{
			get { return DatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern; }
		}

		/// <summary>
		/// The text a date shows with: with its time of day when it has one.
		/// </summary>
		public static string FormatValue(DateTime value)
		{
			return value.ToString(value.TimeOfDay == TimeSpan.Zero ? DatePattern : DateAndTimePattern, CultureInfo.CurrentCulture);
		}

		[Category("MineSched")]
		[Description("Set to true to show and edit the time of day with the date.")]
		public bool GetAllowTime(object target) { return Store.Get(target).AllowTime; }

		public void SetAllowTime(object target, bool value) { Store.Ensure(target).AllowTime = value; }

		[Category("MineSched")]
		[Description("Set to true to open an empty editor's calendar on today's date.")]
		public bool GetUseDefaultDate(object target) { return Store.Get(target).UseDefaultDate; }

		public void SetUseDefaultDate(object target, bool value) { Store.Ensure(target).UseDefaultDate = value; }

		public override bool CanExtend(object extendee)
		{
			return extendee is RepositoryItemDateEdit || extendee is DateEdit;
		}

		private static RepositoryItemDateEdit GetDateEdit(object target)
		{
			if (target is DateEdit)
			{
				return ((DateEdit)target).Properties;
			}
			return target as RepositoryItemDateEdit;
		}

		protected override void Apply(object target, DateEditModifiers value)
		{
			RepositoryItemDateEdit item = GetDateEdit(target);
			if (item == null)
			{
				return;
			}
			if (value.AllowTime)
			{
				item.EditMask = DateAndTimePattern;
				item.DisplayFormat.FormatType = FormatType.DateTime;
				item.DisplayFormat.FormatString = DateAndTimePattern;
				item.EditFormat.FormatType = FormatType.DateTime;
				item.EditFormat.FormatString = DateAndTimePattern;
				item.VistaEditTime = DefaultBoolean.True;
			}
			if (value.UseDefaultDate)
			{
				item.QueryPopUp += Item_QueryPopUp;
			}
		}

		protected override void UnApply(object target, DateEditModifiers value)
		{
			RepositoryItemDateEdit item = GetDateEdit(target);
			if (item != null && value.UseDefaultDate)
			{
				item.QueryPopUp -= Item_QueryPopUp;
			}
		}

		void Item_QueryPopUp(object sender, CancelEventArgs e)
		{
			DateEdit edit = sender as DateEdit;
			if (edit != null && edit.EditValue == null)
			{
				ConvertEditValueEventArgs args = new ConvertEditValueEventArgs(DateTime.Today);
				if (DefaultEditValue != null)
				{
					DefaultEditValue(this, args);
				}
				edit.EditValue = args.Handled ? args.Value : DateTime.Today;
			}
		}
	}
}
