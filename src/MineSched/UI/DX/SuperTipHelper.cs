/*
 * Builds and refills DevExpress SuperToolTip objects from body, title and footer strings or from
 * setup args, and wraps a tip in a ToolTipControlInfo for a given object. Every creation path ends
 * in the UpdateSuperTip overload that calls Setup on an existing or a new tip. Null texts become
 * empty strings.
 */
using DevExpress.Utils;
using System.Windows.Forms;

namespace MineSched.UI.DX
{
    /// <summary>
    /// Provides helper methods to create and modify supertips.
    /// </summary>
    static public class SuperTipHelper
    {
        static public SuperToolTip CreateSuperTip(string body)
        {
            return UpdateSuperTip(null, body, null, null);
        }

        /// <summary>
        /// A call that passes only a body binds to the one-argument overload. Both overloads
        /// produce the same tip.
        /// </summary>
        static public SuperToolTip CreateSuperTip(string body, string title = null, string footer = null)
        {
            return UpdateSuperTip(null, body, title, footer);
        }

        static public SuperToolTip CreateSuperTip(this SuperToolTipSetupArgs args)
        {
            return UpdateSuperTip(null, args);
        }

        static public SuperToolTipSetupArgs CreateToolTipSetupArgs(string body, string title = null, string footer = null)
        {
            var args = new SuperToolTipSetupArgs();
            args.Contents.Text = body ?? string.Empty;
            args.Title.Text = title ?? string.Empty;
            args.Footer.Text =  footer ?? string.Empty;
            return args;
        }

        /// <summary>
        /// A null original gives a new tip, and null args give empty args. A tip that is passed in
        /// is changed in place and returned.
        /// </summary>
        static public SuperToolTip UpdateSuperTip(SuperToolTip original, SuperToolTipSetupArgs args)
        {
            original = original ?? new SuperToolTip();
            original.Setup(args ?? new SuperToolTipSetupArgs());
            return original;
        }

        static public SuperToolTip UpdateSuperTip(SuperToolTip original, string body, string title = null, string footer = null)
        {
            return UpdateSuperTip(original, CreateToolTipSetupArgs(body, title, footer));
        }

        /// <summary>
        /// The info's own text is empty because its content comes from the tip. A tip whose IsEmpty
        /// is true yields null instead of an info.
        /// </summary>
        static public ToolTipControlInfo CreateSuperTipInfo(this SuperToolTip tip, object attachTo)
        {
            var info = new ToolTipControlInfo(attachTo, string.Empty) { SuperTip = tip, ToolTipType = ToolTipType.SuperTip };
            return info.SuperTip.IsEmpty ? null : info;
        }

        /// <summary>
        /// A null tip gives empty args. Otherwise the args are built from the given tip.
        /// </summary>
        static public SuperToolTipSetupArgs GetArgs(this SuperToolTip superTip)
        {
            if (superTip == null)
                return new SuperToolTipSetupArgs();
            return new SuperToolTipSetupArgs(superTip);
        }
    }
}
