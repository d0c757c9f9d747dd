/*
 * Builds and shows modal message dialogs, either from code through static helpers or from XML
 * templates held as string resources. Each static helper creates a dialog, sets its title,
 * headline, body, icon and buttons, shows it modally, disposes it and returns the DialogResult of
 * the button that closed it. On the template path, VistaDialogResource resolves an expression to a
 * resource manager and name, and LoadFromXML fetches that string. ParseXML validates it against
 * the bundled DTD, and ReloadFromXML binds positional arguments to named parameters, fills in
 * placeholders and rebuilds the buttons. Every instance reads the static DefaultTitle whenever a
 * title is blank. When the form becomes visible, FitText grows it until the buttons and text fit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using MineSched.UI.Core.DX;
using MineSched.UI.Core.Properties;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.WinForms.RunTimeCustomisation;
using Resources = MineSched.UI.Core.Properties.Resources;

namespace MineSched.UI.DX
{
    /// <summary>
    /// Modal message dialog with an icon, a headline, body text and a strip of result buttons.
    /// Instances are built only through the static Show, Ask and XML helpers, because the
    /// constructor is private.
    /// </summary>
    public class VistaDialog : XtraForm
    {
        /// <summary>
        /// Shared by every dialog and null until SetDefaultTitle succeeds. EnsureValidTitle reads
        /// it whenever a title is blank.
        /// </summary>
        private static string DefaultTitle;

        /// <summary>
        /// Call this before showing any dialog whose title may be empty, because EnsureValidTitle
        /// throws when it has no default to fall back on.
        /// </summary>
        public static void SetDefaultTitle(string defaultTitle)
        {
            // Once a call succeeds, DefaultTitle can never go back to blank. A later call replaces
            // the fallback for every dialog shown after it.
            if (String.IsNullOrWhiteSpace(defaultTitle))
            {
                throw new InvalidOperationException("You cannot set a null/empty default title.");
            }

            DefaultTitle = defaultTitle;
        }

        #region Static Messages

        /// <summary>
        /// If no default title has been set, DefaultTitle is null here, so the Title setter throws
        /// InvalidOperationException before anything is shown.
        /// </summary>
        public static void ShowError(string summary, string body)
        {
            ShowError(DefaultTitle, summary, body);
        }

        public static void ShowError(string title, string summary, string body,
            Action linkAction = null, string linkText = "")
        {

            // The using block disposes the form once ShowDialog returns. The result is discarded
            // because ShowError returns nothing.
            using (VistaDialog dlg = new VistaDialog())
            {
                dlg.Title = title;
                dlg.MainInstruction = summary;
                dlg.Content = body;

                // The link is shown only when both the text and the action are given.
                if (!string.IsNullOrWhiteSpace(linkText) && linkAction != null)
                {
                    dlg.linkShowLogFile.Text = linkText;
                    dlg.linkShowLogFile.Visible = true;

                    // The handler only calls linkAction, and it does so on each click of the link.
                    dlg.linkShowLogFile.Click += (sender, args) => linkAction();
                }

                // Turn off the default buttons before replacing the designer's OK and Cancel with
                // a single button.
                dlg.dialogButtonStrip1.UseDefaultButtons = false;
                dlg.Buttons.Clear();
                // The caption depends only on whether linkAction is given. With an action but a
                // blank linkText, the link stays hidden but the button still reads OK.
                dlg.Buttons.Add(new StripButton
                    {
                        Caption = linkAction != null
                                      ? Resources.Dialog_Button_OK
                                      : Resources.Dialog_Button_Close,
                        Result = DialogResult.Cancel
                    });
                // A new bitmap is made from the system icon on each call.
                dlg.MainInstructionIcon = SystemIcons.Error.ToBitmap();
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// The result comes from the designer's buttons, which InitializeComponent sets to OK and
        /// Cancel. The first button, captioned with acceptText, therefore returns OK.
        /// </summary>
        public static DialogResult ShowWarning(string summary, string body, string acceptText)
        {
            return ShowWarning(DefaultTitle, summary, body, acceptText);
        }

        public static DialogResult ShowWarning(string title, string summary, string body, string acceptText)
        {

            using (VistaDialog dlg = new VistaDialog())
            {
                dlg.Title = title;
                dlg.MainInstruction = summary;
                dlg.Content = body;
                // Only the caption of the first designer button is changed. Any other buttons and
                // their results stay as the designer set them.
                dlg.Buttons[0].Caption = acceptText;
                dlg.MainInstructionIcon = SystemIcons.Warning.ToBitmap();
                return dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Uses the localised Yes and No captions from the resources, together with the default
        /// title.
        /// </summary>
        public static DialogResult AskYesNo(string summary, string body)
        {
            return AskYesNo(DefaultTitle, summary, body,
                            Resources.Dialog_Button_Yes, Resources.Dialog_Button_No);
        }

        public static DialogResult AskYesNo(string summary, string body, string yesText, string noText)
        {
            return AskYesNo(DefaultTitle, summary, body, yesText, noText);
        }

        public static DialogResult AskYesNo(string title, string summary, string body, string yesText, string noText)
        {
            // In WinForms, closing the window without pressing a button gives Cancel, so callers
            // can get a result other than Yes or No.
            return Show(SystemIcons.Question, title, summary, body, new StripButton(yesText, DialogResult.Yes),
                        new StripButton(noText, DialogResult.No));
        }

        public static DialogResult AskYesNoCancel(string summary, string body, string yesText, string noText,
                                                  string cancelText)
        {
            return AskYesNoCancel(DefaultTitle, summary, body, yesText, noText, cancelText);
        }

        public static DialogResult AskYesNoCancel(string title, string summary, string body, string yesText,
                                                  string noText,
                                                  string cancelText)
        {
            // The buttons are added in the order Yes, No, Cancel, and each returns the matching
            // DialogResult.
            return Show(SystemIcons.Question, title, summary, body, new StripButton(yesText, DialogResult.Yes),
                        new StripButton(noText, DialogResult.No), new StripButton(cancelText, DialogResult.Cancel));
        }

        /// <summary>
        /// The other Show overloads and the Ask helpers all end up here. A null icon leaves the
        /// picture box empty.
        /// </summary>
        public static DialogResult Show(Image icon, string title, string summary, string body,
                                        params StripButton[] buttons)
        {
            using (VistaDialog dlg = new VistaDialog())
            {
                dlg.Title = title;
                dlg.MainInstruction = summary;
                dlg.Content = body;
                // Turn off the default buttons so that exactly the given buttons are shown. With
                // an empty array, the strip is left with no buttons.
                dlg.dialogButtonStrip1.UseDefaultButtons = false;
                dlg.Buttons.Clear();
                dlg.Buttons.AddRange(buttons);
                dlg.MainInstructionIcon = icon;
                return dlg.ShowDialog();
            }
        }

        /// <summary>
        /// The Icon overloads convert to a bitmap and forward to the Image overload.
        /// </summary>
        public static DialogResult Show(Icon icon, string title, string summary, string body,
                                        params StripButton[] buttons)
        {
            // The icon must not be null here, because ToBitmap is called on it before forwarding.
            return Show(icon.ToBitmap(), title, summary, body, buttons);
        }

        public static DialogResult Show(string title, string summary, string body, params StripButton[] buttons)
        {
            // With no icon given, the question icon is used.
            return Show(SystemIcons.Question.ToBitmap(), title, summary, body, buttons);
        }

        public static DialogResult Show(Icon icon, string summary, string body, params StripButton[] buttons)
        {
            return Show(icon.ToBitmap(), DefaultTitle, summary, body, buttons);
        }

        public static DialogResult Show(string summary, string body, params StripButton[] buttons)
        {
            return Show(SystemIcons.Question.ToBitmap(), DefaultTitle, summary, body, buttons);
        }
        #endregion

        #region Private Constructor
        /// <summary>
        /// InitializeComponent must run first, because it creates every control that the properties
        /// and helpers use. The window icon is then replaced with the application icon.
        /// </summary>
        private VistaDialog()
        {
            InitializeComponent();
            Icon = Resources.minesched_icon;

            // On Windows XP the layout control drops the XP theme the designer gave it and uses
            // the default look and feel.
            if (EnvironmentHelper.IsWindowsXP())
            {
                layoutControl1.LookAndFeel.UseDefaultLookAndFeel = true;
                layoutControl1.LookAndFeel.UseWindowsXPTheme = false;
            }

        }
        #endregion

        #region Dynamic Dialogs
        
        /// <summary>
        /// The template and its argument values are kept from the last ReloadFromXML.
        /// </summary>
        private XElement _DialogXML;
        /// <summary>
        /// Holds the argument array exactly as it was passed to the last ReloadFromXML.
        /// </summary>
        private object[] _ArgumentValues;
        

        /// <summary>
        /// Null until ReloadFromXML has run, and afterwards the root element from the most recent
        /// call.
        /// </summary>
        public XElement DialogXML
        {
            get { return _DialogXML; }
        }

        /// <summary>
        /// Both LoadFromXML overloads set this to the array they pass to ReloadFromXML. A direct
        /// call to ReloadFromXML does not update it.
        /// </summary>
        public string[] LastArguments { get; set; }
       

        /// <summary>
        /// Can be called again on an existing dialog. Each call replaces the title, texts and icon
        /// and rebuilds the whole button strip from the template.
        /// </summary>
        public void ReloadFromXML(XElement root, params string[] argValues)
        {
            _DialogXML = root;
            _ArgumentValues = argValues;
            // Values bind to parameter elements by position, not by name. With parameters "a",
            // "b", "c" and argValues {"x"}, this gives a="x", b="" and c="". A parameter without a
            // name attribute still uses up its position.
            Dictionary<string, string> args = ReadArgs(root.Elements("parameter"), argValues);
            Image icon = ToIcon(root.Element("icon"));
            // An icon element's type wins. The root's type attribute is used only when there is no
            // icon element or its type gives no icon.
            if (icon == null) icon = ToIcon(root.Attribute("type"));
            // A missing title element gives an empty string, and the Title setter then swaps in
            // DefaultTitle.
            string title = getString(root.Element("title"), args);
            string mainInstruction = getString(root.Element("maininstruction"), args);
            string body = getString(root.Element("body"), args);
            // Buttons keep the document order of the command elements.
            List<StripButton> buttons = ReadButtons(root, args);
            // A template with no usable command still gets one Close button that returns Cancel,
            // so the dialog can always be dismissed.
            if (buttons.Count == 0)
            {
                buttons.Add(new StripButton
                {
                    Caption = Resources.Dialog_Button_Close,
                    Result = DialogResult.Cancel
                });
            }
            Title = title;
            MainInstruction = mainInstruction;
            Content = body;
            // The default buttons are turned off before the collection is cleared, as in the
            // static helpers, so that only the template's buttons remain.
            dialogButtonStrip1.UseDefaultButtons = false;
            Buttons.Clear();
            Buttons.AddRange(buttons.ToArray());
            MainInstructionIcon = icon;
            // A dialog that is already showing is refitted here. Before it is shown,
            // OnVisibleChanged does the fitting.
            if (Visible) FitText();
        }

        public string Title
        {
            // An empty or whitespace title falls back to DefaultTitle, on both get and set. If no
            // default has been set, this throws instead.
            get { return EnsureValidTitle(Text); }
            set { Text = EnsureValidTitle(value); }
        }

        /// <summary>
        /// For example, "" or "  " returns DefaultTitle, and "Plan" returns "Plan" unchanged.
        /// </summary>
        private static string EnsureValidTitle(string title)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                if (string.IsNullOrWhiteSpace(DefaultTitle))
                {
                    throw new InvalidOperationException("You must initialise the VistaDialog with a default form title before using it.");
                }
                return DefaultTitle;
            }
            return title;
        }

        /// <summary>
        /// The text is shown as given. Template text can contain inline markup copied as text by
        /// getString.
        /// </summary>
        public string MainInstruction
        {
            get { return labelMainInstruction.Text; }
            set { labelMainInstruction.Text = value; }
        }

        public Image MainInstructionIcon
        {
            get { return pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }

        public string Content
        {
            get { return labelContents.Text; }
            set { labelContents.Text = value; }
        }

        /// <summary>
        /// Returns the strip's own collection object, so adding or removing through this property
        /// changes the strip directly.
        /// </summary>
        [Category("Behavior"),
         RefreshProperties(RefreshProperties.All),
         Description("Returns the collection of buttons"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         Localizable(true)]
        public StripButtonCollection Buttons
        {
            get
            {
                return dialogButtonStrip1.Buttons;
            }
        }

        /// <summary>
        /// The base call runs first so that the Visible handlers fire. Fitting happens only when
        /// the form becomes visible, and hiding it does nothing.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                FitText();
            }
        }

        /// <summary>
        /// Runs after the form is shown, when the strip's row count and the scrollbar's visibility
        /// reflect the real layout. For example, a 437-pixel form that needs two passes ends up 453
        /// pixels wide, with its left edge moved 8 pixels to the left.
        /// </summary>
        private void FitText()
        {
            ILayoutControl target = layoutControl1;
            // Widen by 8 pixels per pass, shifting left by 4 so the dialog stays centred, until
            // every button fits on one row of the strip.
            while (dialogButtonStrip1.RowCount > 1)
            {
                Bounds = new Rectangle(Bounds.Left - 4, Bounds.Top, Bounds.Width + 8, Bounds.Height);
            }

            DevExpress.XtraEditors.VScrollBar vs = target.Scroller.VScroll;
            vs.ScrollBarAutoSize = true;
            // Grow by 16 pixels per pass, moving up by 8 so it stays centred, until the body no
            // longer needs a vertical scrollbar or the height reaches the primary screen's working
            // area.
            while (vs.Visible && Bounds.Height < Screen.PrimaryScreen.WorkingArea.Height)
            {
                Bounds = new Rectangle(Bounds.Left, Bounds.Top - 8, Bounds.Width, Bounds.Height + 16);
            }
        }
        #endregion

        #region Private Static Methods to Show Dialogs
        private static string getString(XElement elem, Dictionary<string, string> args)
        {
            // A missing element gives an empty string, and replaceArgs returns it unchanged as
            // empty.
            string txt = "";
            if (elem != null)
            {
                // Each child node is written out with ToString, so inline child elements keep
                // their markup as text rather than being reduced to their inner text.
                txt = string.Join("", elem.Nodes().Select(n => n.ToString()).ToArray());
            }
            return replaceArgs(txt, args);
        }
        private static string getString(XAttribute xAttribute, Dictionary<string, string> args)
        {
            return replaceArgs((xAttribute != null ? xAttribute.Value : ""), args);
        }
        /// <summary>
        /// String.Replace compares ordinally and by case, so "{File}" does not match a parameter
        /// named "file". With an empty dictionary, the text comes back unchanged.
        /// </summary>
        private static string replaceArgs(string text, Dictionary<string, string> args)
        {
            // Null or empty text becomes an empty string before any replacement is done.
            if (string.IsNullOrEmpty(text)) return string.Empty;
            string output = text;
            foreach (KeyValuePair<string, string> kvp in args)
            {
                // A placeholder is the parameter name in braces. With args {file: "plan.xml"}, the
                // text "Open {file}" becomes "Open plan.xml". Placeholders with no matching
                // parameter are left as they are.
                output = output.Replace(string.Format("{{{0}}}", kvp.Key), kvp.Value);
            }
            return output;
        }

        /// <summary>
        /// The expression is wrapped in a VistaDialogResource, which resolves it to a resource
        /// manager and a resource name.
        /// </summary>
        public static DialogResult ShowFromXML(Expression<Func<string>> expr,
                                             params string[] argValues)
        {
            return ShowFromXML(new VistaDialogResource(expr), argValues);
        }

        /// <summary>
        /// The dialog is disposed once ShowDialog returns, and the result is that of the button
        /// that closed it.
        /// </summary>
        public static DialogResult ShowFromXML(VistaDialogResource xmlResource,
                                               params string[] argValues)
        {
            VistaDialog dlg = VistaDialog.LoadFromXML(xmlResource, argValues);
            if (dlg != null)
            {
                using (dlg)
                {
                    return dlg.ShowDialog();
                }
            }
            else
            {
                return DialogResult.None;
            }
        }

        public static XDocument ParseXML(string xmlString)
        {
            // The DTD is supplied from the resources under the name "MineSchedDialog.dtd", so a
            // document that refers to it by that name validates without a file on disk.
            return XMLHelper.LoadXMLWithDTD(new StringReader(xmlString),
                "MineSchedDialog.dtd", new StringReader(Resources.MineSchedDialogDTD));
        }


        /// <summary>
        /// If Manager is null, GetString throws NullReferenceException. A name missing from the
        /// resources gives a null string, which ParseXML's StringReader rejects with
        /// ArgumentNullException.
        /// </summary>
        public static VistaDialog LoadFromXML(VistaDialogResource xmlResource,
                                              params string[] argValues)
        {
            // Manager and Name are left null when the expression could not be resolved to a
            // resource.
            string xml = xmlResource.GetString();
            XDocument doc = ParseXML(xml);
            XElement root = doc.Root;
            // The form is created only after parsing succeeds, so an invalid template throws
            // before any dialog exists.
            VistaDialog dlg = new VistaDialog();
            dlg.LastArguments = argValues;
            dlg.Name = xmlResource.Name;
            // Customisations for template dialogs are grouped under the "dialogs" parent name,
            // with the resource name as the dialog's own name.
            dlg.runTimeCustomisationComponent1.UseCustomParentName = true;
            dlg.runTimeCustomisationComponent1.ParentControlName = "dialogs";
            // ReloadFromXML runs last, after the name and customisation settings are in place.
            dlg.ReloadFromXML(root, argValues);
            return dlg;
        }

        /// <summary>
        /// A document without a root element makes ReloadFromXML throw NullReferenceException when
        /// it reads the parameters.
        /// </summary>
        public static VistaDialog LoadFromXML(XDocument doc, params string[] argValues)
        {
            VistaDialog dlg = new VistaDialog();
            dlg.LastArguments = argValues;
            dlg.Name = "Unnamed";
            // A dialog built from a document has no resource name. It is called "Unnamed" and
            // keeps the default parent name.
            dlg.runTimeCustomisationComponent1.UseCustomParentName = false;
            dlg.ReloadFromXML(doc.Root, argValues);
            return dlg;
        }

        /// <summary>
        /// argValues must not be null, because its Length is read for each parameter. If a name
        /// repeats, the later position wins. With parameters "a", "a" and values {"x", "y"}, this
        /// gives a="y".
        /// </summary>
        internal static Dictionary<string, string> ReadArgs(IEnumerable<XElement> elems, string[] argValues)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            int i = 0;
            foreach (XElement elem in elems)
            {
                // Arguments beyond the number of parameter elements are ignored.
                string value = i < argValues.Length ? argValues[i] : String.Empty;
                XAttribute nameAttrib = elem.Attribute("name");
                if (nameAttrib != null)
                {
                    args[nameAttrib.Value] = value;
                }
                ++i;
            }
            return args;
        }

        /// <summary>
        /// A command without a text attribute reads as empty and is dropped. A missing result
        /// attribute gives DialogResult.None.
        /// </summary>
        private static List<StripButton> ReadButtons(XElement root, Dictionary<string, string> args)
        {
            List<StripButton> buttons = new List<StripButton>();
            foreach (XElement elem in root.Elements("command"))
            {
                string text = getString(elem.Attribute("text"), args);
                DialogResult result = ToDialogResult(elem.Attribute("result"));
                // A command whose text resolves to empty is dropped. The check runs after
                // placeholder replacement, so a command whose text is only an empty argument is
                // dropped as well.
                if (text != "")
                {
                    buttons.Add(new StripButton(text, result));
                }
            }
            return buttons;
        }

        /// <summary>
        /// Matching ignores case. "y" and "n" are accepted as short forms, "okay" is accepted for
        /// OK, and a missing or unknown value gives None.
        /// </summary>
        private static DialogResult ToDialogResult(XAttribute xAttribute)
        {
            // A missing attribute is treated as "none". The value is lowercased before matching,
            // so "Yes" and "YES" both give Yes.
            string type = (xAttribute != null ? xAttribute.Value : "none");
            switch (type.ToLower())
            {
                case "abort":
                    return DialogResult.Abort;
                case "cancel":
                    return DialogResult.Cancel;
                case "ignore":
                    return DialogResult.Ignore;
                case "no":
                case "n":
                    return DialogResult.No;
                case "none":
                    return DialogResult.None;
                case "ok":
                case "okay":
                    return DialogResult.OK;
                case "retry":
                    return DialogResult.Retry;
                case "yes":
                case "y":
                    return DialogResult.Yes;
                default:
                    return DialogResult.None;
            }
        }


        private static Image ToIcon(XElement xElement)
        {
            // An icon element without a type attribute gives no icon.
            return xElement != null ? ToIcon(xElement.Attribute("type")) : null;
        }

        /// <summary>
        /// A missing attribute reads as "none", which matches no case and gives null. The type is
        /// lowercased first, so "Error" gives the error icon.
        /// </summary>
        private static Image ToIcon(XAttribute xAttribute)
        {
            string type = (xAttribute != null ? xAttribute.Value : "none");
            switch (type.ToLower())
            {
                case "error":
                    return SystemIcons.Error.ToBitmap();
                case "warning":
                    return SystemIcons.Warning.ToBitmap();
                case "question":
                    return SystemIcons.Question.ToBitmap();
                case "information":
                    return SystemIcons.Information.ToBitmap();
                // A confirmation uses the warning icon, and an unknown type gives no icon.
                case "confirmation":
                    return SystemIcons.Warning.ToBitmap();
            }
            return null;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Holds runTimeCustomisationComponent1, which is created with this container, so Dispose
        /// releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DialogButtonStrip dialogButtonStrip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.LabelControl labelContents;
        private DevExpress.XtraEditors.LabelControl labelMainInstruction;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// The designer sets its parent name to the form type. LoadFromXML with a resource switches
        /// it to "dialogs", and LoadFromXML with a document turns the custom parent name off.
        /// </summary>
        private RuntimeResourceComponent runTimeCustomisationComponent1;
        /// <summary>
        /// Hidden by default. Only ShowError makes it visible, and only when both link text and an
        /// action are given.
        /// </summary>
        private MineSchedLinkLabel linkShowLogFile;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Releases the container's components first and then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout with placeholder texts, which every helper overwrites, and two default
        /// buttons, OK and Cancel. ShowWarning keeps these two buttons, while the other paths
        /// replace them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            StripButton stripButton1 = new StripButton();
            StripButton stripButton2 = new StripButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelContents = new DevExpress.XtraEditors.LabelControl();
            this.labelMainInstruction = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.runTimeCustomisationComponent1 = new RuntimeResourceComponent(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkShowLogFile = new MineSchedLinkLabel();
            this.dialogButtonStrip1 = new DialogButtonStrip();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(9, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(56, 55);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl1.BackColor = System.Drawing.SystemColors.Window;
            this.layoutControl1.Controls.Add(this.labelContents);
            this.layoutControl1.Controls.Add(this.labelMainInstruction);
            this.layoutControl1.Location = new System.Drawing.Point(72, 9);
            this.layoutControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.layoutControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl1.LookAndFeel.UseWindowsXPTheme = true;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(350, 75);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // labelContents
            // 
            this.labelContents.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContents.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelContents.Location = new System.Drawing.Point(5, 57);
            this.labelContents.Name = "labelContents";
            this.labelContents.Size = new System.Drawing.Size(323, 75);
            this.labelContents.TabIndex = 5;
            this.labelContents.Text = "This is a potentially much longer body of text, so it will also need to wrap properly, and handle multiplel ines\r\n\r\nThe second paragraph can contain lots of other useful information.";
            // 
            // labelMainInstruction
            // 
            this.labelMainInstruction.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMainInstruction.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.labelMainInstruction.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelMainInstruction.Location = new System.Drawing.Point(5, 5);
            this.labelMainInstruction.Name = "labelMainInstruction";
            this.labelMainInstruction.Size = new System.Drawing.Size(323, 42);
            this.labelMainInstruction.TabIndex = 4;
            this.labelMainInstruction.Text = "This is some really long text to test out the wrapping of the main instruction label";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(333, 137);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.labelMainInstruction;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(333, 52);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.labelContents;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 52);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(333, 85);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // runTimeCustomisationComponent1
            // 
            this.runTimeCustomisationComponent1.ParentControl = this;
            this.runTimeCustomisationComponent1.ParentControlName = "DevExpress.XtraEditors.XtraForm";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkShowLogFile);
            this.panel1.Controls.Add(this.dialogButtonStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(437, 63);
            this.panel1.TabIndex = 3;
            // 
            // linkShowLogFile
            // 
            this.linkShowLogFile.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 102, 204);
            this.linkShowLogFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkShowLogFile.Location = new System.Drawing.Point(364, 11);
            this.linkShowLogFile.Name = "linkShowLogFile";
            this.linkShowLogFile.Size = new System.Drawing.Size(41, 13);
            this.linkShowLogFile.TabIndex = 8;
            this.linkShowLogFile.Text = "Link text";
            this.linkShowLogFile.Visible = false;
            // 
            // dialogButtonStrip1
            // 
            this.dialogButtonStrip1.AutoSize = true;
            this.dialogButtonStrip1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.dialogButtonStrip1.ButtonPadding = 3;
            stripButton1.Caption = "OK";
            stripButton1.Result = System.Windows.Forms.DialogResult.OK;
            stripButton2.Caption = "Cancel";
            stripButton2.Result = System.Windows.Forms.DialogResult.Cancel;
            this.dialogButtonStrip1.Buttons.AddRange(new StripButton[] {
            stripButton1,
            stripButton2});
            this.dialogButtonStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtonStrip1.Location = new System.Drawing.Point(0, 27);
            this.dialogButtonStrip1.Name = "dialogButtonStrip1";
            this.dialogButtonStrip1.Size = new System.Drawing.Size(437, 36);
            this.dialogButtonStrip1.TabIndex = 0;
            // 
            // VistaDialog
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 136);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VistaDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dialog Title";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dialogButtonStrip1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }

    #region Class: VistaDialogResource
    /// <summary>
    /// Pairs a resource manager with a resource name, both taken from an expression. LoadFromXML
    /// reads the dialog template through it.
    /// </summary>
    public class VistaDialogResource
    {

        public VistaDialogResource(Expression<Func<string>> expr)
        {
            ResourceManager manager;
            string name;
            // When the expression cannot be resolved, Manager and Name stay null, and GetString
            // fails later.
            if (Localizer.GetResourceFromExpression(expr, out manager, out name))
            {
                Manager = manager;
                Name = name;
            }
        }

        public ResourceManager Manager { get; private set; }
        public string Name { get; private set; }

        internal string GetString()
        {
            // ResourceManager.GetString returns null for a name that is not present, and that null
            // is passed on to the caller as it is.
            return Manager.GetString(Name);
        }
    }
    #endregion
}
