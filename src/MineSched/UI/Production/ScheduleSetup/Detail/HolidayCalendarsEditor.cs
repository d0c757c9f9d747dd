/*
 * Edits the holiday items of one HolidayCalendar in a grid whose unbound When column changes
 * meaning with each row's frequency unit. Setting DataSource binds the grid to that calendar's
 * Holidays list. With no calendar, it binds to the HolidayItem type instead, which empties the
 * grid but keeps its columns. For the When column, three grid handlers pick the editor, read and
 * write the matching HolidayItem property, and format the display text, each switching on
 * FrequencyUnit. Changing a row's unit commits at once and redraws When, Start and End, and the
 * date editors default to the connected schedule's start date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using MineSched.Logic;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.Util.RuntimeResources;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using MineSched.UI.DX;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
    public partial class HolidayCalendarsEditor : ScenarioAwareControl
    {
        public HolidayCalendarsEditor()
        {
            this.InitializeComponent();
            // Must run after InitializeComponent because it configures the lookup created there.
            // Only Day, Month, Year and Once are offered, with captions resolved through the
            // listed resource managers.
            MineSched.UI.DX.LookupControlUtils.SetEnumBindingSource<RepeatingDateDefinition.FrequencyUnitEnum>(this.repositoryItemLookUpEditFrequencyUnit, Properties.Resources.Culture, Properties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager,
                RepeatingDateDefinition.FrequencyUnitEnum.Day, RepeatingDateDefinition.FrequencyUnitEnum.Month, RepeatingDateDefinition.FrequencyUnitEnum.Year, RepeatingDateDefinition.FrequencyUnitEnum.Once);
            
            // Uses Logic's resources, the same ones CustomColumnDisplayText uses for weekday text,
            // so the dropdown captions and the cell text match.
            MineSched.UI.DX.LookupControlUtils.SetEnumBindingSource(this.repositoryItemWhenDayOfWeek, typeof(DayOfWeek), Logic.Properties.Resources.Culture, Logic.Properties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager);
            this.UpdateView();

        }

        /// <summary>
        /// Null means no calendar is shown; the getters below then return null.
        /// </summary>
        HolidayCalendar _DataSource = null;

        public HolidayCalendar DataSource
        {
            get { return _DataSource; }
            set
            {
                _DataSource = value;
                // Rebinds straight away. A null value reaches ShowItems as a null list, which
                // clears the grid.
                this.ShowItems(CurrentItems);
            }
        }

        /// <summary>
        /// Read-only view of the same object as DataSource.
        /// </summary>
        public HolidayCalendar CurrentCalendar
        {
            get { return this._DataSource; }
        }

        /// <summary>
        /// Null when no calendar is set, which ShowItems treats as "show nothing".
        /// </summary>
        public BindingList<HolidayItem> CurrentItems
        {
            get
            {
                if (this.CurrentCalendar != null)
                    return this.CurrentCalendar.Holidays;
                return null;
            }
        }

        /// <summary>
        /// GetRow returns null for a handle with no data row, and the as-cast gives null for
        /// anything that is not a HolidayItem, so callers must check for null.
        /// </summary>
        public HolidayItem CurrentWorkingTime
        {
            get
            {
                return this.gridViewHolidayItems.GetRow(this.gridViewHolidayItems.FocusedRowHandle) as HolidayItem;
            }
        }

        #region Scenario Related

        protected override void OnConnectScenario()
        {
            this.UpdateView();
        }

        protected override void OnDisconnectScenario()
        {
            // Only unbinds the grid; _DataSource is kept, so CurrentItems still returns the
            // calendar's list afterwards.
            this.ShowItems(null);
        }
        #endregion


        private void ShowItems(BindingList<HolidayItem> items)
        {
            // Binding to the HolidayItem type rather than null keeps the column schema while no
            // rows are shown.
            if (items != null)
                this.bindingSourceHolidayItem.DataSource = items;
            else
                this.bindingSourceHolidayItem.DataSource = typeof(HolidayItem);
        }
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {

            // Rebinds to whatever list the current calendar holds; with no calendar the grid is
            // emptied.
            this.ShowItems(this.CurrentItems);

        }


        /// <summary>
        /// Picks the When editor per row: Day uses the weekday lookup, Month the day-number combo,
        /// Year and Once the date editor. Any other unit keeps the column's default weekday lookup.
        /// </summary>
        private void gridViewHolidayItems_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            HolidayItem h = gridViewHolidayItems.GetRow(e.RowHandle) as HolidayItem;
            if (h != null)
            {
                if (e.Column == this.colWhen)
                {
                    if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Day)
                    {
                        e.RepositoryItem = repositoryItemWhenDayOfWeek;

                    }
                    else 
                        if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Month)
                    {
                        e.RepositoryItem = repositoryItemWhenDayOfMonth;

                    }
                    else
                        if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Year)
                    {
                        e.RepositoryItem = repositoryItemWhenDayOfYear;

                    }
                    else if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Once)
                    {
                        e.RepositoryItem = repositoryItemWhenDayOfYear;
                    }
                }

            }
        }

        /// <summary>
        /// Maps the unbound When cell onto one of three HolidayItem properties chosen by
        /// FrequencyUnit. Year and Once share DateForAnnualHoliday.
        /// </summary>
        void gridViewHolidayItems_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            HolidayItem h = e.Row as HolidayItem;
            if (h != null)
            {
                if (e.Column == colWhen)
                {
                    if (e.IsGetData)
                    {
                        if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Day)
                        {
                            e.Value = h.DayForWeeklyHoliday;

                        }
                        else
                            if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Month)
                        {
                            e.Value = h.DayForMonthlyHoliday;

                        }
                        else
                            if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Year)
                        {
                            e.Value = h.DateForAnnualHoliday;

                        }
                        else if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Once)
                        {
                            e.Value = h.DateForAnnualHoliday;
                        }
                    }
                    else
                        if (e.IsSetData)
                        {
                            if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Day)
                            {
                                // Unboxes directly, so the value must already be a DayOfWeek, as
                                // the weekday lookup supplies.
                                h.DayForWeeklyHoliday = (DayOfWeek)e.Value;

                            }
                            else
                                if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Month)
                                {
                                    // The month combo supplies strings, so "15" becomes 15.
                                    // Convert.ToInt32(null) gives 0.
                                    h.DayForMonthlyHoliday = Convert.ToInt32(e.Value);

                                }
                                else
                                    if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Year)
                                    {
                                        // Convert.ToDateTime(null) gives DateTime.MinValue rather
                                        // than throwing.
                                        h.DateForAnnualHoliday = Convert.ToDateTime(e.Value);

                                    }
                                    else if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Once)
                                    {
                                        h.DateForAnnualHoliday = Convert.ToDateTime(e.Value);
                                    }
                        }
                }

            }
        }

        /// <summary>
        /// A new unit changes which property When shows, so the dependent cells are redrawn for
        /// that row only.
        /// </summary>
        private void gridViewHolidayItems_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == this.colFrequencyUnit)
            {
                this.gridViewHolidayItems.InvalidateRowCell(e.RowHandle, this.colWhen);
                this.gridViewHolidayItems.InvalidateRowCell(e.RowHandle, this.colStart);
                this.gridViewHolidayItems.InvalidateRowCell(e.RowHandle, this.colEnd);
               
            }
        }

        private void repositoryItemLookUpEditFrequencyUnit_EditValueChanged(object sender, EventArgs e)
        {
            // Commits the dropdown choice at once, so CellValueChanged fires and When switches
            // editor without the user leaving the cell.
            this.gridViewHolidayItems.PostEditor();
        }

        /// <summary>
        /// Supplies When's text per row, using the same unit switch as the unbound data handler so
        /// the shown text matches the stored property.
        /// </summary>
        private void gridViewHolidayItems_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            // Row handles are only resolved when the view is ungrouped.
            if (gridViewHolidayItems.GroupCount == 0)
            {
                HolidayItem h = gridViewHolidayItems.GetRow(e.RowHandle) as HolidayItem;
                if (h != null)
                {
                    if (e.Column == this.colWhen)
                    {
                        if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Day)
                        {
                            e.DisplayText = EnumLocalizer.GetEnumDisplayValue(h.DayForWeeklyHoliday, Logic.Properties.Resources.Culture, Logic.Properties.Resources.ResourceManager, RuntimeResourceManager.Default);

                        }
                        else
                            if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Month)
                        {
                            // Plain integer, e.g. a DayForMonthlyHoliday of 15 shows "15".
                            e.DisplayText =  h.DayForMonthlyHoliday .ToString ();

                        }
                        else
                            if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Year)
                        {
                            e.DisplayText = DateEditModifier.FormatValue(h.DateForAnnualHoliday);

                        }
                        else if (h.FrequencyUnit == RepeatingDateDefinition.FrequencyUnitEnum.Once)
                        {
                            e.DisplayText = DateEditModifier.FormatValue(h.DateForAnnualHoliday); ;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The constructor, OnConnectScenario and every ListChanged event call this; its body is
        /// empty, so those calls have no effect.
        /// </summary>
        private void UpdateView()
        {
            
        }

        private void labelControl2_Click(object sender, EventArgs e)
        {
            // Adding through the BindingList raises ListChanged, so the grid shows the new row. A
            // null CurrentCalendar throws NullReferenceException here.
            this.CurrentCalendar.Holidays.Add (new  HolidayItem ());
        }

        /// <summary>
        /// Fires on adds, removals and item property changes in the bound list.
        /// </summary>
        private void bindingSourceHolidayItem_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.UpdateView();
        }

        private void repositoryItemDateEditEnd_Closed(object sender, ClosedEventArgs e)
        {
            // Commits the picked date to the HolidayItem when the dropdown closes, instead of
            // waiting for the focus to leave the cell.
            this.gridViewHolidayItems.PostEditor();
        }

        private void repositoryItemDateEditStart_Closed(object sender, ClosedEventArgs e)
        {
            this.gridViewHolidayItems.PostEditor();
        }

        /// <summary>
        /// Serves the Start, End and annual-date editors, which the designer marks to use a default
        /// date. With a schedule connected, an empty date editor starts at SchedulingStartDate.
        /// Without one, the event is left unhandled and DateEditModifier keeps its own default.
        /// </summary>
        private void dateEditModifier1_DefaultEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (this.CurrentSchedule != null)
            {
                e.Value = CurrentSchedule.SchedulingStartDate;
                e.Handled = true;
            }
        }
       
    }
}
