/*
 * Base for summary data providers. It declares the abstract refresh, storage and refresh-check
 * members, and has static helpers that build and split colon-joined grouping keys such as
 * "L1:Ore:HG".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Model;
using MineSched.Util.MineSchedTasks;

namespace MineSched.Logic.DataPresentation
{
    public abstract class SummaryDataProvider
    {
        /// <summary>
        /// Joins the parts with ":", e.g. ("L1","Ore") gives "L1:Ore". Null or no parts throws
        /// ArgumentException. A part containing ":" splits into extra segments later.
        /// </summary>
        public static string GetGroupingKey( params string[] groups )
        {
            if ( groups == null || groups.Any() == false )
            {
                throw new ArgumentException( "groups list must contain at least one element." );
            }

            return String.Join( ":", groups );
        }

        /// <summary>
        /// Succeeds only when the key has exactly count non-empty segments; otherwise groups is
        /// empty and the result is false. Example: "A::B" gives two segments.
        /// </summary>
        public static bool SplitGroupingKey( string key, int count, out string[] groups )
        {
            bool isValid = false;
            groups = new string[0];
            if ( false == string.IsNullOrEmpty( key ) )
            {
                var found = key.Split( new[] { ':' }, StringSplitOptions.RemoveEmptyEntries );
                if ( found.Length == count )
                {
                    isValid = true;
                    groups = found;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Empty segments are removed. A null or empty key gives an empty array, never null.
        /// </summary>
        public static string[] SplitGroupingKey( string key )
        {
            string[] groups = null;
            if ( false == string.IsNullOrEmpty( key ) )
            {
                groups = key.Split( new[] { ':' }, StringSplitOptions.RemoveEmptyEntries );
            }
            return groups ?? new string[0];
        }

        public abstract bool RefreshData( IScriptedTaskHost queue );

        public abstract IDictionary<string, SummaryData> DataValues { get; set; }

        public abstract bool CanRefreshData { get; }

    }
}
