using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;
using MineSched.Logic.IO.ExcelWorkbook;
using MineSched.Model;
using MineSched.Util;

namespace MineSched.UI.DX
{
    /// <summary>
    /// This component provides unified toggling between IsSpreadsheetDriven settings and XtraTabPage hiding.
    /// Once configured trough its property editor, there will be no need to manually toggle between tab pages
    /// when switching IsSpreadsheetDriven settings; the appropriate tab will be shown.
    /// </summary>
    public class AdvancedModeController : Component, ISupportInitialize
    {                
        private IContainer components;

        #region Public Constructors

        /// <summary>
        /// Both constructors set the defaults that match the DefaultValue attributes on
        /// HideHeadings and EnableSpreadsheetView.
        /// </summary>
        public AdvancedModeController()
        {
            InitializeComponent();
            HideHeadings = true;
            EnableSpreadsheetView = true;
        }

        public AdvancedModeController( IContainer container )
        {
            //Required for designer support

            container.Add( this );
            InitializeComponent();
            HideHeadings = true;
            EnableSpreadsheetView = true;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets/sets the ScenarioAwareControl which will be used to monitor the current scenario's advanced mode settings.
        /// </summary>
        [Description( "Gets/sets the ScenarioAwareControl which will be used to monitor the current scenario's advanced mode settings." )]
        public ScenarioAwareControl ScenarioAwareControl
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the advanced mode category that will control tab visibility.
        /// </summary>
        [Description( "Gets/sets the advanced mode category that will control tab visibility." )]
        public AdvancedSettings.Category? Category
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the tab page to be set visible when advanced control for Category is disabled.
        /// </summary>
        [Description( "Gets/sets the tab page to be set visible when advanced control for Category is disabled." )]
        public XtraTabPage NormalPage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the tab page to be set visible when advanced control for Category is enabled.
        /// </summary>
        [Description( "Gets/sets the tab page to be set visible when advanced control for Category is enabled." )]
        public XtraTabPage AdvancedPage
        {
            get;
            set;
        }

        /// <summary>
        /// Automatically hide the tab headings for the tab control containing NormalPage and AdvancedPage.
        /// </summary>
        [Description( "Automatically hide the tab headings for the tab control containing NormalPage and AdvancedPage." )]
        [DefaultValue( true )]
        public bool HideHeadings
        {
            get;
            set;
        }

        /// <summary>
        /// Controls whether this controller allows switching to a spreadsheet view.
        /// </summary>
        [Description( "Controls whether this controller allows switching to a spreadsheet view." )]
        [DefaultValue( true )]
        public bool EnableSpreadsheetView
        {
            get;
            set;
        }

        /// <summary>
        /// BindingSource of the non-spreadsheet control used when not in advanced mode.  If set, that binding source will
        /// be disabled during workbook sync operations triggers by the spreadsheet.
        /// </summary>
        [Description( "BindingSource of the non-spreadsheet control used when not in advanced mode.  If set, that binding source will be disabled during workbook sync operations triggers by the spreadsheet." )]
        [DefaultValue( true )]
        public BindingSource NormalControlBindingSource
        {
            get;
            set;
        }

        #endregion Public Properties

        #region ISupportInitialize Members

        public void BeginInit()
        {
        }

        /// <summary>
        /// All wiring waits for EndInit, so NormalPage and ScenarioAwareControl must be assigned
        /// before it; if either is null here, an exception is thrown.
        /// </summary>
        public void EndInit()
        {
            doInit();
        }

        #endregion ISupportInitialize Members

        #region Methods

        private void doInit()
        {
            using ( MSLog.Block( "Initialise AdvancedModeController" ) )
            {
                // The tab control is taken from NormalPage, so AdvancedPage is expected to sit on
                // that same control.
                XtraTabControl tabControl = NormalPage.TabControl;

                if ( HideHeadings )
                    tabControl.ShowTabHeader = DefaultBoolean.False;

                ScenarioAwareControl.ConnectScenario += ( s, e ) => ConnectScenario();
                ScenarioAwareControl.DisconnectScenario += ( s, e ) => DisconnectScenario();
                // Connects at once, because a scenario may already be attached before the
                // ConnectScenario event is ever raised.
                ConnectScenario();

                // These are static events; this component unsubscribes from them in Dispose.
                WorkbookSync.TransferStarted += new EventHandler<WorkbookSyncEventArgs>( WorkbookSync_TransferStarted );
                WorkbookSync.TransferFinished += new EventHandler<WorkbookSyncEventArgs>( WorkbookSync_TransferFinished );
            }
        }

        /// <summary>
        /// This property is here just to make ConnectScenario and DisconnectScenario look cleaner.
        /// </summary>
        private Scenario CurrentScenario
        {
            get
            {
                return ( ScenarioAwareControl != null && ScenarioAwareControl.ScenarioReference != null ) ? ScenarioAwareControl.ScenarioReference.CurrentScenario : null;
            }
        }

        /// <summary>
        /// Handle connecting to the scenario.
        /// </summary>
        private void ConnectScenario()
        {
            if ( CurrentScenario != null )
            {
                // The settings handler is attached to the current scenario's object, so it must be
                // detached from that same object on disconnect.
                CurrentScenario.AdvancedSettings.AdvancedSettingsChanged += _AdvancedSettingsChanged;
                UpdateActiveTab();
            }
        }
        /// <summary>
        /// Handle disconnecting from the scenario.
        /// </summary>
        private void DisconnectScenario()
        {
            if ( CurrentScenario != null )
            {
                CurrentScenario.AdvancedSettings.AdvancedSettingsChanged -= _AdvancedSettingsChanged;
            }
            // Refreshes the tab even when no scenario remains; UpdateActiveTab then does nothing,
            // because its guard requires a current scenario.
            UpdateActiveTab();
        }
        /// <summary>
        /// When advanced mode settings change, just update the active control.
        /// </summary>
        private void _AdvancedSettingsChanged( object sender, AdvancedSettings.AdvancedSettingsEventArgs e )
        {
            UpdateActiveTab();
        }
        /// <summary>
        /// Update the visible tab page and contained data binding to toggle what the user sees.
        /// </summary>
        public void UpdateActiveTab()
        {
            // This reads ScenarioAwareControl directly, without the null checks CurrentScenario
            // makes, so it needs ScenarioAwareControl to be set.
            if ( ScenarioAwareControl.CurrentScenario != null && NormalPage != null && NormalPage.TabControl != null )
            {
                if ( EnableSpreadsheetView )
                {
                    bool show = IsInAdvancedMode;

                    // Shows AdvancedPage when show is true and NormalPage otherwise.
                    XtraTabControlHelper.ChooseActivePage( NormalPage.TabControl, AdvancedPage, NormalPage, show );
                }
                else
                {
                    // With the spreadsheet view disabled, the normal page is always shown,
                    // whatever the settings say.
                    XtraTabControlHelper.SetActivePage( NormalPage.TabControl, NormalPage );
                }
            }
        }

        internal bool IsInAdvancedMode
        {
            get
            {
                // With no Category set, the controller is never in advanced mode.
                bool isSpreadsheetDriven = false;
                if ( Category != null )
                {
                    AdvancedSettings settings = ScenarioAwareControl.CurrentScenario.AdvancedSettings;
                    isSpreadsheetDriven = settings.IsSpreadsheetDriven( Category.Value );
                }

                if ( EnableSpreadsheetView )
                {
                    return isSpreadsheetDriven;
                }
                else
                    return false;
            }
        }

        private void WorkbookSync_TransferStarted( object sender, WorkbookSyncEventArgs e )
        {
            // Transfers that come from the model leave the normal control's binding alone; only
            // other sources suspend it.
            if ( NormalControlBindingSource != null && e.Source != WorkbookSync.Source.Model )
            {
                // Binding is suspended and list-change events are muted, so the normal control
                // does not redraw row by row during a transfer.
                NormalControlBindingSource.SuspendBinding();
                NormalControlBindingSource.RaiseListChangedEvents = false;
            }
        }

        private void WorkbookSync_TransferFinished( object sender, WorkbookSyncEventArgs e )
        {
            if ( NormalControlBindingSource != null && e.Source != WorkbookSync.Source.Model )
            {
                // Reverses the start steps in the opposite order, then one ResetBindings(false)
                // refreshes the control once, since only values changed, not the schema.
                NormalControlBindingSource.RaiseListChangedEvents = true;
                NormalControlBindingSource.ResumeBinding();
                NormalControlBindingSource.ResetBindings( false );
            }
        }
        #endregion Methods


        #region IDisposable Members

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                WorkbookSync.TransferStarted -= WorkbookSync_TransferStarted;
                WorkbookSync.TransferFinished -= WorkbookSync_TransferFinished;
            }
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
