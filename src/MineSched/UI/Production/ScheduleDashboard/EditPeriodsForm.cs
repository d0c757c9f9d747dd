/*
 * Edits a list of scheduling period definitions against a schedule start date in a dialog. The
 * grid is bound to `_Periods`, which holds clones of the caller's items. Changes to the start
 * date, a grid cell or the binding's current item all go through `UpdatePeriodDates`. That method
 * recomputes the period dates, feeds the time slider and enables OK. Grid focus and the slider's
 * selected day follow each other, and two flags stop each side from echoing back to the other.
 * Callers set `StartDate` and `Periods` before showing the form and read the result with
 * `CopyPeriodsTo`.
 */
#region Using Directives

using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using MineSched.WinForms.TimeSlider;
using MineSched.Model;
using MineSched.Util.Localization;
using MineSched.UI.DX;

#endregion

namespace MineSched.UI.Production.ScheduleDashboard {
public partial class EditPeriodsForm : DevExpress.XtraEditors.XtraForm {
    public System.ComponentModel.BindingList<SchedulingPeriodDefinition> _Periods;
    public IEnumerable<SchedulingPeriodDefinition> Periods {
      get { return _Periods; }
      set {
        // The list is cleared and refilled in place rather than replaced, because the binding
        // source holds this same `BindingList` instance.
        _Periods.Clear();
        foreach ( SchedulingPeriodDefinition item in value )
          _Periods.Add( item.Clone() );
        UpdatePeriodDates();
      }
    }

    public DateTime StartDate {
      get { return dateEditScheduleStart.DateTime; }
      set {
        dateEditScheduleStart.DateTime = value;
        UpdatePeriodDates();
      }
    }

    public EditPeriodsForm() {
      InitializeComponent();

      _Periods = new System.ComponentModel.BindingList<SchedulingPeriodDefinition>();

      Icon = MineSched.UI.Core.Properties.Resources.minesched_icon;

      timeSliderControl1.NoPeriodsDefinedText = Localizer.Format( () => Properties.Resources.TimeSlider_NoPeriods );

      schedulingPeriodDefinitionBindingSource.DataSource = _Periods;

      LookupControlUtils.SetEnumBindingSourceWithIgnore( lookupEditTimeUnit, 
        Properties.Resources.Culture, Properties.Resources.ResourceManager, MineSched.Util.RuntimeResources.RuntimeResourceManager.Default, SchedulingPeriodDefinition.TimeUnitType.Shift );

      schedulingPeriodDefinitionBindingSource.DataSource = _Periods;

      UpdatePeriodDates();
    }

    internal void CopyPeriodsTo( IList<SchedulingPeriodDefinition> list ) {
      list.Clear();
      foreach ( SchedulingPeriodDefinition definition in this.Periods )
        list.Add( definition.Clone() );
    }

    private void dateEditScheduleStart_EditValueChanged( object sender, EventArgs e ) {
      UpdatePeriodDates();
    }

    private void UpdatePeriodDates() {
      timeSliderControl1.StartDate = StartDate;

      // Periods are recomputed from `StartDate` before the slider is given its definitions, so the
      // slider and the grid's computed columns work from the same dates.
      SchedulingPeriodDefinition.ComputePeriods( _Periods, StartDate );
      timeSliderControl1.DataSource = TimePeriodHelper.MakeDefinitions( StartDate, _Periods.ToArray() );

      // OK depends on the total `PeriodCount`, not on the row count. For example, rows with counts
      // 0 and 3 sum to 3, which enables it, while rows that are all 0 disable it.
      butOk.Enabled = _Periods != null && _Periods.Sum( p => p.PeriodCount ) > 0;
    }

    private void mineSchedBandedGridView1_CellValueChanged( object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e ) {
      UpdatePeriodDates();
      UpdateFocusedPeriod( e.RowHandle );
    }

    private void mineSchedBandedGridView1_FocusedRowChanged( object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e ) {
      UpdateFocusedPeriod( e.FocusedRowHandle );
    }

    private void UpdateFocusedPeriod( int rowHandle ) {
      _FocusedRowChanging = true;

      // When the focus change came from the slider's handler, the slider is left alone so it is
      // not set a second time.
      if ( !_SelectedDayChanging ) {
        SchedulingPeriodDefinition period = periodGridView.GetRow( rowHandle ) as SchedulingPeriodDefinition;
        // A row with a zero count or zero units has no span to show, so the slider selection is
        // cleared.
        if ( period != null && period.PeriodCount > 0 && period.TimeUnitCount > 0 ) {
          timeSliderControl1.SelectedDay = period.ComputedStartDate;
        } else {
          timeSliderControl1.SelectedDay = null;
        }
      }

      _FocusedRowChanging = false;
    }

    private void timeSliderControl1_SelectedDayChanged( object sender, EventArgs e ) {
      _SelectedDayChanging = true;

      // Finds the period whose half-open range contains the day, with the start included and the
      // end excluded. For a period running from day 10 to day 17, a click on day 12 focuses that
      // row and snaps the selection back to day 10.
      if ( timeSliderControl1.SelectedDay != null ) {
        for ( int i = 0; i < _Periods.Count; i++ ) {
          if ( timeSliderControl1.SelectedDay.Value >= _Periods[i].ComputedStartDate
          && timeSliderControl1.SelectedDay.Value < _Periods[i].ComputedEndDate ) {
            if ( !_FocusedRowChanging )
              periodGridView.FocusedRowHandle = periodGridView.GetRowHandle( i );
            timeSliderControl1.SelectedDay = _Periods[i].ComputedStartDate;
            break;
          }
        }
      }

      _SelectedDayChanging = false;
    }

    private bool _FocusedRowChanging;
    private bool _SelectedDayChanging;

    private void schedulingPeriodDefinitionBindingSource_CurrentItemChanged( object sender, EventArgs e ) {
      UpdatePeriodDates();
    }

    /// <summary>
    /// These two unbound columns only show fixed operator symbols between the editable cells.
    /// </summary>
    private void mineSchedBandedGridView1_CustomUnboundColumnData( object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e ) {
      if ( e.Column == colEqualsign ) {
        e.Value = "=";
      } else
      if ( e.Column == colMultiplySign ) {
        e.Value = "*";
      }
    }

    private void EditPeriodsForm_SizeChanged( object sender, EventArgs e )
    {
        this.Invalidate();
        this.PerformLayout();
    }

    private void EditPeriodsForm_FormClosing( object sender, FormClosingEventArgs e )
    {
        // Closing with OK and an empty list shows a message and cancels the close, so the dialog
        // stays open.
        if (DialogResult == DialogResult.OK && !_Periods.Any())
        {
            DX.VistaDialog.ShowFromXML(() => Properties.DialogResources.EditPeriods_NoPeriods);
            e.Cancel = true;
        }
    }
}
}
