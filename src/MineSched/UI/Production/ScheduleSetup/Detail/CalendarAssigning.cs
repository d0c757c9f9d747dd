/*
 * Shows one card per calendar user and lets the user link calendars to a card by drag and drop or
 * unlink them with a button. UpdateCalendarUsers is the single rebuild path. It raises
 * BuildingCalendarUsersList to collect the users, drops their calendars that are no longer in
 * CurrentSchedule.Calendars, splits each user's calendars into working and holiday arrays, and
 * binds the resulting UsesCalendarItem rows. The grid events then read those arrays by slot index,
 * one for cell values and one for per-card visibility. The drop and remove handlers change the
 * user's own Calendars and call UpdateCalendarUsers again, so every card is rebuilt after each
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Layout;
using MineSched.Model;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public partial class CalendarAssigning : ScenarioAwareControl
    {
        public CalendarAssigning()
        {
            InitializeComponent();
            // Array position is the slot index: workingColumns[i] shows WorkingCalendars[i], and
            // the same holds for holidayColumns. There are only nine slots per type, so calendars
            // past the ninth get no column and are not displayed.
            workingColumns = new DevExpress.XtraGrid.Columns.LayoutViewColumn[] { colWorking1, colWorking2, colWorking3, colWorking4, colWorking5, colWorking6, colWorking7, colWorking8, colWorking9 };
            holidayColumns = new DevExpress.XtraGrid.Columns.LayoutViewColumn[] { colHoliday1, colHoliday2, colHoliday3, colHoliday4, colHoliday5, colHoliday6, colHoliday7, colHoliday8, colHoliday9 };
        }

        protected override void OnConnectScenario()
        {
            UpdateCalendarUsers();
        }

        protected override void OnDisconnectScenario()
        {
            // Setting the data source back to the item type clears the rows but keeps the column
            // schema for the next connect.
            bindingSourceItems.DataSource = typeof(UsesCalendarItem);
        }

        public void UpdateCalendarUsers()
        {
            // Nothing is rebuilt while the control is hidden or has no scenario;
            // gridControl1_VisibleChanged calls this again once the control becomes visible.
            if (Visible && CurrentScenario != null)
            {
                // Closes any open cell editor before the rows it belongs to are replaced.
                cardView.CloseEditor();
                var users = OnBuildingCalendarUsersList();
                foreach (var user in users)
                {
                    // Selects calendars that the current schedule no longer contains, so cards
                    // never show calendars from outside the schedule.
                    var remlist = user.Calendars.Where(c => !CurrentSchedule.Calendars.Contains(c));
                    user.Calendars.Remove(remlist);
                }
                List<UsesCalendarItem> items = new List<UsesCalendarItem>();
                foreach (var user in users)
                {
                    items.Add(new UsesCalendarItem(user, GetWorkingCalendars(user), GetHolidayCalendars(user)));
                }
                bindingSourceItems.DataSource = items;
            }
        }

        

        /// <summary>
        /// Global holiday calendars come first, except for ProcessDefinition users, followed by the
        /// user's own holiday calendars. Distinct keeps a calendar that is both global and directly
        /// assigned only once. Example: global [G1], own [G1, H2] gives [G1, H2].
        /// </summary>
        private Calendar[] GetHolidayCalendars(IHasCalendars item)
        {
            List<Calendar> calendars = new List<Calendar>();
            if (!(item is ProcessDefinition))
                foreach (Calendar c in CurrentSchedule.Calendars)
                    if (c.Global && c.Type == Calendar.CalendarType.Holiday) calendars.Add(c);
            calendars.AddRange(item.Calendars.Where(c => c.Type == Calendar.CalendarType.Holiday));
            return calendars.Distinct().ToArray();
        }

        /// <summary>
        /// Works like GetHolidayCalendars but for Working calendars, and returns globals first,
        /// then own, with duplicates removed.
        /// </summary>
        private Calendar[] GetWorkingCalendars(IHasCalendars item)
        {
            List<Calendar> calendars = new List<Calendar>();
            if (!(item is ProcessDefinition))
                foreach (Calendar c in CurrentSchedule.Calendars)
                    if (c.Global && c.Type == Calendar.CalendarType.Working) calendars.Add(c);
            calendars.AddRange(item.Calendars.Where(c => c.Type == Calendar.CalendarType.Working));
            return calendars.Distinct().ToArray();
        }

        /// <summary>
        /// Feeds the unbound slot columns. A slot whose index is at or beyond the array length gets
        /// no value. Example: with two working calendars, colWorking1 and colWorking2 get values
        /// and colWorking3 to colWorking9 stay empty.
        /// </summary>
        private void layoutView1_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            UsesCalendarItem item = e.Row as UsesCalendarItem;
            if (item != null && e.IsGetData)
            {
                for (int calIndex = 0; calIndex < workingColumns.Length; ++calIndex)
                {
                    if (e.Column == workingColumns[calIndex])
                    {
                        if (item.WorkingCalendars.Length > calIndex)
                            e.Value = item.WorkingCalendars[calIndex];
                        break;
                    }
                }
                for (int calIndex = 0; calIndex < holidayColumns.Length; ++calIndex)
                {
                    if (e.Column == holidayColumns[calIndex])
                    {
                        if (item.HolidayCalendars.Length > calIndex)
                            e.Value = item.HolidayCalendars[calIndex];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Hides each empty slot on this card, and hides a whole group when the card has no
        /// calendars of that type. Items are addressed by name, so these names must match the
        /// template card's field and group names.
        /// </summary>
        private void layoutView1_CustomCardLayout(object sender, DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCustomCardLayoutEventArgs e)
        {
            UsesCalendarItem item = cardView.GetRow(e.RowHandle) as UsesCalendarItem;
            if (item != null)
            {
                for (int colIndex = 0; colIndex < workingColumns.Length; ++colIndex)
                {
                    bool visible = item.WorkingCalendars.Length > colIndex;
                    e.CardDifferences.AddItemDifference(workingColumns[colIndex].LayoutViewField.Name, LayoutItemDifferenceType.ItemVisibility, visible);
                }
                for (int colIndex = 0; colIndex < holidayColumns.Length; ++colIndex)
                {
                    bool visible = item.HolidayCalendars.Length > colIndex;
                    e.CardDifferences.AddItemDifference(holidayColumns[colIndex].LayoutViewField.Name, LayoutItemDifferenceType.ItemVisibility, visible);
                }
                e.CardDifferences.AddItemDifference(GroupHolidayCalendars.Name, LayoutItemDifferenceType.ItemVisibility, item.HolidayCalendars.Length > 0);
                e.CardDifferences.AddItemDifference(GroupWorkingCalendars.Name, LayoutItemDifferenceType.ItemVisibility, item.WorkingCalendars.Length > 0);
            }
        }

        private void gridControl1_DragDrop(object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space and have to be converted to grid client
            // coordinates before hit-testing which card is under the cursor.
            Point pt = gridCalendars.PointToClient(new Point(e.X, e.Y));
            var info = cardView.CalcHitInfo(pt);
            UsesCalendarItem item = cardView.GetRow(info.RowHandle) as UsesCalendarItem;
            Calendar c = e.Data.GetData(typeof(Calendar)) as Calendar;
            if (item != null && c != null)
            {
                // Links the dropped calendar to the user itself, not to the row wrapper, and then
                // rebuilds so the new calendar lands in its working or holiday list.
                item.Source.Calendars.Add(c);
                UpdateCalendarUsers();
            }
        }

        private void gridControl1_DragOver(object sender, DragEventArgs e)
        {
            Point pt = gridCalendars.PointToClient(new Point(e.X, e.Y));
            var info = cardView.CalcHitInfo(pt);
            UsesCalendarItem item = cardView.GetRow(info.RowHandle) as UsesCalendarItem;
            Calendar c = e.Data.GetData(typeof(Calendar)) as Calendar;
            // Link is allowed only over a card while the drag carries a Calendar. Otherwise the
            // effect is None and no drop takes place.
            if (item != null && c != null)
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void gridControl1_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                UpdateCalendarUsers();
            }
        }


        private void repositoryItemButtonEditRemoveCalendar_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The clicked button belongs to the focused card and focused column, and together they
            // identify which slot's calendar to unlink.
            UsesCalendarItem item = cardView.GetRow(cardView.FocusedRowHandle) as UsesCalendarItem;
            if (item != null)
            {
                for (int calIndex = 0; calIndex < workingColumns.Length; ++calIndex)
                {
                    if (cardView.FocusedColumn == workingColumns[calIndex])
                    {
                        item.Source.Calendars.Remove(item.WorkingCalendars[calIndex]);
                        break;
                    }
                }
                for (int calIndex = 0; calIndex < holidayColumns.Length; ++calIndex)
                {
                    if (cardView.FocusedColumn == holidayColumns[calIndex])
                    {
                        item.Source.Calendars.Remove(item.HolidayCalendars[calIndex]);
                        break;
                    }
                }
            }
            // Rebuilds even when no row was found, which also refreshes the button editor's state.
            UpdateCalendarUsers();
        }

        /// <summary>
        /// Stops the remove button's editor from opening on an empty slot, where the calendar array
        /// has no entry at that index, and when no card is focused.
        /// </summary>
        private void layoutView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UsesCalendarItem item = cardView.GetRow(cardView.FocusedRowHandle) as UsesCalendarItem;
            if (item != null)
            {
                for (int calIndex = 0; calIndex < workingColumns.Length; ++calIndex)
                {
                    if (cardView.FocusedColumn == workingColumns[calIndex] && item.WorkingCalendars.Length <= calIndex)
                    { e.Cancel = true; }
                }
                for (int calIndex = 0; calIndex < holidayColumns.Length; ++calIndex)
                {
                    if (cardView.FocusedColumn == holidayColumns[calIndex] && item.HolidayCalendars.Length <= calIndex)
                    { e.Cancel = true; }
                }
            }
            else { e.Cancel = true; }
        }


        #region BuildingCalendarUsersListEventHandling
        public delegate void BuildingCalendarUsersListEventHandler(object source, BuildingCalendarUsersListEventArgs e);
        public event BuildingCalendarUsersListEventHandler BuildingCalendarUsersList;

        /// <summary>
        /// Returns an empty list when nobody handles the event. When there are several handlers,
        /// they all fill the same args object, so their users accumulate.
        /// </summary>
        private IEnumerable<IHasCalendars> OnBuildingCalendarUsersList()
        {
            List<IHasCalendars> calendarUsers = new List<IHasCalendars>();
            if (BuildingCalendarUsersList != null)
            {
                BuildingCalendarUsersListEventArgs args = new BuildingCalendarUsersListEventArgs();
                BuildingCalendarUsersList(this, args);
                calendarUsers.AddRange(args.CalendarUsers);
            }
            return calendarUsers;
        }
        #endregion        
    }
}
