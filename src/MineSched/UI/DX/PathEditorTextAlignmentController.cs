using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;

namespace MineSched.UI.DX
{
    /// <summary>
    /// Assists in causing DX TextEdit controls to right align when the control cannot display
    /// all the text. Used for controls that display paths, where it is more useful for the
    /// user to see the end of a path. This class is a work around, since TextEdit controls
    /// do not have the HorzAlignment property of a LabelControl.
    /// </summary>
    public class PathEditorTextAlignmentController
    {
        #region Fields

        private List<TextEdit> _Edits;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PathEditorTextAlignmentController()
        {
            _Edits = new List<TextEdit>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connect this controller to the given TextEdit control. This will cause the control
        /// so automatically align its text to the right side when it cannot display all the content.
        /// </summary>
        /// <param name="edit">The TextEdit that will be controlled.</param>
        public void ConnectEditor(TextEdit edit)
        {
            //Connect to editor with delay on adjusting the carat.
            ConnectEditor(edit, false);
        }

        /// <summary>
        /// Connect this controller to the given TextEdit control. This will cause the control
        /// so automatically align its text to the right side when it cannot display all the content.
        /// </summary>
        /// <param name="edit">The TextEdit that will be controlled.</param>
        /// <param name="alignNow">Immediately align the caret at the end of the text.</param>
        public void ConnectEditor(TextEdit edit,bool alignNow)
        {
            // ArgumentException, not ArgumentNullException, is what callers get for a null editor.
            if(edit == null)
            {
                throw new ArgumentException("edit cannot be null");
            }
            // Alignment is reapplied whenever the text may have been scrolled: after validation,
            // on visibility and size changes, and when focus is lost.
            edit.Validated += adjustCaretPosition;

            edit.VisibleChanged += adjustCaretPosition;

            edit.SizeChanged += adjustCaretPosition;
            edit.LostFocus += adjustCaretPosition;

            // An editor connected twice is subscribed twice and listed twice; DisconnectEditor
            // removes only one of each.
            _Edits.Add(edit);

            if (alignNow)
            {
                SetCaretPositionToRight(edit);
            }
        }

        /// <summary>
        /// Call the alignment routine for all the TextEdits attached to this controller.
        /// </summary>
        public void AdjustAll()
        {
            foreach (TextEdit edit in _Edits)
            {
                SetCaretPositionToRight(edit);
            }
        }

        /// <summary>
        /// Disconnect this controller from the given editor. Alignment will no longer be controlled.
        /// </summary>
        /// <param name="edit"></param>
        public void DisconnectEditor(TextEdit edit)
        {
            if(edit == null)
            {
                throw new ArgumentException("edit cannot be null");
            }
            // Disconnecting an editor that was never connected throws, rather than being ignored.
            if(!_Edits.Contains(edit))
            {
                throw new ArgumentException("given editor is unknown.");
            }

            edit.Validated -= adjustCaretPosition;

            edit.VisibleChanged -= adjustCaretPosition;

            edit.SizeChanged -= adjustCaretPosition;

            edit.LostFocus -= adjustCaretPosition;

            _Edits.Remove(edit);
        }

        /// <summary>
        /// Adjust the caret position. Can be called by event handler or by client.
        /// </summary>
        /// <param name="sender">Expected to be a TextEdit.</param>
        /// <param name="e">Not used.</param>
        private void adjustCaretPosition(object sender, EventArgs e)
        {
            TextEdit edit = sender as TextEdit;
            if (edit != null)
            {
                SetCaretPositionToRight(edit);
            }
        }

        /// <summary>
        /// Logic for adjusting to TextEdit position.
        /// </summary>
        /// <param name="edit"></param>
        private void SetCaretPositionToRight(TextEdit edit)
        {
            if (edit != null)
            {
                // Moving the caret to the start and then to the end makes the editor scroll, so
                // the end of the text is in view, as with a right-aligned path.
                edit.Select(0, 0);
                edit.Select(edit.Text.Length, 0);
            }
        }

        #endregion
    }
}
