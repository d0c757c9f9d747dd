/*
 * A WinForms component that shows one editor control at a time inside a container, chosen by the
 * runtime type of the object assigned to CurrentObject. Assigning CurrentObject calls ShowEditor,
 * which reuses an editor cached per type or builds one from the types marked with
 * DetailEditorAttribute, after FindControlType handlers may replace the choice. SetVisibleControl
 * then unbinds and hides the old editor, adds the new one to ContainerControl if it has no parent,
 * and binds it through its DataSource property. ScenarioReference is passed to scenario-aware
 * editors both when they are created and when they are taken from the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using MineSched.Logic;
using System.Linq;
using MineSched.Reflection;
using MineSched.Util;
using MineSched.WinForms;

namespace MineSched.UI
{
    public class DynamicControlSwitcher : Component
    {
		/// <summary>
		/// Carries the source type and the proposed editor type; a handler may overwrite
		/// ContolType, and setting it to null leaves the object without an editor.
		/// </summary>
		public class FindControlTypeEventArgs : EventArgs
		{
			private Type _ControlType;
			private Type _SourceType;

			public FindControlTypeEventArgs(Type sourceType, Type controlType)
			{
				_SourceType = sourceType;
				_ControlType = controlType;
			}

			public Type SourceType { get { return _SourceType; } }
			public Type ContolType { get { return _ControlType; } set { _ControlType = value; } }
		}

		public event EventHandler<FindControlTypeEventArgs> FindControlType;

		/// <summary>
		/// Held in a static field, so every switcher instance searches the same set of editor
		/// types.
		/// </summary>
		private static readonly IEnumerable<Type> DetailEditorTypes = ClassHelper.FindClassesWithAttribute(AppDomain.CurrentDomain, "MineSched", typeof(DetailEditorAttribute));

		private Control _ContainerControl = null;
        private object _CurrentObject = null;
        private Control _CurrentControl = null;
		private IScenarioReference _ScenarioReference = null;
		private IContainer components;
		/// <summary>
		/// Keyed by the exact runtime type of the source object. A stored null is treated as a miss
		/// by GetCachedControl, so the search runs again for that type next time.
		/// </summary>
		private Dictionary<Type, Control> _CachedControls = new Dictionary<Type, Control>();

        private const int WM_SETREDRAW = 0x000B;
        private const int WM_USER = 0x400;
        private const int EM_GETEVENTMASK = (WM_USER + 59);
        private const int EM_SETEVENTMASK = (WM_USER + 69);

        [System.Runtime.InteropServices.DllImport("user32",
         CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg,
         int wParam, IntPtr lParam);


        #region Constructor and Initialization
        public DynamicControlSwitcher()
        {
            InitializeComponent();
        }

        public DynamicControlSwitcher(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }
        #endregion

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IScenarioReference ScenarioReference { get { return _ScenarioReference; } set { _ScenarioReference = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control ContainerControl
        {
            get { return _ContainerControl; }
            set
            {
	            _ContainerControl = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object CurrentObject
        {
            get { return _CurrentObject; }
            set
            {
				// The field is not assigned here; SetVisibleControl updates it only when
				// ContainerControl is set.
				ShowEditor(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control CurrentControl
        {
            get { return _CurrentControl; }
            set { _CurrentControl = value; }
        }

        [DefaultValue(DockStyle.None)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DockStyle Dock { get; set; }

        /// <summary>
        /// Setting CurrentObject to null goes through ShowEditor, so the current editor is unbound
        /// and hidden before the references are dropped.
        /// </summary>
        private void DoDispose()
        {
			CurrentObject = null;
			CurrentControl = null;
			ScenarioReference = null;
        }


        /// <summary>
        /// Does nothing without a container. When the same control and the same object are passed
        /// again, nothing is rebound; the same control with a different instance gets its
        /// DataSource set to null and then to the new object.
        /// </summary>
        private void SetVisibleControl(Control control, object src)
        {
            if (_ContainerControl != null)
            {
                _ContainerControl.SuspendLayout();
                
                // We need to always reset the control if the source is different, because when we update a resource record the DataSource needs to be reset to raise the DataSourceRecordUpdated event
                if (!ReferenceEquals(_CurrentControl, control) || !ReferenceEquals(_CurrentObject, src))
                {
                    if (_CurrentControl != null)
                    {
                        // Unbinding before hiding keeps the old editor from holding the previous
                        // source.
                        SetControlDataSource(_CurrentControl, null);
                        _CurrentControl.Visible = false;
                    }

                    _CurrentControl = control;
                    _CurrentObject = src;

                    if (_CurrentControl != null)
                    {
                        // The editors need to be added to the relevant parent control for OverlayGridControl etc.
                        if (_CurrentControl.Parent == null)
                        {
                            _ContainerControl.Controls.Add(_CurrentControl);
                        }
                        SetControlDataSource(_CurrentControl, _CurrentObject);
                        _CurrentControl.Visible = true;
                    }
                }
                _ContainerControl.ResumeLayout();
            }
        }

		/// <summary>
		/// A null source yields no control, which hides the current editor and clears the current
		/// object. Returns the editor shown, or null.
		/// </summary>
		private Control ShowEditor(object src)
		{
			Control control = null;
			if (src != null)
			{
				Type srcType = src.GetType();
				Control cachedControl = GetCachedControl(srcType);
				if (cachedControl != null)
				{
					control = cachedControl;
				}
				else
				{
					control = FindControlForType(srcType);
					CacheControl(srcType, control);
				}
			}

			WinFormsHelper.ExecuteWithoutRepainting(_ContainerControl, () => SetVisibleControl(control, src));

			return control;
		}

        /// <summary>
        /// Looks up a property named DataSource by reflection, so every editor type must expose one
        /// that accepts both the source object and null.
        /// </summary>
        private void SetControlDataSource(Control control, object src)
        {
            // No strongly typed interfaces we can use to get to the DataSource on our controls.  Should be a better way of doing this,
            // even if it is not as re-usable as I'd like.
            PropertyInfo pi = control.GetType().GetProperty("DataSource");
            if (pi != null)
            {
                pi.SetValue(control, src, null);
            }
			else
			{
				throw new InvalidOperationException("There needs to be a DataSource property on the control editing your source object.");
			}
        }

		private void CacheControl(Type type, Control result)
		{
			_CachedControls[type] = result;
		}

		/// <summary>
		/// A cached scenario-aware editor may predate the latest ScenarioReference assignment, so
		/// it is brought up to date on each hit.
		/// </summary>
		private Control GetCachedControl(Type type)
		{
			Control result;
			if (_CachedControls.TryGetValue(type, out result))
			{
				if (result is ScenarioAwareControl)
				{
					ScenarioAwareControl sac = (ScenarioAwareControl)result;
					if (!ReferenceEquals(sac.ScenarioReference, ScenarioReference))
					{
						sac.ScenarioReference = ScenarioReference;
					}
				}
				return result;
			}
			return null;
		}

		/// <summary>
		/// The default is the first matching type in DetailEditorTypes order; handlers run
		/// synchronously and their last assignment wins.
		/// </summary>
		private Type DoFindControlType(Type srcType)
		{
			Type[] types = GetEditorTypesAttributeMatchingSource(srcType);

			FindControlTypeEventArgs e = new FindControlTypeEventArgs(srcType, types.FirstOrDefault());

			if (FindControlType != null)
				FindControlType(this, e);

			return e.ContolType;
		}

		/// <summary>
		/// Needs a public parameterless constructor. If none exists, or construction throws, the
		/// error is logged and null is returned; a type that is not a Control also gives null.
		/// </summary>
		private Control FindControlForType(Type srcType)
		{
			Control control = null;
			Type type = DoFindControlType(srcType);
			if (type != null)
			{
				try
				{
					control = type.GetConstructor(Type.EmptyTypes).Invoke(null) as Control;
				}
				catch(Exception x)
				{
					MSLog.Error("Exception while instantiating editor control:" + x, string.Empty, string.Empty);
				}
				if (control != null)
				{
					// New editors start hidden and take the switcher's Dock value, so they appear
					// only when SetVisibleControl binds them.
					control.Visible = false;
					control.Dock = Dock;
					ScenarioAwareControl sac = control as ScenarioAwareControl;
					if (sac != null)
						sac.ScenarioReference = ScenarioReference;
				}
			}
			return control;
		}

		/// <summary>
		/// IsAssignableFrom lets an editor registered for a base class or interface match any
		/// derived source type, which can give several candidates.
		/// </summary>
		private static Type[] GetEditorTypesAttributeMatchingSource(Type sourceType)
		{
			return (from t in DetailEditorTypes
					let attr = ClassHelper.GetCustomAttribute<DetailEditorAttribute>(t)
					where attr != null && attr.SourceType.IsAssignableFrom(sourceType)
					select t).ToArray();
		}

		/// <summary>
		/// Runs DoDispose only on explicit disposal, before the designer container and the base
		/// class are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DoDispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
