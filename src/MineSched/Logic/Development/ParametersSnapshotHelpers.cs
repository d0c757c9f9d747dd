using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Model;
using MineSched.Maths;

namespace MineSched.Logic.Development
{
    public static class ParametersSnapshotHelpers
    {
        /// <summary>
        /// Gets a sequence of parameter snapshots of the given heading, based on the given parameters.
        /// <para/>
        /// This sequence will contain a snapshot at the beginning of the heading, and snapshots at each place where parameters change.
        /// <para/>
        /// The snapshot will capture the most recent values of parameters along the heading.
        /// </summary>
        /// <param name="heading">The heading to locate parameters for</param>
        /// <param name="parameters">The parameters to select from</param>
        public static IEnumerable<ParametersSnapshot> GetSnapshotOfParameters(this Heading heading, HeadingParametersBindingList parameters)
        {
            // Returned as a list, so callers may cast and modify it; a fresh list is built on each
            // call.
            return GetParametersAndLengths(heading, parameters);
        }

        /// <summary>
        /// Gets a sequence of parameter snapshots of the given heading, based on the given parameters.
        /// This sequence will contain a snapshot at the beginning and end of the heading, and snapshots at each place where parameters change.
        /// The snapshot will capture the most recent values of parameters along the heading.
        /// <para />
        /// Used for density chunking.
        /// </summary>
        /// <param name="heading">The heading to locate parameters for.</param>
        /// <param name="parameters">The parameters to select from.</param>
        public static IEnumerable<ParametersSnapshot> GetParametersAndLengthsForChunking(this Heading heading, HeadingParametersBindingList parameters)
        {
            var result = GetParametersAndLengths(heading, parameters);
            if (result.Count > 0)
            {
                // Heading length is rounded to three places so it lines up with the decimal
                // lengths stored on rows.
                var headingLength = NumberFormatHelper.ToDecimal(heading.Length, 3);
                // The final snapshot is added only when the last change lies before the end by
                // more than the tolerance, giving each chunk a closed end.
                if (DistanceHelpers.Smidgen.Less(result[result.Count - 1].LengthAlong, headingLength))
                    result.Add(result[result.Count - 1].WithLength(headingLength));
            }
            return result;
        }

        /// <summary>
        /// Gets a sequence of parameter snapshots of the given heading, based on the given parameters.
        /// This sequence will contain a snapshot at the beginning of the heading, and snapshots at each place where parameters change.
        /// The snapshot will capture the most recent values of parameters along the heading.
        /// </summary>
        /// <param name="heading">The heading to locate parameters for.</param>
        /// <param name="parameters">The parameters to select from.</param>
        internal static List<ParametersSnapshot> GetParametersAndLengths(Heading heading, HeadingParametersBindingList parameters)
        {
            // Sorting by length matters: each row is combined onto the running state, so
            // out-of-order rows would carry values backwards.
            var selectedParameters = from r in parameters
                                     where r.Heading == heading
                                     orderby r.LengthAlong
                                     select r;

            var result = new List<ParametersSnapshot>();
            var current = new ParametersSnapshot();

            //Start with the parameters from the heading as the initial values
            current = current.CombineWith(heading.InitialParameters);

            // The initial snapshot is always present, so the result is never empty.
            result.Add(current);

            //For each parameters row, update the current state and copy if it is different.
            foreach (var row in selectedParameters)
            {
                var next = current.CombineWith(row);
                // Rows that change nothing but length are dropped, so the list holds only points
                // where some value changes.
                if (!next.EqualsIgnoringLength(current))
                {
                    current = next;
                    result.Add(current);
                }
            }

            // When two changes land at almost the same length, only the later one is kept; it
            // already carries the earlier one's values.
            EnsureUniqueDistances(result);

            return result;
        }

        /// <summary>
        /// Inserts lengths in to the array.
        /// The inserted lengths are equal to the snapshot at that length, or between snapshots.
        /// </summary>
        /// <param name="result">The result set to insert in to.</param>
        /// <param name="lengths">The lengths to insert in to the result set.</param>
        internal static void InsertLengths(List<ParametersSnapshot> result, IEnumerable<decimal> lengths)
        {
            // Sorting the inputs lets each insertion scan from the start without upsetting earlier
            // placements.
            lengths = lengths.OrderBy((length) => length);
            foreach (var l in lengths)
            {
                // Negative lengths are clamped to zero, so they never sit before the heading
                // start.
                var length = Math.Max(0, l);
                for (int i = 1; i <= result.Count; i++)
                {
                    if (i == result.Count)
                    {
                        // Past the last snapshot, the new point copies the last parameters.
                        result.Insert(i, result[i - 1].WithLength(length));
                        break;
                    }
                    else
                      if (DistanceHelpers.Smidgen.Equals(result[i].LengthAlong, length))
                        break;
                    else if (result[i].LengthAlong > length)
                    {
                        // Inserted before the first larger snapshot, taking the values in force
                        // just before it.
                        result.Insert(i, result[i - 1].WithLength(length));
                        break;
                    }
                    // else continue on until we find a snapshot with a length greater than what we are looking for.
                }
            }
        }

        /// <summary>
        /// Modifies the list and removes items if they have the same distance value as the next one.
        /// </summary>
        private static void EnsureUniqueDistances(List<ParametersSnapshot> parameters)
        {
            // Walking backwards keeps the indexes not yet visited valid after RemoveAt and keeps
            // the later member of each pair.
            for (int i = parameters.Count - 2; i >= 0; i--)
                if (DistanceHelpers.Smidgen.Equals(parameters[i].LengthAlong, parameters[i + 1].LengthAlong))
                    parameters.RemoveAt(i);
        }

        /// <summary>
        /// Ensures that the units between each snapshot is not more than maxDistance.
        /// <para />
        /// Inserted snapshots take their parameters from the snapshot at the start of the interval.
        /// </summary>
        /// <param name="parameters">The list of snapshots to examine</param>
        /// <param name="maxDistance">The maximum distance allowed before inserting a new snapshot.</param>
        private static void EnsureMaxDistance(List<ParametersSnapshot> parameters, decimal maxDistance)
        {
            // Going backwards means the inserted snapshots sit beyond i and are never examined
            // again.
            for (int i = parameters.Count - 2; i >= 0; i--)
            {
                var start = parameters[i];
                var end = parameters[i + 1];
                var distance = end.LengthAlong - start.LengthAlong;
                if (DistanceHelpers.Smidgen.Greater(distance, maxDistance))
                {
                    // Distance too far away, so insert snapshots inbetween the two other snapshots.
                    var steps = (int)Math.Ceiling(distance / maxDistance);
                    // Equal steps: a gap of 25 with a limit of 10 gives 3 steps of 8.333, with 2
                    // new points.
                    var stepLength = distance / steps;
                    var intermediates = new List<ParametersSnapshot>();
                    for (int j = 1; j < steps; j++)
                    {
                        var snapshot = start.WithLength(start.LengthAlong + stepLength * j);
                        intermediates.Add(snapshot);
                    }
                    parameters.InsertRange(i + 1, intermediates); 
                }
            }
        }
    }
}
