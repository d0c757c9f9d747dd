/*
 * Adapts a DevExpress BarItem for run-time customisation by handing the base class delegates that
 * read and write its Caption and its SuperTip; the tip is rebuilt through SuperTipHelper from
 * setup args rather than assigned directly.
 */
using System;
using DevExpress.XtraBars;
using MineSched.UI.DX;

namespace MineSched.UI.Core.RunTimeCustomisation.Detail
{
    class BarItemOperator : BarItemOperatorBase<BarItem>
    {
        public override Action<BarItem, string> TextSetter
        {
            get
            {
                return (item, text) => item.Caption = text;
            }
        }

        public override Func<BarItem, string> TextGetter
        {
            get
            {
                return item => item.Caption;
            }
        }

        public override Action<BarItem, DevExpress.Utils.SuperToolTipSetupArgs> SuperTipSetter
        {
            get
            {
                return (item, tipArgs) =>
                {
                    // The existing tip is passed along with the new args, and whatever the helper
                    // returns replaces item.SuperTip.
                    item.SuperTip = SuperTipHelper.UpdateSuperTip(item.SuperTip, tipArgs);
                };
            }
        }

        public override Func<BarItem, DevExpress.Utils.SuperToolTipSetupArgs> SuperTipGetter
        {
            get
            {
                return item => SuperTipHelper.GetArgs(item.SuperTip);
            }
        }
    }
}
