/*
 * Filters a grid of sequences by what is selected on the development canvas. When the selection
 * changes, it stores the first selected sequence and rebuilds a lookup of the filtered schedule
 * setup's locations and headings. CanObjectBeVisible uses that lookup to hide rows whose endpoints
 * are outside the setup. ShouldObjectBeVisible keeps rows tied to selected objects, or rows that
 * share an endpoint with the stored sequence.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MineSched.Model.Development;
using MineSched.UI.DX;
using MineSched.UI.DX.Grids;
using MineSched.UI.Development;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.UI.SetupSchedule.Detail
{
	public class SequenceFilteredGridController : CanvasSelectionFilterModeController<ISequence>
	{
		private ISequence selectedSequence;
		/// <summary>
		/// Only read through ContainsKey, so it acts as a membership set of locations and headings.
		/// </summary>
		private IDictionary<ISequenceNode, bool> sequenceNodesLookup = new Dictionary<ISequenceNode, bool>();

		public SequenceFilteredGridController(DevelopmentCanvas canvas, GridView gridView, CommonListControls listControls)
			: base(canvas, gridView, listControls, GridFilteringGroupingBehaviour.AllowGrouping, GridFilteringButtonStyle.DontShowInNewGroup) {
		}

		protected override void OnCanvasSelectionChanged() {
			base.OnCanvasSelectionChanged();
			// Becomes null when no sequence is selected, which turns off the shared-endpoint check
			// below.
			this.selectedSequence = this.Canvas.Selection.SelectedObjects.FirstOrDefault(s => s is ISequence) as ISequence;
			var setupScheduleObjects = this.Canvas.FilteredScheduleSetup.Locations.Cast<ISequenceNode>().Concat(this.Canvas.FilteredScheduleSetup.Headings);
			this.sequenceNodesLookup = setupScheduleObjects.SafeToDictionary(true);
		}

		protected override bool CanObjectBeVisible(ISequence sequence) {
			// A row with no endpoints stays visible. Otherwise a present or wildcard primary is
			// enough. For example, an absent primary and a present secondary still shows the row.
			if (sequence.Primary != null || sequence.Secondary != null) {
				//only show sequence rows where the primary or the secondary location is available
				if (sequence.Primary == null || (this.sequenceNodesLookup.ContainsKey(sequence.Primary) == false && NamedWildcardHelper.ContainsWildcard(sequence.Primary.Name) == false)) {
					return sequence.Secondary != null && (this.sequenceNodesLookup.ContainsKey(sequence.Secondary) || NamedWildcardHelper.ContainsWildcard(sequence.Secondary.Name));
				}
			}

			return true;
		}

		protected override bool ShouldObjectBeVisible(ISequence sequence, IDictionary<object, bool> selectedObjects) {
			if (selectedObjects.ContainsKey(sequence) ||
				(sequence.Primary != null && (selectedObjects.ContainsKey(sequence.Primary) || NamedWildcardHelper.ContainsWildcard(sequence.Primary.Name))) ||
				(sequence.Secondary != null && (selectedObjects.ContainsKey(sequence.Secondary) || NamedWildcardHelper.ContainsWildcard(sequence.Secondary.Name)))) {
				return true;
			}

			if (selectedSequence != null) {
				// Endpoints are compared by reference, so two null primaries count as a match.
				if ((selectedSequence.Primary == sequence.Primary ||
					selectedSequence.Primary == sequence.Secondary ||
					selectedSequence.Secondary == sequence.Primary ||
					selectedSequence.Secondary == sequence.Secondary)) {
					return true;
				}
			}

			return false;
		}

		protected override void InitNewFilterModeRow(ISequence sequence) {
			// If there is neither a filtered node nor a sequence, Primary is left unchanged.
			var node = this.FilteredObjects.OfType<ISequenceNode>().FirstOrDefault();
			if (node != null) {
				sequence.Primary = node;
			} else {
				//look for any other sequences currently visible in the canvas
				var selectedSequence = this.FilteredObjects.OfType<ISequence>().FirstOrDefault();
				if (selectedSequence != null) {
					sequence.Primary = selectedSequence.Primary;
				}
			}
		}
	}
}
