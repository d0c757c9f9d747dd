/*
 * Narrows a source selection to the objects allowed in the workflow's current section. Locations
 * cannot be selected in the listed sections, and headings cannot be selected in Haulage; every
 * other object stays selectable. When the workflow raises WorkflowChanged, the section may have
 * changed, so selection-changed is raised for consumers to read the filtered selection again.
 */
using System;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Logic.ScheduleSetup
{
	public class WorkflowSelection : NestedSelectionList<ISelectionList>
	{
		/// <summary>
		/// Sections in which any LocationDefinition is rejected.
		/// </summary>
		private static readonly WorkflowSections[] SectionsWhereLocationCannotBeSelected = new[] { WorkflowSections.Headings, WorkflowSections.Names, WorkflowSections.Connections, WorkflowSections.ParametersDevelopment, WorkflowSections.EvaluateDevelopment, WorkflowSections.Tracking, WorkflowSections.Haulage };

		private WorkflowSelectionValidator selectionFilter;
		private Workflow workflow;

		public WorkflowSelection(ISelectionList sourceList, Workflow workflow)
			: base(sourceList)
		{
			this.selectionFilter = new WorkflowSelectionValidator(workflow);
			// Keeps the same workflow instance the validator holds.
			this.workflow = this.selectionFilter.Workflow;
			// Removed in Dispose, so the workflow does not keep this list reachable.
			this.workflow.WorkflowChanged += Workflow_WorkflowChanged;
		}

		public override void Dispose()
		{
			this.workflow.WorkflowChanged -= Workflow_WorkflowChanged;
			this.workflow = null;
			this.selectionFilter = null;
			base.Dispose();
		}

		public override bool CanSelect(object item)
		{
			// Consults only the workflow section, not the source list's CanSelect.
			return this.selectionFilter.CanAcceptItem(item);
		}

		protected override object[] GetFilteredSelection()
		{
			// Keeps the source's order and drops the objects that the current section disallows.
			return SourceList.SelectedObjects.Where(CanSelect).ToArray();
		}

		private void Workflow_WorkflowChanged(object sender, EventArgs e)
		{
			OnSelectionChanged();
		}

		private class WorkflowSelectionValidator
		{
			public WorkflowSelectionValidator(Workflow workflow)
			{
				Workflow = workflow;
			}

			public Workflow Workflow { get; private set; }

			public bool CanAcceptItem(object item)
			{
				return IsSelectableObject(item, Workflow);
			}

			public override bool Equals(object obj)
			{
				var that = obj as WorkflowSelectionValidator;
				// Two validators are equal only when they reference the same Workflow instance.
				return that != null && ReferenceEquals(that.Workflow, Workflow);
			}

			public override int GetHashCode()
			{
				return Workflow.GetHashCode();
			}

			private static bool IsSelectableObject(object o, Workflow workflow)
			{
				bool isSelectableObject = true;
				// In the Haulage section both checks reject, so locations and headings are
				// excluded. In the Headings section only locations are rejected.
				if (o is LocationDefinition && SectionsWhereLocationCannotBeSelected.Contains(workflow.CurrentSection))
					isSelectableObject = false;
				else if (o is Heading && workflow.CurrentSection == WorkflowSections.Haulage)
					isSelectableObject = false;
				return isSelectableObject;
			}
		}
	}
}
