using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Model.Development;

namespace MineSched.Logic.Development
{
    /// <summary>
    /// Immutable-style value holder: every public operation that changes a value returns a new
    /// snapshot, so a snapshot already placed in a list is never altered afterwards.
    /// </summary>
    public class ParametersSnapshot
    {
        private object tag;
        private decimal lengthAlong;
        private Profile profile;
        private decimal density;
        private GeologicalModelSource model;
        /// <summary>
        /// Holds only non-null, non-DBNull values; a parameter absent from a row keeps the last
        /// value seen rather than being cleared.
        /// </summary>
        private readonly Dictionary<UserDefinedParameterDefinition, Object> userParameters = new Dictionary<UserDefinedParameterDefinition, object>();

        /// <summary>
        /// Default constructor, parameters will be empty.
        /// </summary>
        public ParametersSnapshot() { }

        /// <summary>
        /// Copies parameters from the given parameters row.
        /// </summary>
        /// <param name="row">The parameters row to copy from.</param>
        public ParametersSnapshot(IHeadingParameter row)
        {
            ApplyFrom(row);
        }

        /// <summary>
        /// Gets the most recent row that has been copied in to this model, or null if no rows have been copied in.
        /// </summary>
        public object Tag { get { return this.tag; } }
        
        /// <summary>
        /// Gets the length of centreline at which these parameters are valid.
        /// </summary>
        public decimal LengthAlong { get { return lengthAlong; } }

        /// <summary>
        /// Gets the profile at this length along.
        /// </summary>
        public Profile Profile { get { return profile; } }

        /// <summary>
        /// Gets the profile width at this length along.
        /// </summary>
        public double ProfileWidth { get { return Profile == null ? 0 : Profile.Width; } }

        /// <summary>
        /// Gets the profile height at this length along.
        /// </summary>
        public double ProfileHeight { get { return Profile == null ? 0 : Profile.Height; } }

        /// <summary>
        /// Gets the density of the ground at this length along.
        /// </summary>
        public decimal Density { get { return density; } }
        
        /// <summary>
        /// Gets the source model, used to estimate the geology this length along.
        /// <para />
        /// Note that the source model may be null.
        /// </summary>
        public GeologicalModelSource Model { get { return model; } }

        /// <summary>
        /// Gets the value of the given parameter valid in this snapshot.
        /// </summary>
        /// <param name="userParam">The parameter to get the value of.</param>
        public object this[UserDefinedParameterDefinition userParam]
        {
            get
            {
                // A parameter never set in any applied row reads as null, the same as a stored
                // null would.
                return userParameters.ContainsKey(userParam) ? userParameters[userParam] : null;
            }
        }

        /// <summary>
        /// Returns a new snapshot with a length no greater than the given value.
        /// <para />
        /// If the length is already equal to the limited value, the same snapshot is returned.
        /// </summary>
        public ParametersSnapshot LimitLength(decimal maximumLength)
        {
            // Only ever shortens: a snapshot at 40 limited to 25 becomes 25, but limited to 60
            // stays at 40 and is returned unchanged.
            return WithLength(Math.Min(lengthAlong, maximumLength));
        }

        /// <summary>
        /// Returns a new snapshot with a length of the given value.
        /// <para />
        /// If the length is already equal to the given vaue, the same snapshot is returned.
        /// </summary>
        public ParametersSnapshot WithLength(decimal length)
        {
            // Returning the same instance when nothing changes lets callers compare by reference
            // cheaply; the copy path is taken only for a real change.
            if (lengthAlong != length)
            {
                var result = new ParametersSnapshot();
                // Copy first, then overwrite the length, so the new snapshot keeps the tag and
                // every parameter of this one.
                result.CopyFrom(this);
                result.lengthAlong = length;
                return result;
            }
             else
                return this;
        }
       
        /// <summary>
        /// Returns a new snapshot with the parameters from the this ParametersSnapshot updated with the values in the parameters row.
        /// </summary>
        /// <param name="row">The parameters row.</param>
        /// <returns>A new snapshot.</returns>
        public ParametersSnapshot CombineWith(IHeadingParameter row)
        {
            var result = new ParametersSnapshot();
            result.CopyFrom(this);
            // Applying after copying means row values override, while anything the row leaves
            // empty keeps the value carried forward from this snapshot.
            result.ApplyFrom(row);
            return result;
        }


        /// <summary>
        /// Internal copy method, used when creating a new ParametersSnapshot during CombineWith.
        /// <para />
        /// Copies parameters from the given source.
        /// </summary>
        /// <param name="src">The ParametersSnapshot to copy from.</param>
        private void CopyFrom(ParametersSnapshot src)
        {
            tag = src.tag;
            density = src.density;
            lengthAlong = src.lengthAlong;
            profile = src.profile;
            model = src.model;
            // Copies entries, not the dictionary, so later changes to the new snapshot's
            // dictionary never reach the source.
            foreach (var pair in src.userParameters)
                userParameters[pair.Key] = pair.Value;
        }

        /// <summary>
        /// Returns true if the given ParametersSnapshot is the same as this one, ignoring the LengthAlong parameter.
        /// </summary>
        /// <param name="other">The ParametersSnapshot to compare to.</param>
        /// <returns>True if they are the same; False if they are different.</returns>
        public bool EqualsIgnoringLength(ParametersSnapshot other)
        {
            // Profile and model are compared by reference, so two distinct but identical profile
            // objects count as a change.
            return density == other.density &&
                   model == other.model &&
                   profile == other.profile
                   && UserParametersEqual(userParameters, other.userParameters);
        }

        /// <summary>
        /// Returns true if the given ParametersSnapshot is the same as this one.
        /// </summary>
        /// <param name="other">The ParametersSnapshot to compare to.</param>
        /// <returns>True if they are the same; False if they are different.</returns>
        public bool Equals(ParametersSnapshot other)
        {
            // Length is compared first because it is the cheapest test and the most likely to
            // differ.
            return lengthAlong == other.lengthAlong && EqualsIgnoringLength(other);
        }

        public override bool Equals(object obj)
        {
            // Exact type match, so a subclass instance never equals a base snapshot even with the
            // same values.
            if (((obj == null) || (this.GetType() != obj.GetType())))
                return false;

            return Equals((ParametersSnapshot)obj);
        }

        public override int GetHashCode()
        {
            // Hashes on length alone; equal snapshots always share a length, so this stays
            // consistent with Equals.
            return lengthAlong.GetHashCode();
        }

        /// <summary>
        /// Updates the the values of this snapshot with the values in the parameters row.
        /// </summary>
        /// <param name="row">The parameters row.</param>
        private void ApplyFrom(IHeadingParameter row)
        {
            if (row != null)
            {
                // Tag is set even when the row supplies no values, so it always names the last row
                // applied.
                this.tag = row;
                if (row is IHeadingParameter)
                {
                    // Only a concrete HeadingParameter carries a position; other rows, such as
                    // heading initial parameters, leave the length where it was.
                    if (row is HeadingParameter)
                        lengthAlong = ((HeadingParameter)row).LengthAlong;
                    var density = row.Density;
                    // A null density means "unchanged", not zero, so density is carried forward
                    // from earlier rows.
                    if (density != null)
                        this.density = row.Density.Value;

                    if (row.Profile != null)
                        this.profile = row.Profile;
                }

                if (row.Model != null)
                    this.model = row.Model;

                foreach (var parameter in row.StoredUserParameters)
                {
                    var value = row[parameter];
                    // Null and DBNull both mean the row leaves this parameter unset.
                    if (value != null && value != DBNull.Value)
                        this.userParameters[parameter] = value;
                }
            }
        }

        /// <summary>
        /// Returns true if both dictionaries contain the same keys, and both dictionaries return the same value for each key.
        /// </summary>
        /// <param name="a">The first dictionary to test the values of.</param>
        /// <param name="b">The second dictionary to test the values of.</param>
        /// <returns>True if both dictionaries contain the same keys, and both dictionaries return the same value for each key.</returns>
        private bool UserParametersEqual(Dictionary<UserDefinedParameterDefinition, object> a, Dictionary<UserDefinedParameterDefinition, object> b)
        {
            // Equal counts plus every key of a found in b proves both key sets are the same.
            if (a.Count != b.Count)
                return false;

            foreach (var pair in a)
            {
                object value;
                if (!b.TryGetValue(pair.Key, out value))
                    return false;

                // object.Equals compares boxed values by value, so boxed numbers of the same type
                // compare equal.
                if (!object.Equals(pair.Value, value))
                    return false;
            }

            return true;
        }
    }
}
