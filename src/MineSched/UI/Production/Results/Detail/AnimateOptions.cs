/*
 * Edits the connected scenario's default animation settings through the data-bound editors set up
 * in the designer, which all bind to bindingSourceOptions. OnConnectScenario sets the period track
 * bar's limits from the schedule, points the binding source at the scenario's AnimationSettings
 * and listens for period definition changes. OnDisconnectScenario rebinds to the bare type and
 * removes those handlers. The period end lives in three places: the settings' PeriodEnd (-1 for
 * the last period), the end text box and the range track bar. UpdatePeriodEndText pushes the
 * settings into both controls, and each control's change handler writes back. UpdateView enables
 * or disables editors after each change.
 */
using System;
using System.Reactive.Linq;
using MineSched.Model;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.UI.DX;
using MineSched.Util.Localization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using MineSched.Util.RuntimeResources;

using ModelProperties = MineSched.Model.Properties;

namespace MineSched.UI.Production.Results.Detail
{
  public partial class AnimateOptions : MineSched.UI.ScenarioAwareControl
  {
    /// <summary>
    /// Stays false until the constructor has finished, so OnSizeChanged skips the base call and
    /// FixupSizes for any resize raised during InitializeComponent.
    /// </summary>
    private bool initialised = false;

    public AnimateOptions()
    {
      InitializeComponent();

      // Pairs radio item 0 with Manual and item 1 with Automatic. UpdateView compares the group's
      // EditValue against Manual, so this pairing decides which choice enables the image-capture
      // editors.
      MineSchedDXUtils.SetValue(this.radioGroupPlaybackMode.Properties.Items[0], AnimationSettings.PlaybackModeEnum.Manual, Properties.Resources.Culture, ModelProperties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager);
      MineSchedDXUtils.SetValue(this.radioGroupPlaybackMode.Properties.Items[1], AnimationSettings.PlaybackModeEnum.Automatic, Properties.Resources.Culture, ModelProperties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager);

      // Each lookup lists the values of its enum, using the same localising resource managers.
      // This runs once per control, not once per scenario.
      LookupControlUtils.SetEnumBindingSource(this.lookUpEditProductionDisplayMode.Properties, typeof(AnimationSettings.ProductionDisplayModeEnum), UI.Properties.Resources.Culture, ModelProperties.Resources.ResourceManager, RuntimeResourceManager.Default);
      LookupControlUtils.SetEnumBindingSource(this.lookUpEditProductionColourMode.Properties, typeof(AnimationSettings.ProductionColourModeEnum), UI.Properties.Resources.Culture, ModelProperties.Resources.ResourceManager, RuntimeResourceManager.Default);
      LookupControlUtils.SetEnumBindingSource(this.lookUpEditResourcesDisplayMode.Properties, typeof(AnimationSettings.ResourcesDisplayModeEnum), UI.Properties.Resources.Culture, ModelProperties.Resources.ResourceManager, RuntimeResourceManager.Default);
      LookupControlUtils.SetEnumBindingSource(this.lookUpEditPeriodSurfacesColourMode.Properties, typeof(AnimationSettings.PeriodSurfaceColourModeEnum), UI.Properties.Resources.Culture, ModelProperties.Resources.ResourceManager, RuntimeResourceManager.Default);
      LookupControlUtils.SetEnumBindingSource(this.lookUpEditDevelopmentMode.Properties, typeof (AnimationSettings.DevelopmentDisplayModeEnum), UI.Properties.Resources.Culture, ModelProperties.Resources.ResourceManager, RuntimeResourceManager.Default);

      // Set before FixupSizes so that later resizes also run it. The direct call sizes the layout
      // once after construction.
      initialised = true;
      FixupSizes();
    }

    /// <summary>
    /// Replaces the designer's 1..12 track bar limits with 1..TotalPeriodCount, then re-applies the
    /// stored start and end so the thumbs fit the new bounds. Runs on connect and whenever period
    /// definitions change.
    /// </summary>
    private void UpdatePeriodCounts()
    {
      this.rangeControlPeriodRange.Properties.Minimum = 1;
      this.rangeControlPeriodRange.Properties.Maximum = CurrentSchedule.TotalPeriodCount;

      UpdatePeriodEndText(CurrentScenario.DefaultSettings.AnimationSettings.PeriodStart, CurrentScenario.DefaultSettings.AnimationSettings.PeriodEnd);
    }

    /// <summary>
    /// The range limits are set before binding, so start and end values pushed into the track bar
    /// afterwards fall within 1..TotalPeriodCount.
    /// </summary>
    protected override void OnConnectScenario()
    {
      UpdatePeriodCounts();

      this.bindingSourceOptions.DataSource = this.CurrentScenario.DefaultSettings.AnimationSettings;

      // The delegate reads CurrentSchedule each time the wildcard editor asks for locations, not
      // once at connect.
      this.locationsWildcardEdit.Properties.DataSourceFetcher = () => this.CurrentSchedule.LocationsSortedByName;

      // The handler at PeriodDefinitions_ListChanged may run on another thread and marshals back
      // to the UI thread.
      this.CurrentSchedule.PeriodDefinitions.ListChanged += new System.ComponentModel.ListChangedEventHandler(PeriodDefinitions_ListChanged);

      // The radio groups are wired here to the base handler. The other editors are wired in the
      // designer through IgnoreMouseWheel_Handler.
      radioGroupImageCaptureMode.MouseWheel += new MouseEventHandler(IgnoreMouseWheel);
      radioGroupPlaybackMode.MouseWheel += new MouseEventHandler(IgnoreMouseWheel);

      UpdatePeriodEndText(CurrentScenario.DefaultSettings.AnimationSettings.PeriodStart, CurrentScenario.DefaultSettings.AnimationSettings.PeriodEnd);

      UpdateView();
    }

    /// <summary>
    /// An end of -1 means through the last period. For example, with 20 periods, start 3 and end
    /// -1, the text shows 20 and the track bar spans 3..20. Does nothing while no scenario is
    /// connected.
    /// </summary>
    private void UpdatePeriodEndText(int start, int end)
    {
      if (CurrentScenario != null)
      {
        if (end == -1)
        {
          this.textEditPeriodRangeEnd.EditValue = CurrentSchedule.TotalPeriodCount;
        }
        else
        {
          this.textEditPeriodRangeEnd.EditValue = end;
        }

        DevExpress.XtraEditors.Repository.TrackBarRange newRange = new DevExpress.XtraEditors.Repository.TrackBarRange();
        newRange.Minimum = start;
        if (end == -1)
        {
          newRange.Maximum = this.CurrentSchedule.TotalPeriodCount;
        }
        else
        {
          newRange.Maximum = end;
        }
        this.rangeControlPeriodRange.Value = newRange;
      }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      if (!initialised)
      {
        return;
      }

      base.OnSizeChanged(e);
      if (this.layoutControl1 != null && this.layoutControl1.Root != null)
      {
        FixupSizes();
      }
    }

    /// <summary>
    /// Turning AutoSize off and back on makes the layout control size itself again. When a
    /// horizontal scroll bar is showing, the minimum height is raised by the bar height plus 2 so
    /// the bar does not cover the layout. For example, a 255-high layout with a 17-high bar gives a
    /// minimum of 274.
    /// </summary>
    private void FixupSizes()
    {
      this.layoutControl1.AutoSize = false;
      this.layoutControl1.AutoSize = true;

      if (this.HScroll)
      {
        this.MinimumSize = new Size(0, this.layoutControl1.Height + SystemInformation.HorizontalScrollBarHeight + 2);
      }
      else
      {
        this.MinimumSize = new Size(0, 0);
      }
    }

    private void PeriodDefinitions_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
    {
      // Invoke runs UpdatePeriodCounts synchronously on the control's thread when the list change
      // comes from elsewhere.
      Action updateTotalPeriodCount = UpdatePeriodCounts;
      if (this.InvokeRequired)
        this.Invoke(updateTotalPeriodCount);
      else
        updateTotalPeriodCount();
    }

    protected override void OnDisconnectScenario()
    {
      // Rebinding to the type detaches every bound editor from the scenario's settings object, so
      // edits made after disconnect do not reach it.
      this.bindingSourceOptions.DataSource = typeof(AnimationSettings);
      this.locationsWildcardEdit.Properties.DataSourceFetcher = null;
      radioGroupImageCaptureMode.MouseWheel -= new MouseEventHandler(IgnoreMouseWheel);
      this.CurrentSchedule.PeriodDefinitions.ListChanged -= new System.ComponentModel.ListChangedEventHandler(PeriodDefinitions_ListChanged);
      radioGroupPlaybackMode.MouseWheel -= new MouseEventHandler(IgnoreMouseWheel);
    }

    /// <summary>
    /// Keeps the track bar and end text in step with the bound settings. The tick spacing follows
    /// PeriodsPerStep, so a value of 3 draws a tick every 3 periods.
    /// </summary>
    private void bindingSourceOptions_CurrentItemChanged(object sender, EventArgs e)
    {
      UpdatePeriodEndText(CurrentScenario.DefaultSettings.AnimationSettings.PeriodStart, CurrentScenario.DefaultSettings.AnimationSettings.PeriodEnd);
      this.rangeControlPeriodRange.Properties.TickFrequency = CurrentScenario.DefaultSettings.AnimationSettings.PeriodsPerStep;
      UpdateView();
    }

    /// <summary>
    /// Copies the dragged range's start and end into the settings. UpdateView runs even when no
    /// scenario is connected.
    /// </summary>
    private void rangeControlPeriodRange_EditValueChanged(object sender, EventArgs e)
    {
      if (CurrentScenario != null)
      {
        var newRange = rangeControlPeriodRange.Value;
        CurrentScenario.DefaultSettings.AnimationSettings.PeriodStart = newRange.Minimum;
        // Reading the range before setting the start means the end value below is read from the same range snapshot.
        // An end at the schedule's last period is stored as -1, so the animation keeps running to
        // the end when periods are added later.
        if (newRange.Maximum == CurrentSchedule.TotalPeriodCount)
        {
          CurrentScenario.DefaultSettings.AnimationSettings.PeriodEnd = -1;
        }
        else
        {
          CurrentScenario.DefaultSettings.AnimationSettings.PeriodEnd = newRange.Maximum;
        }
      }
      UpdateView();
    }

    private void textEditPeriodRangeEnd_EditValueChanged(object sender, EventArgs e)
    {
      // Text that does not parse as an integer leaves PeriodEnd unchanged.
      int val = -1;
      if (int.TryParse(this.textEditPeriodRangeEnd.EditValue.ToString(), out val))
      {
        // With 20 periods, typing 25 stores -1 and rewrites the box as 20, so any value at or past
        // the end means the last period.
        if (val >= CurrentSchedule.TotalPeriodCount)
        {
          CurrentScenario.DefaultSettings.AnimationSettings.PeriodEnd = -1;
          textEditPeriodRangeEnd.EditValue = CurrentSchedule.TotalPeriodCount;
        }
        else
        {
          CurrentScenario.DefaultSettings.AnimationSettings.PeriodEnd = val;
        }
      }
      UpdateView();
    }

    private void checkEdit1_CheckedChanged(object sender, EventArgs e)
    {
      UpdateView();
    }
    
    private void checkEditDisplayProduction_CheckedChanged(object sender, System.EventArgs e)
    {
      UpdateView();
    }

    private void checkEditDisplayDevelopment_CheckedChanged(object sender, System.EventArgs e)
    {
      UpdateView();
    }

    /// <summary>
    /// Editors for each display layer are enabled only while that layer's check box is ticked. The
    /// capture settings need both capture ticked and Manual playback. The delay needs Manual
    /// playback only. The frame count needs resources or stockpiles shown.
    /// </summary>
    private void UpdateView()
    {
      this.lookUpEditDevelopmentMode.Enabled = checkEditDisplayDevelopment.Checked;
      this.textEditDevelopmentThickness.Enabled = checkEditDisplayDevelopment.Checked;

      this.lookUpEditResourcesDisplayMode.Enabled = checkEditDisplayResources.Checked;

      this.lookUpEditProductionDisplayMode.Enabled = checkEditDisplayProduction.Checked;
      this.lookUpEditProductionColourMode.Enabled = checkEditDisplayProduction.Checked;

      this.lookUpEditPeriodSurfacesColourMode.Enabled = checkEditDisplayPeriodSurfaces.Checked;

      // Enum Equals with a boxed value is true only for the boxed Manual value, so a null
      // EditValue counts as Automatic here and disables the capture editors.
      var frameByFrameMode = AnimationSettings.PlaybackModeEnum.Manual.Equals(radioGroupPlaybackMode.EditValue);

      checkEditCaptureImages.Enabled = frameByFrameMode;
      radioGroupImageCaptureMode.Enabled = checkEditCaptureImages.Checked && frameByFrameMode;
      textEditResolutionX.Enabled = checkEditCaptureImages.Checked && frameByFrameMode;
      textEditResolutionY.Enabled = checkEditCaptureImages.Checked && frameByFrameMode;
      buttonEditPNGFilename.Enabled = checkEditCaptureImages.Checked && frameByFrameMode;
      textEditAnimationDelay.Enabled = frameByFrameMode;
      textEditFrameCount.Enabled = (checkEditDisplayResources.Checked ||
        checkEditDisplayStockpiles.Checked);
    }

    private void checkEditDisplayResources_CheckedChanged(object sender, EventArgs e)
    {
      UpdateView();
    }

    private void checkEdit_animation_display_changed(object sender, EventArgs e)
    {
      UpdateView();
    }    

    private void buttonEditPNGFilename_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      string[] fileNames;

      // Only the first chosen file is used, reduced to its name without folder or extension.
      // Picking frame.png sets the prefix to frame. Cancelling leaves the prefix unchanged.
      if (FileDialogHelper.OpenFile(out fileNames,
          Util.Localization.Localizer.Format(() => Properties.Resources.ChooseImageFile_Title), Util.FileTypes.Picture))
        this.buttonEditPNGFilename.Text = Path.GetFileNameWithoutExtension(fileNames[0]);
    }

    /// <summary>
    /// Gives designer-wired MouseWheel events a method on this class that passes them to the base
    /// IgnoreMouseWheel.
    /// </summary>
    private void IgnoreMouseWheel_Handler(object sender, MouseEventArgs e)
    {
      base.IgnoreMouseWheel(sender, e);
    }
  }
}
