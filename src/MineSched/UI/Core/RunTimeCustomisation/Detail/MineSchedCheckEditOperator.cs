/*
 * Exposes the caption text of MineSchedCheckEdit controls for run-time customisation, but only
 * when a control's AllowTranslatingOfRightHandCaption flag is set. Both target lookups, by object
 * and by point, go through one helper so they accept the same controls.
 */
namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using MineSched.UI.DX;

    internal class MineSchedCheckEditOperator: ControlOperatorBase<MineSchedCheckEdit>
    {
        public override Action<MineSchedCheckEdit, string> TextSetter
        {
            get 
            {
                return new Action<MineSchedCheckEdit, string>((item, text) => 
                    {
                        // Writes the control's Text, which the getter below reads back.
                        item.Text = text;
                    }
                );
                
            }
        }

        public override Func<MineSchedCheckEdit, string> TextGetter
        {
            get 
            {
                return new Func<MineSchedCheckEdit, string>((item) => 
                    {
                        return item.Text;
                    }
                );
            }
        }

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            // A check edit with the flag cleared returns null, so it is never offered as a target.
            if (AllowTranslatingOfLabel(child))
                return string.Format("{0}", child.Name);
            
            return null;
        }

        public override MineSchedCheckEdit GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // "as Control" turns a non-control target into null, which the helper rejects, so the
            // cast only runs on a MineSchedCheckEdit.
            if (AllowTranslatingOfLabel(target as Control))
                return (MineSchedCheckEdit)target;

            return null;
        }

        #region Helper Methods
        /// <summary>
        /// Returns false for null, for other control types, and for check edits whose flag is
        /// cleared.
        /// </summary>
        internal static bool AllowTranslatingOfLabel(Control item)
        {
            return item is MineSchedCheckEdit && ((MineSchedCheckEdit)item).AllowTranslatingOfRightHandCaption;
        }
        #endregion Helper Methods
    }
}
