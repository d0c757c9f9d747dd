/*
 * Describes one user-entered precedence row: a Primary sequence node, a Secondary node, the
 * distance along each at which the link applies, and a delay. The Primary setter re-derives the
 * primary distance from the node type. Both distance setters clamp or ignore input depending on
 * whether the node is a heading, a wildcard name or a plain location. GetPropertyError turns these
 * rules, together with externally set loop and duplicate flags, into per-cell grid warnings.
 * Change notifications go through the base entity and can be muted for every instance at once
 * through the static flag.
 */
using System;
using DevExpress.XtraEditors.DXErrorProvider;
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Maths;

namespace MineSched.Model.Development
{
    public class ManualPrecedence : OptionalEntity, ICloneable, ISequence, IDXDataErrorInfo
    {
        /// <summary>
        /// Static, so one setting governs every instance; RaiseEvents below returns it.
        /// </summary>
        private static bool raiseEventsFlag = true;

        public static bool RaiseEventsFlag
        {
            get { return raiseEventsFlag; }
            set { raiseEventsFlag = value; }
        }

        public double DelayDays { get; set; }

         public ISequenceNode Primary
        {
            get { return primary; }
            // Assigning a heading resets the primary distance to its full length rounded down to
            // three decimals, so 123.45678 becomes 123.456. A plain location resets it to 0, and a
            // wildcard name or any other node keeps the old distance. Clearing the node turns a
            // near-zero distance into 9999. Only a Primary change is raised here, not a distance
            // change.
            set
            {
                primary = value;
                if (Primary == null)
                {
                    if (Math.Abs(primaryDistanceAlong) < 0.0005)
                        primaryDistanceAlong = 9999;
                }
                else if (Primary is Heading)
                {
                    primaryDistanceAlong = MathsExtensions.RoundDown(((Heading) Primary).Length, 3);
                }
                else if (Primary is LocationDefinition && !NamedWildcardHelper.ContainsWildcard(Primary.Name))
                {
                    primaryDistanceAlong = 0.0;
                }
                RaisePropertyChanged("Primary");
            }
        }

        ISequenceNode primary;
        double primaryDistanceAlong;

        public double PrimaryDistanceAlong
        {
            get 
            {
                // Reading with no primary writes 9999 back into the field as well as returning it,
                // so any stored distance below 0.0005, including a negative one, is replaced.
                if (Primary == null && primaryDistanceAlong < 0.0005)
                    return primaryDistanceAlong = 9999; //Uninitialiased precedene line may have zero distance
                return primaryDistanceAlong; 
            }
            set
            {
                var oldValue = primaryDistanceAlong;
                // With no primary the supplied value is ignored. For a heading the value is
                // clamped to [0, Length] and then rounded down, so 62.1 on a heading 50 long
                // stores 50, and -3 stores 0. The wildcard test comes before the location test, so
                // a wildcard-named location keeps the user's non-negative value.
                if (Primary == null)
                {
                    if (primaryDistanceAlong < 0.0005)
                        primaryDistanceAlong = 9999; //Uninitialiased precedene line may have zero distance
                }
                else if (Primary is Heading)
                {
                    primaryDistanceAlong = MathsExtensions.RoundDown(LimitLength((Heading) Primary, value), 3);
                }
                else if (NamedWildcardHelper.ContainsWildcard(Primary.Name))
                {
                    primaryDistanceAlong = Math.Max(value, 0.0);
                }
                else if (Primary is LocationDefinition)
                {
                    primaryDistanceAlong = 0.0;
                }

                // Notifies only for changes larger than 0.0005, so re-entering the same value
                // raises nothing.
                if (Math.Abs(oldValue - primaryDistanceAlong) > .0005) RaisePropertyChanged("PrimaryDistanceAlong");
            }
        }

        public string Key => NamedWildcardHelper.GetCanonizedPrecedenceKey(Primary, Secondary);


        public ISequenceNode Secondary
        {
            get { return secondary; }
            // Unlike Primary, changing the secondary node leaves its distance as it was.
            set
            {
                secondary = value;
                RaisePropertyChanged("Secondary");
            }
        }

        ISequenceNode secondary;

        public double SecondaryDistanceAlong
        {
            get
            {
                return secondaryDistanceAlong;
            }
            set
            {
                // Values are accepted only for a heading or a wildcard-named node; for anything
                // else the assignment is dropped silently and no event fires. When a value is
                // accepted, the event fires even if it is unchanged.
                if ((Secondary is Heading || (Secondary != null && NamedWildcardHelper.ContainsWildcard(Secondary.Name))))
                {
                    if (Secondary is Heading)
                        secondaryDistanceAlong = MathsExtensions.RoundDown(
                            LimitLength((Heading)Secondary, value), 3);
                    else 
                        secondaryDistanceAlong = Math.Max(value, 0.0);
                    RaisePropertyChanged("SecondaryDistanceAlong");
                }
            }
        }

        double secondaryDistanceAlong;

        public bool HasNamedWildcard => (Primary != null && NamedWildcardHelper.ContainsWildcard(Primary.Name)) || (Secondary != null && NamedWildcardHelper.ContainsWildcard(Secondary.Name));
        public bool InLoop { get; set; }
        public bool IsDuplicate { get; set; }


        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone copies references, so the clone shares the same Primary and
            // Secondary node objects.
            return (ManualPrecedence) MemberwiseClone();
        }

        #endregion

        #region IDXDataErrorInfo Members

        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            info.ErrorType = ErrorType.None;
            // Both names go to each expression check; the first argument is true for the Primary
            // cell and false for the Secondary cell.
            var primaryName = Primary == null ? string.Empty : Primary.Name;
            var secondaryName = Secondary == null ? string.Empty : Secondary.Name;
            if (propertyName == "Primary")
            {
                if (Primary == null)
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
                else
                {
                    string error;
                    if (!NamedWildcardHelper.IsValidExpression(true, primaryName, secondaryName, out error))
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = error;
                    }
                }
            }
            else if (propertyName == "PrimaryDistanceAlong")
            {
                // The range is checked only for headings. Setter clamping keeps stored values in
                // range, but the warning can still fire when the heading's centreline changes and
                // its recomputed length falls below the stored distance.
                if (Primary is Heading)
                {
                    var length = ((Heading) Primary).Length;
                    if (PrimaryDistanceAlong < 0 || PrimaryDistanceAlong > length)
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_InvalidHeadingLength, 0.0, length.ToString("F3"));
                    }
                }
            } 
            else if (propertyName == "Secondary")
            {
                if (Secondary == null)
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_NoTextValue);
                }
                else
                {
                    string error;
                    if (!NamedWildcardHelper.IsValidExpression(false, primaryName, secondaryName, out error))
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = error;
                    }
                }
            } else if (propertyName == "SecondaryDistanceAlong")
            {
                if (Secondary is Heading)
                {
                    var length = ((Heading) Secondary).Length;
                    if (SecondaryDistanceAlong < 0 || SecondaryDistanceAlong > length)
                    {
                        info.ErrorType = ErrorType.Warning;
                        info.ErrorText = Localizer.Format(() => Properties.Resources.InvalidGridRow_InvalidHeadingLength, 0.0, length.ToString("F3"));
                    }
                }
            } else if (propertyName == "HasNamedWildcard")
            {
                // Row-level status is reported in priority order: loop, then duplicate, then
                // wildcard information. A loop is flagged only when both ends are set and their
                // names differ case-sensitively, so a node that precedes itself is not reported as
                // a loop here.
                if (InLoop && Primary != null && secondary != null && !Primary.Name.Equals(secondary.Name))
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Properties.Resources.ManualPrecedence_GetPropertyError_Warning__this_row_is_part_of_a_precedences_loop_which_may_prevent_mining_of_some_headings_and_locations;
                }
                else if (IsDuplicate)
                {
                    info.ErrorType = ErrorType.Warning;
                    info.ErrorText = Properties.Resources.ManualPrecedence_GetPropertyError_Warning__this_row_is_a_duplicate_of_another_row;
                } else if (HasNamedWildcard)
                {
                    info.ErrorType = ErrorType.Information;
                    info.ErrorText = Properties.Resources.ManualSequence_GetError_Precedences_created_with_named_wildcards;
                }
            }
        }

        #endregion

        private static double LimitLength(Heading heading, double value)
        {
            // Clamps to [0, heading.Length]; a null heading gets only the lower bound.
            if (value < 0.0)
                value = 0.0;
            if (heading != null && value > heading.Length)
                value = heading.Length;
            return value;
        }

        protected override bool RaiseEvents()
        {
            return RaiseEventsFlag;
        }
    }
}
