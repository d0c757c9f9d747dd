/*
 * Stores quality, ratio and user calculation targets in three separate lists, each with its own
 * add method and its own read property. Targets joins them into one list in a fixed order: first
 * all quality targets, then ratio targets, then user calculation targets.
 */
#region Namespace Imports

using System.Collections.Generic;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Results.Types.TargetTypes;
using System;

#endregion

namespace MineSched.Results.Tables.Implementation
{
    [Serializable]
    class TargetTable : ITargetTableReader, ITargetTableWriter
    {
        internal List<QualityTarget>
            qualityTargets = new List<QualityTarget>();

        internal List<RatioTarget>
            ratioTargets = new List<RatioTarget>();

        internal List<UserCalculationTarget>
            userCalculationTargets = new List<UserCalculationTarget>();

        #region Target
        public IEnumerable<Target> Targets
        {
            get
            {
                // A new list is built on every read, so callers get a snapshot. With 2 quality, 1
                // ratio and 3 calculation targets it holds 6 items, with the quality targets
                // first.
                var value = new List<Target>();

                value.AddRange(qualityTargets.AsIndexedEnumerable());
                value.AddRange(ratioTargets.AsIndexedEnumerable());
                value.AddRange(userCalculationTargets.AsIndexedEnumerable());

                return value;
            }
        }

        #endregion

        #region QualityTarget
        public IEnumerable<QualityTarget> QualityTargets
        {
            get { return qualityTargets.AsIndexedEnumerable(); }
        }

        /// <summary>
        /// Appends without checks; the order of calls is the order readers see.
        /// </summary>
        public void AddQualityTarget(QualityTarget value)
        {
            qualityTargets.Add(value);
        }

        #endregion

        #region RatioTarget
        public IEnumerable<RatioTarget> RatioTargets
        {
            get { return ratioTargets.AsIndexedEnumerable(); }
        }

        public void AddRatioTarget(RatioTarget value)
        {
            ratioTargets.Add(value);
        }

        #endregion

        #region UserCalculationTarget
        public IEnumerable<UserCalculationTarget> UserCalculationTargets
        {
            get { return userCalculationTargets.AsIndexedEnumerable(); }
        }

        public void AddUserCalculationTarget(UserCalculationTarget value)
        {
            userCalculationTargets.Add(value);
        }

        #endregion
    }
}
