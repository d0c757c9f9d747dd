/*
 * Holds an immutable start/end pair of DateTimes and merges collections of them into one range
 * from the earliest start to the latest end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using DevExpress.Utils;

namespace MineSched.UI.Gantt
{
	public struct DateRange
	{
		public readonly DateTime Start;
		public readonly DateTime End;
		
		public DateRange(DateTime start, DateTime end)
		{
			Start = start;
			End = end;
		}
		
		public static DateTime Min(DateTime a, DateTime b)
		{
			return a < b ? a : b;
		}
		
		public static DateTime Max(DateTime a, DateTime b)
		{
			return a > b ? a : b;
		}
		
		public static DateRange Expand(DateRange a, DateRange b)
		{
			// For example, days 1–5 and 3–9 give 1–9, spanning any gap between the ranges.
			return new DateRange(Min(a.Start, b.Start), Max(a.End, b.End));
		}
		
		public static DateRange? FindRange(IEnumerable<DateRange> ranges)
		{
			if (ranges.Any())
				return ranges.Aggregate(Expand);
			// An empty sequence yields null, because Aggregate would throw on it.
			return null;
		}
		
		public static DateRange? FindRange(IEnumerable<DateRange?> ranges)
		{
			// Nulls are dropped first, so an all-null input also returns null.
			return FindRange(ranges.Where(r => r.HasValue).Select(r => r.Value));		
		}		
	}
}
