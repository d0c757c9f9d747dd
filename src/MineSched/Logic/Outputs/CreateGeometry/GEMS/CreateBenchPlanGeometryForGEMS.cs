/*
 * Reads the bench-plan graphical output settings of a scenario and hands geometry creation to
 * CreateBenchPlanGeometry. Process first checks the active flag and cancellation, then resolves
 * the target geometry source. It turns the shrinkage percentage into one scale factor for both
 * axes. It then builds an ApplyValuesToGEMSPolyline from the workspace info, the
 * polygon-or-polyline choice, the configured field mapping and the tag value. That object's Apply
 * method is passed as the callback that CreateBenchPlanGeometry invokes.
 */
using MineSched.Exceptions;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GEMS;
using SharedGeometryModelWrapper;
using SharedGeometryModelWrapper.Gems;

namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
	/// <summary>
	/// Writes bench plan outlines as polylines into the configured workspace; does nothing when the
	/// output is switched off or the run is cancelling.
	/// </summary>
	public class CreateBenchPlanGeometryForGEMS
	{
		public void Process(Scenario scenario, IProgressFeedback progress)
		{
			// The flag is tested before the workspace is looked up, so an inactive output with no
			// workspace configured returns quietly instead of throwing.
			if (!scenario.DefaultSettings.GraphicalOutputGemsBenchPlans.Active
				|| progress.Cancelling)
			{
				return;
			}
			IGeometrySource targetWorkspace = GetTargetWorkspace(scenario);
			// A missing source stops the run with a user-facing error before any geometry options
			// are built.
			if (targetWorkspace == null)
			{
				throw new UserHandleableException(() => "No target workspace defined for bench plan results.");
			}

			var options = new CreateBenchPlanGeometryOptions(targetWorkspace);
			// apply shrinkage
			double scaling = 1 - (double)scenario.DefaultSettings.GraphicalOutputGemsBenchPlans.Shrinkage / 100;
			// The percentage is cast to double before dividing; e.g. Shrinkage 10 gives 1 - 10/100
			// = 0.9, 0 gives 1 (unchanged size) and 100 gives 0.
			options.ScaleX = scaling;
			options.ScaleY = scaling;
			var process = new CreateBenchPlanGeometry(options);
			var tag = scenario.DefaultSettings.GraphicalOutputGEMSTagValue;

			// The workspace is opened from the same final address passed in the options, so its
			// subtype and info describe the target the geometry is written to.
			var workspace = new Workspace(targetWorkspace.FinalAddress);
			var gemsInfo = GEMSWorkspaceInfo.FromWorkSpace(workspace);

			// line or poly
			bool isPoly = WorkspaceHelper.IsPolygonSubtype(workspace.Subtype);
			var applyPolyline = new ApplyValuesToGEMSPolyline(gemsInfo,
															isPoly
															? GEMSPolylineWorkspaceType.Polygon
															: GEMSPolylineWorkspaceType.Polyline,
															GEMSPolylineVariantType.Default,
															GetFieldMapping(scenario),
															tag);

			// Apply is passed as a delegate; CreateBenchPlanGeometry decides when, and for which
			// outlines, it is called.
			process.Process(scenario, progress, applyPolyline.Apply);
		}

		/// <summary>
		/// Turns each configured mapping into a table and column name; keys not listed are ignored,
		/// and for a repeated key the last entry wins.
		/// </summary>
		private static GEMSSubTableFieldMapping GetFieldMapping(Scenario scenario)
		{
			// Starts empty, so any field whose key never appears in the settings keeps the
			// mapping's default value.
			var re = new GEMSSubTableFieldMapping();
			foreach (var fieldMappingDef in scenario.DefaultSettings.GraphicalOutputGemsBenchPlans.FieldMappings)
			{
				switch (fieldMappingDef.Key)
				{
					case GemsBenchPlansFieldMappingEnum.Elevation:
						re.ElevationFieldName = fieldMappingDef.ColumnName;
						re.ElevationTableName = fieldMappingDef.TableName;
						break;
					case GemsBenchPlansFieldMappingEnum.BenchHeight:
						re.BenchHeightFieldName = fieldMappingDef.ColumnName;
						re.BenchHeightTableName = fieldMappingDef.TableName;
						break;
					case GemsBenchPlansFieldMappingEnum.GroupName:
						re.GroupFieldName = fieldMappingDef.ColumnName;
						re.GroupTableName = fieldMappingDef.TableName;
						break;
					case GemsBenchPlansFieldMappingEnum.LocationName:
						re.LocationFieldName = fieldMappingDef.ColumnName;
						re.LocationTableName = fieldMappingDef.TableName;
						break;
					case GemsBenchPlansFieldMappingEnum.MiningOrFillDirection:
						re.MiningOrFillDirectionFieldName = fieldMappingDef.ColumnName;
						re.MiningOrFillDirectionTableName = fieldMappingDef.TableName;
						break;
					case GemsBenchPlansFieldMappingEnum.PeriodEndDate:
						re.PeriodEndFieldName = fieldMappingDef.ColumnName;
						re.PeriodEndTableName = fieldMappingDef.TableName;
						break;
					case GemsBenchPlansFieldMappingEnum.PeriodNumber:
						re.PeriodNumberFieldName = fieldMappingDef.ColumnName;
						re.PeriodNumberTableName = fieldMappingDef.TableName;
						break;
					case GemsBenchPlansFieldMappingEnum.PeriodStartDate:
						re.PeriodStartFieldName = fieldMappingDef.ColumnName;
						re.PeriodStartTableName = fieldMappingDef.TableName;
						break;
				}
			}

			// Returned even when FieldMappings is empty.
			return re;
		}

		private static IGeometrySource GetTargetWorkspace(Scenario scenario)
		{
			// May be null; Process checks this and throws.
			return scenario.DefaultSettings.GraphicalOutputGemsBenchPlans.GeometrySource;
		}
	}
}
