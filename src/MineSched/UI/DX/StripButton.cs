/*
 * Holds one button's settings: caption, dialog result, visibility, enabled state, alignment and
 * shortcut character. It can be linked to a SimpleButton through Button, and each setter except
 * Tag's calls UpdateButton to push every setting onto that control. While no control is linked,
 * the setters only store their values. Equality is by reference, so two entries with the same
 * settings are still different objects.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

using MineSched.Util;
using MineSched.UI.Core.Properties;

namespace MineSched.UI.DX
{
    /// <summary>
    /// Represents a button to be displayed on a DialogButtonStrip.
    /// </summary>
    public class StripButton
    {
        /// <summary>
        /// Tag is never pushed to the linked control. A null value is stored but read back as an
        /// empty string.
        /// </summary>
        string tag;

        /// <summary>
        /// With reference equality, list Contains, IndexOf and Remove only find the same instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            return object.ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }



        public StripButton()
        {
            // These defaults match the DefaultValue attributes on the properties. No control is
            // linked yet, so UpdateButton does nothing here.
            this.Caption = "Button";
            this.Result = DialogResult.None;
            this.Visible = true;
            this.Enabled = true;
            this.Alignment = StripButtonAlignment.Right;
        }

        public StripButton(string text, DialogResult result)
        {
            this.Caption = text;
            this.Result = result;
            this.Visible = true;
            this.Enabled = true;
            this.Alignment = StripButtonAlignment.Right;
        }


        SimpleButton _Button;
        string _Caption;
        DialogResult _Result;
        bool _Visible;
        bool _Enabled;
        StripButtonAlignment _Alignment;

        [DefaultValue("Button")]
        public string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
                UpdateButton();
            }
        }

        [DefaultValue(DialogResult.None)]
        public DialogResult Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
                UpdateButton();
            }
        }

        [DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                _Visible = value;
                UpdateButton();
            }
        }

        [DefaultValue(true)]
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
                UpdateButton();
            }
        }

        [DefaultValue(StripButtonAlignment.Right)]
        public StripButtonAlignment Alignment
        {
            get
            {
                return _Alignment;
            }
            set
            {
                _Alignment = value;
                UpdateButton();
            }
        }

        [DefaultValue("")]
        public string Tag
        {
            get
            {
                return tag != null ? tag : string.Empty;
            }
            set
            {
                tag = value;
            }
        }
        char _ShortcutChar;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SimpleButton Button
        {
            get
            {
                return _Button;
            }
            set
            {
                // Linking a control applies all current settings to it at once.
                _Button = value;
                UpdateButton();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public char ShortcutChar
        {
            get
            {
                return _ShortcutChar;
            }
            set
            {
                _ShortcutChar = value;
                UpdateButton();
            }
        }

        /// <summary>
        /// Disposed or missing controls are skipped. The control's Name becomes the Result's enum
        /// name, for example "OK". The size only ever grows: a 75x23 button with a best size of
        /// 90x20 becomes 90x23.
        /// </summary>
        internal void UpdateButton()
        {
            if (Button != null && !Button.IsDisposed)
            {

                Button.Name = this.Result.ToString();
                Button.Text = InsertShortcut(Caption, ShortcutChar);
                Button.DialogResult = Result;
                Button.Enabled = Enabled;
                Button.Visible = Visible;
                Button.Font = DialogButtonStrip.DefaultButtonFont;
                Size sz = Button.Size;
                Size bestSize = Button.CalcBestSize();
                bestSize.Width = Math.Max(bestSize.Width, sz.Width);
                bestSize.Height = Math.Max(bestSize.Height, sz.Height);
                if (bestSize.Width != sz.Width || bestSize.Height != sz.Height)
                {
                    Button.Size = bestSize;
                }
            }
        }

        static string InsertShortcut(string caption, char shortcut)
        {
            // Captions equal to the localized OK or Cancel text are returned unchanged.
            if (caption != Resources.Dialog_Button_OK && caption != Resources.Dialog_Button_Cancel)
            {
                // An ampersand is inserted only when DialogButtonStrip.FindShortcut returns 0 for
                // the caption. It goes before the first case-sensitive match of the shortcut
                // character, so "Save" with 'a' becomes "S&ave". If the character is not found,
                // the caption is returned unchanged.
                if (DialogButtonStrip.FindShortcut(caption) == 0)
                {
                    int idx = caption.IndexOf(shortcut);
                    if (idx >= 0)
                        return caption.Insert(idx, "&");
                }

            }

            return caption;
        }
    }
}
