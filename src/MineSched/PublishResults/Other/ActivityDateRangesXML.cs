/*
 * Writes ActivityDateRanges.xml with a LocationDates root that holds one DateRange element per
 * grouped activity span. Location, group and bench date ranges are each grouped by activity name
 * plus their own keys, and the elements are written in that order. GetRange collapses each group
 * to its earliest and latest date. All mining activities are reported under the single name
 * "MINING", so spans of different mining activity types at the same place merge into one element.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MineSched.Results.Tables;
using System.Xml;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.PublishResults.Other {
	
	public class ActivityDateRangesXML {
		private readonly IScheduleResultsReader results;

		public ActivityDateRangesXML(IScheduleResultsReader results) {
			this.results = results;
		}

		public void WriteXML(ISimpleFileSystem fileSystem) {
			const string fileName = "ActivityDateRanges.xml";
			// WriteStartDocument(false) marks the declaration standalone="no".
			var writer = new XmlTextWriter(fileSystem.GetTextWriter(fileName, TextWriterMode.Create, Encoding.UTF8));
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument(false);

			writer.WriteStartElement("LocationDates");

			var locationRanges = results
			.ActivityTable
			.ActivityDateRanges
			.OfType<LocationActivityDateRange>()
			.GroupBy(dateRange => Tuple.Create(GetActivityName(dateRange.Activity), dateRange.Location));

			foreach (var range in locationRanges) {
				var locationRange = range.Key;
				var activityName = locationRange.Item1;
				var location = locationRange.Item2;
				WriteLocationRange(writer, location, activityName, GetRange(range));
			}

			var groupRanges = results
				.ActivityTable
				.ActivityDateRanges
				.OfType<GroupActivityDateRange>()
				.GroupBy(dateRange => Tuple.Create(GetActivityName(dateRange.Activity), dateRange.Location, dateRange.Group));

			foreach (var range in groupRanges) {
				var groupRange = range.Key;
				var activityName = groupRange.Item1;
				var location = groupRange.Item2;
				var groupName = groupRange.Item3;
				WriteGroupRange(writer, location, groupName, activityName, GetRange(range));
			}

			var benchRanges = results
				.ActivityTable
				.ActivityDateRanges
				.OfType<BenchActivityDateRange>()
				.GroupBy(dateRange => Tuple.Create(GetActivityName(dateRange.Activity), dateRange.Location, dateRange.Bench));

			foreach (var range in benchRanges) {
				var benchRange = range.Key;
				var activityName = benchRange.Item1;
				var location = benchRange.Item2;
				var elevation = benchRange.Item3;
				WriteBenchRange(writer, location, elevation, activityName, GetRange(range));
			}
			
			// Closes LocationDates. Flush and Close then finish the document, and Close also
			// closes the text writer obtained from fileSystem.
			writer.WriteEndElement();
			
			writer.Flush();
			writer.Close();
		}

		private void WriteLocationRange(XmlTextWriter writer, MiningLocation location, string activityName, Tuple<DateTime, DateTime> range) {
			writer.WriteStartElement("DateRange");
			writer.WriteAttributeString("location", location.Name);
			writer.WriteAttributeString("activity", activityName);
			writer.WriteAttributeString("start_date", FormatDate(range.Item1));
			writer.WriteAttributeString("end_date", FormatDate(range.Item2));
			writer.WriteEndElement();
		}

		private void WriteGroupRange(XmlTextWriter writer, MiningLocation location, string groupName, string activityName, Tuple<DateTime, DateTime> range) {
			writer.WriteStartElement("DateRange");
			writer.WriteAttributeString("location", location.Name);
			writer.WriteAttributeString("activity", activityName);
			writer.WriteAttributeString("group", groupName);
			writer.WriteAttributeString("start_date", FormatDate(range.Item1));
			writer.WriteAttributeString("end_date", FormatDate(range.Item2));
			writer.WriteEndElement();
		}

		private void WriteBenchRange(XmlTextWriter writer, MiningLocation location, double elevation, string activityName, Tuple<DateTime, DateTime> range) {
			writer.WriteStartElement("DateRange");
			writer.WriteAttributeString("location", location.Name);
			writer.WriteAttributeString("activity", activityName);
			// The elevation is written with three fixed decimals by FormatNumber.
			writer.WriteAttributeString("bench", FormatNumber(elevation));
			writer.WriteAttributeString("start_date", FormatDate(range.Item1));
			writer.WriteAttributeString("end_date", FormatDate(range.Item2));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Checks both the start and the end against both bounds, so a range whose end precedes its
		/// start still widens the result correctly. For example, spans from day 1 to day 5 and from
		/// day 3 to day 9 give day 1 to day 9. An empty input would return MaxValue and MinValue,
		/// but GroupBy never produces an empty group.
		/// </summary>
		private Tuple<DateTime, DateTime> GetRange(IEnumerable<ActivityDateRange> ranges) {
			var minStart = DateTime.MaxValue;
			var maxEnd = DateTime.MinValue;

			foreach (var range in ranges) {
				if (range.StartDate < minStart) {
					minStart = range.StartDate;
				}
				if (range.EndDate < minStart) {
					minStart = range.EndDate;
				}
				if (range.StartDate > maxEnd) {
					maxEnd = range.StartDate;
				}
				if (range.EndDate > maxEnd) {
					maxEnd = range.EndDate;
				}
			}

			return Tuple.Create(minStart, maxEnd);
		}

		/// <summary>
		/// Collapsing every mining type to one name makes them group together in WriteXML.
		/// </summary>
		private static string GetActivityName(ActivityType activityType) {
			if (activityType.IsMining) {
				return "MINING";
			} else {
				return activityType.Name;
			}
		}

		private string FormatDate(DateTime date) {
			// This xml is in a fixed format
			return date.ToString("yyyy/MM/dd H:mm:ss", CultureInfo.InvariantCulture);
		}

		private string FormatNumber(double number) {
			// InvariantCulture keeps "." as the decimal point, and F3 pads, so 1234.5 becomes
			// "1234.500".
			return number.ToString("F3", CultureInfo.InvariantCulture);
		}
	}
}
