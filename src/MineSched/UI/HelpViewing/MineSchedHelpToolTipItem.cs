/*
 * A DevExpress tooltip title item that carries a HelpLink and shows that link's help text with the
 * help image; cloning copies the base tooltip state and then applies the same link again.
 */
using MineSched.UI.Properties;
using DevExpress.Utils;

namespace MineSched.UI.HelpViewing
{
    internal class MineSchedHelpToolTipItem : ToolTipTitleItem
    {
        public MineSchedHelpToolTipItem(HelpLink link)
        {
            Init(link);
        }

        private MineSchedHelpToolTipItem()
        {
        }

        public HelpLink HelpLink { get; private set; }

        protected override BaseToolTipItem Clone()
        {
            var result = new MineSchedHelpToolTipItem();
            result.AssignCore(this);
            // Init runs after AssignCore so the copy's text and image are taken from the link
            // again; a null link makes Init throw when it reads HelpText.
            result.Init(HelpLink);

            return result;
        }

        protected override void AssignCore(BaseToolTipItem item)
        {
            base.AssignCore(item); var help = item as MineSchedHelpToolTipItem;
            if (help != null)
            {
                HelpLink = help.HelpLink;
            }
        }

        private void Init(HelpLink link)
        {
            HelpLink = link;
            Text = link.HelpText;
            Image = Resources.help;
        }
    }
}
