/*
 * Provides a WinForms detail editor for a string model source and exposes material-class and
 * material-quality extraction for it. The edited source comes from the virtual DataSource, cast to
 * StringModelSource; the base returns null, so derived editors must supply it. Connecting a
 * scenario subscribes to its material class list and reruns validation, and any change to that
 * list raises EnabledOperationsChanged. Both extraction methods first refresh the model's
 * attributes and go on only if that refresh succeeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using MineSched.Logic;
using MineSched.Logic.DataPresentation;
using MineSched.Logic.GeoData;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.GeoData;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.MineSchedTasks;

namespace MineSched.UI.Production.DataSetup
{
	[DetailEditor(SourceType = typeof(StringModelSource))]
	public class StringModelSourceEditor : ScenarioAwareControl, IMaterialDataExtractionSource
	{
		#region Controls and Data Sources

		private IContainer components;
		protected DXValidationProvider validationProvider;
		protected PathEditorTextAlignmentController _PathEditorController;
		private BindingSource attributesBindingSource;

		#endregion

		#region Construction
		
		public StringModelSourceEditor()
		{
			InitializeComponent();
			this._PathEditorController = new PathEditorTextAlignmentController();
		}

		#endregion

		public StringModelSource StringModel
		{
			// The `as` cast yields null when DataSource is null or of another type, so callers
			// must allow for a null model.
			get { return this.DataSource as StringModelSource; }
		}

		/// <summary>
		/// The base ignores assignments and always returns null; derived editors override it to
		/// hold the edited source.
		/// </summary>
		public virtual object DataSource
		{
			get { return null; }
			set { }
		}

		public Control EditorControl
		{
			get { return this; }
		}

		#region Data Control Events
		protected override void OnConnectScenario()
		{
			// The same handler reference is removed in OnDisconnectScenario, so the two calls must
			// stay paired on the same list.
			this.CurrentScenario.ScheduleDefinition.MaterialClasses.ListChanged += this.materialClassChangeHandler;
			
			// Runs control validation first and then the DX provider's rules, so error marks
			// reflect the newly connected scenario.
			this.Validate();
			this.validationProvider.Validate();
		}

		protected override void OnDisconnectScenario()
		{
			this.CurrentScenario.ScheduleDefinition.MaterialClasses.ListChanged -= this.materialClassChangeHandler;
		}

		/// <summary>
		/// While true, field changes skip validation, which avoids checks against half-rebound
		/// data.
		/// </summary>
		protected bool _DatasourceChanging;
		protected void validatedFieldChanged(object sender, EventArgs e)
		{
			if (!this._DatasourceChanging)
			{
				this.validationProvider.Validate();
			}
		}
		#endregion

		#region IMaterialDataExtractionSource Members

		public GeologicalModelSource Source
		{
			get { return this.StringModel; }
		}

		public string SourceName
		{
			// Falls back to an empty string when no model is available.
			get { return (this.StringModel == null) ? "" : this.StringModel.Name; }
		}

		public void ExtractMaterialClasses(MineSched.Util.MineSchedTasks.IScriptedTaskHost host)
		{
		}

		public void ExtractMaterialClasses()
		{
			this.Validate();
			if (this.TryUpdateAttributes())
			{
				SummaryDataProvider provider = GeologicalSourceHelper.GetSummaryDataProvider(this.StringModel);

				string taskName = string.Format("Extract material classes from {0}", this.StringModel.Name);
				// The lambda captures provider and runs only when the queue processes the named
				// task.
				this.TaskQueue.Add(taskName, host => provider.RefreshData(host));
				// Classes are added only when ProcessAll returns true for this task.
				if (this.TaskQueue.ProcessAll(taskName))
				{
					GeologicalSourceHelper.AddMaterialClassesFromSummaryData(this.CurrentScenario.ScheduleDefinition, provider);
				}
			}
		}

		public void ExtractMaterialQualities()
		{
			this.Validate();
			if (this.TryUpdateAttributes())
			{
				GeologicalSourceHelper.AddAttributes(CurrentScenario.ScheduleDefinition, StringModel, this.StringModel.Model.Attributes);
			}
		}

		public virtual bool IsExtractMaterialClassesEnabled
		{
			get { return false; }
		}

		public virtual bool IsExtractMaterialQualitiesEnabled
		{
			get { return false; }
		}

		public event EventHandler EnabledOperationsChanged;

		#endregion

		#region Util
		
		/// <summary>
		/// Returns false if attribute update failed.
		/// </summary>
		protected bool TryUpdateAttributes()
		{
			// Stays false only on IOException; any other exception propagates to the caller.
			bool result = false;
			
			try
			{
				StringModelHelper.UpdateAttributes(StringModel);
				result = true;
			}
			catch (System.IO.IOException)
			{
				// Shows the geometry source's absolute path so the user can see which file failed
				// to open.
				VistaDialog.ShowFromXML(
					new VistaDialogResource(() => DialogResources.Generic_CouldntOpenFiles),
					GeometrySourceFactory.ToAbsolutePathSerialized(StringModel.Model.GeometrySource));
			}

			return result;
		}

		#endregion

		#region Change Event Handling
		private void materialClassChangeHandler(object sender, ListChangedEventArgs e)
		{
			this.OnEnabledOperationsChanged();
		}

		protected void OnEnabledOperationsChanged()
		{
			// The null check covers the case with no subscribers.
			if (this.EnabledOperationsChanged != null)
			{
				this.EnabledOperationsChanged(this, new EventArgs());
			}
		}

		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
			this.attributesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// attributesBindingSource
			// 
			this.attributesBindingSource.DataSource = typeof(MineSched.Model.GeoData.GeologicalModelAttribute);
			// 
			// StringModelSourceEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "StringModelSourceEditor";
			this.Size = new System.Drawing.Size(249, 223);
			((System.ComponentModel.ISupportInitialize)(this.runTimeCustomisationComponent1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.attributesBindingSource)).EndInit();
			this.ResumeLayout(false);

		}
	}

}
