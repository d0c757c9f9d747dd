/*
 * Provides a comparison that orders possibly null objects by a string drawn from each.
 */
using System;
using MineSched.Results.Types;
using MineSched.Util;
using MineSched.Util.MineSchedTasks;
using MineSched.PublishResults.Other;
using MineSched.Results.Tables;
using MineSched.Util.IO;

namespace MineSched.PublishResults.StandardReports.CSV {
	internal class StandardCSVReportsHelper {
		/// <summary>
		/// The same reference, including two nulls, gives 0, and a null sorts before a non-null.
		/// Otherwise the extracted strings are compared with string.CompareTo, which is
		/// culture-sensitive.
		/// </summary>
		public static int CompareObjectOrString<T>( T lhs, T rhs,  Func<T, string> getStringFromObject ) where T : class {
			var comp = 0;
			if( Object.ReferenceEquals( lhs, rhs ) ) {
				comp = 0;
			} else if( lhs != null && rhs == null ) {
				comp = 1;
			} else if( lhs == null && rhs != null ) {
				comp = -1;
			} else {
				var lhsStr = getStringFromObject( lhs );
				var rhsStr = getStringFromObject( rhs );
				comp = lhsStr.CompareTo( rhsStr );
			}
			return comp;
		}
	}
}
