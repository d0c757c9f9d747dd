/*
 * Swaps the dock panels and the DevelopmentSection object shown by a DevelopmentSetupStep whenever
 * WorkflowStep is set to a different value. The old section is disconnected first: its docking
 * layout is saved into the scenario's application settings, and its panel controls, dock panels
 * and section object are disposed. The new section is then created by reflection, and each of its
 * marked panel properties gets a fresh dock panel. A layout is then restored from the saved
 * settings or from a defaults XML file beside the executable. Saved layouts are "docklayout"
 * elements keyed by section name under the "developmentstep" settings root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MineSched.Logic;
using MineSched.UI.Development.Sections;
using System.Reflection;
using DevExpress.XtraBars.Docking;
using MineSched.Model;
using System.Windows.Forms;
using MineSched.Util;
using MineSched.Exceptions;
using DevExpress.XtraLayout;
using System.Xml.Linq;
using MineSched.Util.IO;
using System.IO;

namespace MineSched.UI.Development
{
    /// <summary>
    /// This is not a singleton, but there should only ever be one per instance of <see cref="DevelopmentSetupStep"/>.
    /// </summary>
    internal class DevelopmentSectionSwitcher : IDisposable
    {
        public event EventHandler SectionConnected;
        public event EventHandler SectionDisconnecting;

        /// <summary>
        /// Only "docklayout" elements whose version attribute equals this value are read back, and
        /// stored layouts that lack a version are stamped with it.
        /// </summary>
        static readonly string DOCK_VERSION = "2";


        public DevelopmentSectionSwitcher( DevelopmentSetupStep setupStep )
        {
            SetupStep = setupStep;
            // The lambda reads AllowUserDockingInteraction on every drag, so drags are cancelled
            // outside development mode and also after Dispose has cleared SetupStep.
            SetupStep.DockManager.StartDocking += ( s, e ) =>
            {
                e.Cancel = !AllowUserDockingInteraction;
            };
        }

        public DevelopmentSetupStep SetupStep { get; private set; }

        /// <summary>
        /// ScenarioReference, CurrentScenario and DockManager each return null rather than throwing
        /// once SetupStep is null.
        /// </summary>
        public IScenarioReference ScenarioReference
        {
            get
            {
                if (SetupStep == null)
                    return null;

                return SetupStep.ScenarioReference;
            }
        }

        public Scenario CurrentScenario
        {
            get
            {
                if (ScenarioReference == null)
                    return null;

                return ScenarioReference.CurrentScenario;
            }
        }

        public DevelopmentSection CurrentSection
        {
            get { return currentSection; }
        }

        public DockManager DockManager
        {
            get
            {
                if (SetupStep == null)
                    return null;

                return SetupStep.DockManager;
            }
        }

        public bool AllowUserDockingInteraction
        {
            get
            {
                if (SetupStep == null)
                    return false;

                return SetupStep.IsDevelopmentMode;
            }
        }

        /// <summary>
        /// These two lists are filled together by CreateDockingPanel, one control and one panel per
        /// marked property, and are emptied only by DisconnectSection after it disposes their
        /// contents.
        /// </summary>
        private List<Control> dockingControls = new List<Control>();
        private List<DevExpress.XtraBars.Docking.DockPanel> dockingPanels = new List<DevExpress.XtraBars.Docking.DockPanel>();

        WorkflowSectionDefinition workflowStep;
        private DevelopmentSection currentSection;
        /// <summary>
        /// While an update block is open, WorkflowStep cannot be set. A SectionConnected or
        /// SectionDisconnecting handler that tries to switch steps gets an
        /// InvalidOperationException instead of re-entering the switch.
        /// </summary>
        private BeginEndUpdater sectionChanging = new BeginEndUpdater(null);

        /// <summary>
        /// The workflow step to switch to. Setting causes a switch in the controls
        /// currently shown.
        /// </summary>
        public WorkflowSectionDefinition WorkflowStep
        {
            get { return workflowStep; }
            set
            {
                if (sectionChanging.IsUpdating)
                    throw new InvalidOperationException("Cannot change a workflow step in the middle of a disconnect/connect.");

                // The static object.Equals accepts nulls, and assigning the current step again
                // does nothing, so no layout is saved or reloaded.
                if (!Equals(workflowStep, value))
                {
                    using (sectionChanging.UpdateBlock())
                    {
                        // Disconnecting must happen before the field changes because
                        // StoreDockingLayout keys the saved layout by WorkflowStep.ConfigName,
                        // which must still name the outgoing section.
                        DisconnectSection();

                        workflowStep = value;

                        ConnectSection();
                    }
                }
            }
        }

        /// <summary>
        /// Dispose saves the current layout and tears down the section's panels before dropping
        /// subscribers and the setup step, since DisconnectSection needs SetupStep.
        /// </summary>
        public void Dispose()
        {
            DisconnectSection();
            SectionConnected = null;
            SectionDisconnecting = null;
            SetupStep = null;
        }

        private void ConnectSection()
        {
            // When the step's SectionUIType is not a DevelopmentSection type, nothing is connected
            // and currentSection stays null.
            if (GetSectionTypeForWorkflow(this.WorkflowStep) is var sectionType && sectionType is not null)
            {
                var sectionInstance = CreateSectionInstance(sectionType);

                // Panels are created, each carrying the ID from its attribute, before the layout
                // is restored, so the restored XML has panels to apply to.
                SetupPanels(sectionInstance);

                currentSection = sectionInstance;

                // The order is layout restore, then SectionConnected, then SetInitialized on the
                // panels and finally on the section.
                LoadDockingLayout(CurrentScenario.ApplicationSettings);
                OnSectionConnected();

                OnInitialized();
            }
        }

        private string DefaultDockingLayoutFilename
        {
            get
            {
                var path = Path.GetDirectoryName(Application.ExecutablePath);
                return Path.Combine(path, "DockingLayoutDefaults.xml");
            }
        }

        /// <summary>
        /// A missing or unparsable defaults file yields an empty "nothing" element, so the defaults
        /// contribute no layouts and loading continues.
        /// </summary>
        private XElement GetDefaultDockingLayout()
        {
            try
            {
                using (StreamReader sr = new StreamReader(DefaultDockingLayoutFilename))
                {
                    var xml = XDocument.Load(sr);

                    return xml.Root;
                }
            }
            catch (Exception)
            {
                // Just return an empty element. 
                return new XElement("nothing");
            }
        }

        /// <summary>
        /// Loads the docking layout for <paramref name="settings"/>.
        /// </summary>
        /// <param name="settings"></param>
        public void LoadDockingLayout(ApplicationSettings settings)
        {
            // The user's saved layouts are searched before the defaults file. Any exception is
            // swallowed, which leaves the new panels where AddPanel put them, docked right.
            try
            {
                var dockingLayout = FindDockingLayoutForSection(
                    this.WorkflowStep.ConfigName,
                    settings["developmentstep"],
                    GetDefaultDockingLayout());

                if (dockingLayout != null)
                {
                    LoadDockingLayout(dockingLayout);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Among version-matching "docklayout" elements for the section, a candidate replaces the
        /// best so far only if there is no best yet or it holds a panel ID the best lacks. For
        /// example, if the settings hold panels {A,B} and the defaults hold {A,B,C}, the defaults
        /// win because C is new. If the defaults hold only {A}, the settings layout is kept. The
        /// returned element is the DockManager XML inside "dockingxml", not the wrapper.
        /// </summary>
        private XElement FindDockingLayoutForSection(string sectionName, params XElement[] roots)
        {
            // We search through all the roots until we find the best
            var previousBest = (XElement)null;
            var panelIDs = new Guid[0];

            foreach (var root in roots)
            {
                // Look for an exact match for the section name
                if (!string.IsNullOrEmpty(sectionName) && root != null)
                {
                    var dockLayouts = root.Elements().Where(x => x.Name == "docklayout" && x.Attribute("version") != null && x.Attribute("version").Value == DOCK_VERSION);
                    foreach (var dockLayout in dockLayouts)
                    {
                        var sectionInAttribute = GetSectionFromAttribute(dockLayout);
                        if (sectionInAttribute == sectionName)
                        {
                            // found an exact match.
                            var dockingXML = dockLayout.Element("dockingxml");
                            if (dockingXML != null)
                            {
                                // The "dockingxml" wrapper holds the DockManager's own layout root
                                // as its first child node.
                                dockingXML = dockingXML.FirstNode as XElement;
                                var panelIDsInXml = GetPanelIDsFromDockingLayout(dockingXML).ToArray();
                                if (panelIDs.Length == 0 || panelIDsInXml.Except(panelIDs).Any())
                                {
                                    previousBest = dockingXML;
                                    panelIDs = panelIDsInXml;

                                    // The chosen candidate is patched in place before it is
                                    // returned, so older layouts without OriginalSize entries are
                                    // completed before DockManager reads them.
                                    FixPanelSizeForOlderScenarios(previousBest);
                                }
                            }
                        }
                    }
                }
            }

            return previousBest;
        }

        /// <summary>
        /// A missing section attribute gives an empty string. That never matches a non-empty
        /// section name, and DockLayoutToDictionary skips it.
        /// </summary>
        private static String GetSectionFromAttribute(XElement x)
        {
            if (x.Attribute("section") == null)
                return string.Empty;

            return x.Attribute("section").Value.ToString();
        }

        /// <summary>
        /// Returns the first direct child whose "name" attribute equals propertyName, or null.
        /// Children without a name attribute cast to null and never match a non-null name.
        /// </summary>
        XElement GetXMLProperty(XElement element, String propertyName)
        {
            var property = element.Elements().FirstOrDefault(
                (property) =>
                {
                    return string.Equals(propertyName, (string)property.Attribute("name"));
                });

            return property;
        }

        /// <summary>
        /// Correct windows Panels and set their original size 
        /// </summary>
        /// <param name="dockingXML"></param>
        int FixPanelSizeForOlderScenarios(XElement dockingXML)
        {
            // Only the first "Panels" property is examined, because of the break. Each panel entry
            // there that has XtraBounds but no OriginalSize gets an OriginalSize property holding
            // the XtraBounds text. The return value counts those additions.
            int fixesApplied = 0;
            foreach (var xele in dockingXML.Elements("property"))
            {
                if (string.Equals("Panels", ((string)xele.Attribute("name"))))
                {
                    foreach (var xElementSub in xele.Elements())
                    {
                        if (GetXMLProperty(xElementSub, "OriginalSize") == null)
                        {
                            var propertyXtraBounds = GetXMLProperty(xElementSub, "XtraBounds");

                            if (propertyXtraBounds != null)
                            {
                                var newElementOriginalSize = new XElement("property", propertyXtraBounds.Value);
                                newElementOriginalSize.SetAttributeValue("name", "OriginalSize");
                                xElementSub.Add(newElementOriginalSize);
                                fixesApplied++;
                            }
                        }
                    }

                    break;
                }
            }
            return fixesApplied;
        }

        /// <summary>
        /// Walks from the first "Panels" property into each panel's "ID" property. Values that do
        /// not parse as a Guid are silently skipped. Results are yielded lazily, so the caller's
        /// ToArray drives the walk.
        /// </summary>
        private IEnumerable<Guid> GetPanelIDsFromDockingLayout(XElement x)
        {
            foreach (var item in x.Elements("property"))
            {
                if (string.Equals("Panels", ((string)item.Attribute("name"))))
                {
                    foreach (var subitem in item.Elements())
                    {
                        foreach (var prop in subitem.Elements())
                        {
                            if (string.Equals("ID", ((string)prop.Attribute("name"))))
                            {
                                Guid? id = null;
                                try
                                {
                                    id = new Guid(prop.Value);
                                }
                                catch (Exception) { }

                                if (id.HasValue)
                                    yield return id.Value;
                            }
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// The restore here is from a file path, so the XML is first written to a temporary file,
        /// which the using block disposes after the restore.
        /// </summary>
        private void LoadDockingLayout(XElement sectionDockingXml)
        {
            using (TempFile tempFile = FileTools.GetTempFile("xml"))
            {
                var contents = sectionDockingXml.ToString();
                File.WriteAllText(tempFile.Filename, contents);

                DockManager.RestoreLayoutFromXml(tempFile.Filename);

                // Floating is switched off again on every dock panel after the restore, so a
                // restored layout cannot leave panels floatable.
                foreach (var panel in DockManager.Panels.OfType<DockPanel>())
                {
                    panel.Options.AllowFloating = false;
                }
            }
        }

        private void OnSectionConnected()
        {
            if (SectionConnected != null)
                SectionConnected(this, EventArgs.Empty);
        }

        /// <summary>
        /// The panels are marked initialized before the section itself.
        /// </summary>
        protected void OnInitialized()
        {
            foreach (var control in this.dockingControls)
            {
                if (control is DevelopmentPanel)
                    ((DevelopmentPanel)control).SetInitialized();
            }

            this.currentSection.SetInitialized();
        }

        private void OnSectionDisconnecting()
        {
            if (SectionDisconnecting != null)
                SectionDisconnecting(this, EventArgs.Empty);
        }

        private void DisconnectSection()
        {
            // A canvas repaint is scheduled even when no section is connected, as during the first
            // switch.
            SetupStep.Canvas.RecreateShadowAndRepaintLater();

            if (currentSection != null)
            {
                // The layout is captured while the panels still exist, and SectionDisconnecting
                // fires before anything is disposed, so handlers can still use CurrentSection.
                StoreDockingLayout(CurrentScenario.ApplicationSettings);

                OnSectionDisconnecting();

                SetupStep.Canvas.CurrentTool = null;

                foreach (Control control in dockingControls)
                {
                    var scenarioAwareControl = control as ScenarioAwareControl;
                    if (scenarioAwareControl != null)
                    {
                        // ScenarioAwareControl instances get OnPreDispose before Dispose, while
                        // they are still intact.
                        scenarioAwareControl.OnPreDispose();
                    }

                    control.Dispose();
                }

                foreach (var panel in dockingPanels)
                {
                    // Each panel is removed from the DockManager before it is disposed.
                    this.DockManager.RemovePanel(panel);
                    panel.Dispose();
                }

                dockingControls.Clear();
                dockingPanels.Clear();

                currentSection.Dispose();
                currentSection = null;
            }
        }

        /// <summary>
        /// Snapshots the current DockManager layout under the current step's ConfigName.
        /// </summary>
        public void StoreDockingLayout(ApplicationSettings settings)
        {
            StoreDockingLayout(this.WorkflowStep.ConfigName, GetCurrentDockingLayout(), settings);
        }

        /// <summary>
        /// With a null or empty section name nothing is stored. Otherwise existing "docklayout"
        /// children are keyed by section, the new layout replaces its entry, and the root is
        /// emptied with RemoveAll, which also drops its attributes and any non-docklayout children.
        /// The layouts are then re-added in sorted section order and written back with
        /// settings.Set.
        /// </summary>
        private void StoreDockingLayout(String sectionName, XElement layout, ApplicationSettings settings)
        {
            if (!string.IsNullOrEmpty(sectionName))
            {
                var root = settings["developmentstep"];

                SortedDictionary<string, XElement> existingLayouts =
                    DockLayoutToDictionary(root.Elements("docklayout"));

                // overwrite with the new value
                existingLayouts[sectionName] = layout;

                root.RemoveAll();

                foreach (var lyout in existingLayouts.Values)
                {
                    var version = lyout.Attribute("version");

                    // Layouts from GetCurrentDockingLayout carry no version attribute, so they
                    // receive DOCK_VERSION here.
                    if (version == null)
                    {
                        // set the current version;
                        version = new XAttribute("version", DOCK_VERSION);
                        lyout.Add(version);
                    }

                    root.Add(lyout);
                }

                settings.Set(root);
            }
        }

        private XElement GetCurrentDockingLayout()
        {
            var name = this.WorkflowStep.ConfigName;

            XElement dockingXML = null;
            try
            {
                using (var ms = new MemoryStream())
                {
                    // The saved bytes are decoded as UTF-8 after skipping the first bytes, as many
                    // as the UTF-8 preamble has, before the XML is parsed.
                    DockManager.SaveLayoutToStream(ms);
                    byte[] sourceArray = ms.ToArray();

                    var enc = Encoding.UTF8;
                    byte[] preamble = enc.GetPreamble();
                    string xml = enc.GetString(sourceArray, preamble.Length, sourceArray.Length - preamble.Length);
                    dockingXML = XElement.Parse(xml);
                }
            }
            catch (Exception)
            {
            }

            // save current layout for section
            return new XElement("docklayout",
                        new XAttribute("section", name),
                        new XElement("dockingxml", dockingXML)
                        );
        }

        /// <summary>
        /// Owner, Canvas and SetupStep are set before any panel is created. Only public instance
        /// properties whose type derives from Control and that carry DevelopmentPanelAttribute get
        /// a panel, and only the first such attribute is used.
        /// </summary>
        private void SetupPanels(DevelopmentSection section)
        {
            var type = section.GetType();

            section.Owner = this.SetupStep;
            section.Canvas = SetupStep.Canvas;
            section.SetupStep = SetupStep;

            foreach (var prop in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy))
            {
                var propType = prop.PropertyType;
                var attributes = prop.GetCustomAttributes(typeof(DevelopmentPanelAttribute), true);

                DevelopmentPanelAttribute panelAttr = null;
                if (attributes != null && attributes.Length > 0)
                {
                    panelAttr = (DevelopmentPanelAttribute)attributes[0];
                }

                if (panelAttr != null && propType.IsSubclassOf(typeof(Control)))
                {
                    var panelControl = CreateDockingPanel(propType, panelAttr.Id, prop.Name);
                    // The new control is assigned through the property's setter, so each marked
                    // property needs a public setter.
                    prop.SetValue(section, panelControl, null);
                }
            }

            // ScenarioReference is given to the section only after its panel properties are
            // filled, and then passed to the panels by the parameterless overload.
            section.ScenarioReference = this.ScenarioReference;

            SetupPanels();
        }

        private void SetupPanels()
        {
            foreach (var control in this.dockingControls)
            {
                if (control is DevelopmentPanel)
                    ((DevelopmentPanel)control).Canvas = this.SetupStep.Canvas;

                if (control is ScenarioAwareControl)
                    ((ScenarioAwareControl)control).ScenarioReference = ScenarioReference;
            }
        }

        /// <summary>
        /// The control type is cast to DevelopmentPanel, so marked properties must be
        /// DevelopmentPanel types with a public parameterless constructor.
        /// </summary>
        private Control CreateDockingPanel(Type controlType, Guid panelID, string panelName)
        {
            DevelopmentPanel panelControl = (DevelopmentPanel)Activator.CreateInstance(controlType);
            panelControl.PanelPropertyName = panelName;

            var panel = DockManager.AddPanel(DockingStyle.Right);
            panel.Options.ShowCloseButton = false;
            panel.Options.ShowMaximizeButton = false;
            panel.Options.AllowFloating = false;
            // These manager-wide options are set again for every panel created.
            DockManager.DockingOptions.ShowCaptionOnMouseHover = true;
            DockManager.DockingOptions.ShowCloseButton = false;

            if (panelControl != null)
            {
                panel.Text = panelControl.GetLocalisedCaption();
            }
            else
            {
                panel.Text = panelControl.GetType().Name;
            }

            panel.Name = panelControl.Name + "Panel";
            // The ID comes from the property's attribute, so it stays the same across runs and
            // saved layouts can find the panel by it.
            panel.ID = panelID;

            panelControl.Dock = DockStyle.Fill;
            panel.ControlContainer.Controls.Add(panelControl);

            panelControl.Hide();
            panelControl.Show();

            // Recording the control and panel here is what lets DisconnectSection dispose them
            // later.
            dockingControls.Add(panelControl);
            dockingPanels.Add(panel);

            panel.Show();

            return panelControl;
        }

        private DevelopmentSection CreateSectionInstance(Type sectionType)
        {
            // The section type must have a public parameterless constructor.
            return (DevelopmentSection)Activator.CreateInstance(sectionType);
        }

        /// <summary>
        /// Returns null if unable to find a section type to switch to.
        /// </summary>
        private Type GetSectionTypeForWorkflow(WorkflowSectionDefinition workflowState)
        {
            // Type.IsAssignableFrom returns false for a null type, so a step without SectionUIType
            // also yields null.
            var type = workflowState.SectionUIType;

            return ( typeof( DevelopmentSection ).IsAssignableFrom( type ) ) ? type : null;
        }

        /// <summary>
        /// Resetting replaces the saved root with an empty "developmentstep" element, so the
        /// following load can match only the defaults file. The layout is applied to the panels
        /// already shown.
        /// </summary>
        internal void ResetDockingDefault()
        {
            var settings = CurrentScenario.ApplicationSettings;

            ClearDockingLayout(settings);
            LoadDockingLayout(settings);
        }

        private void ClearDockingLayout(ApplicationSettings settings)
        {
            XElement local = new XElement("developmentstep");
            settings.Set(local);
        }

        /// <summary>
        /// The current layout is saved to settings first. Default entries go into the dictionary
        /// before the settings entries, so a section present in both takes the settings version.
        /// The merged, sorted result overwrites the defaults file beside the executable.
        /// </summary>
        internal void SaveDefaultDockingLayout(ApplicationSettings settings)
        {
            StoreDockingLayout(settings);

            // add the defaults first, so the current layout overwrites conflicting 
            // layouts.
            var layout = new SortedDictionary<string, XElement>();
            // All children of the defaults root with a section attribute are taken here, not only
            // "docklayout" elements.
            DockLayoutToDictionary(this.GetDefaultDockingLayout().Elements(), layout);
            DockLayoutToDictionary(settings["developmentstep"].Elements("docklayout"), layout);

            var root = new XElement("developmentstep", DictionaryToDockElements(layout));
            root.Save(DefaultDockingLayoutFilename);
        }

        private static SortedDictionary<string, XElement> DockLayoutToDictionary(IEnumerable<XElement> dockElements)
        {
            var layout = new SortedDictionary<string, XElement>();
            DockLayoutToDictionary(dockElements, layout);
            return layout;
        }

        /// <summary>
        /// Elements without a section attribute are skipped, and a later element with the same
        /// section replaces an earlier one.
        /// </summary>
        private static void DockLayoutToDictionary(IEnumerable<XElement> dockElements, SortedDictionary<string, XElement> elements)
        {
            foreach (var element in dockElements)
            {
                var section = GetSectionFromAttribute(element);
                if (!string.IsNullOrEmpty(section))
                {
                    elements[section] = element;
                }
            }
        }

        /// <summary>
        /// Missing version attributes are added to the elements in place. Being lazy, this runs
        /// only when the consuming XElement constructor enumerates it.
        /// </summary>
        private static IEnumerable<XElement> DictionaryToDockElements(SortedDictionary<string, XElement> elements)
        {
            foreach (var element in elements.Values)
            {
                var version = element.Attribute("version");

                if (version == null)
                {
                    // set the current version;
                    version = new XAttribute("version", DOCK_VERSION);
                    element.Add(version);
                }

                yield return element;
            }
        }
    }
}
