/*
 * Lets the user edit one activity's properties across the locations held in CurrentLocation. A
 * BindingSource carries a MultipleActivityLocationProperties to the editors. Setting ActivityType,
 * CurrentLocation or ActivityProperties, a property change on the activity, a binding item change,
 * or a change in the quantity-method or split-precedence combos all call UpdateView. UpdateView
 * queues UpdateViewCore, which shows, hides and enables layout items from the activity's splitting
 * mode, the bound flags and the scenario configuration. Set ActivityType before CurrentLocation,
 * because the location setter looks up properties by the current ActivityType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.UI.DX;
using MineSched.UI.Production.ScheduleSetup.Detail;
using MineSched.UI.SetupSchedule.Detail;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace MineSched.UI.SetupSchedule.Activities {
  /// <summary>
  /// Edit window for an ActvityLocationProperty item
  /// </summary>
  public partial class ActivityLocationPropertiesEditor : ScenarioAwareControl {
    /// <summary>
    /// Backing field for ActivityType. The property setter moves the PropertyChanged subscription
    /// whenever this field is replaced.
    /// </summary>
    Activity activityType;
    private MultipleLocations currentLocation;

    /// <summary>
    /// Set up the ActvityLocationProperty Edit window
    /// </summary>
    public ActivityLocationPropertiesEditor() {
      InitializeComponent();
      // Each item's value is the enum member itself, so the EditValue binding to
      // QuantityEntryMethod selects the matching item. The last argument is the image index: 0, 1
      // and 2 for the three items.
      comboQuantityMethod.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(ActivityLocationProperties.QuantityMethod), ActivityLocationProperties.QuantityMethod.FixedNumeric, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager), ActivityLocationProperties.QuantityMethod.FixedNumeric, 0));
      comboQuantityMethod.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(ActivityLocationProperties.QuantityMethod), ActivityLocationProperties.QuantityMethod.RelativeExpression, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager), ActivityLocationProperties.QuantityMethod.RelativeExpression, 1));
      comboQuantityMethod.Properties.Items.Add(new ImageComboBoxItem(EnumLocalizer.GetEnumDisplayValue(typeof(ActivityLocationProperties.QuantityMethod), ActivityLocationProperties.QuantityMethod.CSVFile, MineSched.UI.Properties.Resources.Culture, MineSched.UI.Properties.Resources.ResourceManager, this.runTimeCustomisationComponent1.ResourceManager), ActivityLocationProperties.QuantityMethod.CSVFile, 2));
    }

    protected override void OnConnectScenario() {
      // The lambda reads CurrentSchedule each time the editor asks for data, so it lists the
      // material classes of whichever schedule is connected at that moment.
      quantityMaterialsWildcardEdit.Properties.DataSourceFetcher = () => CurrentSchedule.MaterialClasses;
      UpdateView();
    }

    protected override void OnDisconnectScenario() {
      // Assigning null rebinds the source to the type placeholder and unbinds the error provider.
      // Clearing ActivityType then removes this control's PropertyChanged handler from the old
      // activity.
      ActivityProperties = null;
      ActivityType = null;
      quantityMaterialsWildcardEdit.Properties.DataSourceFetcher = null;
    }

    /// <summary>
    /// The current Activity Type (the ActvityLocationProperty edited)
    /// </summary>
    public Activity ActivityType {
      get { return activityType; }
      set {
        // The old activity must be unhooked before the field changes; otherwise the -= would
        // target the new activity, and the old one would keep triggering UpdateView.
        DisconnectActivity();
        activityType = value;
        ConnectActivity();
        UpdateView();
      }
    }

    /// <summary>
    /// The location we're editing
    /// </summary>
    public MultipleLocations CurrentLocation {
      get { return currentLocation; }
      set {
        currentLocation = value;
        // Properties are looked up by the activity currently set, so a change of location
        // re-derives the bound object for that activity.
        this.ActivityProperties = GetActivityPropertiesForLocation(this.ActivityType);
        UpdateView();
      }
    }

    /// <summary>
    /// The lookup changes the model: each selected location without an entry for the activity gets
    /// a fresh default ActivityLocationProperties. The aggregate is then read from CurrentLocation.
    /// Returns null when no location is set.
    /// </summary>
    MultipleActivityLocationProperties GetActivityPropertiesForLocation(Activity activity) {
      if (CurrentLocation != null) {
        foreach (LocationDefinition location in this.CurrentLocation.Items) {
          if (!location.ActivityProperties.ContainsKey(activity)) {
            location.ActivityProperties[activity] = new ActivityLocationProperties();
          }
        }
        // Runs after any new entries are added and before the indexer is read.
        CurrentLocation.UpdateActivityProperties();
        return CurrentLocation[activity];
      }
      return null;
    }

    /// <summary>
    /// The ActivityLocationProperties edited
    /// </summary>
    MultipleActivityLocationProperties ActivityProperties {
      // Returns null while the DataSource is the Type placeholder set in the null branch below,
      // because the "as" cast fails on a Type.
      get { return activityPropertiesBindingSource.DataSource as MultipleActivityLocationProperties; }
      set {
        if (value != null) {
          activityPropertiesBindingSource.DataSource = value;
          // defining the error provider in the designer screws it up?
          dxErrorProvider1.BindToDataAndErrors(this.activityPropertiesBindingSource, string.Empty);
        } else {
          // define a dummy datasource
          activityPropertiesBindingSource.DataSource = typeof(MultipleActivityLocationProperties);
          // remove the error provider
          dxErrorProvider1.BindToDataAndErrors(null, string.Empty);
        }
        UpdateView();
      }
    }


    void ConnectActivity() {
      if (activityType != null) {
        activityType.PropertyChanged += ActivityTypePropertyChanged;
      }
    }

    void DisconnectActivity() {
      if (activityType != null) {
        activityType.PropertyChanged -= ActivityTypePropertyChanged;
      }
    }

    private void ActivityTypePropertyChanged(object sender, PropertyChangedEventArgs e) {
      UpdateView();
    }

    /// <summary>
    /// Every refresh in this control goes through here; UpdateViewCore is never called directly.
    /// The queued action runs UpdateViewCore through ExecuteWithoutRepainting.
    /// </summary>
    private void UpdateView() {
      ActionQueue.Add(() => WinFormsHelper.ExecuteWithoutRepainting(this, UpdateViewCore));
    }

    private void UpdateViewCore() {
      MultipleActivityLocationProperties aldp = this.ActivityProperties;
      // If the properties, activity or scenario is missing, nothing changes and the layout keeps
      // its previous state.
      if (aldp != null && activityType != null && CurrentScenario != null) {
        // These three percent editors are bound without OnPropertyChanged, unlike most of the
        // other editors. Their values are copied from the model on each refresh.
        this.editProductionPrecedencesPercent.EditValue = this.ActivityProperties.ProductionPrecedencesActivityPercent;
        this.editSameLocationPrecedencePercent.EditValue = this.ActivityProperties.ActivityOnSameLocationForSplitPrecedencesPercent;
        this.editOtherLocationsPrecedencePercent.EditValue = this.ActivityProperties.ActivityOnOtherLocationForSplitPrecedencesPercent;

        bool isSplit = ActivityType.SplittingEnabled;
        // A sequenced activity is always split. For example, SplittingEnabled true with Sequenced
        // shows the polygon precedences, the between-polygons delay and the sequence group. With
        // SplittingEnabled false, all three are hidden whatever Splitting holds.
        bool isSequenced = ActivityType.SplittingEnabled && ActivityType.Splitting == ActivitySplitting.Sequenced;

        SetVisibility(layoutControlGroupPolygonPrecedences, isSplit);
        SetVisibility(itemDelayBetweenPolygons, isSplit);
        SetVisibility(itemDelayBetweenPolygonsUnits, isSplit);

        SetVisibility(groupSequence, isSequenced);

        // The flag is nullable; null counts as unchecked, which disables both the activity combo
        // and its percent editor.
        this.productionPrecActivitiesComboBoxEdit.Enabled = aldp.UseProductionPrecedences.HasValue && aldp.UseProductionPrecedences.Value;
        this.editProductionPrecedencesPercent.Enabled = this.productionPrecActivitiesComboBoxEdit.Enabled;

        // Each split-precedence combo needs splitting and its own checkbox set. Its percent editor
        // follows the combo's enabled state on the next line.
        this.polygonPrecOtherLocationActivitiesComboBoxEdit.Enabled = isSplit && aldp.UseActivityOnOtherLocationForSplitPrecedences.HasValue &&
          aldp.UseActivityOnOtherLocationForSplitPrecedences.Value;

        this.editOtherLocationsPrecedencePercent.Enabled = this.polygonPrecOtherLocationActivitiesComboBoxEdit.Enabled;

        this.polygonPrecSameLocationActivitiesComboBoxEdit.Enabled = isSplit && aldp.UseActivityOnSameLocationForSplitPrecedences.HasValue &&
          aldp.UseActivityOnSameLocationForSplitPrecedences.Value;

        this.editSameLocationPrecedencePercent.Enabled = this.polygonPrecSameLocationActivitiesComboBoxEdit.Enabled;

        // When the chosen precedence activity is a milestone, its percent editor and units are
        // hidden. With no activity chosen, they stay visible.
        bool isOtherLocationPrecedenceMilestone = aldp.ActivityOnOtherLocationForSplitPrecedences != null && aldp.ActivityOnOtherLocationForSplitPrecedences.Type == MineSched.Model.Activities.ActivityType.Milestone;
        bool isSameLocationPrecedenceMilestone = aldp.ActivityOnSameLocationForSplitPrecedences != null && aldp.ActivityOnSameLocationForSplitPrecedences.Type == MineSched.Model.Activities.ActivityType.Milestone;

        SetVisibility(itemEditOtherLocationsPrecedencePercent, !isOtherLocationPrecedenceMilestone);
        SetVisibility(itemEditOtherLocationsPrecedencePercentUnits, !isOtherLocationPrecedenceMilestone);
        SetVisibility(itemEditSameLocationPrecedencePercent, !isSameLocationPrecedenceMilestone);
        SetVisibility(itemEditSameLocationPrecedencePercentUnits, !isSameLocationPrecedenceMilestone);

        // The editor is enabled only when the activity is sequenced and the sequence type is known
        // and equals User.
        this.textEditPolygonSequence.Enabled = isSequenced && aldp.PolygonSequence.GetValueOrDefault() == ActivityLocationProperties.PolygonSequenceType.User && aldp.PolygonSequence.HasValue;
        this.butChooseSequenceGraphically.Enabled = isSequenced && aldp.PolygonSequence.GetValueOrDefault() == ActivityLocationProperties.PolygonSequenceType.User && aldp.PolygonSequence.HasValue;

        // When the locations disagree on the quantity method, every quantity item is hidden, the
        // units included. For example, one location on FixedNumeric and one on CSVFile hides all
        // five. If both are on RelativeExpression, the expression, materials and units items show.
        bool isSameQuantityMethod = this.ActivityProperties.GetSameOrDefaultNullable(item => item.QuantityEntryMethod).HasValue;
        SetVisibility(itemFixedQuantity, isSameQuantityMethod && aldp.QuantityEntryMethod == ActivityLocationProperties.QuantityMethod.FixedNumeric);
        SetVisibility(itemRelativeQuantity, isSameQuantityMethod && aldp.QuantityEntryMethod == ActivityLocationProperties.QuantityMethod.RelativeExpression);
        SetVisibility(itemQuantityMaterials, isSameQuantityMethod && aldp.QuantityEntryMethod == ActivityLocationProperties.QuantityMethod.RelativeExpression);
        SetVisibility(itemCSVFileQuantity, isSameQuantityMethod && aldp.QuantityEntryMethod == ActivityLocationProperties.QuantityMethod.CSVFile);
        SetVisibility(itemQuantityUnit, isSameQuantityMethod);

        // The development-precedence option is hidden for the FixedOperationalPlan configuration.
        SetVisibility(this.itemHonourDevPrec, this.CurrentScenario.Configuration != ScenarioConfigurations.FixedOperationalPlan);
      }
    }

    void SetVisibility(BaseLayoutItem controlItem, bool isVisible) {
      // Never takes the item out of the layout, so the remaining items close the gap.
      controlItem.Visibility = isVisible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
    }

    private void activityComboBoxEdit_QueryPopUp(object sender, CancelEventArgs e) {
      ComboBoxEdit activityComboBox = sender as ComboBoxEdit;
      if (activityComboBox != null) {
        // The list is rebuilt on every popup from the scenario's current activities. The activity
        // being edited is left out, so it can't be chosen as its own precedence.
        Activity except = ActivityProperties.Activity;
        activityComboBox.Properties.Items.Clear();
        foreach (Activity activity in CurrentScenario.ScheduleDefinition.ActivitySetup.Activities) {
          if (activity != except) {
            activityComboBox.Properties.Items.Add(activity);
          }
        }
      }
    }

    private void relQuantityButtonEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e) {
      ContextMenuGrid contextMenu = new ContextMenuGrid();

      ButtonEdit edit = sender as ButtonEdit;
      // The clicked element replaces the current selection, padded with a space on each side.
      Action<string> onElementClicked = t => edit.SelectedText = string.Format(" {0} ", t);
      ContextMenuGridHelper.AddActivityQuantityExpressionElements(contextMenu, CurrentSchedule, onElementClicked);

      // The menu opens at the editor's bottom-right corner, aligned to the left.
      contextMenu.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);

    }

    private void csvQuantityButtonEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e) {
      string filePath = csvQuantityButtonEdit.Text;
      // The current text is the dialog's starting path. The editor changes only if the user
      // confirms, and its OnPropertyChanged binding then writes the new path to the model.
      if (FileDialogHelper.OpenRelativeFile(CurrentScenario, ref filePath, Properties.Resources.ChooseCSV_Title, FileTypes.CSV)) {
        csvQuantityButtonEdit.EditValue = filePath;
      }
    }

    private void activityDefinitionBindingSource_CurrentItemChanged(object sender, EventArgs e) {
      UpdateView();
    }

    private void IgnoreMouseWheel_Handler(object sender, SpinEventArgs e) {
      // Spin events from the materials wildcard editor are passed to the base IgnoreMouseWheel
      // helper.
      IgnoreMouseWheel(sender, e);
    }

    private void butChooseSequenceGraphically_Click(object sender, EventArgs e) {
      // single location expected
      LocationDefinition location = this.CurrentLocation == null ? null : this.CurrentLocation.Items.SingleOrNothing();
      // These conditions repeat the sequencing part of the button's enabled state and add that
      // exactly one location is selected. The first underlying properties item is the one
      // sequenced.
      if (activityType != null && activityType.SplittingEnabled && activityType.Splitting == ActivitySplitting.Sequenced && location != null) {
        LocationEditor.ShowGraphicalSequencer(this.Workflow, this.CurrentScenario, new SequencableActivityOnLocation(location, this.ActivityProperties.Items[0]));
      }
    }


    private void comboQuantityMethod_SelectedIndexChanged(object sender, EventArgs e) {
      // Refreshes right away, so the quantity items match the newly chosen method without waiting
      // for the binding.
      UpdateView();
    }

    private void polygonSplittingActivitiesChanged(object sender, EventArgs e) {
      // Refreshes so that choosing or clearing a milestone activity shows or hides the matching
      // percent editor.
      UpdateView();
    }

  }
}
