using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Logic;
using MineSched.Logic.Development;
using MineSched.Logic.IO;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using MineSched.UI.GEMS;
using MineSched.UI.ImportExport;
using PSTaskDialog;
using MineSched.UI.Dialogs;
using DevExpress.XtraEditors;
using MineSched.UI.DX;

namespace MineSched.UI.Development
{
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Disposed by components.")]
	public partial class DesignOverviewPanel : DevelopmentPanel
	{

		public DesignOverviewPanel()
		{
			InitializeComponent();

			var fileValidationRule = new FileValidationRule { ErrorText = Properties.Resources.Validation_FileDoesNotExist, ErrorType = ErrorType.Warning };
			validationProvider.SetValidationRule(editCurrentDesignFile, fileValidationRule);
			// Manual mode means the file-exists rule runs only when UpdateDisplay calls Validate.
			// A missing file shows as a warning, not an error.
			validationProvider.ValidationMode = ValidationMode.Manual;

			editCurrentDesignFile.Text = Localizer.Format(() => Properties.Resources.DesignOverviewPanel_NoDesignLoaded);

			UpdateDisplay();
		}

        protected override void OnConnectScenario()
		{
            // Deferred with BeginInvoke so the changed-file prompt appears only after connecting
            // has finished, not in the middle of it. It needs the panel's window handle to exist.
            BeginInvoke(new Action(CheckModifiedCentreline));

			// Every subscription here must be matched by the removal in OnDisconnectScenario.
			// Otherwise a reconnect adds a second handler and the display is updated twice.
			CurrentDevelopment.Design.HeadingsChanged += Design_HeadingsChanged;
			UpdateDisplay();
		}

		protected override void OnDisconnectScenario()
		{
			CurrentDevelopment.Design.HeadingsChanged -= Design_HeadingsChanged;
		}

		private void Design_HeadingsChanged(object sender, EventArgs e)
		{
			UpdateDisplay();
		}

		private void UpdateDisplay()
		{
			// If a design has been set, display the file information. Otherwise, prompt the user to load one.
			if (CurrentDevelopment != null && CurrentDevelopment.Design.GeometrySource != null && !string.IsNullOrEmpty(CurrentDevelopment.Design.GeometrySource.RelativeAddress))
			{
				// Text holds the absolute path, but editCurrentDesignFile_CustomDisplayText shows
				// only the file name. The tooltip carries the relative directory.
				editCurrentDesignFile.Text = CurrentDevelopment.Design.GeometrySource.AbsoluteAddress;
				editCurrentDesignFile.ToolTip = Path.GetDirectoryName(CurrentDevelopment.Design.GeometrySource.RelativeAddress);
				editNumberOfSegments.EditValue = CurrentDevelopment.Design.Headings.Length;
				editTotalLength.EditValue = CurrentDevelopment.Design.TotalLength;

				// The details group is hidden when no design is loaded, so the segment count,
				// length, export and unload controls appear only with a design.
				layoutControlGroupDesignDetails.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

				// Check if the current file exists
				validationProvider.Validate();
			}
			else
			{
				editCurrentDesignFile.Text = Localizer.Format(() => Properties.Resources.DesignOverviewPanel_NoDesignLoaded);
				editCurrentDesignFile.ToolTip = string.Empty;
				layoutControlGroupDesignDetails.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}

			if (Canvas != null)
			{
				Canvas.View.UpdateCameraAndRepaintViewLater();
			}
		}

        private void butChooseDesign_Click(object sender, EventArgs e)
		{
			var oldReference = CurrentDevelopment.Design.GeometrySource;
            var reference = FileDialogHelper.OpenGeometrySource(Canvas.CurrentScenario.WorkingDirectory, oldReference, Properties.Resources.DevelopmentPanel_ChooseDesignTitle, WorkspaceTypes.StringTypes);

			if (reference != null)
			{
				// LoadCentrelineDesign opens its own UpdateBlock on the canvas, so this block
				// nests around it.
				using (Canvas.UpdateBlock())
				{
					LoadCentrelineDesign(this, this.ScenarioReference, reference, CurrentSchedule, Canvas);
                }

				Canvas.ZoomToExtents(false);
			}
		}

		private void butExportDesign_Click(object sender, EventArgs e)
		{
			// GeomPath is only used as the text of the failure message. Any exception from the
			// dialog or the export is reported with it.
			var GeomPath = Path.Combine(CurrentScenario.WorkingDirectory, CurrentScenario.Name);
			try
			{
				using (var d = new SaveGeometryDialog(CurrentScenario))
				{
					if (DialogResult.OK == d.ShowDialog(this))
					{
						// Only file targets can be exported. Any other target is reported as
						// unwritable, using its ToString text.
						if (d.SelectedTarget is FileGeometrySource)
						{
							DevelopmentHelper.ExportHeadings(CurrentDevelopment.Design, d.SelectedTarget.FinalAddress, d.SelectedOutputFormat);
						}
						else
						{
							VistaDialog.ShowFromXML(() => Properties.DialogResources.Generic_CouldntWriteFiles, d.SelectedTarget.ToString());
						}
					}
				}
			}
			catch (Exception)
			{
				VistaDialog.ShowFromXML(() => Properties.DialogResources.Generic_CouldntWriteFiles, GeomPath);
			}
		}

		private void butUnloadDesign_Click(object sender, EventArgs e)
		{
			// Unloading always asks for confirmation first. A Design of null makes the button do
			// nothing.
			if (CurrentDevelopment.Design != null && DialogResult.Yes == VistaDialog.ShowFromXML(() => Properties.DialogResources.DevelopmentDesign_ConfirmUnload))
			{
				DevelopmentHelper.UnloadDesign(CurrentSchedule);
				UpdateDisplay();
			}
		}

		internal void LoadCentrelineDesign(IWin32Window owner, IScenarioReference reference, IGeometrySource geometrySource, ScheduleDefinition schedule, DevelopmentCanvas canvas)
		{
			var path = geometrySource.FinalAddress;

			// If headings exist, check whether the user wants to merge, replace or cancel
			bool haveOldHeadings = schedule.DevelopmentSetup.Design.Headings.Any();
			// The old-heading checks are taken before anything is loaded, since loading changes
			// the design they inspect.
			bool haveOldNames = DevelopmentHelper.HasAnyNamedHeadings(schedule.DevelopmentSetup.Design);
			bool haveOldParameters = DevelopmentHelper.HasAnyParameters(schedule.DevelopmentSetup.Design);
			var unknownFields = new Dictionary<string, bool>();
			DevelopmentHelper.ExtraData extraData;
			try
			{
				// The call fills unknownFields with the file's unrecognised field names. A read
				// failure stops the load before any prompt is shown.
				extraData = DevelopmentHelper.HasExtraDataInDesign(geometrySource, unknownFields);
			}
			catch (GeometryReaderException ex)
			{
				DX.VistaDialog.ShowError(Properties.Resources.Geometry_LoadFailedError_Title, string.Format(Properties.Resources.Geometry_LoadFailedError_Body, ex.Filename));
				return;
			}

			FieldMappings mappings;
			// Merge stays in effect only when there are old headings and the file has no extra
			// data. For example, a file with no extra data loaded over existing headings merges
			// without asking.
			MergeBehaviour merge = MergeBehaviour.MergeParameters;
			bool goOn = true;
			if (haveOldHeadings)
			{
				// The user is asked to merge or replace only when both the old headings and the
				// new file carry data.
				if (haveOldParameters && extraData != DevelopmentHelper.ExtraData.NoExtraData)
				{
					// there is data to replace, and a new file with data, so ask
					goOn = ChooseMergeBehaviour(owner, path, out merge);
				}

				if (!haveOldParameters && extraData != DevelopmentHelper.ExtraData.NoExtraData)
				{
					// old file stored no data, so don't ask, just discard the data
					merge = MergeBehaviour.UseNewParameters;
				}


				// The loss warning is shown even after the user picked Merge, whenever old names
				// or parameters exist. Anything but Yes cancels the load.
				if (goOn && (haveOldNames || haveOldParameters))
				{
					// user is going to lose data, so ask for confirmation

					var result = VistaDialog.ShowFromXML(() => Properties.DialogResources.DevelopmentDesign_ConfirmImport, geometrySource.RelativeAddress);
					if (result != System.Windows.Forms.DialogResult.Yes)
					{
						goOn = false;
					}
				}
			}
			else
			{
				// no old headings, so don't ask, just load everything
				goOn = true;
				merge = MergeBehaviour.UseNewParameters;
			}

			// If field mappings are needed, ask the user what mapping they prefer
			if (goOn)
			{
				// The mapping step can still cancel the load, so goOn is reassigned rather than
				// assumed true.
				goOn = DefineImportMapping(owner, reference, geometrySource, extraData, unknownFields.Keys.ToArray(), out mappings);
			}
			else
			{
				// if user cancelled, create dummy mapping
				mappings = new FieldMappings();
			}

			// Finally, we can actually load
			if (goOn)
			{
				// This calls the static overload that queues the actual load.
				LoadCentrelineDesign(reference.TaskQueue, schedule, canvas, merge, mappings, geometrySource);
			}
		}

		// Helper methods for DX Vista PSTaskDialogs
		private int ShowPSTaskDialog(IWin32Window owner, string title, string heading, string yesButHeading, string yesButBody, string noButHeading, string noButBody)
		{
			// The command box takes each button as "heading\r\nbody", with buttons separated by
			// "|". The first button returns 0 and the second returns 1.
			string commands = $"{yesButHeading}\r\n{yesButBody}" + "\r\n|" + $"{noButHeading}\r\n{noButBody}";
			Canvas.BringFormToFront();
			// Any other result, such as closing the dialog, is treated as cancel by the callers.
			return cTaskDialog.ShowCommandBox(owner, title, heading, "", commands, true);
		}

		private bool ChooseMergeBehaviour(IWin32Window owner, string path, out MergeBehaviour merge)
		{
			var title = Localizer.Format(() => Properties.Resources.ChooseMergeBehaviourForm_Title);
			var head = Localizer.Format(() => Properties.Resources.ChooseMergeBehaviourForm_Heading);
			var yH = Localizer.Format(() => Properties.Resources.ChooseMergeBehaviourForm_YesButtonHeading);
			var yB = Localizer.Format(() => Properties.Resources.ChooseMergeBehaviourForm_YesButtonBody);
			var nH = Localizer.Format(() => Properties.Resources.ChooseMergeBehaviourForm_NoButtonHeading);
			var nB = Localizer.Format(() => Properties.Resources.ChooseMergeBehaviourForm_NoButtonBody);

			int resBut = ShowPSTaskDialog(owner, title, head, yH, yB, nH, nB);
			switch (resBut)
			{
				case 0:		// 1st Button that was pressed (yes, merge)
					merge = MergeBehaviour.MergeParameters;
					return true;
				case 1:		// 2nd Button that was pressed (no, replace)
					merge = MergeBehaviour.UseNewParameters;
					return true;
				// On cancel, merge is still assigned because it is an out parameter. The false
				// return stops the load.
				default:
					merge = MergeBehaviour.MergeParameters;
					return false;
			}
		}

		/// <summary>
		/// This wraps the helper's field names as Field objects.
		/// </summary>
		public static IEnumerable<Field> MakeDFieldRange(int fromField, int toField)
		{
			return DevelopmentHelper.MakeDFieldRange(fromField, toField)
				.Select(name => new Field(name));
		}

        /// <summary>
        /// Shows a dialog which asks if the user wants to define field mappings, and asks for the definitions
        /// </summary>
        /// <param name="owner">the parent owner window</param>
        /// <param name="reference">the current <see cref="IScenarioReference"/></param>
		/// <param name="geometrySource">the geometry source to load</param>
        /// <param name="extraData">the type of extra data to load from the file</param>
        /// <param name="availableFields">the list of available dFields in the source file,
        /// used for the dropdown options</param>
        /// <param name="mappings">This FieldMappings object is returned. If the user cancels
        /// the definition (if there is any), this object loads the default mappings</param>
        /// <returns>Returns true if the user did not cancel the definition, false otherwise</returns>
        private bool DefineImportMapping(IWin32Window owner, IScenarioReference reference,
			IGeometrySource geometrySource, DevelopmentHelper.ExtraData extraData,
            string[] availableFields, out FieldMappings mappings)
        {
            bool haveData;

            // first determine if user can define data itself
            if ((extraData & (DevelopmentHelper.ExtraData.HasMineSchedDFields | DevelopmentHelper.ExtraData.HasExtraDFields)) > 0)
            {
                // Show task dialog asking to define field mappings
                var dialogTitle = Localizer.Format(() => Properties.Resources.DefineImportMappingForm_Title);
                var dialogHeading = Localizer.Format(() => Properties.Resources.DefineImportMappingForm_Heading);
                var dialogYesHead = Localizer.Format(() => Properties.Resources.DefineImportMappingForm_YesButtonHeading);
                var dialogYesBody = Localizer.Format(() => Properties.Resources.DefineImportMappingForm_YesButtonBody);
                var dialogNoHead = Localizer.Format(() => Properties.Resources.DefineImportMappingForm_NoButtonHeading);
                var dialogNoBody = Localizer.Format(() => Properties.Resources.DefineImportMappingForm_NoButtonBody);
                int resBut = ShowPSTaskDialog(owner, dialogTitle, dialogHeading, dialogYesHead, dialogYesBody, dialogNoHead, dialogNoBody);
                switch (resBut)
                {
                    case 0:		// 1st Button that was pressed (yes)
                        haveData = true;
                        break;
                    case 1:		// 2nd Button that was pressed (no)
                        haveData = false;
                        break;
                    default:
                        mappings = new FieldMappings();
                        return false;
                }
            }
            else
            {
                haveData = false;
            }


			// If the user defines data itself, only attributes still need mapping. Otherwise non-D
			// fields or attributes do. For example, with MineSched D fields only and the user answering yes, the
			// form is skipped and the default mappings are used.
			bool ask = (extraData & (DevelopmentHelper.ExtraData.HasMineSchedDFields | DevelopmentHelper.ExtraData.HasExtraDFields)) > 0;

            if (haveData)
            {
                ask = (extraData & DevelopmentHelper.ExtraData.HasExtraDFields) > 0;
            }

			// if there are field mappings to define, show Field Mapping Form
			if (ask)
			{
				using (var form = new FieldMappingForm(geometrySource))
				{
					
					form.ScenarioReference = reference;
					// Source fields d1 to d99 are offered as the fields to map from.
					form.FromFields = DevelopmentHelper.MakeDFieldRange(1, 99);

                    if (haveData)
                    {
                        // remove d1:d19 as available mapping targets
                        form.FieldsToShow = availableFields.Except(DevelopmentHelper.MakeDFieldRange(1, 19));

                        // preload Dratato-MineSched mapping in case users just want to copy 20:99
                        form.Mappings = new FieldMappings(DevelopmentHelper.DefaultDratatoMineSchedMappings);
                        
                        // else skip mapping d1-d19 (and show all fields from the target)
                        // since we don't know what their names are
                    }
                    else
                    {
                        form.Mappings = new FieldMappings();
                    }
					// Cancelling the form cancels the whole load, returning false with empty
					// mappings.
					if (form.ShowDialog(owner) == DialogResult.OK)
					{
						mappings = form.Mappings;
					}
					else
					{
						mappings = new FieldMappings();
						return false;
					}
				}
			}
			else
			{
                if (haveData)
                {
    				// if all ds are defined in the file, then don't ask, just preload Dratato-MineSched mapping (in case they want to copy other DFields) and allow override
                    mappings = new FieldMappings(DevelopmentHelper.DefaultDratatoMineSchedMappings);
                }
				else
                {
                    // otherwise, user just wants to load a c/line, which has nothing to map
					mappings = new FieldMappings();
				}
			}
			return true;

		}

		private static void LoadCentrelineDesign(ITaskQueue queue, ScheduleDefinition schedule, DevelopmentCanvas canvas, MergeBehaviour merge, FieldMappings mappings, IGeometrySource geometrySource)
		{
			using (canvas.UpdateBlock())
			{
				var importLogger = new ImportLogger();

				// importLogger is shared with the CheckCanLoadCentrelines callback. That callback
				// decides, from what the logger gathered, whether the centrelines are loaded.
				queue.Add(Localizer.Format(() => Properties.Resources.ProgressFeedback_LoadingCentrelineDesign), host =>
				{
					DevelopmentHelper.LoadDesign(host, schedule, geometrySource, merge, mappings, importLogger, CheckCanLoadCentrelines);
				});
				// ProcessAll runs the queued load before the update block ends. This lets
				// ZoomToExtents see the new headings.
				queue.ProcessAll(Localizer.Format(() => Properties.Resources.ProgressFeedback_LoadingCentrelineDesign));
			}

			canvas.ZoomToExtents(false);
		}

		private static bool CheckCanLoadCentrelines(ImportLogger importLogger)
		{
			bool loadCentrelines = true;
			if (importLogger.HasWarningsOrErrors)
			{
				// When there are warnings or errors, the centrelines load only if ShowErrors
				// returns true. With no warnings or errors they always load.
				if (false == ImportExportManager.ShowErrors(importLogger.Messages, ImportContext.Centrelines61))
				{
					loadCentrelines = false;
				}
		}
			return loadCentrelines;
		}

		private void editCurrentDesignFile_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			// A null value leaves the default display text unchanged.
			if (e.Value != null)
			{
				e.DisplayText = Path.GetFileName(e.Value.ToString());
			}
		}

		private void CheckModifiedCentreline()
		{
			// check to see if the file loaded into the design has changed on disk. if it has, offer to load the new one.

			if (DevelopmentHelper.HasCentrelineDesignChanged(CurrentScenario, CurrentDevelopment.Design))
			{
                // The stored relative address is shown in the prompt. A Yes reloads the file
                // through the same merge and mapping prompts as a manual load.
                string path = CurrentDevelopment.Design.GeometrySource.RelativeAddress;
                if (VistaDialog.ShowFromXML(() => Properties.DialogResources.DevelopmentDesign_CentrelineFileChanged, path) == DialogResult.Yes)
                {
                    LoadCentrelineDesign(this, this.ScenarioReference, CurrentDevelopment.Design.GeometrySource, CurrentSchedule, Canvas);
                }
			}
		}


	}

}
