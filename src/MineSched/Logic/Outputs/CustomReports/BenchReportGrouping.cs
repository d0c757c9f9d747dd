/*
 * Groups material movements and group ancillary work for a bench report, keyed by period,
 * location, a group string, an elevation and a material class. The constructor sorts the supplied
 * keys by the report's grouping-field settings. It then builds two key transformers over this
 * instance and creates one fixed column per grouping field, behind a leading period column. A
 * movement maps to at most two keys, one for its source block and one for its destination block.
 * Cumulative balances are read back from the sorted key array through the period-ignoring
 * transformer's comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results.Types.MaterialMovementTypes;
using MineSched.PublishResults.CustomReports;
using MineSched.Model;
using MineSched.Util;
using MineSched.Results.Types.ActivityTypes.AncillaryActivityTypes;
using MineSched.Results.Types;
using MineSched.Results.Helpers;

namespace MineSched.Logic.Outputs.CustomReports
{
	class BenchReportGrouping : ICustomReportOutputGrouping<Tuple<Period, Location, string, double, MaterialClass>>
	{
		#region Private fields

		private readonly Tuple<Period, Location, string, double, MaterialClass>[] keys;
		private readonly BenchReportGroupKeyTransformer keyTransformer;
		private readonly BenchReportGroupKeyTransformer keyTransformerIgnorePeriods;
		private FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>[] groupColumns;
		private Dictionary<GroupingFields, FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>> groupColumnsLookup;
		private readonly CustomReportCodeGroup codeGroup;

		#endregion

		#region Public methods

		public BenchReportGrouping(IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> keys, CustomReportCodeGroup group)
		{
			// codeGroup must be set before sorting, because the sort comparison reads its
			// GroupingInfo.
			codeGroup = group;
			this.keys = SortKeysByGroupFieldOrder(keys);
			if (Enum.GetValues(typeof(GroupingFields)).Length > codeGroup.GroupingInfo.Length)
			{
				throw new ArgumentException("The given grouping field information does account for all defined grouping fields.");
			}
			// The two transformers differ only in the flag; the one exposed as
			// KeyTransformerIgnorePeriods gets false.
			keyTransformer = new BenchReportGroupKeyTransformer(this, true);
			keyTransformerIgnorePeriods = new BenchReportGroupKeyTransformer(this, false);
			// This must run after keys is assigned, since every column is built over the sorted
			// key array.
			InitGroupColumns();
		}

		#endregion

		#region ICustomReportOutputGrouping<Tuple<Period,Location,string,double,MaterialClass>> Members

		/// <summary>
		/// A movement between two blocks yields two keys, and one with only a source block yields
		/// one. If the source and destination keys are equal, both copies are still added.
		/// </summary>
		public IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> GetKeysForMovement(MaterialMovement m)
		{
			var retVal = new List<Tuple<Period, Location, string, double, MaterialClass>>();
			Tuple<Period, Location, string, double, MaterialClass> key;
			if (ToSourceKey(m, out key))
			{
				retVal.Add(key);
			}
			if (ToDestKey(m, out key))
			{
				retVal.Add(key);
			}
			return retVal;
		}

		public IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> GetKeysForWork(LocationAncillaryActivityWork work)
		{
			// Location ancillary work yields no keys, so it never reaches this report.
			return Array.Empty<Tuple<Period, Location, string, double, MaterialClass>>();
		}

		public IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> GetKeysForWork(GroupAncillaryActivityWork work)
		{
			// Group work is filed at elevation 0 under a freshly constructed material class, using
			// the work's period, location and group.
			return new[] { new Tuple<Period, Location, string, double, MaterialClass>( work.Period, work.Location, work.Group, 0, new MaterialClass() ) };
		}

		public Period GetPeriod(Tuple<Period, Location, string, double, MaterialClass> key)
		{
			return key.Item1;
		}

		public IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> AllGroupingKeys
		{
			get
			{
				return keys;
			}
		}

		public Location GetLocation(Tuple<Period, Location, string, double, MaterialClass> key)
		{
			return key.Item2;
		}

		public string GetPolygon(Tuple<Period, Location, string, double, MaterialClass> key)
		{
			return key.Item3;
		}

		public decimal? GetBench(Tuple<Period, Location, string, double, MaterialClass> key)
		{
			// The explicit double-to-decimal conversion always produces a value, never null. It
			// throws OverflowException for NaN, infinity or magnitudes beyond decimal's range.
			return (decimal) key.Item4;
		}

		/// <summary>
		/// Example: for a key in period 3, matching keys from periods 1, 2 and 3 are returned in
		/// the array's sorted order.
		/// </summary>
		public IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> GetKeysUsedForCumulativeBalance(Tuple<Period, Location, string, double, MaterialClass> key)
		{
			// This matches on KeyTransformerIgnorePeriods' comparer rather than exact tuple equality, so every
			// key that comparer treats as equal, up to and including this key's period, contributes to the balance.
			return keys.Where(k => k.Item1.Number <= key.Item1.Number && KeyTransformerIgnorePeriods.Comparer.Equals(key, k)).ToArray();
		}

		public bool IncludeMaterialForKey(Tuple<Period, Location, string, double, MaterialClass> key, MaterialMovement m)
		{
			Tuple<Period, Location, string, double, MaterialClass> sourceKey;
			// The static Equals compares the tuples item by item, so the period must match here
			// too, unlike the cumulative balance lookup.
			if (ToSourceKey(m, out sourceKey) && Equals(key, sourceKey)) return true;
			Tuple<Period, Location, string, double, MaterialClass> destKey;
			if (ToDestKey(m, out destKey) && Equals(key, destKey)) return true;
			return false;
		}

		public IEnumerable<FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>> GetGroupColumns()
		{
			return groupColumns;
		}

		public FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>> this[GroupingFields field]
		{
			get
			{
				FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>> retVal;
				// The lookup is filled in the constructor for Location, Group, Elevation and
				// Material; any other field gives null.
				return groupColumnsLookup.TryGetValue(field, out retVal) ? retVal : null;
			}
		}

		public IGroupKeyTransformer<Tuple<Period, Location, string, double, MaterialClass>> KeyTransformer
		{
			get { return keyTransformer; }
		}

		public IGroupKeyTransformer<Tuple<Period, Location, string, double, MaterialClass>> KeyTransformerIgnorePeriods
		{
			get { return keyTransformerIgnorePeriods; }
		}

		#endregion
		
		#region Private methods

		private Tuple<Period, Location, string, double, MaterialClass>[] SortKeysByGroupFieldOrder(IEnumerable<Tuple<Period, Location, string, double, MaterialClass>> groupKeys)
		{
			// Each comparer projects one tuple item. Location and material names use natural,
			// case-insensitive ordering, while the group string uses the default string comparer.
			var groupFieldsToComparerType = new Dictionary<GroupingFields, IComparer<Tuple<Period, Location, string, double, MaterialClass>>>
			{
				{ GroupingFields.Location, new DelegateEqualityComparer<Tuple<Period, Location, string, double, MaterialClass>,string>(key => key.Item2.Name, NaturalComparer.CurrentCultureIgnoreCase) },
				{ GroupingFields.Group, new DelegateEqualityComparer<Tuple<Period, Location, string, double, MaterialClass>,string>(key => key.Item3, Comparer<string>.Default) },
				{ GroupingFields.Elevation, new DelegateEqualityComparer<Tuple<Period, Location, string, double, MaterialClass>, double>(key => key.Item4, Comparer<double>.Default) },
				{ GroupingFields.Material, new DelegateEqualityComparer<Tuple<Period, Location, string, double, MaterialClass>, string>(key => key.Item5.Name, NaturalComparer.CurrentCultureIgnoreCase)}
			};

			var ourKeys = groupKeys.ToList();
			ourKeys.Sort((k1, k2) =>
			{
				// Only included fields take part, in the order GroupingInfo lists them, and the
				// first non-zero comparison decides.
				foreach (var fieldInfo in codeGroup.GroupingInfo.Where(f => f.Include))
				{
					// An included field with no entry in the dictionary above throws
					// KeyNotFoundException.
					int comparison = groupFieldsToComparerType[fieldInfo.Field].Compare(k1, k2);
					if (fieldInfo.SortOrder == FieldSortOrder.Descending) comparison = -comparison;
					if (comparison != 0) return comparison;
				}
				// Ties fall back to ascending period number, so each group's periods are
				// contiguous and in order. Example: with Location ascending then Elevation
				// descending, (P2, A, 100), (P1, A, 110) and (P1, A, 100) sort to (P1, 110), (P1,
				// 100), (P2, 100).
				return Comparer<int>.Default.Compare(k1.Item1.Number, k2.Item1.Number);
			});
			return ourKeys.ToArray();
		}

		private void InitGroupColumns()
		{
			// The null guard means the columns are only built once.
			if (groupColumns == null)
			{
				// ToDictionary throws if GroupingInfo repeats a field. The indexing below throws
				// if any of the four fields is absent.
				var columnsGroupInfo = codeGroup.GroupingInfo.ToDictionary(pair => pair.Field);
				groupColumnsLookup = new Dictionary<GroupingFields, FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>>();

				// Each column takes its Include flag from the settings. The second delegate
				// supplies the column's fallback value: null here, an empty string for group and
				// period, and 0 for elevation.
				var locationColumn = new FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>( p => p.Item2, () => null, keys, columnsGroupInfo[GroupingFields.Location].Include ) { GapAfter = 0,
					Title = new[] { "Location" } };
				groupColumnsLookup.Add(GroupingFields.Location, locationColumn);
				var polygonColumn = new FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>(p => p.Item3, () => string.Empty, keys, columnsGroupInfo[GroupingFields.Group].Include) { GapAfter = 0,
					Title = new[] { "Group" } };
				groupColumnsLookup.Add(GroupingFields.Group, polygonColumn);
				var benchColumn = new FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>(p => p.Item4, () => 0, keys, columnsGroupInfo[GroupingFields.Elevation].Include) { GapAfter = 0,
					Title = new[] { "Elevation" } };
				groupColumnsLookup.Add(GroupingFields.Elevation, benchColumn);
				var materialColumn = new FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>(p => p.Item5, () => null, keys, columnsGroupInfo[GroupingFields.Material].Include) { GapAfter = 0,
					Title = new[] { "Material" } };
				groupColumnsLookup.Add(GroupingFields.Material, materialColumn);

				// The period column is always included, whatever the settings say.
				var periodColumn = new FixedDataByKey<Tuple<Period, Location, string, double, MaterialClass>>(p => p.Item1, () => string.Empty, keys, true) { GapAfter = 0,
					Title = new [] { "Period" } };

				// After the period column, columns follow GroupingInfo order. Excluded fields stay
				// in the array and are only marked by their Include flag.
				groupColumns = new[] { periodColumn }.Concat(
					from field in codeGroup.GroupingInfo
					select groupColumnsLookup[field.Field]
				).ToArray();
			}
		}

		private static bool ToSourceKey(MaterialMovement m, out Tuple<Period, Location, string, double, MaterialClass> key)
		{
			// Both the location and the block are required. The group and elevation come from the
			// block, with its ZCentre used as the elevation.
			if (m.SourceLocation != null && m.SourceBlock != null)
			{
				key = new Tuple<Period, Location, string, double, MaterialClass>(m.Period, m.SourceLocation, m.SourceBlock.Group, m.SourceBlock.ZCentre, m.MaterialClass);
				return true;
			}
			key = null;
			return false;
		}

		private static bool ToDestKey(MaterialMovement m, out Tuple<Period, Location, string, double, MaterialClass> key)
		{
			// This mirrors ToSourceKey for the destination side, using the same period and
			// material class.
			if (m.DestinationLocation != null && m.DestinationBlock != null)
			{
				key = new Tuple<Period, Location, string, double, MaterialClass>(m.Period, m.DestinationLocation, m.DestinationBlock.Group, m.DestinationBlock.ZCentre, m.MaterialClass);
				return true;
			}
			key = null;
			return false;
		}
		#endregion
	}
}
