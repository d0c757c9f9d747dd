/*
 * Copies schedule values for one block subset in one period into named sub-tables of a GEMS
 * entity, as a field mapping directs. Each value is written only when its field name is set, and
 * always to row 0 of the sub-table named for that value. A null mapping, or one with no mappings,
 * writes nothing.
 */
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Util.Shared.Geometry.GEMS;

namespace MineSched.Logic.Outputs.CreateGeometry.GEMS
{
	public class ApplyValuesToGEMSSubTable
	{
		private readonly GEMSSubTableFieldMapping subTableMapping;

		public ApplyValuesToGEMSSubTable(GEMSSubTableFieldMapping subTableMapping)
		{
			this.subTableMapping = subTableMapping;
		}

		public void ApplySubTableMappings(IBlockSubsetInPeriod value, IGEMSEntityHelper gemsEntity)
		{
			if (subTableMapping != null && subTableMapping.HasAnyMappings)
			{
				// Each value is checked on its own, and each can target a different sub-table.
				if (!string.IsNullOrEmpty(subTableMapping.PeriodNumberFieldName))
				{
					SetValueInSubTable(gemsEntity, subTableMapping.PeriodNumberTableName, subTableMapping.PeriodNumberFieldName, value.Period.Number);
				}
				if (!string.IsNullOrEmpty(subTableMapping.PeriodStartFieldName))
				{
					// Start and end dates are converted to UTC before they are stored.
					SetValueInSubTable(gemsEntity, subTableMapping.PeriodStartTableName, subTableMapping.PeriodStartFieldName, value.Period.StartDate.ToUniversalTime());
				}
				if (!string.IsNullOrEmpty(subTableMapping.PeriodEndFieldName))
				{
					SetValueInSubTable(gemsEntity, subTableMapping.PeriodEndTableName, subTableMapping.PeriodEndFieldName, value.Period.EndDate.ToUniversalTime());
				}
				if (!string.IsNullOrEmpty(subTableMapping.LocationFieldName))
				{
					SetValueInSubTable(gemsEntity, subTableMapping.LocationTableName, subTableMapping.LocationFieldName, value.Location.Name);
				}
				if (!string.IsNullOrEmpty(subTableMapping.ElevationFieldName))
				{
					// Elevation and bench height both come from the subset's first block, so the
					// subset needs at least one block when either field is mapped.
					SetValueInSubTable(gemsEntity, subTableMapping.ElevationTableName, subTableMapping.ElevationFieldName, value.BlockSubset.GetElevation());
				}
				if (!string.IsNullOrEmpty(subTableMapping.BenchHeightFieldName))
				{
					var block = value.BlockSubset.Blocks[0];
					SetValueInSubTable(gemsEntity, subTableMapping.BenchHeightTableName, subTableMapping.BenchHeightFieldName, block.ZSize);
				}
				if (!string.IsNullOrEmpty(subTableMapping.GroupFieldName))
				{
					// The group field takes LegacyName, not Name.
					SetValueInSubTable(gemsEntity, subTableMapping.GroupTableName, subTableMapping.GroupFieldName, value.BlockSubset.LegacyName);
				}
				if (!string.IsNullOrEmpty(subTableMapping.MiningOrFillDirectionFieldName))
				{
					SetValueInSubTable(gemsEntity, subTableMapping.MiningOrFillDirectionTableName, subTableMapping.MiningOrFillDirectionFieldName, value.BlockSubset.Azimuth);
				}
			}
		}

		private void SetValueInSubTable(IGEMSEntityHelper gemsEntity, string subTableName, string fieldName, object value)
		{
			gemsEntity.GetSubTable(subTableName).SetValue(0, fieldName, value);
		}
	}
}
