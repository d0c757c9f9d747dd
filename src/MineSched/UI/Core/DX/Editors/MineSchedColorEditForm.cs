/*
 * Hosts a ColorPicker inside the color editor's popup and links the picker's events to the editor.
 * When the picker's selection changes while the popup is visible, SetEditValueAndClosePopup stores
 * the color as the result, writes it to the editor, records it as recent and closes the popup.
 * When the picker asks for a dialog, ShowColorDialog opens a standard ColorDialog. It raises
 * choosingFromDialog for the dialog's lifetime, and the editor reads that flag to keep the popup
 * open. Custom colors set in the dialog are kept in a static field, so every later popup in the
 * process starts with them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Popup;
using MineSched.UI.Core.ColorPicking;

using MineSched.WinForms;

namespace MineSched.UI.Core.DX.Editors
{
    class MineSchedColorEditForm : PopupBaseForm
    {
        /// <summary>
        /// This field is shared by all instances. It stays null until a dialog is first closed with
        /// OK.
        /// </summary>
        static Color[] customColors;
        readonly MineSchedColorEdit editor;
        readonly ColorPicker picker;
        /// <summary>
        /// This is set only in SetEditValueAndClosePopup, so a popup closed any other way reports
        /// null through ResultValue.
        /// </summary>
        Color? resultValue;
        bool choosingFromDialog;

        public MineSchedColorEditForm(MineSchedColorEdit ownerEdit)
            : base(ownerEdit)
        {
            this.editor = ownerEdit;
            this.picker = new ColorPicker();
            this.SelectedColor = ownerEdit.SelectedColor;
            this.picker.SelectedColorChanged += new EventHandler(SetEditValueAndClosePopup);
            this.picker.ChooseColorFromDialog += new ColorPicker.ChooseColorFromDialogHandler(ShowColorDialog);
            this.Controls.Add(picker);
        }

        public bool ChoosingFromDialog { get { return choosingFromDialog; } }

        public Color? SelectedColor
        {
            get { return picker.SelectedColor; }
            set
            {
                // The value is passed to the model's recent-color handling before the picker
                // selects it.
                picker.Model.EnsureRecentColor(value);
                picker.SelectedColor = value;
            }
        }

        public override object ResultValue
        {
            get { return resultValue; }
        }

        public bool IsShowingColorDialog
        {
            get { return choosingFromDialog; }
        }
        protected override Size CalcFormSizeCore()
        {
            // LayoutRectangles must run first so that MinimumRectangle reflects the current
            // layout. The picker and the form then take that same size.
            picker.LayoutRectangles(true);
            picker.Size = picker.MinimumRectangle.Size;
            return picker.MinimumRectangle.Size;
        }

        DialogResult ShowColorDialog(ref Color? color)
        {
            using (ColorDialog cd = new ColorDialog
            {
                Color = color != null ? color.GetValueOrDefault() : Color.White
            })
            {
                // The flag is cleared in finally, so an exception from the dialog cannot leave the
                // editor blocking its own close.
                try
                {
                    choosingFromDialog = true;
                    cd.CustomColors = GraphicsHelper.ConvertCustomColors(customColors);
                    // This replaces the initializer's color: the dialog opens on the picker's
                    // selection, or Blue when there is none.
                    cd.Color = picker.SelectedColor != null ? picker.SelectedColor.GetValueOrDefault() : Color.Blue;
                    var result = cd.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Custom colors and the recent list are updated only on OK. The ref color
                        // is still set from the dialog on any result.
                        customColors = GraphicsHelper.ConvertCustomColors(cd.CustomColors);
                        picker.Model.AddToRecentColors(cd.Color);
                    }
                    color = cd.Color;
                    return result;
                }
                finally
                {
                    choosingFromDialog = false;
                }
            }
        }

        void SetEditValueAndClosePopup(object sender, EventArgs e)
        {
            // Only a change made while the popup is showing commits a value and closes it.
            if (Visible)
            {
                resultValue = picker.SelectedColor;
                editor.EditValue = picker.SelectedColor;
                picker.Model.AddToRecentColors(picker.SelectedColor);
                ClosePopup(DevExpress.XtraEditors.PopupCloseMode.Normal);
            }
        }
    }
}
