/*
 * Finds the help link for whatever the user is looking at, and appends help links to tooltips. The
 * constructor installs an application-wide F1 message filter and hooks the tooltip controller's
 * BeforeShow. In that handler, an earlier help link and its separator are stripped and re-added
 * from a strict match on the resource under the mouse. GetHelpLinkForCurrentContext tries a
 * visible tooltip's link, then the control under the mouse, then the enclosing dialog, and finally
 * the current workflow section, stopping at the first non-null result. Every lookup passes the
 * current scenario configuration, which is null while no scenario is open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using MineSched.Logic;
using MineSched.Model;
using MineSched.UI.DX;
using MineSched.UI.RunTimeCustomisation;
using MineSched.WinForms.RunTimeCustomisation;

namespace MineSched.UI.HelpViewing
{
    internal class ContextSensitiveHelp
    {
        /// <summary>
        /// Supplies the current scenario and workflow section for every lookup.
        /// </summary>
        readonly MainForm mainForm;
        readonly HelpLinks helpLinks;

        public ContextSensitiveHelp(MineSchedHelp help, MainForm mainForm, ToolTipController controller)
        {
            helpLinks = new HelpLinks(help.FileTools);
            this.mainForm = mainForm;
            // The filter is added here and not removed anywhere in this class.
            Application.AddMessageFilter(new F1MessageFilter(help));
            controller.BeforeShow += BeforeShowToolTip;
        }

        private ScenarioConfigurations? ScenarioConfiguration
        {
            get
            {
                return mainForm.CurrentScenario == null ? (ScenarioConfigurations?) null : mainForm.CurrentScenario.Configuration;
            }
        }

        private WorkflowSections CurrentWorkflowSection
        {
            get
            {
                return mainForm.App.Workflow.CurrentSection;
            }
        }
        
        internal HelpLink GetHelpLinkForCurrentContext(IntPtr controlHandle)
        {
            // The tooltip comes first, so F1 pressed while a tooltip shows opens the same link
            // that tooltip displays.
            return GetVisibleToolTipHelpLink() ?? GetFocusedControlHelpLink(controlHandle) ?? GetFocusedDialogHelpLink(controlHandle) ?? GetWorkflowHelpLink();
        }

        /// <summary>
        /// Queues the action on the main form's UI thread; if the form's handle is not created yet,
        /// the action is dropped.
        /// </summary>
        internal void RunOnUiLater(Action action)
        {
            if (mainForm.IsHandleCreated)
            {
                mainForm.BeginInvoke(action);
            }
        }

        /// <summary>
        /// Both outputs stay null unless the control has a customisation component; the resource is
        /// the first candidate at the point, or null if there is none.
        /// </summary>
        private void GetContainerAndResource(Control control, Point screenPosition, out string container, out string resource)
        {
            container = null;
            resource = null;

            if (control != null)
            {
                var customisation = RuntimeResourceComponent.FindCustomisationComponent(control);
                if (customisation != null)
                {
                    var resourcePicker = new SuperToolTipResource();
                    // The screen position is turned into the control's client coordinates before
                    // picking targets.
                    var candidateResources = resourcePicker.GetPossibleTargetsAt(customisation.ParentControl, control, control.PointToClient(screenPosition));
                    container = customisation.ParentControlName;
                    resource = candidateResources.FirstOrDefault();
                }
            }
        }

        private HelpLink GetVisibleToolTipHelpLink()
        {
            using (var toolTipController = new DefaultToolTipController())
            {
                // These private properties are read by reflection; if either is not found, no link
                // is returned.
                var toolTipIsVisible = toolTipController.DefaultController.GetType().GetProperty("CurrentSuperTip", BindingFlags.Instance | BindingFlags.NonPublic);
                var getToolTip = toolTipController.DefaultController.GetType().GetProperty("SuperTooltip", BindingFlags.Instance | BindingFlags.NonPublic);

                if (toolTipIsVisible != null && getToolTip != null)
                {
                    var isVisible = toolTipIsVisible.GetValue(toolTipController.DefaultController, null) != null;
                    var toolTip = getToolTip.GetValue(toolTipController.DefaultController, null) as SuperToolTip;

                    if (isVisible && toolTip != null && toolTip.Items.Count > 0)
                    {
                        // Only the last item is checked, because BeforeShowToolTip always appends
                        // the help link at the end.
                        var helpLinkItem = toolTip.Items[toolTip.Items.Count - 1] as MineSchedHelpToolTipItem;
                        if (helpLinkItem != null)
                        {
                            return helpLinkItem.HelpLink;
                        }
                    }
                }
            }

            return null;
        }

        private void BeforeShowToolTip(object sender, ToolTipControllerShowEventArgs e)
        {
            var mousePosition = Control.MousePosition;
            string container;
            string resource;
            GetContainerAndResource(e.SelectedControl, mousePosition, out container, out resource);

            // With no resource, the old link is still removed but none is added.
            if (e.SuperTip != null)
            {
                // Remove the current help link, if present
                if (e.SuperTip.Items.Count > 0 && e.SuperTip.Items[e.SuperTip.Items.Count - 1] is MineSchedHelpToolTipItem)
                {
                    // Removing the link and then the separator before it stops repeated shows from
                    // stacking links.
                    e.SuperTip.Items.RemoveAt(e.SuperTip.Items.Count - 1); // the help link
                    e.SuperTip.Items.RemoveAt(e.SuperTip.Items.Count - 1); // the separator
                }

                if (resource != null)
                {
                    // Tooltips take only a strict resource match, while F1 lookups use the looser
                    // mode.
                    var resourceMatchLink = helpLinks.Find(ScenarioConfiguration, CurrentWorkflowSection, container, resource, HelpLinkMatchingMode.StrictResourceMatch);

                    if (resourceMatchLink != null)
                    {
                        e.SuperTip.Items.Add(new ToolTipSeparatorItem());
                        e.SuperTip.Items.Add(new MineSchedHelpToolTipItem(resourceMatchLink));
                    }
                }
            }
        }

        private HelpLink GetWorkflowHelpLink()
        {
            return helpLinks.Find(ScenarioConfiguration, CurrentWorkflowSection, null, null, HelpLinkMatchingMode.LooseContainerOrWorkflowMatch);
        }

        private HelpLink GetFocusedControlHelpLink(IntPtr controlHandle)
        {
            var mousePos = Control.MousePosition;
            // Locates the customisation component from the mouse position and the handle that had
            // focus.
            var rtc = RuntimeResourceComponent.FindCustomisationComponent(mousePos, controlHandle);

            if (rtc != null)
            {
                // The target comes from the container's active control, not from the control under
                // the mouse.
                string resourceName = GetTargetAtPoint(rtc, mousePos);
                // Controls under the "dialogs" container are looked up in every section (None),
                // whatever workflow step is current.
                WorkflowSections currentWorkflowSection = rtc.ParentControlName == "dialogs" ? WorkflowSections.None : this.CurrentWorkflowSection;
                return helpLinks.Find(ScenarioConfiguration, currentWorkflowSection, rtc.ParentControlName, resourceName, HelpLinkMatchingMode.LooseContainerOrWorkflowMatch);
            }

            return null;
        }

        private HelpLink GetFocusedDialogHelpLink(IntPtr controlHandle)
        {
            // FromChildHandle also covers handles that belong to child windows inside a control.
            var control = Control.FromHandle(controlHandle) ?? Control.FromChildHandle(controlHandle);
            var form = control == null ? null : control.FindForm();

            // Only VistaDialog forms match; they are looked up by form name under "dialogs", with
            // no workflow section.
            if (form != null && form is VistaDialog)
            {
                return helpLinks.Find(ScenarioConfiguration, WorkflowSections.None, "dialogs", form.Name, HelpLinkMatchingMode.LooseContainerOrWorkflowMatch);
            }

            return null;
        }

        private string GetTargetAtPoint(RuntimeResourceComponent rtc, Point mousePosition)
        {
            // Returns null when the parent is not a ContainerControl or has no active control.
            var parentAsContainerControl = rtc.ParentControl == null ? null : rtc.ParentControl as ContainerControl;
            var controlWithinContainer = parentAsContainerControl == null ? null : parentAsContainerControl.ActiveControl;
            if (controlWithinContainer != null)
                return RuntimeResourceComponent.GetEditTargets(rtc, controlWithinContainer, controlWithinContainer.PointToClient(mousePosition)).FirstOrDefault();
            return null;
        }
    }
}
