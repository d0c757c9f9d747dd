/*
 * Exports the activity precedences held by the schedule results to an indented UTF-8 XML file
 * named Precedences.xml. WriteXML walks the precedence table in order and opens a Precedence
 * element for each entry. It hands each side of the entry to a dispatcher, which picks a
 * WriteTaskElement overload from that side's precedence type. Each overload writes one empty
 * element whose attributes carry the activity name and the location name, plus a group name or a
 * formatted bench value depending on the type. The results reader is stored at construction and is
 * read only when WriteXML runs.
 */
using System;
using System.Text;
using MineSched.Results.Tables;
using System.Xml;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.PrecedenceTypes;

namespace MineSched.PublishResults.Other {
	
	/// <summary>
	/// Writes Precedences.xml with a PrimaryTask and SecondaryTask element for each activity
	/// precedence.
	/// </summary>
	public class ActivityPrecedencesXML {
		/// <summary>
		/// Only the PrecedenceTable of this reader is read, and only during WriteXML.
		/// </summary>
		private readonly IScheduleResultsReader results;

		public ActivityPrecedencesXML(IScheduleResultsReader results) {
			this.results = results;
		}

		public void WriteXML(ISimpleFileSystem fileSystem ) {
			const string fileName = "Precedences.xml";
			var writer = new XmlTextWriter(fileSystem.GetTextWriter(fileName, TextWriterMode.Create, Encoding.UTF8));
			writer.Formatting = Formatting.Indented;
			// Passing false writes standalone="no" into the XML declaration.
			writer.WriteStartDocument(false);
			writer.WriteStartElement("Precedences");
			// An empty precedence table still yields a well-formed file that holds only the empty
			// Precedences root.
			foreach(var precedence in results.PrecedenceTable.ActivityPrecedences) {
				writer.WriteStartElement("Precedence");
				
				// A precedence type other than Activity, Group or Bench writes no task element,
				// leaving that side absent in the XML.
				WritePrimaryTaskElement( precedence, writer );
				WriteSecondaryTaskElement( precedence, writer );
				
				writer.WriteEndElement(); // Precedence
			}
			writer.WriteEndElement(); // Precedences
			
			writer.WriteEndDocument();
			
			// Flush pushes buffered output to the text writer before Close, which also closes the
			// underlying writer obtained from the file system.
			writer.Flush();
			writer.Close();
		}
		
		private static void WritePrimaryTaskElement(ActivityPrecedence precedence, XmlTextWriter writer) {
			// A Location side gets only activity and location attributes, while a Group or Bench
			// side adds its extra attribute through the matching overload.
			if (precedence.PrimaryType == ActivityPrecedenceType.Location) {
				WriteTaskElement( "PrimaryTask", precedence.PrimaryActivity, precedence.PrimaryLocation, writer );
			} else if (precedence.PrimaryType == ActivityPrecedenceType.Group) {
				WriteTaskElement( "PrimaryTask", precedence.PrimaryActivity, precedence.PrimaryLocation, precedence.PrimaryGroup, writer );
			} else if (precedence.PrimaryType == ActivityPrecedenceType.Bench) {
				WriteTaskElement( "PrimaryTask", precedence.PrimaryActivity, precedence.PrimaryLocation, precedence.PrimaryBench, writer );
			}
		}
		
		/// <summary>
		/// This mirrors WritePrimaryTaskElement over the secondary fields, so a change to one
		/// dispatcher needs the same change in the other.
		/// </summary>
		private static void WriteSecondaryTaskElement(ActivityPrecedence precedence, XmlTextWriter writer) {
			if (precedence.SecondaryType == ActivityPrecedenceType.Location) {
				WriteTaskElement( "SecondaryTask", precedence.SecondaryActivity, precedence.SecondaryLocation, writer );
			} else if (precedence.SecondaryType == ActivityPrecedenceType.Group) {
				WriteTaskElement( "SecondaryTask", precedence.SecondaryActivity, precedence.SecondaryLocation, precedence.SecondaryGroup, writer );
			} else if (precedence.SecondaryType == ActivityPrecedenceType.Bench) {
				WriteTaskElement( "SecondaryTask", precedence.SecondaryActivity, precedence.SecondaryLocation, precedence.SecondaryBench, writer );
			}
		}
		
		/// <summary>
		/// The checks run before the start tag is written, so a failing check leaves no half-open
		/// task element inside the Precedence element.
		/// </summary>
		private static void WriteTaskElement(string elementName, ActivityType activity, MiningLocation location, XmlTextWriter writer) {
			// Checks throw a plain Exception, which ends the export with the file partly written.
			Assert( !string.IsNullOrEmpty( elementName ), "Element must be defined" );
			Assert( activity != null, "Activity must be defined" );
			Assert( location != null, "Location must be defined" );
			writer.WriteStartElement( elementName );
			writer.WriteAttributeString("activity", GetActivityName( activity ));
			writer.WriteAttributeString("location", location.Name);
			writer.WriteEndElement();
		}
		
		private static void WriteTaskElement(string elementName, ActivityType activity, MiningLocation location, string groupName, XmlTextWriter writer) {
			Assert( !string.IsNullOrEmpty( elementName ), "Element must be defined" );
			Assert( activity != null, "Activity must be defined" );
			Assert( location != null, "Location must be defined" );
			Assert( !string.IsNullOrEmpty( elementName ), "Group must be defined" );
			writer.WriteStartElement( elementName );
			writer.WriteAttributeString("activity", GetActivityName( activity ));
			writer.WriteAttributeString("location", location.Name);
			writer.WriteAttributeString("group", groupName);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// The bench value is written with three decimals, so 12.5 becomes "12.500" and 7.12345
		/// rounds to "7.123".
		/// </summary>
		private static void WriteTaskElement(string elementName, ActivityType activity, MiningLocation location, double bench, XmlTextWriter writer) {
			Assert( !string.IsNullOrEmpty( elementName ), "Element must be defined" );
			Assert( activity != null, "Activity must be defined" );
			Assert( location != null, "Location must be defined" );
			writer.WriteStartElement( elementName );
			writer.WriteAttributeString("activity", GetActivityName( activity ));
			writer.WriteAttributeString("location", location.Name);
			// This uses the invariant culture, so the decimal separator does not depend on the
			// machine's locale.
			writer.WriteAttributeString("bench", bench.ToString("f3", System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}

		/// <summary>
		/// All mining activity types are written under the one name MINING, matching the date
		/// ranges file.
		/// </summary>
		private static string GetActivityName(ActivityType activityType) {
			// Only IsMining decides the name, so two different mining types both appear as MINING
			// and cannot be told apart in the XML.
			if (activityType.IsMining) {
				return "MINING";
			} else {
				return activityType.Name;
			}
		}

		/// <summary>
		/// Backs the argument checks in the WriteTaskElement overloads, where a false condition
		/// throws an Exception that carries the given message.
		/// </summary>
		private static void Assert(bool condition, string message) {
			if (!condition) {
				throw new Exception( message );
			}
		}
	}
}
