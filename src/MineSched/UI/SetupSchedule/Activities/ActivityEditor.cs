/*
 * Edits one or more scheduling activities in a detail panel. The DataSource setter turns its input
 * into an array and binds the first element to bindingSourceActivity. Each change of the bound
 * item calls UpdateView, which hides the layout when zero or several activities are selected and
 * otherwise shows or hides groups by activity type. Connecting a scenario builds the icon cache
 * and re-arms automatic expansion of the comments group. Colour and custom-image actions apply to
 * every selected activity, while the split radios, the colour reset and name validation act only
 * on the first.
 */
#region

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MineSched.Logic;
using MineSched.Model;
using MineSched.Model.Activities;
using MineSched.UI.Core.DX.Editors;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using MineSched.UI.Production.ScheduleSetup.Detail;

#endregion

namespace MineSched.UI.SetupSchedule.Activities {
    [DetailEditor(SourceType = typeof (Activity[]))]
    public partial class ActivityEditor : ScenarioAwareControl {
        /// <summary>
        /// Created per connected scenario and null otherwise; UpdateViewForActivity then shows no
        /// picture unless the activity has a custom image.
        /// </summary>
        private ActivitiesImageCache iconCache;
        /// <summary>
        /// Set on each scenario connection and cleared once the comments group is about to change
        /// while collapsed.
        /// </summary>
        private bool autoExpandComments;
        /// <summary>
        /// Never null: the DataSource setter replaces any unrecognised value with an empty array.
        /// </summary>
        private Activity[] selectedActivities = new Activity[0];

        public ActivityEditor() {
            InitializeComponent();
        }

        /// <summary>
        /// The first selected activity, or null when the selection is empty.
        /// </summary>
        public Activity EditingActivity {
            get { return selectedActivities.FirstOrDefault(); }
        }

        public object DataSource {
            get { return selectedActivities; }
            set {
                // An array is used as given and a single activity becomes a one-element array.
                // Anything else, including null, ends up as an empty array.
                if (value is Model.Activities.Activity[])
                    selectedActivities = (Model.Activities.Activity[]) value;
                else if (value is Model.Activities.Activity)
                    selectedActivities = new[] {(Model.Activities.Activity) value};
                else selectedActivities = null;

                selectedActivities = selectedActivities ?? new Activity[0];

                // With no activity selected, the binding source gets the Activity type, so the
                // bound editors keep their member bindings without an item.
                bindingSourceActivity.DataSource = (object) EditingActivity ?? typeof (Model.Activities.Activity);
            }
        }

        protected override void OnConnectScenario() {
            // Each new scenario starts with comments collapsed, and UpdateView may expand them
            // again while autoExpandComments is true.
            groupComments.Expanded = false;
            autoExpandComments = true;
            iconCache = new ActivitiesImageCache(CurrentScenario);
        }

        protected override void OnDisconnectScenario() {
            iconCache = null;
        }

        protected override void OnConfigurationChanged() {
            UpdateView();
        }

        private void UpdateView() {
            // Returns before BeginUpdate, so no EndUpdate is needed on this path.
            if (selectedActivities.Length == 0) {
                layoutControl.Visible = false;
                return;
            }

            layoutControl.BeginUpdate();

            var activity = selectedActivities[0];
            // For example, two selected activities give false, which hides the whole layout as
            // well as disabling the groups.
            var enableControls = selectedActivities.Length == 1;

            layoutControl.Visible = enableControls;

            groupSplits.Enabled = enableControls;
            groupResourceAllocation.Enabled = enableControls;
            groupComments.Enabled = enableControls;
            editName.Properties.ReadOnly = !enableControls;

            UpdateViewForActivity(activity);

            if (autoExpandComments) {
                // Expands comments if any selected activity, not just the first, has non-empty
                // text.
                if (selectedActivities.Any(a => !String.IsNullOrEmpty(a.Comments))) {
                    groupComments.Expanded = true;
                }
            }
            layoutControl.EndUpdate();
        }

        private void UpdateViewForActivity(Activity activity) {
            // This writes to the model on every refresh. The Splitting checks below therefore
            // always take the polygon branch: the units combo is hidden, the polygon amount is
            // shown and the polygon radio is checked.
            activity.Splitting = ActivitySplitting.Polygon;

            SetVisible(groupSplitsDetail, false);
            // Mining activities show only the read-only name field. Other types get the editable
            // name and the splits group.
            SetVisible(itemMiningName, activity.Type == ActivityType.Mining);
            SetVisible(itemName, activity.Type != ActivityType.Mining);
            SetVisible(groupSplits, activity.Type != ActivityType.Mining);
            SetEditable(checkEditSplitByPolygon, activity.SplittingEnabled);
            SetEditable(checkEditSplitByQuantityValue, activity.SplittingEnabled);
            SetEditable(checkEditSplitByQuantityPercent, activity.SplittingEnabled);
            SetEditable(editSplitByPolygonAmount, activity.SplittingEnabled);
            SetEditable(editSplitByQuantityAmount, activity.SplittingEnabled);
            SetEditable(comboBoxEditSplitUnits, activity.SplittingEnabled);
            SetEditable(editSplitByPercentageAmount, activity.SplittingEnabled);
            SetVisible(itemSplitByQuantityUnits, activity.Splitting != ActivitySplitting.Polygon);
            SetVisible(itemSplitByPolygonAmount, activity.Splitting == ActivitySplitting.Polygon);
            SetVisible(itemSplitByQuantityAmount, activity.Splitting == ActivitySplitting.Quantity);
            SetVisible(itemSplitByPercentage, activity.Splitting == ActivitySplitting.Percentage);
            SetChecked(checkEditSplitByPolygon, activity.Splitting == ActivitySplitting.Polygon);
            SetChecked(checkEditSplitByQuantityValue, activity.Splitting == ActivitySplitting.Quantity);
            SetChecked(checkEditSplitByQuantityPercent, activity.Splitting == ActivitySplitting.Percentage);
            // Reduced rates can be toggled only while equal resource distribution is off.
            SetEditable(checkEditAllowReducedRates, !activity.EqualResourceDistribution);

            // A custom image takes precedence over the cached icon for the activity's type and
            // colour.
            if (EditingActivity.UseCustomImage) {
                pictureEdit.EditValue = EditingActivity.Image;
                return;
            }

            if (iconCache != null)
                pictureEdit.EditValue = iconCache[EditingActivity.Type, EditingActivity.ImageColor];
            else
                pictureEdit.EditValue = null;
        }

        private static void SetChecked(CheckEdit checkEdit, bool isChecked) {
            checkEdit.Checked = isChecked;
        }

        private static void SetVisible(DevExpress.XtraLayout.BaseLayoutItem item, bool visible) {
            item.Visibility = visible
                                  ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                                  : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        /// <summary>
        /// ReadOnly is set for every editor. Check edits also have Enabled set to the same flag.
        /// </summary>
        private static void SetEditable(BaseEdit edit, bool editable) {
            edit.Properties.ReadOnly = !editable;

            if (edit is CheckEdit)
                ((CheckEdit) edit).Properties.Enabled = editable;
        }

        private void checkEditSplitByPolygon_CheckedChanged(object sender, EventArgs e) {
            // Reacts only to a radio becoming checked while splitting is enabled, so unchecking
            // the other radios never overwrites Splitting.
            if (EditingActivity != null && EditingActivity.SplittingEnabled && ((CheckEdit) sender).Checked)
                EditingActivity.Splitting = ActivitySplitting.Polygon;
        }

        private void checkEditSplitByQuantityValue_CheckedChanged(object sender, EventArgs e) {
            if (EditingActivity != null && EditingActivity.SplittingEnabled && ((CheckEdit) sender).Checked)
                EditingActivity.Splitting = ActivitySplitting.Quantity;
        }

        private void checkEditSplitByQuantityPercent_CheckedChanged(object sender, EventArgs e) {
            if (EditingActivity != null && EditingActivity.SplittingEnabled && ((CheckEdit) sender).Checked)
                EditingActivity.Splitting = ActivitySplitting.Percentage;
        }

        private void bindingSourceActivity_CurrentItemChanged(object sender, EventArgs e) {
            UpdateView();
        }

        private void itemResetToDefault_ItemClick(object sender, ItemClickEventArgs e) {
            // Only the first activity is reset: its colour becomes green and its custom image is
            // cleared.
            if (EditingActivity != null) {
                EditingActivity.ImageColor = Color.Green;
                EditingActivity.SetImage(null, false);
            }
        }

        private void itemLoadCustomImage_ItemClick(object sender, ItemClickEventArgs e) {
            // The helper receives the whole selection, not just the first activity.
            LocationEditorHelper.LoadCustomImage(selectedActivities);
        }

        private void pictureEditMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e) {
            if (EditingActivity != null) {
                // Preloads the colour editor with the first activity's colour before the menu
                // opens.
                barItemEditColour.EditValue = EditingActivity.ImageColor;
            }
        }

        private void barItemEditColour_HiddenEditor(object sender, ItemClickEventArgs e) {
            // Applies the chosen colour to every selected activity when the editor closes.
            var color = (Color) ((BarEditItem) sender).EditValue;

            foreach (var activity in selectedActivities) {
                activity.ImageColor = color;
            }
        }

        private void itemRandomiseColours_ItemClick(object sender, ItemClickEventArgs e) {
            foreach (var activity in selectedActivities) {
                // Each activity draws its own random colour from the standard set, so the selected
                // activities can end up with different colours.
                activity.ImageColor = ColorHelper.GetRandomColor(ColorHelper.StandardColors);
            }
        }

        private void repositoryItemColourEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
            var edit = sender as BaseEdit;
            // The Delete button resets the editor's value to green, the same default the reset
            // menu item uses.
            if (edit != null && e.Button.Kind == ButtonPredefines.Delete) {
                edit.EditValue = Color.Green;
            }
        }

        private void layoutControl_GroupExpandChanging(object sender, DevExpress.XtraLayout.Utils.LayoutGroupCancelEventArgs e) {
            if (e.Group == groupComments && autoExpandComments && !e.Group.Expanded) {
                autoExpandComments = false;
            }
        }

        private void comboBoxEditSplitUnits_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
            var edit = sender as ComboBoxEdit;
            if (edit != null) {
                // Shows a grid of quality reporting types and tonnes-based material qualities.
                // Picking an entry writes it into the combo's EditValue.
                var grid = new ContextMenuGrid();
                ContextMenuGridHelper.AddQualityReportingTypes(grid, CurrentScenario.ScheduleDefinition, t => edit.EditValue = t);
                ContextMenuGridHelper.AddMaterialQualitiesByReportingType(grid, ValueAggregation.Tonnes, CurrentScenario.ScheduleDefinition, t => edit.EditValue = t);

                grid.Show(edit, new Point(edit.Width, edit.Height), LeftRightAlignment.Left);
            }
        }

        private void editSplitByPolygonAmount_ParseEditValue(object sender, ConvertEditValueEventArgs e) {
            int amount;
            try {
                amount = (int)(Math.Round(Convert.ToDouble(e.Value)));
            }
            catch (Exception) {
                amount = 1;
            }

            // The result is never below 1. For example, "0" becomes 1 and "7" stays 7.
            e.Value = Math.Max(1, amount);
        }

        private void editName_Validated(object sender, EventArgs e) {
            var activity = selectedActivities.FirstOrDefault();
            if (activity != null) {
                // A blank or whitespace name is replaced by the default name for the activity's
                // type. EnsureValidName then applies it to the first activity against the current
                // schedule.
                var name = string.IsNullOrWhiteSpace(activity.Name)
                               ? MineSched.Logic.ScheduleDefinitionHelpers.ActivityHelper.GetDefaultActivityName(activity.Type)
                               : activity.Name;

                MineSched.Logic.ScheduleDefinitionHelpers.ActivityHelper.EnsureValidName(activity, CurrentSchedule, name);
            }
        }
    }
}
