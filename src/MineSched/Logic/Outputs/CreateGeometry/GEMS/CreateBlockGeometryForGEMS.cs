/*
 * Reads the block graphical output settings of a scenario and hands surface creation to
 * CreateBlockGeometry. Process checks the active flag and cancellation, then resolves the target
 * source. It scales both axes by the shrinkage percentage. The grouping method is derived from the
 * three name slots, and the same slots are converted into surface name types. Those name types,
 * the field mapping and the tag value are packed into an ApplyValuesToGEMSTin, whose Apply method
 * becomes the surface callback. GetGroupingMethod throws when no slot is set. Convert throws on a
 * slot value it does not know. Both errors happen before any geometry is created.
 */
using System;
using System.Linq;
using MineSched.Exceptions;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GEMS;
using SharedGeometryModelWrapper;

namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
	/// <summary>
	/// Writes mined blocks as coloured, named surfaces; the three name slots also choose how blocks
	/// are grouped into surfaces.
	/// </summary>
	public class CreateBlockGeometryForGEMS
	{
		public void Process(Scenario scenario, IProgressFeedback progress)
		{
			// The flag is checked before the workspace, so a disabled output with no workspace set
			// never raises the error below.
			if (!scenario.DefaultSettings.GraphicalOutputGemsBlocks.Active
				|| progress.Cancelling)
			{
				return;
			}
			IGeometrySource targetWorkspace = GetTargetWorkspace(scenario);
			// Throws a user-facing error rather than passing a null source into the options.
			if (targetWorkspace == null)
			{
				throw new UserHandleableException(() => "No target workspace defined for block graphical results.");
			}

			var options = new CreateBlockGeometryOptions(targetWorkspace);
			// apply shrinkage
			double scaling = 1 - (double)scenario.DefaultSettings.GraphicalOutputGemsBlocks.Shrinkage / 100;
			// Same factor on both axes; e.g. Shrinkage 25 gives 1 - 25/100 = 0.75, and 0 leaves
			// blocks at full size.
			options.ScaleX = scaling;
			options.ScaleY = scaling;
			// Grouping must be derived from the same name settings passed to the surface writer
			// below, or several groups could share one name.
			options.GroupingMethod = GetGroupingMethod(scenario);
			// Each slot goes through Convert, so an unrecognised setting throws here before
			// CreateBlockGeometry runs.
			var name1 = GetName1(scenario);
			var name2 = GetName2(scenario);
			var name3 = GetName3(scenario);
			var subtableMapping = GetFieldMapping(scenario);
			var process = new CreateBlockGeometry(options);
			var tag = scenario.DefaultSettings.GraphicalOutputGEMSTagValue;
			// Workspace info is read straight from the source's final address, with no subtype
			// check.
			var workspaceInfo = GEMSWorkspaceInfo.FromWorkSpaceUrl(targetWorkspace.FinalAddress);
			var applyToTin = new ApplyValuesToGEMSTin(workspaceInfo,
													GEMSTinVariantType.Default,
													GEMSTinVariantExType.Tin,
													name1, name2, name3,
													subtableMapping,
													false,
													tag);
			// Only the surface callback is passed; the argument before it is left null.
			process.Process(scenario, progress, null, applyToTin.Apply);
		}

		/// <summary>
		/// Each of these three getters reads one slot; a Blank slot becomes Undefined instead of
		/// throwing.
		/// </summary>
		private static GEMSTinNameMappingType GetName1(Scenario scenario)
		{
			return Convert(scenario.DefaultSettings.GraphicalOutputGemsBlocks.Name1);
		}

		private static GEMSTinNameMappingType GetName2(Scenario scenario)
		{
			return Convert(scenario.DefaultSettings.GraphicalOutputGemsBlocks.Name2);
		}

		private static GEMSTinNameMappingType GetName3(Scenario scenario)
		{
			return Convert(scenario.DefaultSettings.GraphicalOutputGemsBlocks.Name3);
		}

		private static GEMSTinNameMappingType Convert(GemsBlocksNameMappingEnum mapping)
		{
			// A one-to-one translation from the settings enum to the surface name type.
			switch (mapping)
			{
				case GemsBlocksNameMappingEnum.Group:
					return GEMSTinNameMappingType.Group;
				case GemsBlocksNameMappingEnum.Elevation:
					return GEMSTinNameMappingType.Elevation;
				case GemsBlocksNameMappingEnum.Location:
					return GEMSTinNameMappingType.Location;
				case GemsBlocksNameMappingEnum.Period:
					return GEMSTinNameMappingType.Period;
				// Blank is accepted here, although GetGroupingMethod still throws when all three
				// slots are Blank.
				case GemsBlocksNameMappingEnum.Blank:
					return GEMSTinNameMappingType.Undefined;
				default:
					// Guards against enum values added later without a matching surface name type.
					throw new ArgumentException(string.Format("Unknown mapping: {0}", mapping));
			}
		}

		private static GEMSSubTableFieldMapping GetFieldMapping(Scenario scenario)
		{
			// Same pattern as the bench-plan mapping: keys not listed leave their field at its
			// default, and a repeated key keeps its last entry.
			var re = new GEMSSubTableFieldMapping();
			foreach (var fieldMappingDef in scenario.DefaultSettings.GraphicalOutputGemsBlocks.FieldMappings)
			{
				switch (fieldMappingDef.Key)
				{
					case GemsBlocksFieldMappingEnum.Elevation:
						re.ElevationFieldName = fieldMappingDef.ColumnName;
						re.ElevationTableName = fieldMappingDef.TableName;
						break;
					case GemsBlocksFieldMappingEnum.BenchHeight:
						re.BenchHeightFieldName = fieldMappingDef.ColumnName;
						re.BenchHeightTableName = fieldMappingDef.TableName;
						break;
					case GemsBlocksFieldMappingEnum.GroupName:
						re.GroupFieldName = fieldMappingDef.ColumnName;
						re.GroupTableName = fieldMappingDef.TableName;
						break;
					case GemsBlocksFieldMappingEnum.LocationName:
						re.LocationFieldName = fieldMappingDef.ColumnName;
						re.LocationTableName = fieldMappingDef.TableName;
						break;
					case GemsBlocksFieldMappingEnum.MiningOrFillDirection:
						re.MiningOrFillDirectionFieldName = fieldMappingDef.ColumnName;
						re.MiningOrFillDirectionTableName = fieldMappingDef.TableName;
						break;
					case GemsBlocksFieldMappingEnum.PeriodEndDate:
						re.PeriodEndFieldName = fieldMappingDef.ColumnName;
						re.PeriodEndTableName = fieldMappingDef.TableName;
						break;
					case GemsBlocksFieldMappingEnum.PeriodNumber:
						re.PeriodNumberFieldName = fieldMappingDef.ColumnName;
						re.PeriodNumberTableName = fieldMappingDef.TableName;
						break;
					case GemsBlocksFieldMappingEnum.PeriodStartDate:
						re.PeriodStartFieldName = fieldMappingDef.ColumnName;
						re.PeriodStartTableName = fieldMappingDef.TableName;
						break;
				}
			}

			return re;
		}

		private static IGeometrySource GetTargetWorkspace(Scenario scenario)
		{
			// May be null; Process checks this and throws.
			return scenario.DefaultSettings.GraphicalOutputGemsBlocks.GeometrySource;
		}

		/// <summary>
		/// Checks the richest combinations first, so a setting that contains several subsets picks
		/// the one with most fields; e.g. Period, Location and Group gives PeriodLocationAndGroup,
		/// not LocationAndPeriod. Group and Elevation together match no three-field case and fall
		/// back to a two-field one that leaves one of them out.
		/// </summary>
		private static CreateBlockGeometryOptions.GroupingType GetGroupingMethod(Scenario scenario)
		{
			// Trace for Location, Group, Blank: both three-field tests fail, and so do the three
			// Period pairs. Location with Group then matches, giving LocationAndGroup.
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Period, GemsBlocksNameMappingEnum.Location, GemsBlocksNameMappingEnum.Group))
			{
				return CreateBlockGeometryOptions.GroupingType.PeriodLocationAndGroup;
			}
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Period, GemsBlocksNameMappingEnum.Location, GemsBlocksNameMappingEnum.Elevation))
			{
				return CreateBlockGeometryOptions.GroupingType.PeriodLocationAndElevation;
			}
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Period, GemsBlocksNameMappingEnum.Group))
			{
				return CreateBlockGeometryOptions.GroupingType.GroupAndPeriod;
			}
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Period, GemsBlocksNameMappingEnum.Elevation))
			{
				return CreateBlockGeometryOptions.GroupingType.ElevationAndPeriod;
			}
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Period, GemsBlocksNameMappingEnum.Location))
			{
				return CreateBlockGeometryOptions.GroupingType.LocationAndPeriod;
			}
			// Pairs without Period are tried only after every Period pair has failed.
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Location, GemsBlocksNameMappingEnum.Group))
			{
				return CreateBlockGeometryOptions.GroupingType.LocationAndGroup;
			}
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Location, GemsBlocksNameMappingEnum.Elevation))
			{
				return CreateBlockGeometryOptions.GroupingType.LocationAndElevation;
			}
			// Trace for Group, Elevation, Blank: no test with Period or Location can match, so
			// Group is returned here and Elevation does not take part in grouping.
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Group))
			{
				return CreateBlockGeometryOptions.GroupingType.Group;
			}
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Elevation))
			{
				return CreateBlockGeometryOptions.GroupingType.Elevation;
			}
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Location))
			{
				return CreateBlockGeometryOptions.GroupingType.Location;
			}
			// Period alone is the last fallback; e.g. Period, Blank, Blank fails every earlier
			// test and ends here.
			if (AllNames(scenario, GemsBlocksNameMappingEnum.Period))
			{
				return CreateBlockGeometryOptions.GroupingType.Period;
			}
			// Reached only when all three slots are Blank.
			throw new ArgumentException("Unknown combination of name mappings");
		}

		/// <summary>
		/// True when each given mapping is in at least one of the three name slots, in any order.
		/// </summary>
		private static bool AllNames(Scenario scenario, params GemsBlocksNameMappingEnum[] mappings)
		{
			// Each call rescans all three slots, so a mapping repeated across slots counts once;
			// e.g. Period, Period, Blank falls through to the Period-only case.
			return mappings.All(m => AnyNames(scenario, m));
		}

		private static bool AnyNames(Scenario scenario, GemsBlocksNameMappingEnum mapping)
		{
			// Plain equality on each slot; the order of the slots does not matter.
			return scenario.DefaultSettings.GraphicalOutputGemsBlocks.Name1 == mapping
				|| scenario.DefaultSettings.GraphicalOutputGemsBlocks.Name2 == mapping
				|| scenario.DefaultSettings.GraphicalOutputGemsBlocks.Name3 == mapping;
		}
	}
}
