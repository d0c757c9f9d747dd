/*
 * Controls leaving a modal section. Handlers of the three CancelEventHandler events can set Cancel
 * to veto cancelling, applying or leaving, and TryToLeaveModalSection reports Leave or DoNotLeave.
 */
using System.ComponentModel;

using MineSched.Util.Localization;

namespace MineSched.UI
{
	public interface IModalSectionController
	{
		event CancelEventHandler CancellingModalSectionChanges;
		event CancelEventHandler ApplyingModalSectionChanges;
		event CancelEventHandler LeavingModalSection;

		ModalSectionLeaveBehaviour TryToLeaveModalSection();
		/// <summary>
		/// Since commit defaults to false, a call with no argument exits without committing.
		/// </summary>
		void ExitModalSection(bool commit = false);
	}
	
	[NonLocalised]
	public enum ModalSectionExitMethod
	{
		CancelButton,
		WorkflowChange
	}
}
