/*
 * Filters one location's detailed summary data down to the rows whose grouping key names one of
 * the given sequenced objects. For sequenced polygons, the key's elevation must also match one of
 * the polygon's result elevations. Objects are indexed by their string number as text, and this
 * text is matched against the second part of each key. Equality and hash code both derive from
 * ToString, which joins the base description with the objects' names in sorted order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MineSched.Maths;
using MineSched.Model;

namespace MineSched.Logic.DataPresentation.Location
{
	public class SequencedPolygonsDataProvider : LocationDataProvider
	{
		private readonly Dictionary<string, SequencedObject> sequenced;

		public SequencedPolygonsDataProvider (Scenario scenario, LocationDefinition location, IEnumerable<SequencedObject> sequencedObjects, SummaryDataFormat dataFormat = SummaryDataFormat.Detail)
			: base (scenario, new LocationDefinition[] { location }, dataFormat)
		{
			// ToDictionary throws on duplicate string numbers. A null sequence gives an empty map,
			// which accepts no keys.
			sequenced =
				sequencedObjects != null
					? sequencedObjects.ToDictionary (p => p.StringNumber.ToString (), p => p)
					: new Dictionary<string, SequencedObject> ();
			if (sequenced.Values.Any (p => p.Location != location)) {
				throw new ArgumentException ("All sequenced objects must be within the given location.");
			}
		}

		public IDictionary<string, SequencedObject> SequencedObjects {
			get { return sequenced; }
		}

		public override System.Collections.Generic.IDictionary<string, SummaryData> GetDetailedItemData (LocationDefinition location)
		{
			return base.GetDetailedItemData (location).Where (pair => AcceptGroupKey (pair.Key)).ToDictionary (
				pair => pair.Key,
				pair => pair.Value);
		}

		public override bool Equals (object obj)
		{
			var other = obj as SequencedPolygonsDataProvider;
			return other != null
				&& other.GetType () == obj.GetType ()
				&& this.ToString () == other.ToString ();
		}

		public override string ToString ()
		{
			string seqs = string.Empty;
			if (sequenced.Any ()) {
				seqs = string.Join (";", sequenced.Values.OrderBy (p => p.Name).Select (p => p.Name).ToArray ());
			}
			return string.Format ("Locations:{0};Objects:{1}",
								 base.ToString (),
								 seqs);
		}

		public override int GetHashCode ()
		{
			return this.ToString ().GetHashCode ();
		}

		private bool AcceptGroupKey (string key)
		{
			bool accept = false;
			string[] split;
			// When SplitGroupingKey succeeds with a count of 3, part 0 is read as an elevation and
			// part 1 as a string number. For example, parts "120.5" and "7" pass if "7" is indexed
			// and, for a polygon, 120.5 lies within Within005 of one of its result elevations.
			if (SplitGroupingKey (key, 3, out split)) {
				var elevString = split[0];
				string seqNumber = split[1];
				if (sequenced.ContainsKey (seqNumber)) {
					accept = true;
					// Sequenced objects that are not polygons are accepted on their string number
					// alone.
					var poly = sequenced[seqNumber] as SequencedPolygon;
					if (poly != null) {
						decimal elev;
						accept = decimal.TryParse (elevString, NumberStyles.Number, CultureInfo.InvariantCulture, out elev) && poly.ResultElevations.Any (e => Smidgen.Within005.Equals (elev, e));
					}
				}
			}
			return accept;
		}

	}
}
