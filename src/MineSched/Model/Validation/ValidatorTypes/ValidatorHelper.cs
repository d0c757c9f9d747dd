/*
 * Static checks that turn model values into pass/fail results, error strings or lazily produced
 * Problem objects. The filter overloads all end in the string-item CheckFilter, which first
 * settles the empty-filter case by FilterBehaviour and then reports the filter elements that
 * GetFilterElementsMatchingNoItems finds accept no item. CheckDateOrEvent walks a holder's event
 * list and combines name lookups with IsMiningFillLocationActive, CheckMiningFillMethodEvents and
 * IsValidProductionUnit. The parsing helpers (IsDouble, IsInteger and the threshold tests built on
 * them) feed IsParameterValueValid, while EnsureNumericValue and the CheckValidRange overloads
 * report values outside a DoubleRange. The only shared state is one read-only range used for
 * priorities.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using MineSched.Expression;
using MineSched.Logic.Parameters;
using MineSched.Model.Development;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.Model.Validation.ValidatorTypes
{
	internal static class ValidatorHelper
	{
		/// <summary>
		/// Each value decides what the string-item CheckFilter does with an empty filter string
		/// before any element check; OnlyEmptyExpressionsAllowed never reaches the element check,
		/// and StrictMatchAllowWildcard removes wildcard elements from the reported failures.
		/// </summary>
		[NonLocalised]
		public enum FilterBehaviour
		{
			StrictMatch, //Empty expressions fails
			StrictMatchWithEmptyExpressionAllowed, //Empty expressions passes
			OnlyEmptyExpressionsAllowed, //Any non empty string fails
			AllowAll, //Empty expressions and the match-all filter pass
			StrictMatchAllowWildcard //Empty expressions fails, elements with wildcards pass
		}

		/// <summary>
		/// Zero and above, so a priority of 0 passes CheckPriority and -0.5 yields a problem.
		/// </summary>
		private static readonly DoubleRange AllowablePriorityRange = DoubleRange.GreaterThanOrEqual(0);

		/// <summary>
		/// Returns true when the regex finds nothing, with an empty list. On a match it adds the
		/// value of every group of every match, group 0 (the whole match) included, so a pattern
		/// with one capture group adds two entries per match and entries may repeat.
		/// </summary>
		public static bool CheckInvalidCharacters(Regex invalidCharactersRegex, string value, out List<string> invalidCharacters)
		{
			invalidCharacters = new List<string>();

			if (invalidCharactersRegex.IsMatch(value))
			{
				foreach (Match match in invalidCharactersRegex.Matches(value))
				{
					foreach (Group group in match.Groups)
					{
						invalidCharacters.Add(group.Value);
					}
				}

				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Checks if the given priority value is positive and returns a problem if it is not. 
		/// </summary>
		/// <param name="priority">A nullable priority. When null no problem is returned.</param>
		/// <param name="problemContext">The problem context used to create a problem object.</param>
		/// <param name="severity">Severity when a problem is created.</param>
		/// <returns>An invalid problem, or nothing if the priority is null or allowed.</returns>
		public static IEnumerable<Problem> CheckPriority(ProblemContext problemContext, Severity severity, decimal? priority)
		{
			// The decimal is converted to double for the range test; a null priority yields
			// nothing, and as an iterator nothing is checked until the result is enumerated.
			if (priority.HasValue && !AllowablePriorityRange.IsInside(decimal.ToDouble(priority.Value)))
			{
				yield return new Problem(problemContext, severity, () => ValidatorResources.INVALID_PRIORITY, priority.Value);
			}
		}

		/// <summary>
		/// Strict check, Does not Acknowledge model items that are missing.
		/// </summary>
		public static bool CheckFilter(ItemFilter filter, FilterBehaviour filterBehaviour, IEnumerable<INamedObject> validItems, out List<string> invalidItems)
		{
			// Items are reduced to their names, so the string overload compares the filter against
			// names only.
			return CheckFilter(filter, filterBehaviour, validItems.Select(n => n.Name), out invalidItems);
		}

		/// <summary>
		/// Strict check against the holders the predicate keeps.
		/// </summary>
		public static bool CheckFilter(ItemFilter filter, FilterBehaviour filterBehaviour, IEnumerable<IMaterialHolder> validItems, out List<string> invalidItems, Func<IMaterialHolder, bool> predicate)
		{
			// The holders the predicate keeps reach the name-based overload above, so a holder the
			// predicate drops counts as missing even if its name is right.
			return CheckFilter(filter, filterBehaviour, validItems.Where(predicate), out invalidItems);
		}

		/// <summary>
		/// Checks the given filters as the elements of one filter.
		/// </summary>
		public static bool CheckFilter(IEnumerable<ItemFilter> filters, FilterBehaviour filterBehaviour, IEnumerable<string> validItems, out List<string> invalidFilterElements)
		{
			// The filters are joined in one OrFilter, so the empty-filter rule applies to the
			// combined filter's string and the invalid list holds elements from any of them.
			return CheckFilter(new OrFilter(filters), filterBehaviour, validItems, out invalidFilterElements);
		}

		/// <summary>
		/// True when the material class or quality wildcard and the filter have a name in common:
		/// one accepts an element of the other.
		/// </summary>
		public static bool MaterialClassesOrQualitiesMatch(string wildcard, ItemFilter filter)
		{
			// Empty wildcard means all; no lookup dictionary is given and comparisons are
			// case-sensitive.
			var wildcardFilter = FilterHelper.WildcardToFilter<INamedObject>(wildcard, FilterHelper.EmptyWildcardBehaviour.EmptyMeansAll, null, true);
			// The test runs in both directions so that a pattern on either side can accept a plain
			// name from the other: "Fe*" against a filter naming "FeO" passes by the first test,
			// and "FeO" against a filter "Fe*" by the second.
			return wildcardFilter.Flatten().Any(w => filter.AcceptItem(w.ToString())) || filter.Flatten().Any(f => wildcardFilter.AcceptItem(f.ToString()));
		}

		/// <summary>
		/// Strict check, Does not Acknowledge model items that are missing.
		/// </summary>
		public static bool CheckFilter(ItemFilter filter, FilterBehaviour filterBehaviour, IEnumerable<string> validItems, out List<string> invalidFilterElements)
		{
			// Reset first so that every early return leaves an empty list; the filter must not be
			// null, since each case reads its string.
			invalidFilterElements = new List<string>();

			// Cases that only break fall through to the element check below; the others return
			// here.
			switch (filterBehaviour)
			{
				case FilterBehaviour.StrictMatch:
					// An empty StrictMatch filter fails with no invalid elements listed.
					if (string.IsNullOrEmpty(filter.ToString())) return false;
					break;
				case FilterBehaviour.StrictMatchAllowWildcard:
					if (string.IsNullOrEmpty(filter.ToString())) return false;
					// Elements holding '*' or '?' are dropped from the failures: with elements
					// "Pit1" and "Pit*" and no item accepted by either, only "Pit1" is reported.
					invalidFilterElements = GetFilterElementsMatchingNoItems(filter, validItems)
						.Where(element => element.IndexOfAny(new[] { '*', '?' }) < 0).ToList();
					// Returns here so the general element check below does not put the wildcard
					// elements back.
					return !invalidFilterElements.Any();
				case FilterBehaviour.StrictMatchWithEmptyExpressionAllowed:
					if (string.IsNullOrEmpty(filter.ToString())) return true;
					break;
				case FilterBehaviour.AllowAll:
					// The empty filter and the match-all filter both pass; any other filter still
					// has its elements checked.
					if (string.IsNullOrEmpty(filter.ToString()) || FilterHelper.All.Equals(filter)) return true;
					break;
				case FilterBehaviour.OnlyEmptyExpressionsAllowed:
					// Any non-empty filter fails with an empty invalid list, whatever the items
					// are.
					return string.IsNullOrEmpty(filter.ToString());
			}

			// Get filters that match no items
			invalidFilterElements = GetFilterElementsMatchingNoItems(filter, validItems).ToList();

			// True only when every wildcard or specific element accepts at least one item; with no
			// valid items, every such element is reported.
			return !invalidFilterElements.Any();
		}

		/// <summary>
		/// Collects problems eagerly into a list, unlike the iterator methods here; each problem it
		/// creates carries Severity.Error.
		/// </summary>
		public static IEnumerable<Problem> CheckDateOrEvent(ProblemContext problemContext, Severity severity, DateTime scheduleStartDate, ScheduleDefinition scheduleDefinition,
			IHasDateOrEvent hasDateOrEvent)
		{
			var problems = new List<Problem>();

			// Heading names are gathered once so that events placed on headings count as having a
			// known location.
			var headingNames = scheduleDefinition.DevelopmentSetup.Design.Headings.Select(p => p.Name).ToList();
			// Mining and fill locations are merged into one list so each lookup by name covers
			// both kinds.
			var miningFillLocations = scheduleDefinition.MiningLocations.Concat(scheduleDefinition.FillLocations).ToList();

			foreach (var dateOrEvent in hasDateOrEvent.EventList)
			{
				var locationIsHeading = headingNames.Contains(dateOrEvent.LocationName);

				switch (dateOrEvent.Type)
				{
					case SchedulingEventType.Date:
						// A date equal to the schedule start passes; only earlier dates are
						// reported.
						if (dateOrEvent.Date < scheduleStartDate)
						{
							problems.Add(new Problem(problemContext, Severity.Error, () => ValidatorResources.DATE_BEFORE_SCHEDULE_START_DATE, dateOrEvent.Date, scheduleStartDate));
						}
						break;

					case SchedulingEventType.StartMining:
					case SchedulingEventType.EndMining:
						//Location check
						if (!miningFillLocations.Exists(p => p.Name == dateOrEvent.LocationName) && !locationIsHeading)
						{
							problems.Add(new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_EVENT_LOCATION, dateOrEvent.LocationName, dateOrEvent.ToString()));
						}
						// Heading-only locations skip the active and mining-method checks, which
						// need a LocationDefinition.
						if (miningFillLocations.Exists(p => p.Name == dateOrEvent.LocationName))
						{
							foreach (var problem in IsMiningFillLocationActive(problemContext, miningFillLocations, dateOrEvent))
							{
								problems.Add(problem);
							}

							// First finds a match here because the Exists test just above passed;
							// with duplicate names the first in the merged list is used.
							var currentLocation = miningFillLocations.First(p => p.Name == dateOrEvent.LocationName);
							foreach (var problem in CheckMiningFillMethodEvents(problemContext, dateOrEvent, currentLocation))
							{
								problems.Add(problem);
							}
						}
						break;

					case SchedulingEventType.LocationActivated:
					case SchedulingEventType.LocationComplete:
						//Location check for stockpiles
						if (!(hasDateOrEvent.LocationItemFilter is SpecificItemFilter))
						{
							if (!miningFillLocations.Exists(p => p.Name == dateOrEvent.LocationName) && !locationIsHeading)
							{
								problems.Add(new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_EVENT_LOCATION, dateOrEvent.LocationName, dateOrEvent.ToString()));
							}
						}
						// Only a found, inactive location yields a problem, so an unknown name
						// adds nothing here.
						foreach (var problem in IsMiningFillLocationActive(problemContext, miningFillLocations, dateOrEvent))
						{
							problems.Add(problem);
						}
						// A null unit fails this check as well as an unknown one.
						if (!IsValidProductionUnit(scheduleDefinition, dateOrEvent.QuantityUnit))
						{
							problems.Add(new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_EVENT_UNIT, dateOrEvent.LocationName, dateOrEvent.QuantityUnit));
						}
						break;

					case SchedulingEventType.AutoActivateStockpileByProductSize:
					case SchedulingEventType.AutoCompleteStockpileByProductSize:
						// These events are checked against stockpile names only, not against
						// mining or fill locations.
						var stockpiles = scheduleDefinition.Stockpiles.ToList();
						if (!stockpiles.Exists(p => p.Name == dateOrEvent.LocationName))
						{
							problems.Add(new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_STOCKPILE, dateOrEvent.LocationName));
						}
						break;

					// Undefined and AutoCompleteStockpileForAll events have no checks.
					case SchedulingEventType.Undefined:
						break;
					case SchedulingEventType.AutoCompleteStockpileForAll:
						break;
				}
			}
			return problems;
		}

		public static bool IsInteger(string valueAsString, out int value)
		{
			// Uses the current culture, so whether "1,5" or "1.5" parses depends on the machine;
			// on failure, value is 0.
			return Int32.TryParse(valueAsString, out value);
		}

		public static bool IsDouble(string valueAsString, out double value)
		{
			// Also culture-dependent; null or unparsable text returns false and sets value to 0.
			return Double.TryParse(valueAsString, out value);
		}

		public static bool IsNumber(string valueAsString)
		{
			double value;
			return IsDouble(valueAsString, out value);
		}


		/// <summary>
		/// Only a boxed double qualifies: a boxed float or int returns false, and NaN or either
		/// infinity is rejected.
		/// </summary>
		public static bool IsValidDouble(object o)
		{
			if (!(o is double))
			{
				return false;
			}

			var value = (double)o;

			return !Double.IsNaN(value) && !Double.IsInfinity(value);
		}


		public static bool IsValidNumeric(object value)
		{
			if (value == null) return false;
			// Accepts a boxed int, a decimal, or a finite double; a long or float fails.
			return value is Int32 || value is decimal || IsValidDouble(value);
		}

		/// <summary>
		/// A string that does not parse leaves val at 0, so "abc" returns false here.
		/// </summary>
		public static bool IsGreaterThenZero(string value)
		{
			if (value == null) return false;
			double val;
			ValidatorHelper.IsDouble(value, out val);
			return val > 0;
		}

		/// <summary>
		/// An unparsable string leaves val at 0, so "abc" returns true here; only null is turned
		/// away.
		/// </summary>
		public static bool IsGreaterThenOrEqualToZero(string value)
		{
			if (value == null) return false;
			double val;
			ValidatorHelper.IsDouble(value, out val);
			return val >= 0;
		}

		/// <summary>
		/// Parses as an integer, so "1.5" fails to parse, leaves 0 and returns false.
		/// </summary>
		public static bool IsGreaterThenOrEqualToOne(string value)
		{
			if (value == null) return false;
			int val;
			ValidatorHelper.IsInteger(value, out val);
			return val >= 1;
		}

		/// <summary>
		/// "2.0" does not parse as an integer, so only integer text equal to 2 passes.
		/// </summary>
		public static bool IsEqualToTwo(string value)
		{
			if (value == null) return false;
			int val;
			ValidatorHelper.IsInteger(value, out val);
			return val == 2;
		}

		/// <summary>
		/// Matching ignores case under the current culture, so "YES" and "True" pass; the set is
		/// rebuilt on every call.
		/// </summary>
		public static bool IsBool(string value)
		{
			if (value == null) return false;
			var booleanValues = new HashSet<String>(StringComparer.CurrentCultureIgnoreCase)
									{
										"yes",
										"no",
										"true",
										"false",
										"0",
										"1"
									};
			return booleanValues.Contains(value);
		}

		/// <summary>
		/// Text that cannot be built into an expression, or that has errors, fails. With a null
		/// context only that step runs, and no evaluation is done.
		/// </summary>
		public static bool IsValidExpression(string userExpression, IMaterialExpressionChecker expressionChecker, IMaterialExpressionContext expressionContext)
		{
			var materialExpression = MaterialExpressionFactory.Create(userExpression, expressionChecker);
			if (materialExpression == null || materialExpression.HasErrors()) return false;
			if (expressionContext != null)
			{
				var numberOfCallsToCreateNewContextExpected = 5;

				// Evaluates five times with the same context, attaching it before each pass and
				// detaching it after; the first result that is not an int, decimal or finite
				// double fails the whole check.
				for (int i = 0; i < numberOfCallsToCreateNewContextExpected; ++i)
				{
					materialExpression.CurrentContainer = expressionContext;
					var value = materialExpression.Evaluate();
					materialExpression.CurrentContainer = null;

					if (!IsValidNumeric(value))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Both locations empty is valid with a null error. If only one is empty, the message names
		/// that one. Each is then split on spaces and checked name by name, and finally the two
		/// strings must differ.
		/// </summary>
		public static bool IsValidPrimarySecondaryLocation(string primaryLocation, string secondaryLocation, IList<string> validLocations, out FormattedString errorString)
		{
			if (string.IsNullOrEmpty(primaryLocation) && string.IsNullOrEmpty(secondaryLocation))
			{
				errorString = null;
				return true;
			}

			if (string.IsNullOrEmpty(primaryLocation))
			{
				errorString = new FormattedString(() => ValidatorResources.NO_LOCATION_PRIMARY_SECONDARY, ValidatorResources.PRIMARY_LOCATION);
				return false;
			}

			if (string.IsNullOrEmpty(secondaryLocation))
			{
				errorString = new FormattedString(() => ValidatorResources.NO_LOCATION_PRIMARY_SECONDARY, ValidatorResources.SECONDARY_LOCATION);
				return false;
			}

			// The above 'string.IsNullOrEmpty(xxxLocation)' checks could be removed because of the duplicate checks inside
			// this 'IsValidPrimarySecondaryLocation' call, but the code will output a less intuitive error message.

			if (!IsValidPrimarySecondaryLocation(primaryLocation, validLocations, out errorString))
			{
				return false;
			}

			if (!IsValidPrimarySecondaryLocation(secondaryLocation, validLocations, out errorString))
			{
				return false;
			}

			// The whole strings are compared ordinally, so "A B" and "B A" are accepted as
			// different, and so are "a" and "A".
			if (string.CompareOrdinal(primaryLocation, secondaryLocation) == 0)
			{
				errorString = new FormattedString(() => ValidatorResources.SAME_PRIMARY_SECONDARY_LOCATION);
				return false;
			}

			errorString = null;
			return true;
		}

		/// <summary>
		/// Follows the same empty-value rules as the primary and secondary check. The pair must
		/// produce at least one precedence through NamedWildcardHelper before the self-reference
		/// test runs.
		/// </summary>
		public static bool IsValidPrecedenceLocations(string predecessor, string successor, HashSet<String> validLocations, out FormattedString errorString)
		{
			if (string.IsNullOrEmpty(predecessor) && string.IsNullOrEmpty(successor))
			{
				errorString = null;
				return true;
			}

			if (string.IsNullOrEmpty(predecessor))
			{
				errorString = new FormattedString(() => ValidatorResources.MANUAL_PRECEDENCE_PREDECESSOR_UNDEFINED_ERROR);
				return false;
			}

			if (string.IsNullOrEmpty(successor))
			{
				errorString = new FormattedString(() => ValidatorResources.MANUAL_PRECEDENCE_SUCCESSOR_UNDEFINED_ERROR);
				return false;
			}

			var matchingPrecdences = NamedWildcardHelper.GetMatchingPrecedences(predecessor, successor, validLocations);

			// The no-match error is checked first, so a self-referencing pair that matches nothing
			// reports that error instead.
			if (matchingPrecdences.Count == 0)
			{
				errorString = new FormattedString(() => ValidatorResources.NO_VALID_PRECEDENCE_LOCATIONS, predecessor, successor);
				return false;
			}

			if (string.CompareOrdinal(predecessor, successor) == 0)
			{
				errorString = new FormattedString(() => ValidatorResources.MANUAL_PRECEDENCE_SELF_REFERENCING_ERROR);
				return false;
			}

			errorString = null;
			return true;
		}

		public static IEnumerable<Problem> CheckValidRange(
			ProblemContext problemContext, Severity severity, int value, DoubleRange range)
		{
			// Passes the int on as a double and formats the limit by truncating to an integer: a
			// maximum of 9.7 appears as "9".
			return CheckValidRange(problemContext, severity, value, range, d => ((int)d).ToString(CultureInfo.InvariantCulture));
		}

		public static IEnumerable<Problem> CheckValidRange(
			ProblemContext problemContext, Severity severity, decimal value, DoubleRange range)
		{
			// Converts to double and uses the default invariant-culture formatter.
			return CheckValidRange(problemContext, severity, decimal.ToDouble(value), range);
		}

		public static IEnumerable<Problem> CheckValidRange(
			ProblemContext problemContext, Severity severity, double value, DoubleRange range, Func<double, string> formatValue = null)
		{
			// The formatter applies only to the limit shown in the message; the value itself is
			// passed unformatted.
			if (formatValue == null)
			{
				formatValue = d => d.ToString(CultureInfo.InvariantCulture);
			}

			// The maximum is checked before the minimum, so one call can yield at most one problem
			// for each bound; a behaviour not listed below, or a null maximum, yields nothing.
			if (!range.IsInsideMaximum(value))
			{
				switch (range.MaximumBehaviour)
				{
					case MaximumNumericRangeBehaviour.LessThanOrEqual:
						if (range.MaximumValue != null)
						{
							yield return new Problem(problemContext, severity,
								() => ValidatorResources.NUMBER_MUST_BE_LESS_THAN_OR_EQUAL,
								value, formatValue(range.MaximumValue.Value));
						}
						break;
					case MaximumNumericRangeBehaviour.LessThan:
						if (range.MaximumValue != null)
						{
							yield return new Problem(problemContext, severity,
								() => ValidatorResources.NUMBER_MUST_BE_LESS_THAN,
								value, formatValue(range.MaximumValue.Value));
						}
						break;
				}
			}

			// For a GreaterThanOrEqual minimum of 0 and a value of -2, one problem is yielded with
			// -2 and the text "0".
			if (!range.IsInsideMinimum(value))
			{
				switch (range.MinimumBehaviour)
				{
					case MinimumNumericRangeBehaviour.GreaterThanOrEqual:
						yield return new Problem(problemContext, severity,
							() => ValidatorResources.NUMBER_MUST_BE_GREATER_THAN_OR_EQUAL,
							value, formatValue(range.MinimumValue.Value));
						break;
					case MinimumNumericRangeBehaviour.GreaterThan:
						if (range.MinimumValue != null)
						{
							yield return new Problem(problemContext, severity,
								() => ValidatorResources.NUMBER_MUST_BE_GREATER_THAN,
								value, formatValue(range.MinimumValue.Value));
						}
						break;
				}
			}
		}

		/// <summary>
		/// Checks that the given string is a valid double and optionally that the double is inside the given range.
		/// </summary>
		public static IEnumerable<Problem> EnsureNumericValue(
			ProblemContext problemContext, Severity severity, string valueAsString, DoubleRange range = null)
		{
			double value;

			// Text that does not parse yields one NOT_A_NUMBER problem and skips the range check;
			// with a null range, parsing is the only check.
			if (!ValidatorHelper.IsDouble(valueAsString, out value))
			{
				yield return new Problem(problemContext, severity, () => ValidatorResources.NOT_A_NUMBER, valueAsString);
			}
			else if (range != null)
			{
				foreach (var problem in CheckValidRange(problemContext, severity, value, range))
				{
					yield return problem;
				}
			}
		}

		/// <summary>
		/// Only wildcard and specific-item elements of the flattened filter are checked; other node
		/// kinds are never reported. The items are enumerated again for each element, and ToList
		/// evaluates the result at once.
		/// </summary>
		public static IEnumerable<string> GetFilterElementsMatchingNoItems(ItemFilter filter, IEnumerable<string> items)
		{
			// Check Each filter element (split by "+" is within each filter element then 
			// evaluate against item list
			var filterElements = FilterHelper.Flatten(filter).Where(f => f is WildcardFilter || f is SpecificItemFilter);

			return filterElements.Where(f => !items.Any(f.AcceptItem)).Select(f => f.ToString()).ToList();
		}


		public static ItemFilter GetItemFilterFromParameterArguments(
			String parameterName, String parameterDefinition, char delimiter, Dictionary<String, INamedObject> lookUpDict, bool caseSensitiveComparisons)
		{
			// Uses the culture-sensitive StartsWith. With name "Grade" and delimiter ':',
			// "Grade:Fe*" gives a filter built from "Fe*", "Grade" gives one built from the name
			// itself, and "Grade:", "GradeX" or "Other" give null.
			if (parameterDefinition.StartsWith(parameterName))
			{
				// This is the length of the text after the name, not a string.
				var strippedDefinition = parameterDefinition.Length - parameterName.Length;
				if (strippedDefinition > 0)
				{
					var parameter = parameterDefinition.Substring(parameterName.Length, strippedDefinition);
					if (parameter.StartsWith(delimiter.ToString(CultureInfo.InvariantCulture)) && parameter.Length > 1)
					{
						// The delimiter is removed; an empty remainder cannot reach here because
						// the length must exceed 1.
						return FilterHelper.WildcardToFilter(parameter.Remove(0, 1), FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, lookUpDict, caseSensitiveComparisons);
					}

					return null; //invalid 'splitter' character found, forces the Validator down the error path
				}

				// or else we assume its the wild card itself
				return FilterHelper.WildcardToFilter(parameterName, FilterHelper.EmptyWildcardBehaviour.EmptyMeansNone, lookUpDict, caseSensitiveComparisons);

			}

			return null;
		}

		public static IEnumerable<string> SplitAndTrim(
			string listAsString, string separators = "; ,", bool allowBlankElements = false)
		{
			// Space is a default separator, so Trim only removes other whitespace such as tabs.
			// With blanks allowed, "a;;b" yields "a", "" and "b". A null list throws only once the
			// result is enumerated.
			foreach (var element in listAsString.Split(separators.ToCharArray(), allowBlankElements ? StringSplitOptions.None : StringSplitOptions.RemoveEmptyEntries))
			{
				yield return element.Trim();
			}
		}

		/// <summary>
		/// Parses the list of parameters for a given ParameterDefinition
		/// </summary>
		/// <param name="parameterAndMaterials">The complete ParameterDefinition string (including ParameterName)</param>
		/// <param name="expectedParameter">The ParameterName</param>
		/// <param name="separators">Character that separate if multiple items for the given ParameterDefinition</param>
		/// <param name="materialClassNames">Any parsed items for the given ParameterDefinition and ParameterName</param>
		/// <returns>If TRUE:  ParameterDefinition matches expectedParameter</returns>
		public static bool ParseMaterialSpecificParameter(string parameterAndMaterials, string expectedParameter, char[] separators, out List<string> materialClassNames)
		{
			// Uses the culture-sensitive StartsWith; a string that does not start with the
			// expected name returns false with an empty list.
			if (parameterAndMaterials.StartsWith(expectedParameter))
			{
				// The separator may be found anywhere in the string, including inside the
				// parameter name itself.
				if (parameterAndMaterials.Length != expectedParameter.Length && parameterAndMaterials.Any(c => separators.Contains(c)))
				{
					var materialsAndProperties = parameterAndMaterials.Substring(expectedParameter.Length);
					// Empty pieces are kept: with name "Grade" and separators ':' and ',',
					// "Grade:Fe,Cu" leaves ":Fe,Cu" and gives "", "Fe" and "Cu".
					var materials = materialsAndProperties.Split(separators);

					materialClassNames = new List<string>();

					for (int index = 0; index < materials.Length; index++)
					{
						var material = materials[index].Trim();

						materialClassNames.Add(material);
					}
				}
				else
				{
					materialClassNames = new List<string>();
				}

				// Split always yields at least one piece, so the result is true whenever the
				// string is longer than the name and holds a separator.
				return materialClassNames.Any();
			}

			materialClassNames = new List<string>();
			return false;
		}

		/// <summary>
		/// No items give an empty string and one item gives that item; "a", "b", "c" give "a, b and
		/// c", with no comma before the joiner. The sequence is enumerated several times.
		/// </summary>
		public static string FormatWordSeries(IEnumerable<string> words, string joiner = "and")
		{
			var count = words.Count();
			if (count < 1) return string.Empty;
			if (count == 1) return words.ElementAt(0);

			return String.Format("{0} {1} {2}", String.Join(", ", words.Take(count - 1)), joiner, words.Last());
		}

		/// <summary>
		/// Flags are tested in a fixed order and the first failure sets the error, so with Numeric
		/// and GreaterThanZero, "-1" passes the number test and fails with
		/// NUMBER_MUST_BE_GREATER_THAN and 0. Each test needs every bit of its flag to be set.
		/// </summary>
		public static bool IsParameterValueValid(ParametersManager.ParameterFlag parameterFlag, string ruleValue, out FormattedString errorString)
		{
			// Check if 'Is Number'
			if ((parameterFlag & ParametersManager.ParameterFlag.Numeric) == ParametersManager.ParameterFlag.Numeric && !IsNumber(ruleValue))
			{
				errorString = new FormattedString(() => ValidatorResources.NOT_A_NUMBER, ruleValue);
				return false;
			}

			// Check if 'Is INTEGER'
			int intValue;
			// Only the success of the parse matters; the parsed value is not used.
			if ((parameterFlag & ParametersManager.ParameterFlag.Integer) == ParametersManager.ParameterFlag.Integer && !IsInteger(ruleValue, out intValue))
			{
				errorString = new FormattedString(() => ValidatorResources.NOT_AN_INTEGER, ruleValue);
				return false;
			}

			// Check if 'Is Number Greater Then Zero'
			if ((parameterFlag & ParametersManager.ParameterFlag.GreaterThanZero) == ParametersManager.ParameterFlag.GreaterThanZero && !IsGreaterThenZero(ruleValue))
			{
				errorString = new FormattedString(() => ValidatorResources.NUMBER_MUST_BE_GREATER_THAN, ruleValue, 0);
				return false;
			}

			// Check if 'Is Number Greater Then or Equal To Zero'
			if ((parameterFlag & ParametersManager.ParameterFlag.GreaterThanOrEqualToZero) == ParametersManager.ParameterFlag.GreaterThanOrEqualToZero && !IsGreaterThenOrEqualToZero(ruleValue))
			{
				errorString = new FormattedString(() => ValidatorResources.NUMBER_MUST_BE_GREATER_THAN_OR_EQUAL, ruleValue, 0);
				return false;
			}

			// Check if 'Is BOOLEAN'
			if ((parameterFlag & ParametersManager.ParameterFlag.Bool) == ParametersManager.ParameterFlag.Bool && !IsBool(ruleValue))
			{
				errorString = new FormattedString(() => ValidatorResources.NOT_AN_BOOLEAN, ruleValue);
				return false;
			}

			// Check if 'Is Number Greater Then or Equal To One'
			if ((parameterFlag & ParametersManager.ParameterFlag.GreaterThanOrEqualToOne) == ParametersManager.ParameterFlag.GreaterThanOrEqualToOne && !IsGreaterThenOrEqualToOne(ruleValue))
			{
				errorString = new FormattedString(() => ValidatorResources.NUMBER_MUST_BE_GREATER_THAN_OR_EQUAL, ruleValue, 1);
				return false;
			}
			// Check if 'Is Two'
			if ((parameterFlag & ParametersManager.ParameterFlag.MustEqualTwo) == ParametersManager.ParameterFlag.MustEqualTwo && !IsEqualToTwo(ruleValue))
			{
				errorString = new FormattedString(() => ValidatorResources.NUMBER_MUST_BE_EQUAL, ruleValue, 2);
				return false;
			}

			// Atomic rules
			// Complex rules... Defined in Parameter Rules Classes
			errorString = null;
			return true;
		}

		/// <summary>
		/// Called for start and end mining events as well as for activation and completion. A
		/// problem is yielded only when an exact, ordinal name match exists and that location is
		/// inactive.
		/// </summary>
		private static IEnumerable<Problem> IsMiningFillLocationActive(ProblemContext problemContext, IEnumerable<LocationDefinition> miningAndFillLocations, SchedulingEvent dateOrEvent)
		{
			// Check: For gathering activation and completion (not start and end of mining) on Mining Locations they must be Active = true

			var selectedLocation = miningAndFillLocations.FirstOrDefault(l => string.Equals(l.Name, dateOrEvent.LocationName));
			if (selectedLocation != null)
			{
				if (!selectedLocation.Active)
				{
					yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INACTIVE_EVENT_LOCATION, dateOrEvent.LocationName);
				}
			}
		}

		private static IEnumerable<Problem> CheckMiningFillMethodEvents(ProblemContext problemContext, SchedulingEvent dateOrEvent,
			LocationDefinition currentLocation)
		{
			// StartMining takes the activated text, and every other type (EndMining from the
			// caller) takes the complete text.
			var eventString = dateOrEvent.Type == SchedulingEventType.StartMining
								  ? ValidatorResources.EVENT_TYPE_ACTIVATED
								  : ValidatorResources.EVENT_TYPE_COMPLETE;
			// Each element type allows only some mining methods: Elevation needs Level or
			// Highwall, Group and Entity need Flat, Highwall or Stockpile, Object needs Stockpile,
			// and Undefined allows any method.
			switch (dateOrEvent.LocationElementType)
			{
				case SchedulingEventElementEnum.Elevation:
					if (currentLocation.MiningMethod != LocationDefinition.MiningMethods.Level &&
						currentLocation.MiningMethod != LocationDefinition.MiningMethods.Highwall)
					{
						yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_EVENT_ELEVATION, dateOrEvent.ToString(),
							dateOrEvent.LocationName, currentLocation.MiningMethod.ToString(), eventString);
					}
					break;

				case SchedulingEventElementEnum.Group:
					if (currentLocation.MiningMethod != LocationDefinition.MiningMethods.Flat &&
						currentLocation.MiningMethod != LocationDefinition.MiningMethods.Highwall &&
						currentLocation.MiningMethod != LocationDefinition.MiningMethods.Stockpile)
					{
						yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_EVENT_GROUP, dateOrEvent.ToString(),
							dateOrEvent.LocationName, currentLocation.MiningMethod.ToString(), eventString);
					}
					break;

				case SchedulingEventElementEnum.Entity:
					if (currentLocation.MiningMethod != LocationDefinition.MiningMethods.Stockpile &&
						currentLocation.MiningMethod != LocationDefinition.MiningMethods.Flat &&
						currentLocation.MiningMethod != LocationDefinition.MiningMethods.Highwall)
					{
						yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_EVENT_POLYGON, dateOrEvent.ToString(),
							dateOrEvent.LocationName, currentLocation.MiningMethod.ToString(), eventString);
					}
					break;

				case SchedulingEventElementEnum.Object:
					if (currentLocation.MiningMethod != LocationDefinition.MiningMethods.Stockpile)
					{
						yield return new Problem(problemContext, Severity.Error, () => ValidatorResources.INVALID_EVENT_OBJECT, dateOrEvent.ToString(),
							dateOrEvent.LocationName, currentLocation.MiningMethod.ToString(), eventString);
					}
					break;

				case SchedulingEventElementEnum.Undefined:
					break;
			}
		}

		/// <summary>
		/// Accepts MASS, VOLUME, LENGTH, or the name of any material quality reported by material
		/// aggregation, ignoring case: "mass" passes, and null fails.
		/// </summary>
		public static bool IsValidProductionUnit(ScheduleDefinition schedule, string unit)
		{
			var standardUnits = new[] { "MASS", "VOLUME", "LENGTH" };

			var materialQualityDefinitionNames = GetAggregateMaterialQualityName(schedule);
					
			// by aggregate against Material Definition
			var units = standardUnits.Concat(materialQualityDefinitionNames);

			return unit != null && units.Contains(unit, StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Declared as an extension but called above as a plain static method; the query is lazy
		/// and runs when Contains enumerates it.
		/// </summary>
		private static IEnumerable<string> GetAggregateMaterialQualityName(this ScheduleDefinition schedule)
		{
			return schedule.MaterialQualityDefinitions.Where(q => q.ReportBy == ValueAggregation.Material).Select(q => q.Name);

		}




		/// <summary>
		/// Splits on spaces only, so a location of only spaces yields no names and passes. The
		/// first name not in the list is reported. Because the names are cast to object, matching
		/// uses object equality on strings and is exact and case-sensitive.
		/// </summary>
		private static bool IsValidPrimarySecondaryLocation(string location, IList<string> validLocations, out FormattedString errorString)
		{
			var locations = location.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

			if (locations.Length > 0)
			{
				foreach (var loc in locations.Cast<object>().Where(loc => !validLocations.Contains(loc)))
				{
					errorString = new FormattedString(() => ValidatorResources.INVALID_LOCATIONS, loc);
					return false;
				}
			}

			errorString = null;
			return true;
		}
	}
}
