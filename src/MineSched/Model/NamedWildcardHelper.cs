using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MineSched.Model.Development;

namespace MineSched.Model
{
    /// <summary>
    /// Named wildcards let one precedence stand for many: the predecessor names its variable parts
    /// and the successor is built from them. In a name, <c>{#N}</c> matches a run of digits and
    /// <c>{A}</c> a run of letters, each under its name; the successor uses the same names, a
    /// numeric one with an offset such as <c>{#N+1}</c> or <c>{#N-1}</c> (zero padding is kept),
    /// and may hold <c>*</c> for any text. E.g. <c>L{#L}_S{#N}</c> before <c>L{#L}_S{#N+1}</c>
    /// makes L1_S01 precede L1_S02, L1_S02 precede L1_S03, and so on.
    /// A wildcard precedence is kept as a <see cref="LocationDefinition"/> named by the pattern.
    /// </summary>
    public class NamedWildcardHelper : IDisposable
    {
        #region MatchedPrecedence
        /// <summary>
        /// One predecessor a pattern matched, how its named wildcards were read, and the
        /// successors the successor pattern gives for it.
        /// </summary>
        public class MatchedPrecedence
        {
            private readonly List<string> matchingSuccessorNamesList = new List<string>();

            public MatchedPrecedence(string predecessorName, IDictionary<string, string> interpretations)
            {
                PredecessorName = predecessorName;
                PredecessorWildcardInterpretations = interpretations;
            }

            public string PredecessorName { get; private set; }

            /// <summary>The text each named wildcard matched, by name.</summary>
            public IDictionary<string, string> PredecessorWildcardInterpretations { get; private set; }

            public string PredecessorWildcardInterpretationsAsString
            {
                get { return string.Join(", ", PredecessorWildcardInterpretations.Select(p => p.Key + "=" + p.Value)); }
            }

            public List<string> MatchingSuccessorNamesList
            {
                get { return matchingSuccessorNamesList; }
            }

            public string MatchingSuccessorNamesAsString
            {
                get { return string.Join(", ", matchingSuccessorNamesList); }
            }

            public int CountSuccessors
            {
                get { return matchingSuccessorNamesList.Count; }
            }

            public void ClearSuccessors()
            {
                matchingSuccessorNamesList.Clear();
            }
        }
        #endregion

        #region pattern parsing
        private enum ErrorKind { None, Incomplete, Syntax, Duplicate, Consecutive, ConsecutiveSameType, NonExisting }

        /// <summary>A piece of a pattern: literal text, or a named wildcard with an offset.</summary>
        private class Part
        {
            public string Literal;
            public string Name;
            public bool Numeric;
            public int Offset;
            public bool IsWildcard { get { return Name != null; } }
        }

        private class Pattern
        {
            public List<Part> Parts = new List<Part>();
            public ErrorKind Error;
            public Regex Matcher;
        }

        private static readonly Regex TokenContent = new Regex(@"^(#?)([A-Za-z_][A-Za-z0-9_]*)([+-][0-9]+)?$", RegexOptions.CultureInvariant);

        private const int MRUCacheSize = 64;
        private static readonly object cacheLock = new object();
        private static readonly LinkedList<KeyValuePair<string, Pattern>> mruCache = new LinkedList<KeyValuePair<string, Pattern>>();

        /// <summary>Forgets the patterns parsed so far (e.g. when another scenario is loaded).</summary>
        public static void ResetMRUCache()
        {
            lock (cacheLock)
            {
                mruCache.Clear();
            }
        }

        private static Pattern GetPattern(string text, bool isPredecessor)
        {
            var key = (isPredecessor ? "P:" : "S:") + text;
            lock (cacheLock)
            {
                for (var node = mruCache.First; node != null; node = node.Next)
                {
                    if (node.Value.Key == key)
                    {
                        mruCache.Remove(node);
                        mruCache.AddFirst(node);
                        return node.Value.Value;
                    }
                }
                var pattern = Parse(text, isPredecessor);
                mruCache.AddFirst(new KeyValuePair<string, Pattern>(key, pattern));
                if (mruCache.Count > MRUCacheSize)
                    mruCache.RemoveLast();
                return pattern;
            }
        }

        private static Pattern Parse(string text, bool isPredecessor)
        {
            var pattern = new Pattern();
            var literal = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '}')
                {
                    pattern.Error = ErrorKind.Incomplete;
                    return pattern;
                }
                if (c != '{')
                {
                    literal.Append(c);
                    i++;
                    continue;
                }
                int close = text.IndexOf('}', i + 1);
                int nextOpen = text.IndexOf('{', i + 1);
                if (close < 0 || (nextOpen >= 0 && nextOpen < close))
                {
                    pattern.Error = ErrorKind.Incomplete;
                    return pattern;
                }
                var match = TokenContent.Match(text.Substring(i + 1, close - i - 1));
                // An offset is for a numeric wildcard of the successor only.
                if (!match.Success || (match.Groups[3].Success && (isPredecessor || match.Groups[1].Length == 0)))
                {
                    pattern.Error = ErrorKind.Syntax;
                    return pattern;
                }
                if (literal.Length > 0)
                {
                    pattern.Parts.Add(new Part { Literal = literal.ToString() });
                    literal.Clear();
                }
                pattern.Parts.Add(new Part
                {
                    Name = match.Groups[2].Value,
                    Numeric = match.Groups[1].Length > 0,
                    Offset = match.Groups[3].Success ? int.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture) : 0
                });
                i = close + 1;
            }
            if (literal.Length > 0)
                pattern.Parts.Add(new Part { Literal = literal.ToString() });

            if (isPredecessor)
            {
                pattern.Error = CheckPredecessor(pattern.Parts);
                if (pattern.Error == ErrorKind.None)
                    pattern.Matcher = new Regex("^" + string.Concat(pattern.Parts.Select((p, n) => p.IsWildcard
                        ? string.Format("(?<w{0}>{1})", n, p.Numeric ? "[0-9]+" : "[A-Za-z]+")
                        : Regex.Escape(p.Literal))) + "$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            }
            return pattern;
        }

        private static ErrorKind CheckPredecessor(List<Part> parts)
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int n = 0; n < parts.Count; n++)
            {
                var part = parts[n];
                if (!part.IsWildcard)
                    continue;
                if (!names.Add(part.Name))
                    return ErrorKind.Duplicate;
                if (n + 1 < parts.Count)
                {
                    var next = parts[n + 1];
                    // Two wildcards, or a wildcard and a character of its own kind, side by side
                    // could split a name more than one way.
                    if (next.IsWildcard)
                        return ErrorKind.Consecutive;
                    if (part.Numeric ? char.IsDigit(next.Literal[0]) : char.IsLetter(next.Literal[0]))
                        return ErrorKind.ConsecutiveSameType;
                }
            }
            return ErrorKind.None;
        }
        #endregion

        #region validation
        /// <summary>
        /// Checks the predecessor (<paramref name="isPredecessor"/>) or the successor pattern of a
        /// precedence; a name without wildcards is valid. The error is the text to show.
        /// </summary>
        public static bool IsValidExpression(bool isPredecessor, string predecessor, string successor, out string errorMessage)
        {
            errorMessage = string.Empty;
            predecessor = predecessor ?? string.Empty;
            successor = successor ?? string.Empty;
            var text = isPredecessor ? predecessor : successor;
            if (!ContainsWildcard(text))
                return true;

            var error = GetPattern(text, isPredecessor).Error;
            if (error == ErrorKind.None && !isPredecessor)
            {
                var predecessorPattern = GetPattern(predecessor, true);
                var known = predecessorPattern.Parts.Where(p => p.IsWildcard).ToDictionary(p => p.Name, p => p.Numeric, StringComparer.OrdinalIgnoreCase);
                foreach (var part in GetPattern(successor, false).Parts.Where(p => p.IsWildcard))
                {
                    bool numeric;
                    if (!known.TryGetValue(part.Name, out numeric) || numeric != part.Numeric)
                    {
                        error = ErrorKind.NonExisting;
                        break;
                    }
                }
            }
            if (error == ErrorKind.None && string.Equals(predecessor, successor, StringComparison.OrdinalIgnoreCase))
            {
                errorMessage = Properties.Resources.PredecessorSuccessorIdenticalWarning;
                return false;
            }

            switch (error)
            {
                case ErrorKind.None:
                    return true;
                case ErrorKind.Incomplete:
                    errorMessage = isPredecessor ? Properties.Resources.PredecessorWildCardIncompleteWarning : Properties.Resources.SuccessorWildCardIncompleteWarning;
                    break;
                case ErrorKind.Syntax:
                    errorMessage = isPredecessor ? Properties.Resources.PredecessorWildCardSyntaxError : Properties.Resources.SuccessorWildCardSyntaxError;
                    break;
                case ErrorKind.Duplicate:
                    errorMessage = Properties.Resources.NamedWildCardDuplicateError;
                    break;
                case ErrorKind.Consecutive:
                    errorMessage = Properties.Resources.NamedWildCardConsecutiveError;
                    break;
                case ErrorKind.ConsecutiveSameType:
                    errorMessage = Properties.Resources.NameWildcardConsecutiveSameAlphaNumericTypeError;
                    break;
                case ErrorKind.NonExisting:
                    errorMessage = Properties.Resources.NamedWildCardNonExistingError;
                    break;
            }
            return false;
        }

        /// <summary>True for a name that holds a named wildcard (or a stray brace of one).</summary>
        public static bool ContainsWildcard(string name)
        {
            return name != null && name.IndexOfAny(new[] { '{', '}' }) >= 0;
        }
        #endregion

        #region matching
        /// <summary>
        /// The names the predecessor pattern matches, each with the successors the successor
        /// pattern gives for it among <paramref name="names"/>. Invalid patterns match nothing.
        /// </summary>
        public static List<MatchedPrecedence> GetMatchingPrecedences(string predecessor, string successor, IEnumerable<string> names)
        {
            var nameList = names.ToList();
            var result = MatchPredecessors(predecessor, nameList);
            SetSuccessors(result, predecessor, successor, nameList);
            return result;
        }

        private static List<MatchedPrecedence> MatchPredecessors(string predecessor, IEnumerable<string> names)
        {
            var result = new List<MatchedPrecedence>();
            var pattern = GetPattern(predecessor ?? string.Empty, true);
            if (pattern.Error != ErrorKind.None)
                return result;

            foreach (var name in names.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var match = pattern.Matcher.Match(name);
                if (!match.Success)
                    continue;
                var interpretations = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int n = 0; n < pattern.Parts.Count; n++)
                {
                    if (pattern.Parts[n].IsWildcard)
                        interpretations[pattern.Parts[n].Name] = match.Groups["w" + n].Value;
                }
                result.Add(new MatchedPrecedence(name, interpretations));
            }
            return result;
        }

        private static void SetSuccessors(IEnumerable<MatchedPrecedence> precedences, string predecessor, string successor, IList<string> names)
        {
            string error;
            bool valid = !string.IsNullOrEmpty(successor) && IsValidExpression(false, predecessor, successor, out error);
            var parts = valid ? GetPattern(successor, false).Parts : null;
            foreach (var precedence in precedences)
            {
                precedence.ClearSuccessors();
                if (!valid)
                    continue;
                var successorRegex = BuildSuccessor(parts, precedence.PredecessorWildcardInterpretations);
                if (successorRegex == null)
                    continue;
                precedence.MatchingSuccessorNamesList.AddRange(names
                    .Where(n => successorRegex.IsMatch(n) && !string.Equals(n, precedence.PredecessorName, StringComparison.OrdinalIgnoreCase))
                    .Distinct(StringComparer.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// The successor pattern with the predecessor's values put in; null where an offset would
        /// make a number negative.
        /// </summary>
        private static Regex BuildSuccessor(IEnumerable<Part> parts, IDictionary<string, string> values)
        {
            var text = new StringBuilder("^");
            foreach (var part in parts)
            {
                if (!part.IsWildcard)
                {
                    text.Append(string.Join(".*", part.Literal.Split('*').Select(Regex.Escape)));
                    continue;
                }
                var value = values[part.Name];
                if (part.Numeric && part.Offset != 0)
                {
                    var number = long.Parse(value, CultureInfo.InvariantCulture) + part.Offset;
                    if (number < 0)
                        return null;
                    // A zero-padded number keeps its width, e.g. 09 + 1 gives 10 and 007 + 1 gives 008.
                    value = value.StartsWith("0", StringComparison.Ordinal)
                        ? number.ToString(new string('0', value.Length), CultureInfo.InvariantCulture)
                        : number.ToString(CultureInfo.InvariantCulture);
                }
                text.Append(Regex.Escape(value));
            }
            text.Append('$');
            return new Regex(text.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }
        #endregion

        #region builder session
        private List<string> sequenceNodeNames = new List<string>();

        /// <summary>Gives the names that the patterns of this session are matched against.</summary>
        public void InitData(IEnumerable<string> names)
        {
            sequenceNodeNames = names.ToList();
        }

        /// <summary>The names the predecessor pattern matches, with no successors yet.</summary>
        public List<MatchedPrecedence> GetMatchedPredecessorPrecedences(string predecessor)
        {
            return MatchPredecessors(predecessor, sequenceNodeNames);
        }

        /// <summary>
        /// Sets the successors of each matched predecessor. When the predecessors were not just
        /// matched (<paramref name="predecessorsMatched"/> false), their values are read again
        /// from the predecessor pattern first.
        /// </summary>
        public void UpdatePrecedencesMatchingSuccessors(IEnumerable<MatchedPrecedence> precedences, string predecessor, string successor, bool predecessorsMatched)
        {
            var list = precedences.ToList();
            if (!predecessorsMatched)
            {
                var current = MatchPredecessors(predecessor, list.Select(p => p.PredecessorName)).ToDictionary(p => p.PredecessorName, StringComparer.OrdinalIgnoreCase);
                foreach (var precedence in list)
                {
                    MatchedPrecedence rematched;
                    if (current.TryGetValue(precedence.PredecessorName, out rematched))
                    {
                        precedence.PredecessorWildcardInterpretations.Clear();
                        foreach (var pair in rematched.PredecessorWildcardInterpretations)
                            precedence.PredecessorWildcardInterpretations[pair.Key] = pair.Value;
                    }
                }
            }
            SetSuccessors(list, predecessor, successor, sequenceNodeNames);
        }

        public void Dispose()
        {
            sequenceNodeNames = new List<string>();
        }
        #endregion

        #region precedence keys
        private const string KeySeparator = "->";

        public static string GetPrecedenceKey(INamedObject primary, INamedObject secondary)
        {
            return GetPrecedenceKey(primary != null ? primary.Name : null, secondary != null ? secondary.Name : null);
        }

        public static string GetPrecedenceKey(string primaryName, string secondaryName)
        {
            return (primaryName ?? string.Empty) + KeySeparator + (secondaryName ?? string.Empty);
        }

        /// <summary>The key of a precedence, the same whatever the case of its names.</summary>
        public static string GetCanonizedPrecedenceKey(INamedObject primary, INamedObject secondary)
        {
            return GetPrecedenceKey(primary, secondary).ToUpperInvariant();
        }

        /// <summary>
        /// The canonized keys of the precedences a wildcard precedence stands for among
        /// <paramref name="names"/>.
        /// </summary>
        public static IEnumerable<string> GetPrecedenceKeys(INamedObject primary, INamedObject secondary, IEnumerable<string> names)
        {
            return GetMatchingPrecedences(primary.Name, secondary.Name, names)
                .SelectMany(p => p.MatchingSuccessorNamesList.Select(s => GetPrecedenceKey(p.PredecessorName, s).ToUpperInvariant()))
                .ToList();
        }

        /// <summary>The predecessor of a precedence key, looked up by name; null when unknown.</summary>
        public static INamedObject GetPredecessorFromKey(string key, IDictionary<string, INamedObject> lookup)
        {
            int separator = key.IndexOf(KeySeparator, StringComparison.Ordinal);
            var name = separator < 0 ? key : key.Substring(0, separator);
            INamedObject result;
            if (lookup.TryGetValue(name, out result))
                return result;
            return lookup.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value;
        }
        #endregion

        #region wildcard location definitions
        /// <summary>
        /// The location definition that stands for a wildcard pattern: the existing one of that
        /// name, or a new one kept in <paramref name="definitions"/> (and, when asked, in the lookup).
        /// </summary>
        public static LocationDefinition CreateNamedWildcardLocationDefinition(HashSet<LocationDefinition> definitions, IDictionary<string, INamedObject> lookup, bool addToLookup, string pattern)
        {
            var definition = definitions.FirstOrDefault(d => string.Equals(d.Name, pattern, StringComparison.OrdinalIgnoreCase));
            if (definition == null)
            {
                definition = new LocationDefinition { Name = pattern };
                definitions.Add(definition);
            }
            if (addToLookup && lookup != null)
                lookup[pattern] = definition;
            return definition;
        }

        /// <summary>
        /// Ends a named wildcard edit of a development precedence: each side that is not empty is
        /// set to the wildcard definition of its pattern, or to the item of that name.
        /// </summary>
        public static void AddNamedWildcardLocationDefinitions(HashSet<LocationDefinition> definitions, IDictionary<string, INamedObject> lookup, ManualPrecedence precedence,
            bool predecessorIsEmpty, string predecessor, bool successorIsEmpty, string successor)
        {
            if (!predecessorIsEmpty)
                precedence.Primary = ResolveSide(definitions, lookup, predecessor) as ISequenceNode;
            if (!successorIsEmpty)
                precedence.Secondary = ResolveSide(definitions, lookup, successor) as ISequenceNode;
        }

        /// <summary>As above, for a precedence between mining locations.</summary>
        public static void AddNamedWildcardLocationDefinitions(HashSet<LocationDefinition> definitions, IDictionary<string, INamedObject> lookup, LocationPrecedence precedence,
            bool predecessorIsEmpty, string predecessor, bool successorIsEmpty, string successor)
        {
            if (!predecessorIsEmpty)
                precedence.Predecessor = ResolveSide(definitions, lookup, predecessor) as LocationDefinition;
            if (!successorIsEmpty)
                precedence.Successor = ResolveSide(definitions, lookup, successor) as LocationDefinition;
        }

        private static INamedObject ResolveSide(HashSet<LocationDefinition> definitions, IDictionary<string, INamedObject> lookup, string text)
        {
            text = text.Trim();
            if (ContainsWildcard(text))
                return CreateNamedWildcardLocationDefinition(definitions, lookup, false, text);
            INamedObject item;
            return lookup != null && lookup.TryGetValue(text, out item) ? item : null;
        }
        #endregion
    }
}
