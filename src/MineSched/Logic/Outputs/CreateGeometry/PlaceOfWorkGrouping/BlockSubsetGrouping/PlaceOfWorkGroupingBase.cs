/*
 * Base for groupings that turn a place of work in a period into an integer id. On the first lookup
 * the subclass builds the string-to-id map. Strings not in that map are numbered on the fly after
 * its entries.
 */
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkInPeriod;
using MineSched.Results.Tables;

namespace MineSched.Logic.Outputs.CreateGeometry.PlaceOfWorkGrouping.BlockSubsetGrouping {
	public abstract class PlaceOfWorkGroupingBase<TPlaceOfWorkInPeriod> : IPlaceOfWorkGrouping<TPlaceOfWorkInPeriod> where TPlaceOfWorkInPeriod : IPlaceOfWorkInPeriod {
	    
		public readonly IScheduleResultsReader Results;

		/// <summary>
		/// Ids start at 1 and follow insertion order.
		/// </summary>
		Dictionary<string, int> stringAndTriobjectIds = new Dictionary<string, int>();

	    protected PlaceOfWorkGroupingBase(IScheduleResultsReader results) {
			Results = results;
	    }

		public int GetGroupingId(TPlaceOfWorkInPeriod value) {
			Initialise();
			var stringToLookup = CreateGroupingString(value);
			// An unmapped string gets Count + 1, e.g. 4 after a map of three entries, and keeps
			// that id on later calls.
			if(!stringAndTriobjectIds.ContainsKey(stringToLookup)) { stringAndTriobjectIds.Add(stringToLookup, stringAndTriobjectIds.Count() + 1); }
			return stringAndTriobjectIds[stringToLookup];
		}


		protected abstract Dictionary<string, int> CreateStringToIdMap();
		protected abstract string CreateGroupingString(TPlaceOfWorkInPeriod mip);

		void Initialise() {
			// The map is built only while this dictionary is empty, so it is created on the first
			// lookup and never rebuilt afterwards.
			if(stringAndTriobjectIds.Any()) return;

			stringAndTriobjectIds = CreateStringToIdMap();
			
		}
	}
}
