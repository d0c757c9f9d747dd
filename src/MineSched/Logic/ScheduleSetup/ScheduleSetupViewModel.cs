/*
 * Keeps the selection state for the schedule setup screen and moves it through the development's
 * sequence graph. When a scenario connects, it builds a chain of selection layers. An unfiltered
 * selection with history sits at the bottom, a workflow selection tied to the scenario workflow
 * wraps it, and a filtered selection over the filtered schedule items wraps that. Commands write
 * to either the filtered or the unfiltered layer. SelectSuccessors and SelectPredecessors share a
 * running list of nodes treated as mined, so repeated calls step forward and back through mining
 * order. ActionQueue is read only at connect time, so it has to be assigned before then to reach
 * the filtered setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Development;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using System.Reactive.Linq;

namespace MineSched.Logic.ScheduleSetup
{
    public class ScheduleSetupViewModel : ScenarioReferenceWatcher
    {
        private FilteredScheduleSetup filteredScheduleSetup;
        private SelectionWithHistory unfilteredSelection;
        private WorkflowSelection workflowSelection;
        private FilteredSelection filteredSelection;
        /// <summary>
        /// Nodes that SelectSuccessors has stepped past and now counts as mined. SelectPredecessors
        /// removes nodes from it again.
        /// </summary>
        private List<ISequenceNode> cumulativeMinedNodes;

        public FilteredScheduleSetup FilteredScheduleSetup { get { return filteredScheduleSetup; } }
        public SelectionWithHistory UnfilteredSelection { get { return unfilteredSelection; } }
        public FilteredSelection FilteredSelection { get { return filteredSelection; } }
        public WorkflowSelection WorkflowSelection { get { return workflowSelection; } }
        public NonDuplicatingPrioritisedActionQueue ActionQueue { get; set; }

        private List<ISequenceNode> CumulativeMinedNodes
        {
            // Created on first use, so the AddRange in SelectSuccessors works even before any
            // reset has happened.
            get { return cumulativeMinedNodes ?? (cumulativeMinedNodes = new List<ISequenceNode>()); }
            set { cumulativeMinedNodes = value; }
        }

        public void ApplySelectionWildcard(string wildcard, SelectionAction action)
        {
            // find objects matching wildcard
            var names = FilterHelper.Filter(FilteredScheduleSetup.ScheduleItems, new WildcardFilter(wildcard, false)).ToArray();

            // update selection
            FilteredScheduleSetup.SetSelectionNow(FilteredSelection, names, action);
        }

        public void SelectAll()
        {
            // Replaces the selection with every item visible through the filter, not every item in
            // the scenario.
            FilteredSelection.SetSelection(FilteredScheduleSetup.ScheduleItems.Cast<object>().ToArray(), SelectionAction.Set);
        }

        public void SelectNone()
        {
            // Clears at the unfiltered layer, so items hidden by the filter are deselected too. A
            // null value becomes an empty selection in SelectionWithHistory.ApplySelection.
            UnfilteredSelection.SetSelection(null, SelectionAction.Set);
        }

        public void SelectSuccessors()
        {
            var currentlySelectedNodes = FilteredSelection.SelectedObjects.OfType<ISequenceNode>().ToArray();

            List<ISequenceNode> newSelection;

            // With nothing selected, the walk starts over at nodes that have no predecessors, and
            // the mined list is emptied.
            if (currentlySelectedNodes.Length == 0)
            {
                newSelection = DevelopmentHelper.GetSequenceNodesWithoutPredecssors(CurrentDevelopment, false).ToList();

                CumulativeMinedNodes = new List<ISequenceNode>();
            }
            else
            {
                // The current selection counts as mined before successors are tested. Repeated
                // steps can add the same node more than once, which does not change the Contains
                // checks below.
                CumulativeMinedNodes.AddRange(currentlySelectedNodes);

                // The sequences are fetched once and reused for every successor and predecessor
                // lookup in this call.
                var allSequences = DevelopmentHelper.GetAllSequences(CurrentDevelopment).ToArray();

                var successors = DevelopmentHelper.GetSuccessors(CurrentDevelopment, currentlySelectedNodes, allSequences).ToArray();

                var successorPredecessors = successors.Select(sequenceNode => new
                {
                    sequenceNode,
                    predecessors = DevelopmentHelper.GetPredecessors(CurrentDevelopment, new[] { sequenceNode }, allSequences)
                });

                // A successor becomes selectable only when all of its predecessors are mined.
                // Example: C follows A and B, and only A is mined, so C stays out. C appears once
                // B has also been stepped past.
                var accessibleSuccessors = successorPredecessors.Select(a => new
                {
                    a,
                    allPredecessorsWereMined = a.predecessors.All(predecessor => CumulativeMinedNodes.Contains(predecessor))
                });

                newSelection = accessibleSuccessors.Where(a => a.allPredecessorsWereMined).Select(a => a.a.sequenceNode).ToList();                
            }

            FilteredSelection.SetSelection(newSelection.Cast<Object>().ToArray(), SelectionAction.Set);
        }

        /// <summary>
        /// Steps back through mining order: the predecessors of the selection are selected and
        /// leave the mined list, so stepping forward again reaches the same nodes.
        /// </summary>
        public void SelectPredecessors()
        {
            var currentlySelectedNodes = FilteredSelection.SelectedObjects.OfType<ISequenceNode>().ToArray();
            var allSequences = DevelopmentHelper.GetAllSequences(CurrentDevelopment).ToArray();
            var predecessors = DevelopmentHelper.GetPredecessors(CurrentDevelopment, currentlySelectedNodes, allSequences).ToList();

            // RemoveAll drops every copy of each predecessor, including duplicates added by
            // repeated forward steps.
            CumulativeMinedNodes.RemoveAll(predecessors.Contains);
            FilteredSelection.SetSelection(predecessors.Cast<Object>().ToArray(), SelectionAction.Set);
        }

        public override void Dispose()
        {
            // SelectionWithHistory has no Dispose, so the unfiltered selection is only released by
            // nulling its field.
            FilteredScheduleSetup.Dispose();
            filteredSelection.Dispose();
            WorkflowSelection.Dispose();

            filteredScheduleSetup = null;
            unfilteredSelection = null;
            filteredSelection = null;
            workflowSelection = null;

            base.Dispose();
        }

        protected override void OnConnectScenario()
        {
            // The order matters because each layer takes the one built before it as a constructor
            // argument.
            filteredScheduleSetup = new FilteredScheduleSetup(this.ScenarioReference, ActionQueue);
            unfilteredSelection = new SelectionWithHistory();
            workflowSelection = new WorkflowSelection(unfilteredSelection, ScenarioReference.Workflow);
            filteredSelection = new FilteredSelection(workflowSelection, filteredScheduleSetup);
        }
    }
}
