/*
 * Base for sequence items tied to a location, whose identity is its text form. ToString joins the
 * location name, string number, sequence number, colour, visibility and active flag, and Equals,
 * CompareTo and GetHashCode all derive from those same values. The setters of the mutable values
 * raise change notifications only when the value actually changes.
 */
using System;
using System.Drawing;

namespace MineSched.Model {
    public abstract class SequencedObject : OptionalEntity, INamedObject, IComparable, IComparable<SequencedObject> {

        private LocationDefinition location;
        private int stringNumber;
        private int sequenceNumber;
        private Color color;
        private bool visible;

        public abstract string Name { get; }

        /// <summary>
        /// A null location is rejected here, so Location is never null afterwards. The colour falls
        /// back to blue when the location has no image colour.
        /// </summary>
        protected SequencedObject(LocationDefinition location, int stringNumber) {
            if(location == null)
                throw new ArgumentNullException("location", "SequencedObject(): location must not be null");

            this.location = location;
            this.stringNumber = stringNumber;
            this.Color = location.ImageColor ?? Color.Blue;
        }

        public string LocationName {
            get { return Location == null ? string.Empty : Location.Name; }
        }

        public LocationDefinition Location {
            get { return location; }
        }

        public int StringNumber {
            get { return stringNumber; }
        }

        public int SequenceNumber {
            get { return sequenceNumber; }
            set {
                // Negative numbers are clamped, so setting -5 stores 0 and raises no event if it
                // was already 0.
                value = Math.Max(0, value);
                if(sequenceNumber != value) {
                    sequenceNumber = value;
                    RaisePropertyChanged("SequenceNumber");
                }
            }
        }

        public Color Color {
            get { return color; }
            set {
                if(color != value) {
                    color = value;
                    RaisePropertyChanged("Color");
                }
            }
        }

        public bool Visible {
            get { return visible; }
            set {
                if(visible != value) {
                    visible = value;
                    RaisePropertyChanged("Visible");
                }
            }
        }

        public override string ToString() {
            // Example: location "PIT1", string 3, sequence 7, blue, hidden and active gives
            // "PIT1_3_7_Color [Blue]_False_True".
            return string.Format("{0}_{1}_{2}_{3}_{4}_{5}", LocationName, StringNumber, SequenceNumber, Color, Visible, Active);
        }

        public override int GetHashCode() {
            return Active.GetHashCode()
                    ^ LocationName.GetHashCode()
                    ^ StringNumber.GetHashCode()
                    ^ SequenceNumber
                    ^ Visible.GetHashCode()
                    ^ Color.GetHashCode();
        }

        public override bool Equals(object obj) {
            // Two objects are equal exactly when these strings match, so a change to any part,
            // visibility included, changes equality and ordering too.
            return CompareTo(obj as SequencedObject) == 0;
        }

        public int CompareTo(object obj) {
            return CompareTo(obj as SequencedObject);
        }

        public int CompareTo(SequencedObject other) {
            // A null or non-SequencedObject argument compares as null, which string.Compare places
            // before any string, giving a positive result.
            return string.Compare(ToString(), other == null ? null : other.ToString());
        }
    }
}
