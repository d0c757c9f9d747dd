/*
 * Builds a WinForms context menu of string items in which each click passes the item's own text to
 * a callback, plus extension methods that fill it with groups of schedule codes and operators.
 * Groups are laid out as columns: AddItemColumn adds a disabled heading, which can start a new
 * column, followed by the items. The helpers take codes from the ScheduleDefinition or from fixed
 * lists, and skip a group entirely when it has no codes. GetAllItems then reads back the enabled
 * texts, which leaves out the headings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using MineSched.Model;
using MineSched.Model.Activities;
using System.Collections;
using System.Drawing;

namespace MineSched.UI.DX
{
	public class ContextMenuGrid
	{
		private ContextMenu _PopupMenu;
		/// <summary>
		/// Used by the overloads that take no click action; it stays null when the parameterless
		/// constructor is used.
		/// </summary>
		private Action<string> _DefaultClickAction;

		public ContextMenuGrid()
		{
			_PopupMenu = new ContextMenu();
		}

		public ContextMenuGrid(Action<string> clickAction)
			: this()
		{
			_DefaultClickAction = clickAction;
		}

		public Action<string> DefaultClickAction { get { return _DefaultClickAction; } }

		public void Show(Control control, Point location, LeftRightAlignment alignment)
		{
			_PopupMenu.Show(control, location, alignment);
		}

		public void AddItemColumn(string columnHeading, IEnumerable<string> items, bool addSeparator, bool sort)
		{
			AddItemColumn(columnHeading, items, DefaultClickAction, addSeparator, sort);
		}

		public void AddItemColumn(string columnHeading, IEnumerable<string> items, Action<string> clickAction, bool addSeparator, bool sort)
		{
			// Copying into a list lets the sort run without changing the caller's sequence, and
			// enumerates a deferred query only once.
			List<string> itemsList = items.ToList();
			if (sort)
				itemsList.Sort(new Util.NaturalComparer());

			// The heading is added disabled, so it cannot be clicked and GetAllItems leaves it
			// out; addSeparator sets Break on the heading, which in WinForms starts a new menu
			// column.
			AddItem(columnHeading, clickAction, addSeparator, false);
			foreach (string item in itemsList)
			{
				AddItem(item, clickAction);				
			}
		}

		public void AddItem(string text)
		{
			AddItem(text, DefaultClickAction);
		}

		public void AddItem(string text, bool addSeparator, bool enabled)
		{
			AddItem(text, DefaultClickAction, addSeparator, enabled);
		}

		public void AddItem(string text, Action<string> clickAction)
		{
			AddItem(text, clickAction, false, true);
		}

		public void AddItem(string text, Action<string> clickAction, bool addSeparator, bool enabled)
		{
			// Null, empty or whitespace-only text adds nothing, so blank codes or names never
			// become items; the text is not trimmed when it is added, so " +" keeps its leading
			// space.
			if (text != null && text.Trim() != "")
			{
				MenuItem itemMenu = _PopupMenu.MenuItems.Add(text);
				itemMenu.Break = addSeparator;
				// The lambda captures this call's text and action, so each item reports its own
				// text even though all the items share one callback.
				itemMenu.Click += ((s, e) =>
				{
					clickAction(text);
				});
				itemMenu.Enabled = enabled;
			}
		}

		public void Clear()
		{
			_PopupMenu.MenuItems.Clear();
		}

		public IEnumerable<string> GetAllItems()
		{
			List<string> items = new List<string>();
			// Only enabled items are returned, in menu order; items added with enabled set to
			// false, such as headings, are skipped.
			for (int i = 0; i < _PopupMenu.MenuItems.Count; i++)
			{
				if (_PopupMenu.MenuItems[i].Enabled)
				{
					items.Add(_PopupMenu.MenuItems[i].Text);
				}
			}
			return items;
		}
	}
	
	#region Context Menu Data Sources

	/// <summary>
	/// Each extension method adds one group, and every item in it uses the clickAction passed in,
	/// not the menu's default action.
	/// </summary>
	public static class ContextMenuGridHelper
	{
		public static void AddBuiltInExpressions(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			IEnumerable<string> Statics = new string[]
				{
					"MASS",
					"VOLUME",
					"LENGTH",
					"PERIOD_NUM",
					"SCHEDULE_DAYS",
					"PERIOD_DAYS",
					"PERIOD_WORK_DAYS",
				};
			// The fixed names are sorted with Util.NaturalComparer and added without a column
			// break, so they share the current column.
			gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.UserCalculations_BuiltIns, Statics, clickAction, false, true);
		}

		public static void AddReportingCodes(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			IEnumerable<string> Statics = new string[]
				{
					"DATE_START",
					"DATE_FINISH",
					"MASS",
					"VOLUME",
					"LENGTH",
					"PERIOD_NUM",
					"LOCATION",
					"GROUP",
					"SOLID",
					"POLYGON",
					"RESOURCE_TIME",
					"RESOURCES",
					"X",
					"Y",
					"Z",
					"FRACTION",	
					"POINT",
					"AREA",
					"X_CENTROID",
					"Y_CENTROID",
					"TEXT=",
					"POLY_D1",
					"TKM",
					"TRUCK_HOURS",
					"TRUCKS",
				};
			gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.UserCalculations_BuiltIns, Statics, clickAction, false, true);
		}
		
		public static void AddActivityQuantityExpressionElements(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			IEnumerable<string> prodQuantityOptions = new string[]
				{
					"PROD_MASS",
					"PROD_VOL",
				};
			gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.UserCalculations_BuiltIns, prodQuantityOptions, clickAction, false, true);
		}

		public static void AddQualityReportingTypes(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			List<string> reportingTypes = new List<string>()
			{			
				"VOLUME",
				"MASS",
				"LENGTH"
			};
			// The quality reporting types keep their listed order and open a new column.
			gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.QualityReportingTypes, reportingTypes, clickAction, true, false);
		}


		public static void AddQualityReportingTypesNoLength(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			List<string> reportingTypes = new List<string>()
			{			
				"VOLUME",
				"MASS",
			};
			gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.QualityReportingTypes, reportingTypes, clickAction, true, false);
		}

		public static void AddMaterialQualities(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			IEnumerable<string> qualityItems =
				from q in schedule.MaterialQualityDefinitions
				where !string.IsNullOrEmpty(q.Code)
				select q.Code;

			// Count enumerates the query once and AddItemColumn enumerates it again; an empty
			// result adds no heading at all.
			if (qualityItems.Count() > 0)
			{
				gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.MaterialQualities, qualityItems, clickAction, true, false);
			}
		}

		public static void AddMaterialQualitiesByReportingType(this ContextMenuGrid gridMenu, ValueAggregation reportingType, ScheduleDefinition schedule, Action<string> clickAction)
		{
			IEnumerable<string> qualityItems =
				from q in schedule.MaterialQualityDefinitions
				where !string.IsNullOrEmpty(q.Code) && q.ReportBy == reportingType
				select q.Code;

			if (qualityItems.Count() > 0)
			{
				// Any reporting type other than ValueAggregation.Aggregate gets the average
				// heading.
				string name = reportingType == ValueAggregation.Aggregate ? MineSched.UI.Properties.Resources.MaterialQualities_Agg : MineSched.UI.Properties.Resources.MaterialQualities_Avg;
				gridMenu.AddItemColumn(name, qualityItems, clickAction, true, false);
			}
		}

		public static void AddUserCalculations(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction, UserCalculationDefinition exclude)
		{
			// A null exclude keeps every calculation; otherwise the calculation whose Code equals
			// exclude.Code is left out, so excluding X from the codes X and Y lists only Y.
			IEnumerable<string> userCalcs =
				from u in schedule.UserCalculations
				where (exclude == null || (exclude != null && exclude.Code != u.Code)) && !string.IsNullOrEmpty(u.Code)
				select u.Code;

			if (userCalcs.Count() > 0)
			{
				gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.UserCalculations_UserCalcs, userCalcs, clickAction, true, false);
			}
		}

		public static void AddUserCalculationsOperations(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			 // Each operator carries a leading space, which reaches clickAction because AddItem
			 // does not trim.
			 IEnumerable<string> OperationsOpts = new string[]
				{
					" +", " -", " /", " *",
					" (", " )",
				};
			
			gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.UserCalculations_Operations, OperationsOpts, clickAction, true, false);
		}

		public static void AddNumericUserParameters(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			gridMenu.AddUserParameters(schedule, clickAction, UserDefinedParameterType.Numeric);
		}

		public static void AddAllUserParameters(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			gridMenu.AddUserParameters(schedule, clickAction, UserDefinedParameterType.Numeric, UserDefinedParameterType.Text);
		}

		/// <summary>
		/// Keeps the parameters whose Type is any of the given types: Numeric only for
		/// AddNumericUserParameters, and Numeric and Text for AddAllUserParameters.
		/// </summary>
		private static void AddUserParameters(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction, params UserDefinedParameterType[] types)
		{
			IEnumerable<string> UserParameters =
				from u in schedule.UserDefinedParameters
				where !string.IsNullOrEmpty(u.Code) && types.Contains(u.Type)
				select u.Code;

			if (UserParameters.Count() > 0)
			{
				gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.UserCalculations_UserParams, UserParameters, clickAction, true, false);
			}
		}

		public static void AddActivities(this ContextMenuGrid gridMenu, ScheduleDefinition schedule, Action<string> clickAction)
		{
			 // Activity names are not filtered here; AddItem drops any blank names.
			 IEnumerable<string> activities =
				from a in schedule.ActivitySetup.Activities
				select a.Name;

			if (activities.Count() > 0)
			{
				gridMenu.AddItemColumn(MineSched.UI.Properties.Resources.AncilliaryActivities, activities, clickAction, true, false);
			}
		}

		/// <summary>
		/// These codes get no heading and no column break, so they join the menu's current last
		/// column as enabled items.
		/// </summary>
		public static void AddCustomReportTitleCodes(this ContextMenuGrid gridMenu, Action<string> clickAction)
		{
			gridMenu.AddItem("[Value]", clickAction);
			gridMenu.AddItem("[Locations]", clickAction);
			gridMenu.AddItem("[Materials]", clickAction);
			gridMenu.AddItem("[Resources]", clickAction);
			gridMenu.AddItem("[Movement]", clickAction);
		}
	}

	#endregion

}
