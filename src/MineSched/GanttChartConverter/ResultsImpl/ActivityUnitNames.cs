/*
 * Holds unit labels for activities in two tables: one label per mining location for mining
 * activities, and one label per location and activity type pair for all other activities. Setters
 * overwrite any earlier label for the same key without complaint. Lookups choose the table from
 * the activity type's IsMining flag and give String.Empty when the chosen table has no entry.
 */
using System;
using System.Collections.Generic;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using ResultsActivityType = MineSched.Results.Types.ActivityTypes.ActivityType;


namespace MineSched.GanttChartConverter.ResultsImpl
{
	public class ActivityUnitNames
	{
		/// <summary>
		/// Location-level labels, read only for activity types whose IsMining is true.
		/// </summary>
		private readonly Dictionary<MiningLocation, string> miningActivityUnitNames;
		/// <summary>
		/// Pair-keyed labels; Tuple keys compare their two parts by value, so a fresh Tuple.Create
		/// with equal parts finds an existing entry.
		/// </summary>
		private readonly Dictionary<Tuple<MiningLocation, ResultsActivityType>, string> activityUnitNames; 

		public ActivityUnitNames()
		{
			this.miningActivityUnitNames = new Dictionary<MiningLocation, string>();
			this.activityUnitNames = new Dictionary<Tuple<MiningLocation, ResultsActivityType>, string>();
		}

		public void SetMiningActivityUnits(MiningLocation location, string units)
		{
			this.miningActivityUnitNames[location] = units;	
		}

		public void SetActivityUnits(MiningLocation location, ResultsActivityType activityType, string units)
		{
			this.activityUnitNames[Tuple.Create(location, activityType)] = units;	
		}

		public string this[MiningLocation location, ResultsActivityType activityType]
		{
			get { return this.GetActivityUnits(location, activityType); }
			set { this.SetActivityUnits(location, activityType, value); }
		}

		/// <summary>
		/// Each activity consults only one table. For example, a mining activity at location L
		/// reads only the location-level entry for L, and a non-mining activity reads only the
		/// entry for (L, type). When the consulted table lacks the key the result is String.Empty.
		/// </summary>
		public string GetActivityUnits(MiningLocation location, ResultsActivityType activityType)
		{
			if (activityType.IsMining && this.miningActivityUnitNames.ContainsKey(location))
			{
				return this.miningActivityUnitNames[location];
			}

			Tuple<MiningLocation, ResultsActivityType> key = Tuple.Create(location, activityType);
			if (!activityType.IsMining && this.activityUnitNames.ContainsKey(key))
			{
				return this.activityUnitNames[key];
			}

			return String.Empty;
		}

		public bool Contains(MiningLocation location, ResultsActivityType activityType)
		{
			if (activityType.IsMining)
			{
				return this.miningActivityUnitNames.ContainsKey(location) || this.activityUnitNames.ContainsKey(Tuple.Create(location, activityType));
			}

			return this.activityUnitNames.ContainsKey(Tuple.Create(location, activityType));
		}
	}
}
