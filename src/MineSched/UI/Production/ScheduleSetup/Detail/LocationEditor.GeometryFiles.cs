/*
 * Handles the location editor's geometry-file inputs: the string, solid, DTM and start-position
 * file fields, their validation, and copying a single solid constraint into the location's own 3D
 * geometry. Edit-value handlers validate a field and then enable or disable its graphical chooser
 * button. Several constraint-grid events all call SyncTo3DRepresentation, which fills an empty
 * GeometrySource from a lone inside solid constraint. Static helpers check polygon and solid files
 * and show dialogs, returning whether the caller should go on. Invalid path fields are tinted
 * pink, and defaultColor keeps each field's first back color so it can be restored once the field
 * is valid.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Model;
using MineSched.Model.Constraints;
using MineSched.UI.DX;
using MineSched.Util;
using MineSched.Util.Shared.Geometry;
using GeometrySourceTypes = MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using MineSched.Model.Validation;
using System.Drawing;
using MineSched.UI.Dialogs;
using MineSched.Util.Localization;
using MineSched.Util.Geometry;
using DevExpress.XtraGrid.Views.Grid;
using static MineSched.Model.AdvancedSettings;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using MineSched.UI.Production.ScheduleSetup.Detail.ConstraintEditor;
using MineSched.UI.GEMS;
using System.ComponentModel;

namespace MineSched.UI.Production.ScheduleSetup.Detail
{
	public partial class LocationEditor : ScenarioAwareControl
	{
		/// <summary>
		/// Returns false for any location when the scenario configuration is Overall; otherwise
		/// returns true only when LocationType is Mining and Configuration is Underground, with
		/// both of them set.
		/// </summary>
		private bool ShouldShow3DRepresentationField
		{
			get
			{
				if (this.CurrentScenario != null && this.CurrentScenario.Configuration == ScenarioConfigurations.Overall)
					return false;

				if (this.CurrentLocation != null && this.CurrentLocation.LocationType != null && this.CurrentLocation.LocationType.Value == MineSched.Model.LocationDefinition.LocationTypes.Mining &&
				    this.CurrentLocation.Configuration != null && this.CurrentLocation.Configuration.Value == MineSched.Model.LocationDefinition.LocationConfiguration.Underground)
					return true;
				else
					return false;
			}
		}

		private void buttonEditStringFile_EditValueChanged(object sender, EventArgs e)
		{
			if (this.CurrentLocation == null)
				return;

			// The editor's own validation runs before ValidateValues, so the field has been
			// checked by the time the editor-wide checks run.
			this.buttonEditStringFile.DoValidate();
			this.ValidateValues();

			// The chooser button is enabled only when the field has text and SingleOrNothing on
			// the items returns a non-null value.
			bool hasSingleItemSelected = this.CurrentLocation.Items.SingleOrNothing() != null;
			
			this.butChooseGraphicallyPolygons.Enabled = !String.IsNullOrEmpty(this.buttonEditStringFile.Text) && hasSingleItemSelected;
		}

		private void buttonEditSolidsFile_EditValueChanged(object sender, EventArgs e)
		{
			if (this.CurrentLocation == null)
				return;

			this.buttonEditSolidsFile.DoValidate();
			this.ValidateValues();

			bool hasSingleItemSelected = this.CurrentLocation.Items.SingleOrNothing() != null;

			this.butChooseGraphicallySolids.Enabled = !String.IsNullOrEmpty(this.buttonEditSolidsFile.Text) && hasSingleItemSelected;
		}

		/// <summary>
		/// This runs on every repaint, but the PrevFirstConstraint check in SyncTo3DRepresentation
		/// means repeated calls change nothing until the first constraint's summary changes.
		/// </summary>
		private void constraintGridControl_Paint(object sender, PaintEventArgs e) { SyncTo3DRepresentation(); }

		void constraintGridControl_Load(object sender, System.EventArgs e) { SyncTo3DRepresentation(); }

		void constraintGridControl_TextChanged(object sender, System.EventArgs e) { SyncTo3DRepresentation(); }

		void constraintGridControl_Validating(object sender, CancelEventArgs e) { SyncTo3DRepresentation(); }

		void SyncTo3DRepresentation()
		{
			// Runs only for underground mining locations that have no GeometrySource yet. Once
			// geometry is assigned, later calls do nothing, so this method never replaces an
			// existing source.
			if (CurrentLocation != null && CurrentLocation.LocationType == LocationDefinition.LocationTypes.Mining && CurrentLocation.Configuration == LocationDefinition.LocationConfiguration.Underground &&
			    CurrentLocation.GeometrySource == null)
			{
				var constraintsCollection = CurrentLocation.Constraints;

				if (constraintsCollection.Count == 1)
				{
					LocationConstraint constraint = constraintsCollection[0].Constraint;
					
					// PrevFirstConstraint is updated only for solid constraints whose summary
					// differs from the last one handled. A non-solid constraint leaves it
					// unchanged.
					if (!constraint.Summary.Equals(PrevFirstConstraint) && constraint is SolidConstraint)
					{
						PrevFirstConstraint = constraint.Summary;

						SolidConstraint solidConstraint = (SolidConstraint)constraint;

						if (solidConstraint.Inside)
						{
							// ObjectRange must be empty or parse as a whole integer. For example,
							// "3" is accepted and copied into DTMObject, while "1-4" fails
							// TryParse and nothing is copied.
							if (String.IsNullOrEmpty(solidConstraint.ObjectRange) || Int32.TryParse(solidConstraint.ObjectRange, out int value))
							{
								CurrentLocation.GeometrySource = solidConstraint.GeometrySource;
								CurrentLocation.DTMObject = solidConstraint.ObjectRange;

								// The color is replaced with a random one only while it still
								// equals the scenario's default underground mining image color.
								// Any other color is kept.
								if ((CurrentLocation.ImageColor != null &&
								    CurrentLocation.ImageColor.Value == this.CurrentScenario.DefaultSettings.UndergroundMiningLocation.DefaultImageColor))
								{
									UpdateColor(ScheduleDefinition.GetRandomColor());
								}
							}
						}
					}
				}
			}
		}

		void UpdatePartialPercentagesOptions()
		{
			// The order of this list matters: the partial at index x is tied to the constraint at
			// index x of a single location below.
			var allPartials = new List<LocationDefinition.PartialConstraintType>
			{
				LocationDefinition.PartialConstraintType.External_Surface,
				LocationDefinition.PartialConstraintType.Forward_External_Surface,
				LocationDefinition.PartialConstraintType.Rear_External_Surface,
				LocationDefinition.PartialConstraintType.Internal_Surface,
				LocationDefinition.PartialConstraintType.Forward_Internal_Surface,
				LocationDefinition.PartialConstraintType.Rear_Internal_Surface
			};
			List<LocationDefinition.PartialConstraintType> partials = new List<LocationDefinition.PartialConstraintType>();

			// The method-specific partial is added first, so it heads the list. With no mining
			// method, or a method not named in the switch, nothing is added here.
			LocationDefinition.MiningMethods? method = this.CurrentLocation.MiningMethod;

			if (method != null)
			{
				switch (method.Value)
				{
					case LocationDefinition.MiningMethods.Longwall:
					case LocationDefinition.MiningMethods.Cut_and_cover:
						partials.Add(LocationDefinition.PartialConstraintType.Optimisation_Ring);
						break;
					case LocationDefinition.MiningMethods.RoomAndPillar:
					case LocationDefinition.MiningMethods.Top_Coal_Cave:
						partials.Add(LocationDefinition.PartialConstraintType.Pillar);
						break;
					default:
						break;
				}
			}

			int locationsCount = CurrentLocation.Items.Count();

			if (locationsCount == 1)
			{
				LocationDefinition location = CurrentLocation.Items[0];

				//Only show Surface Partials if the location has Surface Constraints
				for (int x = 0; x < location.Constraints.Count() && x < allPartials.Count; x++)
				{
					if (LocationHelper.IsPartialsCompatible(location.Constraints[x]))
						partials.Add(allPartials[x]);
				}
			}
			else if (locationsCount > 1)
			{
				// When several locations are edited together, all six surface partials are offered
				// after the method partial, without any compatibility check.
				partials = partials.Concat(allPartials).ToList();
			}

			// The lookup is bound to exactly the computed list, so with no method and no items it
			// offers nothing.
			LookupControlUtils.SetEnumBindingSource(this.lookUpEditPartialConstraint.Properties, Properties.Resources.Culture, Properties.Resources.ResourceManager,
				this.runTimeCustomisationComponent1.ResourceManager, partials.ToArray());
		}

		/// <summary>
		/// Returns true only when the dialog result is neither OK nor Cancel, which tells the
		/// caller to keep the invalid geometry. OK offers to save the validation results and then
		/// returns false, whether or not anything was saved.
		/// </summary>
		public static bool PromptInvalidGeometry(GeometryFileReader geometryFileReader, bool isSolid = true)
		{
			DialogResult result = VistaDialog.ShowFromXML(() => Properties.DialogResources.InvalidGeometryFile);

			if (result == DialogResult.OK)
			{
				var saveGeometryDlg = new SaveGeometryDialog
				{
					GeometryDataType = GeometrySourceTypes.GeometryDataType.PolylineAndTriangulation
				};

				using (saveGeometryDlg)
				{
					// Results are saved only when the dialog is confirmed and the target is
					// file-based. The output format comes from an "as" cast and is null if it is
					// not a GeometryFileTypeInfo.
					if (DialogResult.OK == saveGeometryDlg.ShowDialog() && saveGeometryDlg.SelectedTarget is MineSched.Util.Shared.Geometry.FileGeometrySource)
					{
						geometryFileReader.SaveValidationResults(saveGeometryDlg.SelectedTarget.FinalAddress, isSolid,
																 saveGeometryDlg.SelectedOutputFormat as GeometrySourceTypes.GeometryFileTypeInfo);
					}
				}

				return false;
			}
			else if (result == DialogResult.Cancel)
			{
				return false;
			}

			return true;
		}

		public static void ShowInvalidSolidFileError()
		{
			VistaDialog.ShowError(MineSched.UI.Properties.Resources.Validation_Invalid_File_Selection, MineSched.UI.Properties.Resources.Validation_Invalid_File_Selection,
				MineSched.UI.Properties.Resources.Validation_NotSolidFile);
		}

		public static void ShowInvalidSurfaceFileError()
		{
			VistaDialog.ShowError(MineSched.UI.Properties.Resources.Validation_Invalid_File_Selection, MineSched.UI.Properties.Resources.Validation_Invalid_File_Selection,
				MineSched.UI.Properties.Resources.Validation_NotSurfaceFile);
		}

		/// <summary>
		/// A read exception or a layer without polygons is a hard failure. An unclosed polygon is a
		/// soft failure that the user may accept by pressing OK on the warning. With showDialog
		/// false, every failure returns false without a dialog.
		/// </summary>
		public static bool IsPolygonValid(IGeometrySource geometrySource, bool showDialog = true)
		{
			Layer layer;

			try
			{
				layer = StringFileReader.Read(geometrySource);
			}
			catch (Exception)
			{
				if (showDialog)
				{
					VistaDialog.ShowError(Localizer.Format(() => MineSched.UI.Properties.Resources.GenericError),
										  Localizer.Format(() => MineSched.UI.Properties.Resources.InvalidPolygonConstraint),
										  Localizer.Format(() => MineSched.UI.Properties.Resources.InvalidPolygonConstraintSummary));
				}

				return false;
			}

			if (!ConstraintEditorHelper.ContainsAnyPolygon(layer))
			{
				if (showDialog)
				{
					VistaDialog.ShowError(Localizer.Format(() => MineSched.UI.Properties.Resources.GenericError),
										  Localizer.Format(() => MineSched.UI.Properties.Resources.InvalidPolygonConstraint),
										  Localizer.Format(() => MineSched.UI.Properties.Resources.InvalidPolygonConstraintSummary));
				}

				return false;
			}

			if (!ConstraintEditorHelper.IsPolygonClosed(layer))
			{
				if (showDialog)
				{
					return VistaDialog.ShowWarning(Localizer.Format(() => MineSched.UI.Properties.Resources.ValidationStringConstraintTitle),
																Localizer.Format(() => MineSched.UI.Properties.Resources.ValidationStringConstraintSummary),
																Localizer.Format(() => MineSched.UI.Properties.Resources.ContinueAnyway)) == DialogResult.OK;
				}
				
				return false;
			}

			return true;
		}


		/// <summary>
		/// The MouseWheel handlers are detached only on this branch, that is, only when components
		/// is non-null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				this.lookUpEditMethod.MouseWheel -= this.IgnoreMouseWheel;
				this.lookUpEditDirection.MouseWheel -= this.IgnoreMouseWheel;
				this.lookUpEditPartialConstraint.MouseWheel -= this.IgnoreMouseWheel;
				this.imageComboBoxEditBenchesPosition.MouseWheel -= this.IgnoreMouseWheel;
				this.imageComboBoxEditStringPosition.MouseWheel -= this.IgnoreMouseWheel;
			}
			base.Dispose(disposing);
		}

		private void checkEditUsePartialPercentages_CheckedChanged(object sender, EventArgs e)
		{
			UpdateDisplay();
		}

		private void repositoryItemButtonEdit1_DoubleClick(object sender, EventArgs e)
		{
			// Editing by double-click is allowed only when CurrentLocation.Count is 1. CloseEditor
			// commits the new value to the grid before UpdateDisplay runs.
			if (sender is BaseEdit baseEdit && this.CurrentLocation.Count == 1)
			{
				baseEdit.EditValue = EditConstraint(baseEdit.EditValue as LocationConstraint);
				this.constraintGridView.CloseEditor();
				UpdateDisplay();
			}
		}

		private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			// Custom text is applied only while the view is ungrouped and only to colConstraint1.
			// Rows that are not ConstraintReference keep their default text.
			if (this.constraintGridView.GroupCount == 0 && e.Column == this.colConstraint1)
			{
				if (this.constraintGridView.GetRow(e.RowHandle) is ConstraintReference cr)
				{
					e.DisplayText = GetDisplayText(cr.Constraint);
				}
			}
		}

		private void gridView1_DoubleClick(object sender, EventArgs e)
		{
			// With spreadsheet-driven locations, constraints come from the spreadsheet and cannot
			// be edited by double-click.
			if (!CurrentScenario.AdvancedSettings.IsSpreadsheetDriven(Category.Locations))
			{
				if (this.constraintGridView.GetRow(this.constraintGridView.FocusedRowHandle) is ConstraintReference cr)
				{
					// The edited constraint is written back to the row object. RefreshRow then
					// redraws just the focused row.
					cr.Constraint = EditConstraint(cr.Constraint);
					this.constraintGridView.RefreshRow(this.constraintGridView.FocusedRowHandle);
					UpdateDisplay();
				}
			}
		}

		private void buttonEditStartPositionStringFile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The string and CSV buttons share StartPositionFile, so whichever is chosen last
			// replaces the other. The ref argument carries the current path in and the chosen path
			// out, and it is stored only when the dialog returns true.
			string gsFile = (string)this.CurrentLocation.StartPositionFile;
			if (FileDialogHelper.OpenRelativeFile(CurrentScenario, ref gsFile, "Choose a string file", FileTypes.String_File))
			{
				this.CurrentLocation.StartPositionFile = gsFile;
			}
		}

		private void buttonEditStartPositionCSVFile_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			string csvFile = (string)this.CurrentLocation.StartPositionFile;
			if (FileDialogHelper.OpenRelativeFile(this.CurrentScenario, ref csvFile, Localizer.Format(() => MineSched.UI.Properties.Resources.ChooseCSV_Title), FileTypes.CSV_File))
			{
				this.CurrentLocation.StartPositionFile = csvFile;
			}
		}

		private void buttonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			IGeometrySource geometrySource = FileDialogHelper.OpenGeometrySource(this.CurrentScenario.WorkingDirectory, this.CurrentLocation.GeometrySource,
																			MineSched.UI.Properties.Resources.Solid_FileDialog_Title,
																			WorkspaceTypes.Tin, GeometrySourceTypes.GeometryDataType.PolylineAndTriangulation);

			if (geometrySource != null)
			{
				// The reader is disposed before the source is assigned; each check below can end
				// the method and leave the old GeometrySource in place.
				using (var geometryFileReader = new GeometryFileReader(geometrySource, true))
				{
					// A file without triangulations is rejected outright, with no chance to keep
					// it.
					if (!geometryFileReader.HasTrisolations)
					{
						ShowInvalidSolidFileError();
						return;
					}

					// Failed solid validation is passed to PromptInvalidGeometry, and the source
					// is kept only when that method returns true.
					if (!geometryFileReader.ValidateSolids())
					{
						if (!PromptInvalidGeometry(geometryFileReader))
						{
							return;
						}
					}
				}

				this.CurrentLocation.GeometrySource = geometrySource;
			}
		}

		private void buttonEditDTMFile_EditValueChanged(object sender, EventArgs e)
		{
			// Parsed as (Text == string.Empty) == false, so the object field is enabled exactly
			// when the path is non-empty.
			this.textEditDTMObject.Enabled = this.buttonEditDTMFilePath.Text == string.Empty == false;
		}

		private void textEditDTMObject_KeyPress(object sender, KeyPressEventArgs e)
		{
			Int32 res;
			// Each typed character is accepted if it parses as an integer digit, is backspace
			// (char 8), or is '.'. Any other key is marked handled and dropped; "-", for example,
			// fails TryParse.
			e.Handled = !Int32.TryParse(e.KeyChar.ToString(System.Globalization.CultureInfo.InvariantCulture), out res)
				&& e.KeyChar != 8//backspace
				&& e.KeyChar != '.';
		}

		private void buttonEditDTMFilePath_Validating(object sender, CancelEventArgs e)
		{
			validateFilePathField(this.buttonEditDTMFilePath, e);
		}

		private void validateFilePathField(DevExpress.XtraEditors.ButtonEdit fieldToValidate, CancelEventArgs e)
		{

			string path = fieldToValidate.Text;
			bool isValid = IsValidFilePath(path);
			ValidateField(fieldToValidate, e, isValid);
		}

		public bool IsValidFilePath(string filePath)
		{
			// A relative path is resolved against the current scenario's working directory, or
			// against an empty string when no scenario is available.
			var geometryFile = GeometrySourceFactory.FromSerialized(this.ScenarioReference != null && ScenarioReference.CurrentScenario != null ? ScenarioReference.CurrentScenario.WorkingDirectory : string.Empty,
			                                                        filePath);
			// An empty path counts as valid, so a blank optional field passes. Any other path must
			// resolve to a source that exists.
			return String.IsNullOrEmpty(filePath) || (geometryFile != null && geometryFile.Exists());
		}

		/// <summary>
		/// On the first failure the field's original back color is stored, and later failures do
		/// not overwrite it with pink. A valid result restores that stored color, if one exists.
		/// </summary>
		private void ValidateField(DevExpress.XtraEditors.TextEdit fieldToValidate, CancelEventArgs e, bool isValid)
		{
			if (isValid)
			{
				if (defaultColor.ContainsKey(fieldToValidate))
				{
					fieldToValidate.BackColor = defaultColor[fieldToValidate];
				}
			}
			else
			{
				if (e != null)
				{
					// Cancelling the validation event keeps focus in the invalid field. The whole
					// text is then selected for retyping.
					e.Cancel = true;
				}
				
				if (!defaultColor.ContainsKey(fieldToValidate))
				{
					defaultColor[fieldToValidate] = fieldToValidate.BackColor;
				}
				fieldToValidate.BackColor = Color.Pink;

				fieldToValidate.Select(0, fieldToValidate.Text.Length);
				fieldToValidate.Focus();
			}
		}
	}
}
