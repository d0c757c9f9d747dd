/*
 * Exposes a WinForms Label's Text for run-time customisation, naming the label by its control Name
 * alone with no subtarget part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using MineSched.UI.DX.Grids;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    internal class LabelOperator : ControlOperatorBase<Label>
    {
        public override Action<Label, string> TextSetter
        {
            get
            {
                return (item, text) => item.Text = text;
            }
        }

        public override Func<Label, string> TextGetter
        {
            get
            {
                return (item) => item.Text;
            }
        }

        public override string GetTargetAt(Control containerControl, Control child, Point location)
        {
            if (child is Label)
            {
                // A hit on the Label itself is enough; the point is not checked.
                return child.Name;
            }

            return null;
        }

        public override Label GetPossibleTarget(Control container, object target, IEnumerable<string> subtargets)
        {
            // The target is its own customisable item, and the container and subtargets are
            // ignored.
            if (target is Label)
                return (Label)target;

            return null;
        }
    }
}
