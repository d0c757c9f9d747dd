/*
 * Lets the user pick a constraint type for a location from a dropdown and hosts a type-specific
 * sub-editor for the chosen constraint. One ConstraintType entry per enum value is kept in
 * _RawConstraints. When a scenario connects or EditValue changes, fresh constraint instances are
 * created for each entry, filtered by AllowedConstraints and offered in the dropdown, with the
 * current EditValue standing in for the instance of its own type. Picking an item sets EditValue,
 * which swaps the hosted editor in PanelMain and raises EditValueChanged. LocationDefinition
 * should be set before EditValue so a block editor receives it.
 */
using DevExpress.XtraEditors.Controls;
using MineSched.UI.Properties;
using MineSched.Model.Constraints;
using MineSched.Util.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MineSched.UI.DX;
using MineSched.UI.DX.Editors;
using DevExpress.XtraGrid.Columns;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.UI.Visualisation;
using MineSched.Graphics3D;

namespace MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor {
    public partial class ConstraintEditor : ScenarioAwareControl {
        /// <summary>
        /// A SortedDictionary keyed by the enum yields entries in enum order for the dropdown; the
        /// entries live as long as the control, and only their Constraint is replaced.
        /// </summary>
        private IDictionary<ConstraintTypes, ConstraintType> _RawConstraints;
        private ConstraintTypes _AllowedConstraints;
        private LocationConstraint _EditValue;
        private event EventHandler _EditValueChanged;
        /// <summary>
        /// Re-entrancy guard: setting the lookup's value inside the EditValue setter fires the
        /// lookup's change handler, which would set EditValue again.
        /// </summary>
        private bool settingEditValue;
        /// <summary>
        /// The sub-editor currently docked in PanelMain, or null; this control creates and disposes
        /// it.
        /// </summary>
        private ConstraintEditorBase _Editor;

        public ConstraintEditor() {
            _AllowedConstraints = ConstraintTypes.All;

            InitializeComponent();
            // On dispose, the sub-editor is detached and disposed, and EditValue is cleared, which
            // also raises EditValueChanged if a value was set.
            this.Disposed += (sender, args) => {
                RemovePanel();
                EditValue = null;
            };

            // Entries start with no constraint; InitialiseTypeList fills them once a scenario is
            // available.
            _RawConstraints = new SortedDictionary<ConstraintTypes, ConstraintType>();
            _RawConstraints[ConstraintTypes.None] = new ConstraintType( ConstraintTypes.None, null );
            _RawConstraints[ConstraintTypes.ConstraintFile] = new ConstraintType( ConstraintTypes.ConstraintFile, null );
            _RawConstraints[ConstraintTypes.Surface] = new ConstraintType( ConstraintTypes.Surface, null );
            _RawConstraints[ConstraintTypes.Solid] = new ConstraintType( ConstraintTypes.Solid, null );
            _RawConstraints[ConstraintTypes.String] = new ConstraintType( ConstraintTypes.String, null );
            _RawConstraints[ConstraintTypes.Block] = new ConstraintType( ConstraintTypes.Block, null );
            _RawConstraints[ConstraintTypes.Plane] = new ConstraintType( ConstraintTypes.Plane, null );
            _RawConstraints[ConstraintTypes.Grid] = new ConstraintType( ConstraintTypes.Grid, null );
            _RawConstraints[ConstraintTypes.XPlane] = new ConstraintType( ConstraintTypes.XPlane, null );
            _RawConstraints[ConstraintTypes.YPlane] = new ConstraintType( ConstraintTypes.YPlane, null );
            _RawConstraints[ConstraintTypes.ZPlane] = new ConstraintType( ConstraintTypes.ZPlane, null );
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConstraintTypes AllowedConstraints {
            get { return _AllowedConstraints; }
            // Setting the mask rebuilds the dropdown at once, so it can change after a scenario is
            // connected.
            set {
                _AllowedConstraints = value;
                UpdateTypeList();
            }
        }

        /// <summary>
        /// Instances must exist before filtering, because UpdateTypeList only substitutes EditValue
        /// into entries whose Constraint is not null.
        /// </summary>
        protected override void OnConnectScenario() { InitialiseTypeList(); UpdateTypeList(); }
        protected override void OnDisconnectScenario() {
            // Drops the list, all instances and the location, so nothing from the old scenario
            // stays selectable.
            constraintTypeBindingSource.DataSource = typeof( ConstraintType );

            foreach( var kvp in _RawConstraints ) { kvp.Value.Constraint = null; }

            LocationDefinition = null;
        }

        /// <summary>
        /// Each call creates new instances, discarding edits made to any unselected entry; the
        /// surface, solid and string constraints take the scenario's working directory. Without a
        /// scenario, every entry is cleared.
        /// </summary>
        private void InitialiseTypeList() {
            if( CurrentScenario != null ) {
                _RawConstraints[ConstraintTypes.None].Constraint = null;
                _RawConstraints[ConstraintTypes.ConstraintFile].Constraint = new ConstraintFileConstraint();
                _RawConstraints[ConstraintTypes.Surface].Constraint = new DTMConstraint( CurrentScenario.WorkingDirectory );
                _RawConstraints[ConstraintTypes.Solid].Constraint = new SolidConstraint( CurrentScenario.WorkingDirectory );
                _RawConstraints[ConstraintTypes.String].Constraint = new StringConstraint( CurrentScenario.WorkingDirectory );
                _RawConstraints[ConstraintTypes.Block].Constraint = new BlockConstraint();
                _RawConstraints[ConstraintTypes.Plane].Constraint = new PlaneConstraint();
                _RawConstraints[ConstraintTypes.Grid].Constraint = new GridConstraint();
                _RawConstraints[ConstraintTypes.XPlane].Constraint = new XPlaneConstraint();
                _RawConstraints[ConstraintTypes.YPlane].Constraint = new YPlaneConstraint();
                _RawConstraints[ConstraintTypes.ZPlane].Constraint = new ZPlaneConstraint();
            } else {
                foreach( var kvp in _RawConstraints ) { kvp.Value.Constraint = null; }
            }
        }

        private void UpdateTypeList() {
            List<ConstraintType> itemsToUse = new List<ConstraintType>();
            if( _RawConstraints.Count > 0 ) {
                // An entry is offered only if its key shares at least one bit with the allowed
                // mask.
                itemsToUse.AddRange( _RawConstraints.Where( v => ( ( v.Key & AllowedConstraints ) > 0 ) ).Select( v => v.Value ) );

                // fix constraints for existing task
                foreach( var item in itemsToUse )
                    if( item != null && item.Constraint != null && EditValue != null && item.Constraint.GetType() == EditValue.GetType() ) {
                        // Matching on exact runtime type puts the edited constraint itself into
                        // the list, so the lookup's Constraint value member finds EditValue and
                        // shows it as selected; for example, a BlockConstraint EditValue replaces
                        // the fresh BlockConstraint in the Block entry.
                        item.Constraint = EditValue;
                    }
            }

            // Sizes the dropdown so every offered type shows without scrolling.
            LookUpEditConstraintType.Properties.DropDownRows = itemsToUse.Count;
            constraintTypeBindingSource.DataSource = itemsToUse;
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public LocationConstraint EditValue {
            get { return _EditValue; }
            set {
                // Ignores assigning the same instance and any nested assignment made during an
                // update.
                if( !settingEditValue && !object.ReferenceEquals( _EditValue, value ) ) {
                    settingEditValue = true;
                    PanelMain.SuspendLayout();

                    // The old editor is torn down before the new value is stored, so it is unbound
                    // from the constraint it was showing.
                    if( _EditValue != null )
                        RemovePanel();

                    _EditValue = value;
                    // The list is rebuilt before the lookup is set, so EditValue is among its
                    // items; the lookup's own change event is swallowed by settingEditValue.
                    InitialiseTypeList();
                    UpdateTypeList();
                    LookUpEditConstraintType.EditValue = EditValue;

                    if( _EditValue != null )
                        AddPanel();

                    PanelMain.ResumeLayout();

                    // Listeners are called while settingEditValue is still true, so a handler that
                    // assigns EditValue is ignored.
                    if( _EditValueChanged != null )
                        _EditValueChanged( this, new EventArgs() );
                    settingEditValue = false;
                }
            }
        }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public LocationDefinition LocationDefinition { get; set; }

        /// <summary>
        /// Explicit accessors over the private delegate, which the setter invokes directly.
        /// </summary>
        public event EventHandler EditValueChanged { add { _EditValueChanged += value; } remove { _EditValueChanged -= value; } }

        /// <summary>
        /// Chooses the sub-editor from EditValue's runtime type; the first matching is test wins. A
        /// type with no branch leaves PanelMain empty.
        /// </summary>
        private void AddPanel() {
            if( _Editor != null )
                RemovePanel();
            if( EditValue is ConstraintFileConstraint ) _Editor = new ConstraintFileConstraintEditor();
            else if( EditValue is DTMConstraint ) _Editor = new DTMConstraintEditor();
            else if( EditValue is SolidConstraint ) _Editor = new SolidConstraintEditor();
            else if( EditValue is GridConstraint ) _Editor = new GridConstraintEditor();
            else if( EditValue is StringConstraint ) _Editor = new StringConstraintEditor();
            else if( EditValue is BlockConstraint ) _Editor = new BlockConstraintEditor() {
                LocationDefinition= LocationDefinition,
                ScenarioReference= ScenarioReference
            };
            else if( EditValue is PlaneConstraint ) _Editor = new PlaneConstraintEditor();
            else if( EditValue is SimplePlaneConstraint ) _Editor = new SimplePlaneConstraintEditor();

            // The block editor receives its location and scenario in the initializer, before it is
            // given the constraint here.
            if( _Editor != null ) {
                PanelMain.Controls.Add( _Editor );
                _Editor.ScenarioReference = ScenarioReference;
                _Editor.DataSource = _EditValue;
                _Editor.Dock = DockStyle.Fill;
                _Editor.Visible = true;
            }
        }

        /// <summary>
        /// Unbinds the sub-editor from the constraint, then removes and disposes it and clears
        /// _Editor so AddPanel starts fresh.
        /// </summary>
        private void RemovePanel() {
            if( _Editor != null ) {
                _Editor.DataSource = null;
                PanelMain.Controls.Remove( _Editor );
                _Editor.Dispose();
                _Editor = null;
            }
        }

        /// <summary>
        /// A selection that is not a LocationConstraint, such as the None entry whose Constraint is
        /// null, sets EditValue to null and empties the panel.
        /// </summary>
        private void LookUpEditConstraintType_EditValueChanged( object sender, EventArgs e ) { EditValue = LookUpEditConstraintType.EditValue as LocationConstraint; }

        private void simpleButton1_Click( object sender, EventArgs e ) { PanelMain.Visible = !PanelMain.Visible; }
    }
    /// <summary>
    /// Dropdown item pairing a constraint type with the instance offered for it; the lookup
    /// displays DisplayValue and uses Constraint as its value.
    /// </summary>
    public class ConstraintType {
        public ConstraintType( ConstraintTypes type, LocationConstraint con ) { Type = type; Constraint = con; }
        public string DisplayValue {
            get {
                var resourceManager = Properties.Resources.ResourceManager;
                // Localised text for the enum value, taken from UI resources with runtime
                // overrides and looked up again on each read.
                return Util.Localization.EnumLocalizer.GetEnumDisplayValue(
                    typeof( ConstraintTypes ),
                    Type,
                    Properties.Resources.Culture,
                    resourceManager,
                    Util.RuntimeResources.RuntimeResourceManager.Default);
            }
        }
        /// <summary>
        /// InitialiseTypeList and UpdateTypeList replace this value; it is null for the None entry
        /// or while no scenario is connected.
        /// </summary>
        public LocationConstraint Constraint { get; set; }
        public ConstraintTypes Type { get; set; }
    }
}
