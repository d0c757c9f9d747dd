using MineSched.Util.Localization;

namespace MineSched.UI
{
	/// <summary>
	/// Handles the cancelling and committing of changes within a modal section
	/// that is managed by an IModalSectionController.
	/// </summary>
	public interface IModalSectionHandler
	{
		/// <summary>
		/// The controller whose cancel and apply events drive the two handler methods below.
		/// </summary>
		IModalSectionController ModalSectionController { get; }

		void OnCancelModalSectionChanges();
		void OnCommitModalSectionChanges();
	}

	[NonLocalised]
	public enum ModalSectionLeaveBehaviour
	{
		/// <summary>
		/// DoNotLeave is the first member, so a default value of this enum means staying in the
		/// section.
		/// </summary>
		DoNotLeave,
		Leave
	}
}
