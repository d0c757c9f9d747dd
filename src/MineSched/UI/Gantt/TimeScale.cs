/*
 * Pairs a timeline scale type with a flag for drawing separators, with value equality over both
 * fields.
 */
namespace MineSched.UI.Gantt {
    public class TimeScale {

        bool drawSeparator;
        TimeScaleType scale;

        public TimeScaleType Scale {
            get { return scale; }
            set { scale = value; }
        }

        public bool DrawSeparator {
            get { return drawSeparator; }
            set { drawSeparator = value; }
        }

        /// <summary>
        /// The parameterless constructor defaults to weeks with separators on.
        /// </summary>
        public TimeScale() {
            scale = TimeScaleType.Weeks;
            drawSeparator = true;
        }

        public TimeScale(TimeScaleType type) {
            scale = type;
            drawSeparator = false;
        }
        public TimeScale(TimeScaleType type, bool drawSeparator) {
            scale = type;
            this.drawSeparator = drawSeparator;
        }

        /// <summary>
        /// Conversion goes through the single-argument constructor, so separators are off. A
        /// converted Weeks therefore does not equal new TimeScale(), which turns them on.
        /// </summary>
        public static implicit operator TimeScale(TimeScaleType type) {
            return new TimeScale(type);
        }

        public override bool Equals(object obj) {
            if(obj == null || GetType() != obj.GetType())
                return false;
            TimeScale other = (TimeScale)obj;
            return scale == other.scale && drawSeparator == other.drawSeparator;
        }
        /// <summary>
        /// Hashing only the scale is consistent with Equals, because equal instances always share a
        /// scale.
        /// </summary>
        public override int GetHashCode() {
            return scale.GetHashCode();
        }
    }
}
