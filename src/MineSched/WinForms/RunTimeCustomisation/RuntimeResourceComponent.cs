/*
 * Lets users edit, at run time, the resources applied to WinForms controls, and applies stored
 * resources to a parent control once its handle exists. Each instance is tied to one parent
 * control, which the designer sets, and all instances share one static RuntimeResourceManager that
 * is set up on first use. When editing is allowed, a message filter catches clicks made with
 * Ctrl+Shift held, finds the control under the cursor and the component that owns it, and collects
 * edit targets from every WinformsRuntimeResource type marked with RuntimeResourceAttribute. One
 * target opens the editor dialog at once, while other counts build a menu. A confirmed edit is
 * stored under the parent's name, saved for the dialog's culture and applied straight away.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.ComponentModel;
using MineSched.Reflection;
using System.Drawing;
using MineSched.Util.RuntimeResources;
using System.ComponentModel.Design;
using DevExpress.XtraEditors;
using MineSched.Util;


namespace MineSched.WinForms.RunTimeCustomisation
{
    /// <summary>
    /// The Designer attribute makes the designer class below set ParentControl when the component
    /// is dropped onto a control at design time.
    /// </summary>
    [Designer(typeof(RuntimeResourcesComponentDesigner), typeof(IDesigner))]
    public class RuntimeResourceComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// Passed to OnFindCustomisationComponent handlers, and a handler that sets
        /// RuntimeComponent skips the search up the control tree.
        /// </summary>
        public class FindCustomisationComponentEventArgs : EventArgs
        {
            public Control ChildControl { get; set; }
            public RuntimeResourceComponent RuntimeComponent { get; set; }
        }

        /// <summary>
        /// Passed to MSLog.Block as its first argument in both ApplyResources overloads.
        /// </summary>
        const bool DebugResourceApplying = false;

        /// <summary>
        /// Guards the one-time setup in EnsureResourceManager, so two first uses at the same moment
        /// can't configure the shared manager twice or add two message filters.
        /// </summary>
        private static object sharedResourceManagerLock = new object();

        /// <summary>
        /// Static, so every component in the process shares one manager and one set of loaded
        /// resources.
        /// </summary>
        private static RuntimeResourceManager sharedResourceManager;

        /// <summary>
        /// Holds the editor dialog's bounds after an OK, so the next dialog opens with the same
        /// size and position; a cancelled dialog leaves it unchanged.
        /// </summary>
        private static Rectangle? lastResourceFormBounds = null;

        private Control parentControl;

        /// <summary>
        /// Returned by ParentControlName only when UseCustomParentName is true or no parent is set.
        /// </summary>
        string parentControlName = string.Empty;

        /// <summary>
        /// The most recent choice menu; it is disposed and replaced each time a new menu is built,
        /// and its visibility feeds IsEditingResource.
        /// </summary>
        ContextMenuStrip lastMenuStrip;

        /// <summary>
        /// Non-null only while EditResource has the editor dialog open.
        /// </summary>
        Form editorForm;

        /// <summary>
        /// Maps a control instance to the help text shown in place of editing when that control is
        /// picked; filled by DisableRuntimeTranslation.
        /// </summary>
        Dictionary<Control, string> controlsDisabledForTranslation = new Dictionary<Control, string>();

        /// <summary>
        /// Static, so one handler serves every component, and it gets the first chance to resolve a
        /// control before the reflection search.
        /// </summary>
        public static event EventHandler<FindCustomisationComponentEventArgs> OnFindCustomisationComponent;

        public RuntimeResourceComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the container is the owner's private components field, adding to it is what lets
        /// FindCustomisationComponent find this component by reflection.
        /// </summary>
        public RuntimeResourceComponent(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Both culture properties read the calling thread's cultures, so the result depends on
        /// which thread asks; resources are looked up by the UI culture.
        /// </summary>
        public static System.Globalization.CultureInfo CurrentCulture
        {
            get
            {
                return System.Threading.Thread.CurrentThread.CurrentCulture;
            }
        }

        public static System.Globalization.CultureInfo CurrentUICulture
        {
            get
            {
                return System.Threading.Thread.CurrentThread.CurrentUICulture;
            }
        }

        /// <summary>
        /// Triggers the one-time setup before returning the shared instance.
        /// </summary>
        public RuntimeResourceManager ResourceManager
        {
            get
            {
                EnsureResourceManager();
                return sharedResourceManager;
            }
        }

        public Control ParentControl
        {
            get { return this.parentControl; }
            set { this.parentControl = value; }
        }

        [DefaultValue(false)]
        public bool UseCustomParentName { get; set; }

        /// <summary>
        /// The key under which this parent's resources are stored and looked up. By default it is
        /// the parent's full type name, so all instances of one form class share resources: a form
        /// of type Ns.MyForm yields "Ns.MyForm".
        /// </summary>
        public string ParentControlName
        {
            get
            {
                if (this.UseCustomParentName || this.parentControl == null)
                {
                    return this.parentControlName;
                }
                else
                {
                    return this.parentControl.GetType().FullName;
                }
            }
            set
            {
                this.parentControlName = value;
            }
        }

        /// <summary>
        /// True while the choice menu is visible or the editor dialog is open.
        /// </summary>
        public bool IsEditingResource
        {
            get
            {
                return
                    this.lastMenuStrip != null && this.lastMenuStrip.Visible ||
                    this.EditorForm != null;
            }
        }

        public Form EditorForm { get { return this.editorForm; } }

        /// <summary>
        /// Installed by EnsureResourceManager when editing is allowed; it sees the application's
        /// messages before they reach any control.
        /// </summary>
        class RuntimeResourceMessageFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if ( m.Msg == 0x204 || // mousedown
                    m.Msg == 0xA4) //non-client right mouse 
                {
                    // Screen coordinates, which GetChildAtPoint and PointToClient both expect.
                    Point mousePosition = Control.MousePosition;
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control &&
                        (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        Control child = GetChildAtPoint(m.HWnd, mousePosition);

                        if (child != null)
                        {
                            RuntimeResourceComponent rtComponent = FindCustomisationComponent(child);

                            if (rtComponent != null)
                            {
                                ShowEditOptions(rtComponent, child, child.PointToClient(mousePosition));
                            }

                            // Returning true consumes the click whenever a control was found, even
                            // if no component owns it, so the clicked control never receives it.
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Public form of the lookup the filter does: from a window handle and a screen position to
        /// the owning component, or null.
        /// </summary>
        public static RuntimeResourceComponent FindCustomisationComponent(Point mousePosition, IntPtr controlHandle)
        {
            Control child = GetChildAtPoint(controlHandle, mousePosition);
            if (child != null)
            {
                return FindCustomisationComponent(child);
            }

            return null;
        }

        /// <summary>
        /// Turns the handle into a control, or into the control that owns a child window, then goes
        /// one level down to the child under the point. A TextBoxMaskBox child is skipped so the
        /// enclosing control is kept. Returns null if the handle belongs to no control.
        /// </summary>
        internal static Control GetChildAtPoint(IntPtr hWnd, Point mousePos)
        {
            Control child = Control.FromHandle(hWnd) ?? Control.FromChildHandle(hWnd);

            if (child != null)
            {
                Control grandchild = child.GetChildAtPoint(child.PointToClient(mousePos));
                if (grandchild != null)
                {
                    if (!(grandchild is TextBoxMaskBox))
                    {
                        child = grandchild;
                    }
                }
            }
            return child;
        }


        /// <summary>
        /// Event handlers are asked first, and then the search climbs from the control through its
        /// parents. For each control, every type in its inheritance chain is checked for a private
        /// instance field named components holding an IContainer, and the first
        /// RuntimeResourceComponent in it is returned. A nested user control that has its own
        /// component therefore wins over its form.
        /// </summary>
        public static RuntimeResourceComponent FindCustomisationComponent(Control child)
        {
            if (OnFindCustomisationComponent != null)
            {
                FindCustomisationComponentEventArgs fccEvent = new FindCustomisationComponentEventArgs
                {
                    ChildControl = child,
                };

                OnFindCustomisationComponent(child, fccEvent);
                if (fccEvent.RuntimeComponent != null)
                {
                    return fccEvent.RuntimeComponent;
                }
            }

            Control c = child;
            // The search starts from the control that opened the menu; if the menu has none,
            // SourceControl is null and the loop ends at once.
            if (c is ContextMenuStrip)
            {
                c = ((ContextMenuStrip)c).SourceControl;
            }

            while (c != null)
            {
                // Base types are checked one by one because GetField on a derived type doesn't
                // return private fields declared in its base classes.
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo componentsInfo = t.GetField("components", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (componentsInfo != null)
                    {
                        IContainer components = componentsInfo.GetValue(c) as IContainer;
                        if (components != null)
                        {
                            foreach (IComponent component in components.Components)
                            {
                                if (component is RuntimeResourceComponent)
                                {
                                    return (RuntimeResourceComponent)component;
                                }
                            }
                        }
                    }
                }
                c = c.Parent;
            }

            return null;
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
        }

        /// <summary>
        /// Does nothing without a parent. It applies at once if the handle exists; otherwise it
        /// waits for HandleCreated, and since that handler is never removed it applies again
        /// whenever the handle is recreated.
        /// </summary>
        public void EndInit()
        {
            if (ParentControl != null)
            {
                if (ParentControl.IsHandleCreated)
                {
                    ApplyResources();
                }
                else
                {
                    ParentControl.HandleCreated += (object s, EventArgs e) =>
                        {
                            ApplyResources();
                        };
                }
            }
        }

        #endregion

        /// <summary>
        /// Called by every constructor and by the ResourceManager getter, but only the first call
        /// does work. The executable's folder and the user data directory are set before
        /// GetResources loads the current UI culture.
        /// </summary>
        private static void EnsureResourceManager()
        {
            lock (sharedResourceManagerLock)
            {
                if (sharedResourceManager == null)
                {
                    sharedResourceManager = RuntimeResourceManager.Default;

                    sharedResourceManager.SystemSearchPaths.Add(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
                    sharedResourceManager.UserResourceDirectory = System.Windows.Forms.Application.UserAppDataPath;

                    sharedResourceManager.GetResources(CurrentUICulture);

                    // Only one filter is ever added, since this block runs once per process.
                    if (RuntimeResourceManager.AllowEditing)
                    {
                        Application.AddMessageFilter(new RuntimeResourceMessageFilter());
                    }
                }
            }
        }


        /// <summary>
        /// Runs from the message filter. Exactly one choice opens the editor directly; any other
        /// count, zero included, builds a menu under a disabled heading, so zero choices show only
        /// the heading.
        /// </summary>
        private static void ShowEditOptions(RuntimeResourceComponent rtc, Control child, Point point)
        {
            if (!RuntimeResourceManager.AllowEditing)
                return;

            if (rtc.controlsDisabledForTranslation.ContainsKey(child))
            {
                XtraMessageBox.Show(child.FindForm(), rtc.controlsDisabledForTranslation[child], "Cannot translate interactively");
                return;
            }

            List<TargetChoices> choices = GetEditChoices(rtc, child, point).ToList();
            if (choices.Count == 1)
            {
                // Any exception from extracting or editing is reported with this one message.
                try
                {
                    EditResource(rtc, choices[0].ResourceType, choices[0].Target, choices[0].FriendlyName);
                }
                catch
                {
                    XtraMessageBox.Show("No XML resource attached.", "Cannot translate interactively");
                }
            }
            else
            {
                // Disposing the previous menu keeps at most one menu alive per component.
                if (rtc.lastMenuStrip != null)
                {
                    rtc.lastMenuStrip.Dispose();
                    rtc.lastMenuStrip = null;
                }

                rtc.lastMenuStrip = new ContextMenuStrip();
                rtc.lastMenuStrip.Items.Add("Localisation menu").Enabled = false;
                rtc.lastMenuStrip.Items.Add(new ToolStripSeparator());

                foreach (TargetChoices choice in choices)
                {
                    AddMenuItem(rtc, rtc.lastMenuStrip, choice.ResourceType, choice.Target, choice.FriendlyName);
                }

                try
                {
                    // The point is relative to child, so it goes to screen coordinates and then
                    // into the parent's client area, where the menu is shown; any exception here,
                    // such as a null ParentControl, is swallowed.
                    Point localPoint = rtc.ParentControl.PointToClient( child.PointToScreen(point) );
                    rtc.lastMenuStrip.Show(rtc.ParentControl, localPoint);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Like GetEditChoices but returns target names only, with duplicates removed and empty or
        /// null targets kept.
        /// </summary>
        public static IEnumerable<string> GetEditTargets(RuntimeResourceComponent rtc, Control child, Point point)
        {
            List<string> targets = new List<string>();
            // Scans the current app domain for types marked with RuntimeResourceAttribute, passing
            // the string on to ClassHelper. Each matching WinformsRuntimeResource type needs a
            // public parameterless constructor for Activator.CreateInstance.
            foreach (Type t in ClassHelper.FindClassesWithAttribute(AppDomain.CurrentDomain, "MineSched", typeof(RuntimeResourceAttribute)))
            {
                if (typeof(WinformsRuntimeResource).IsAssignableFrom(t))
                {
                    WinformsRuntimeResource resource = (WinformsRuntimeResource)Activator.CreateInstance(t);
                    targets.AddRange(resource.GetPossibleTargetsAt(rtc.ParentControl, child, point));
                }
            }

            return targets.Distinct().ToArray();

        }


        class TargetChoices
        {
            public Type ResourceType { get; set; }
            public string Target { get; set; }
            public string FriendlyName { get; set; }
        }

        /// <summary>
        /// Lazy, so the type scan and object creation run only as the caller enumerates, which
        /// ShowEditOptions forces with ToList. Unlike GetEditTargets, empty targets are dropped and
        /// duplicates from different types are kept, each tagged with its type and friendly name.
        /// </summary>
        private static IEnumerable<TargetChoices> GetEditChoices(RuntimeResourceComponent rtc, Control child, Point point)
        {
            foreach (Type t in ClassHelper.FindClassesWithAttribute(AppDomain.CurrentDomain, "MineSched", typeof(RuntimeResourceAttribute)))
            {
                if (typeof(WinformsRuntimeResource).IsAssignableFrom(t))
                {
                    WinformsRuntimeResource resource = (WinformsRuntimeResource)Activator.CreateInstance(t);
                    foreach (string target in resource.GetPossibleTargetsAt(rtc.ParentControl, child, point))
                    {
                        if (!string.IsNullOrEmpty(target))
                        {
                            yield return new TargetChoices
                            {
                                ResourceType = t,
                                Target = target,
                                FriendlyName = resource.FriendlyName
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The lambda captures the component, type, target and name, so a click opens the same
        /// editor the single-choice path would.
        /// </summary>
        private static void AddMenuItem(RuntimeResourceComponent rtc, ContextMenuStrip s, Type resourceType, string target, string friendlyName)
        {
            var item = s.Items.Add(String.Format("{0}", friendlyName.ToTitleCase( CultureInfo.InvariantCulture) ) );
            item.Click += (object click_sender, EventArgs click_event) =>
            {
                EditResource(rtc, resourceType, target, friendlyName);
            };
        }


        /// <summary>
        /// Creates a fresh resource of the chosen type, checks that it has an editor, fills it from
        /// the live control with Extract, and shows a modal dialog. Only an OK with a non-null
        /// result stores the resource under ParentControlName and target for the dialog's culture,
        /// saves that culture and applies it to the parent. A type that isn't a RuntimeResource, or
        /// that returns no editor, does nothing.
        /// </summary>
        private static void EditResource(RuntimeResourceComponent rtc, Type resourceType, string target, string friendlyName)
        {
            RuntimeResource resource = Activator.CreateInstance(resourceType) as RuntimeResource;
            if (resource != null)
            {
                IRuntimeResourceEditor ed = resource.GetEditor();
                if (ed != null)
                {
                    ed.Dispose();
                    resource.Extract(rtc.ParentControl, target);

                    // The dialog is disposed on leaving the using block, after editorForm has been
                    // cleared.
                    using (RuntimeResourceForm f = new RuntimeResourceForm(resource, rtc.ResourceManager, rtc.ParentControlName, target, friendlyName))
                    {
                        rtc.editorForm = f;

                        if (lastResourceFormBounds != null)
                        {
                            f.Bounds = (Rectangle)lastResourceFormBounds;
                        }

                        f.StartPosition = FormStartPosition.CenterParent;
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            lastResourceFormBounds = f.Bounds;
                            RuntimeResource newResource = f.RuntimeResource;
                            if (newResource != null)
                            {
                                rtc.ResourceManager.SetResource(
                                    rtc.ParentControlName,
                                    target,
                                    f.Culture,
                                    newResource);

                                rtc.ResourceManager.Save(f.Culture);

                                // Applying here shows the edit on the open parent without
                                // reloading it.
                                newResource.Apply(rtc.ParentControl, target);
                            }
                        }
                        rtc.editorForm = null;
                    }
                }
            }
        }

        /// <summary>
        /// Applies each stored entry for this parent name in the current UI culture, each to its
        /// own target; EndInit calls it.
        /// </summary>
        void ApplyResources()
        {
            using (IDisposable l = MSLog.Block(DebugResourceApplying, "Applying Resources for {0}", this.ParentControlName))
            {
                RuntimeResourcesContainer resources = this.ResourceManager.GetResources(CurrentUICulture);

                IEnumerable<ResourceEntry> values = resources.Get(this.ParentControlName);
                foreach (ResourceEntry value in values)
                {
                    value.Resource.Apply(this.ParentControl, value.Target);
                }
            }
        }

        /// <summary>
        /// Applies only entries whose target is this control's Name, so a single control, such as
        /// one added after EndInit, can be localised alone; controls sharing a name share entries.
        /// </summary>
        public void ApplyResources(Control control)
        {
            using (IDisposable l = MSLog.Block(DebugResourceApplying, "Applying Resources for {0}.{1}", this.ParentControlName, control.Name))
            {
                RuntimeResourcesContainer resources = this.ResourceManager.GetResources(CurrentUICulture);

                IEnumerable<RuntimeResource> values = resources.Get(this.ParentControlName, control.Name);
                foreach (RuntimeResource value in values)
                {
                    value.Apply(this.ParentControl, control.Name);
                }
            }
        }

        /// <summary>
        /// A later call for the same control replaces its text, and no code shown removes an entry.
        /// </summary>
        public void DisableRuntimeTranslation(Control control, string helpText)
        {
            this.controlsDisabledForTranslation[control] = helpText;
        }

        /// <summary>
        /// Looks up one resource by target and type name, in the current UI culture, under this
        /// parent's name.
        /// </summary>
        public IRuntimeResource GetResource(string target, string type)
        {
            return this.ResourceManager.GetResource(this.ParentControlName, target, type, CurrentUICulture);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            EnsureResourceManager();

            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }


    /// <summary>
    /// Design-time only: ties each new component to the control being designed.
    /// </summary>
    public class RuntimeResourcesComponentDesigner : ComponentDesigner
    {
        public RuntimeResourcesComponentDesigner()
        {

        }

        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

        }

        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);

            // ParentComponent is the designer's root component, so ParentControl becomes the form
            // or user control being designed, not the nearest container.
            Control runtimeParent = this.ParentComponent as Control;

            if (runtimeParent != null)
            {
                RuntimeResourceComponent runtimeResource = this.Component as RuntimeResourceComponent;
                if (runtimeResource != null)
                {
                    runtimeResource.ParentControl = runtimeParent;
                }
            }
        }
    }
}
