/*
 * Keeps activity precedences in insertion order; the writer side appends them with
 * AddActivityPrecedence and the reader side enumerates them through AsIndexedEnumerable.
 */
#region Namespace Imports

using System.Collections.Generic;
using MineSched.Results.Tables.Reading;
using MineSched.Results.Tables.Writing;
using MineSched.Results.Types.PrecedenceTypes;
using System;

#endregion

namespace MineSched.Results.Tables.Implementation
{
    [Serializable]
    class PrecedenceTable : IPrecedenceTableReader, IPrecedenceTableWriter
    {
        internal List<ActivityPrecedence> activityPrecedences = new List<ActivityPrecedence>();

        #region ActivityPrecedence
        public IEnumerable<ActivityPrecedence> ActivityPrecedences
        {
            get { return activityPrecedences.AsIndexedEnumerable(); }
        }

        public void AddActivityPrecedence(ActivityPrecedence value)
        {
            // Appends as given; duplicates are kept and order follows the calls.
            activityPrecedences.Add(value);
        }

        #endregion
    }
}
