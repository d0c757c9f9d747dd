/*
 * Tracks the current workflow section, choosing from definitions registered by section. ChangeTo
 * raises a cancellable WorkflowChanging event and, unless a handler cancels, switches state and
 * raises WorkflowChanged. Leaving a non-modal section remembers it for GoBack, so returning from a
 * modal section lands on the last non-modal one. While a SuspendChanges block is open, neither
 * event is raised and no change can be vetoed; OnWorkflowChanged is handed to the BeginEndUpdater.
 */
using System;
using System.Collections.Generic;
using MineSched.Util;

namespace MineSched.Logic
{
    public class Workflow
    {
        private readonly Dictionary<WorkflowSections, WorkflowSectionDefinition> definitions = new Dictionary<WorkflowSections, WorkflowSectionDefinition>();

        private WorkflowSectionDefinition currentState;
        /// <summary>
        /// Set only when switching away from a non-modal state; a modal state is never remembered.
        /// </summary>
        private WorkflowSectionDefinition previouslySelectedState;

        public event EventHandler<WorkflowStateChangingArgs> WorkflowChanging;
        public event EventHandler<EventArgs> WorkflowChanged;

        private readonly BeginEndUpdater beginEndSuspend;

        public Workflow()
        {
            currentState = null;
            previouslySelectedState = null;
            beginEndSuspend = new BeginEndUpdater(OnWorkflowChanged);
        }

        /// <summary>
        /// Registering another definition for the same section replaces the earlier one.
        /// </summary>
        public void Register(WorkflowSectionDefinition definition)
        {
            definitions[definition.Section] = definition;
        }

        /// <summary>
        /// Switching to the current section does nothing. An unregistered section falls back to the
        /// GeologicalModels definition, so asking for one while already on GeologicalModels
        /// re-enters it and raises both events again. If GeologicalModels isn't registered either,
        /// the dictionary lookup throws KeyNotFoundException.
        /// </summary>
        public void ChangeTo(WorkflowSections section, object tag = null)
        {
            if (CurrentSection != section)
            {
                WorkflowSectionDefinition definition; 
                if (!definitions.TryGetValue(section, out definition))
                {
                    definition = definitions[WorkflowSections.GeologicalModels];
                }

                if (OnWorkflowChanging(CurrentSection, definition.Section))
                {
                    if (currentState != null && currentState.Modal == WorkflowSectionDefinition.Modality.NotModal)
                    {
                        previouslySelectedState = currentState;
                    }
                    currentState = definition;
                    // Tag is stored on the shared definition object, so it replaces whatever tag
                    // an earlier visit to that section left.
                    currentState.Tag = tag;
                    OnWorkflowChanged();
                }
            }
        }

        private void OnWorkflowChanged()
        {
            if (!beginEndSuspend.IsUpdating)
            {
                if (WorkflowChanged != null)
                {
                    WorkflowChanged(this, EventArgs.Empty);
                }
            }
        }

        private bool OnWorkflowChanging(WorkflowSections oldSection, WorkflowSections newSection)
        {
            if (!beginEndSuspend.IsUpdating)
            {
                if (WorkflowChanging != null)
                {
                    var args = new WorkflowStateChangingArgs(oldSection, newSection);
                    WorkflowChanging(this, args);
                    // Handlers veto the change by setting Cancel; with no handlers attached, the
                    // change always proceeds.
                    return !args.Cancel;
                }
            }
            return true;
        }

        /// <summary>
        /// Behaves exactly like ChangeTo; modality comes from the registered definition, not from
        /// this call.
        /// </summary>
        public void ChangeToModal(WorkflowSections section, object tag)
        {
            ChangeTo(section, tag);
        }

        public WorkflowSections CurrentSection
        {
            get { return (currentState == null) ? WorkflowSections.None : currentState.Section; }
        }

        public WorkflowSectionDefinition CurrentState
        {
            get { return currentState; }
        }

        public bool InModalSection
        {
            get { return CurrentState != null && CurrentState.Modal == WorkflowSectionDefinition.Modality.Modal; }
        }

        /// <summary>
        /// Goes through ChangeTo, so the change can be cancelled. If the current state is non-modal
        /// it becomes the new previous state, so two GoBack calls toggle between two non-modal
        /// sections.
        /// </summary>
        public void GoBack()
        {
            if (previouslySelectedState != null)
            {
                ChangeTo(previouslySelectedState.Section);
            }
        }

        internal IDisposable SuspendChanges()
        {
            return beginEndSuspend.UpdateBlock();
        }
    }
}
