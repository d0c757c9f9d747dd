using System;
using MineSched.Results.Types.ActivityTypes;
using MineSched.Results.Types.LocationTypes;

namespace MineSched.Results.Types.PrecedenceTypes
{
    /// <summary>
    /// Represents an activity precedence relation between two mining locations.
    /// </summary>
    [Serializable]
    public class ActivityPrecedence
    {
        #region Public Properties
        /// <summary>
        /// Gets the primary precedence type.
        /// </summary>
        public ActivityPrecedenceType PrimaryType { get; internal set; }

        /// <summary>
        /// Gets the activity type.
        /// </summary>
        public ActivityType PrimaryActivity { get; internal set; }

        /// <summary>
        /// Gets the mining location.
        /// </summary>
        public MiningLocation PrimaryLocation { get; internal set; }

        /// <summary>
        /// Gets the group.
        /// </summary>
        public string PrimaryGroup { get; internal set; }

        /// <summary>
        /// Gets the bench.
        /// </summary>
        public double PrimaryBench { get; internal set; }

        /// <summary>
        /// Gets the secondary precedence type.
        /// </summary>
        public ActivityPrecedenceType SecondaryType { get; internal set; }

        /// <summary>
        /// Gets the activity type.
        /// </summary>
        public ActivityType SecondaryActivity { get; internal set; }

        /// <summary>
        /// Gets the mining location.
        /// </summary>
        public MiningLocation SecondaryLocation { get; internal set; }

        /// <summary>
        /// Gets the group.
        /// </summary>
        public string SecondaryGroup { get; internal set; }

        /// <summary>
        /// Gets the bench.
        /// </summary>
        public double SecondaryBench { get; internal set; }
        #endregion
        #region Construction
        /// <summary>
        /// Parameterless constructor for serialization and internal builders; it skips the null
        /// checks in Initialise, so an instance made here can hold null activities and locations.
        /// </summary>
        internal ActivityPrecedence() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, ActivityType secondaryActivity, MiningLocation secondaryLocation)
        {
            // Both sides are Location precedences, so groups are empty and benches are zero; those
            // fields carry no meaning for this pairing.
            Initialise(ActivityPrecedenceType.Location, primaryActivity, primaryLocation, string.Empty, 0,
                ActivityPrecedenceType.Location, secondaryActivity, secondaryLocation, string.Empty, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        /// <param name="secondaryGroup">The secondary activity group.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, ActivityType secondaryActivity, MiningLocation secondaryLocation, string secondaryGroup)
        {
            // A Group precedence needs a named group; null and empty are both rejected before any
            // other argument is checked.
            if (string.IsNullOrEmpty(secondaryGroup))
                throw new ArgumentException("Group must be defined for precedence");

            // Only the secondary side is a Group, so the primary group stays empty and both
            // benches stay zero.
            Initialise(ActivityPrecedenceType.Location, primaryActivity, primaryLocation, string.Empty, 0,
                ActivityPrecedenceType.Group, secondaryActivity, secondaryLocation, secondaryGroup, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        /// <param name="secondaryBench">The secondary activity bench.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, ActivityType secondaryActivity, MiningLocation secondaryLocation,  double secondaryBench)
        {
            // The bench is not validated, so zero or negative benches are accepted. A zero bench
            // cannot be told apart from the unused bench of a Location or Group side except
            // through SecondaryType.
            Initialise(ActivityPrecedenceType.Location, primaryActivity, primaryLocation, string.Empty, 0,
                ActivityPrecedenceType.Bench, secondaryActivity, secondaryLocation, string.Empty, secondaryBench);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="primaryGroup">The primary activity group.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, string primaryGroup, ActivityType secondaryActivity, MiningLocation secondaryLocation)
        {
            // The group check runs before Initialise, so a missing group is reported even when the
            // activity or location is also null.
            if (string.IsNullOrEmpty(primaryGroup))
                throw new ArgumentException("Group must be defined for precedence");

            // Primary side is a Group and secondary side is a Location; the secondary group stays
            // empty and both benches stay zero.
            Initialise(ActivityPrecedenceType.Group, primaryActivity, primaryLocation, primaryGroup, 0,
                ActivityPrecedenceType.Location, secondaryActivity, secondaryLocation, string.Empty, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="primaryGroup">The primary activity group.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        /// <param name="secondaryGroup">The secondary activity group.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, string primaryGroup, ActivityType secondaryActivity, MiningLocation secondaryLocation, string secondaryGroup)
        {
            // Both groups must be named. One failing side raises the same message, so the message
            // does not say which side was missing.
            if (string.IsNullOrEmpty(primaryGroup) || string.IsNullOrEmpty(secondaryGroup))
                throw new ArgumentException("Group must be defined for precedence");

            // Both sides are Groups, so both benches are zero and mean nothing here.
            Initialise(ActivityPrecedenceType.Group, primaryActivity, primaryLocation, primaryGroup, 0,
                ActivityPrecedenceType.Group, secondaryActivity, secondaryLocation, secondaryGroup, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="primaryGroup">The primary activity group.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        /// <param name="secondaryBench">The secondary activity bench.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, string primaryGroup, ActivityType secondaryActivity, MiningLocation secondaryLocation, double secondaryBench)
        {
            // Only the primary group is checked; the secondary bench, like every bench, is taken
            // without range checks.
            if (string.IsNullOrEmpty(primaryGroup))
                throw new ArgumentException("Group must be defined for precedence");

            // Mixed pairing: a Group on the primary side and a Bench on the secondary side, so the
            // primary bench and the secondary group stay at their unused values.
            Initialise(ActivityPrecedenceType.Group, primaryActivity, primaryLocation, primaryGroup, 0,
                ActivityPrecedenceType.Bench, secondaryActivity, secondaryLocation, string.Empty, secondaryBench);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="primaryBench">The primary activity bench.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, double primaryBench, ActivityType secondaryActivity, MiningLocation secondaryLocation)
        {
            // Primary side is a Bench and secondary side is a Location, so both groups are empty
            // and the secondary bench is zero.
            Initialise(ActivityPrecedenceType.Bench, primaryActivity, primaryLocation, string.Empty, primaryBench,
                ActivityPrecedenceType.Location, secondaryActivity, secondaryLocation, string.Empty, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="primaryBench">The primary activity bench.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        /// <param name="secondaryGroup">The secondary activity group.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, double primaryBench, ActivityType secondaryActivity, MiningLocation secondaryLocation, string secondaryGroup)
        {
            // Only the secondary side is a Group, so only its name is required.
            if (string.IsNullOrEmpty(secondaryGroup))
                throw new ArgumentException("Group must be defined for precedence");

            // Primary side is a Bench and secondary side is a Group; the primary group and the
            // secondary bench stay at their unused values.
            Initialise(ActivityPrecedenceType.Bench, primaryActivity, primaryLocation, string.Empty, primaryBench,
                ActivityPrecedenceType.Group, secondaryActivity, secondaryLocation, secondaryGroup, 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPrecedence"/> class.
        /// </summary>
        /// <param name="primaryActivity">The primary activity.</param>
        /// <param name="primaryLocation">The primary location.</param>
        /// <param name="primaryBench">The primary activity bench.</param>
        /// <param name="secondaryActivity">The secondary activity.</param>
        /// <param name="secondaryLocation">The secondary location.</param>
        /// <param name="secondaryBench">The secondary activity bench.</param>
        public ActivityPrecedence(ActivityType primaryActivity, MiningLocation primaryLocation, double primaryBench, ActivityType secondaryActivity, MiningLocation secondaryLocation, double secondaryBench)
        {
            // Both sides are Benches, so both groups stay empty; the benches may be equal or any
            // value.
            Initialise(ActivityPrecedenceType.Bench, primaryActivity, primaryLocation, string.Empty, primaryBench,
                ActivityPrecedenceType.Bench, secondaryActivity, secondaryLocation, string.Empty, secondaryBench);
        }
    
        /// <summary>
        /// Every public constructor funnels through here. The type flags decide which of group or
        /// bench is meaningful on each side; callers pass empty or zero for the unused field.
        /// </summary>
        private void Initialise(ActivityPrecedenceType  primaryType, ActivityType primaryActivity, MiningLocation primaryLocation, string primaryGroup, double primaryBench,
                ActivityPrecedenceType  secondaryType, ActivityType secondaryActivity, MiningLocation secondaryLocation, string secondaryGroup, double secondaryBench)
        {
            // Null checks come before any assignment, so a failed construction leaves no half-set
            // properties. They throw ArgumentException, not ArgumentNullException, so callers
            // catching the latter will miss these.
            if (primaryActivity == null)
                throw new ArgumentException("Primary activity must be defined for precedence");

            if (primaryLocation == null)
                throw new ArgumentException("Primary location must be defined for precedence");

            if (secondaryActivity == null)
                throw new ArgumentException("Secondary activity must be defined for precedence");

            if (secondaryLocation == null)
                throw new ArgumentException("Secondary location must be defined for precedence");

            // Each side's type is stored with its values so that readers can tell an intended zero
            // bench or empty group from an unused one.
            PrimaryType = primaryType;
            PrimaryActivity = primaryActivity;
            PrimaryLocation = primaryLocation;
            PrimaryGroup = primaryGroup;
            PrimaryBench = primaryBench;

            SecondaryType = secondaryType;
            SecondaryActivity = secondaryActivity;
            SecondaryLocation = secondaryLocation;
            SecondaryGroup = secondaryGroup;
            SecondaryBench = secondaryBench;
        }
        #endregion
    }
}
