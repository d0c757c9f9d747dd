/*
 * A Regex built from a user's wildcard text, where space-separated words are alternatives, *
 * matches any run and ? matches one character, and case is ignored by lowercasing both sides.
 * Pattern returns the trimmed user text, not the regex. IsMatch adds the special tokens (empty and
 * (assigned on top of the regex match.
 */
using System.Linq;

namespace MineSched.Model {
    public class TextParameterValueRegex : System.Text.RegularExpressions.Regex {
        public const string AllWildcardPattern = "*";

        public const string RegexEmpty = "^$";

        private readonly string userSpecifiedPattern;

        /// <summary>
        /// A null pattern is treated as empty, which gives the regex ^$ and a Pattern of "".
        /// </summary>
        public TextParameterValueRegex(string pattern) : base(WildcardToRegex(pattern ?? string.Empty))
        {
            userSpecifiedPattern = pattern == null ? string.Empty : pattern.Trim();
        }

        public bool IsWildcardAll { get { return IsWildcardAllPattern(Pattern); } }

        public string Pattern { get { return userSpecifiedPattern; } }

        public static bool IsWildcardAllPattern(string pattern) { return pattern.Trim() == AllWildcardPattern; }

        /// <summary>
        /// Empty or blank input is valid. Otherwise each token split on single spaces must be 1 to
        /// 30 word characters, *, ?, - or parentheses, so a double space yields an empty token and
        /// fails.
        /// </summary>
        public static bool ValidateInput(string userInput) {
            var splitInput = userInput.Trim();
            if (splitInput != string.Empty) {
                var splitText = splitInput.Trim().Split(' ');
                var evaluator = new System.Text.RegularExpressions.Regex(@"^([\(\)\w\*\?_-]){1,30}$");
                return splitText.All(evaluator.IsMatch);
            }
            return true;
        }

        public bool IsMatch(string userInput) {
            // && binds before ||. The keyword checks look at the text as typed, so they are
            // case-sensitive. A null input throws on every path.
            return (Pattern.Contains("(empty") || Pattern.Equals(RegexEmpty)) && userInput.Equals(string.Empty) ||
                 Pattern.Contains("(assigned") && !userInput.Equals(string.Empty) || base.IsMatch(userInput.ToLower());
        }

        private static string WildcardToRegex(string pattern) {
            string regex;
            if (pattern == string.Empty)
                regex = string.Empty;
            else {
                var trimmedAndWhiteSpaceCollapsedPattern = System.Text.RegularExpressions.Regex.Replace(pattern.Trim().ToLower().Trim(), @"\s+", " ");
                // Example: "Ore*  waste?" collapses to "ore* waste?", escapes to ore\*\ waste\?,
                // and ends as ^(ore.*|waste.)$. Text that is only whitespace ends as ^()$.
                regex = "(" + System.Text.RegularExpressions.Regex.Escape(trimmedAndWhiteSpaceCollapsedPattern).Replace(@"\ ", "|") + ")";
            }
            return "^" + regex.Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
        }
    }
}
