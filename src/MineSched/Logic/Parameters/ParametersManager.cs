/*
 * Holds a fixed catalogue of scheduling parameter names and answers queries against it. Each name
 * carries bit flags for its category (production, precedence, mining or activity rate, target),
 * the location types it applies to, its hidden or global status and the checks on its value. Name
 * lookups go through a case-insensitive dictionary. A type query keeps the names whose flags
 * contain every requested bit, can drop hidden ones, and can sort the rest. Category lists and a
 * longest-first name list are computed once at type initialisation and handed out by properties.
 * The class also builds the parameter list for a production rule from its material holders,
 * rewrites legacy name prefixes, and joins flag-name parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Util.Localization;
using MineSched.Model;

namespace MineSched.Logic.Parameters
{
    public static class ParametersManager
    {
        /// <summary>
        /// Values combine with bitwise OR, so one parameter's flags can mix several categories, the
        /// location types it applies to, and checks on its value. Undefined is zero: lookups return
        /// it for an unknown name, and because it has no bits, testing for it with the contain-all
        /// rule in IsParameterOfType matches every known name.
        /// </summary>
        [Flags]
        [NonLocalised]
        public enum ParameterFlag
        {
            Undefined = 0x0,
            Hidden = 0x1,
            Production = 0x2,
            Precedence = 0x4,
            Target = 0x8,
            MiningRate = 0x10,
            ActivityRate = 0x20,
            Global = 0x40,
            CanUseArgs = 0x80,
            MiningLocation = 0x100,
            FillLocation = 0x200,
            StockpileLocation = 0x400,
            ProcessLocation = 0x800,
            WildcardDependentVisibility = 0x1000,
            Numeric = 0x10000,
            GreaterThanZero = 0x20000,
            GreaterThanOrEqualToZero = 0x40000,
            Bool = 0x80000,
            Integer = 0x100000,
            GreaterThanOrEqualToOne = 0x200000,
            MustEqualTwo = 0x400000,
            AdditiveStockpileLocation = 0x800000,
        }

        /// <summary>
        /// Keys are compared without regard to case, so "swell_factor" finds SWELL_FACTOR. Every
        /// query method reads this table, and the static lists below are built from it during type
        /// initialisation, so its entries fix every later result. A name with several category
        /// flags, such as METHOD with both Production and Target, appears in each of those category
        /// lists.
        /// </summary>
        private static readonly Dictionary<string, ParameterFlag> ParametersMap = new Dictionary<string, ParameterFlag>(StringComparer.InvariantCultureIgnoreCase)
        {
            {"BLOCK_FACTOR", ParameterFlag.Production | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"BLOCK_VOLUME", ParameterFlag.Production | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"MAX_ACTIVE_BENCHES", ParameterFlag.Production | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.Integer},
            {"MAX_ACTIVE_GROUPS", ParameterFlag.Production | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.Integer},
            {"MAX_BENCH_DROP_PER_PERIOD", ParameterFlag.Production | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.Integer},
            {"MAX_BENCHES_PER_PERIOD", ParameterFlag.Production | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.Integer},
            {"LOCATION_PRIORITY", ParameterFlag.Production | ParameterFlag.Hidden | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.Integer},
            {"MAX_CAPACITY", ParameterFlag.Production | ParameterFlag.StockpileLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.AdditiveStockpileLocation},
            {"MIN_CAPACITY", ParameterFlag.Production | ParameterFlag.StockpileLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.AdditiveStockpileLocation},
            {"SCOPE_LEVELS_ACTIVE_LOCATION_CALCS", ParameterFlag.Production | ParameterFlag.Global | ParameterFlag.Integer | ParameterFlag.GreaterThanOrEqualToOne},
            {"SWELL_FACTOR", ParameterFlag.Production | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.StockpileLocation | ParameterFlag.ProcessLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanZero | ParameterFlag.AdditiveStockpileLocation},
            {"MAX_ACTIVE_LOCATIONS", ParameterFlag.Production | ParameterFlag.Global | ParameterFlag.MiningLocation | ParameterFlag.WildcardDependentVisibility | ParameterFlag.GreaterThanOrEqualToZero | ParameterFlag.Integer},
            {"RECALC_ACTIVE_LOCATIONS_AT_PERIOD_START", ParameterFlag.Production | ParameterFlag.Global | ParameterFlag.WildcardDependentVisibility | ParameterFlag.Bool},

            {"BLOCKS_IN_SEQUENCE", ParameterFlag.Precedence | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Bool},
            {"BLOCK_PRECEDENCES_CONSTRAINED_BY_GROUP", ParameterFlag.Precedence | ParameterFlag.MiningLocation | ParameterFlag.FillLocation},
            {"GROUPS_IN_DEFINED_SEQUENCE", ParameterFlag.Precedence | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Bool},
            {"HORIZONTAL_LAG_ALL_DIRECTIONS", ParameterFlag.Precedence | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"HORIZONTAL_LAG_EAST", ParameterFlag.Precedence | ParameterFlag.Hidden | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"HORIZONTAL_LAG_NORTH", ParameterFlag.Precedence | ParameterFlag.Hidden | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"HORIZONTAL_LAG_SOUTH", ParameterFlag.Precedence | ParameterFlag.Hidden | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"HORIZONTAL_LAG_WEST", ParameterFlag.Precedence | ParameterFlag.Hidden | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"MAXIMUM_LAG_DISTANCE", ParameterFlag.Precedence | ParameterFlag.MiningLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"VERTICAL_LAG_ALL_DIRECTIONS", ParameterFlag.Precedence | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"VERTICAL_LAG_EAST", ParameterFlag.Precedence | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"VERTICAL_LAG_NORTH", ParameterFlag.Precedence | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"VERTICAL_LAG_SOUTH", ParameterFlag.Precedence | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},
            {"VERTICAL_LAG_WEST", ParameterFlag.Precedence | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.FillLocation | ParameterFlag.Numeric | ParameterFlag.GreaterThanOrEqualToZero},

            {"MAX_RATE", ParameterFlag.MiningRate | ParameterFlag.ActivityRate | ParameterFlag.MiningLocation | ParameterFlag.StockpileLocation | ParameterFlag.AdditiveStockpileLocation},
            {"CAPFACT", ParameterFlag.MiningRate | ParameterFlag.ActivityRate | ParameterFlag.MiningLocation | ParameterFlag.StockpileLocation | ParameterFlag.AdditiveStockpileLocation},
            {"NOMAVAIL", ParameterFlag.MiningRate | ParameterFlag.ActivityRate | ParameterFlag.MiningLocation | ParameterFlag.StockpileLocation | ParameterFlag.AdditiveStockpileLocation},
            {"PROCESS_RATE", ParameterFlag.ProcessLocation},
            {"PRODFACT", ParameterFlag.MiningRate | ParameterFlag.CanUseArgs | ParameterFlag.MiningLocation | ParameterFlag.StockpileLocation | ParameterFlag.AdditiveStockpileLocation},
            {"PRODFACT_ATTRIBUTES", ParameterFlag.MiningRate | ParameterFlag.MiningLocation},

            {"SWITCH", ParameterFlag.Target | ParameterFlag.Global},
            {"REHANDLE", ParameterFlag.Target | ParameterFlag.ProcessLocation},
            {"ADDITIVE_LOAD_SIZE", ParameterFlag.Target | ParameterFlag.Global | ParameterFlag.ProcessLocation},
            {"ADDITIVE_ONLY_AS_BUFFER", ParameterFlag.Target | ParameterFlag.ProcessLocation},
            {"STOCKPILE_BLENDING_SAMPLE_SIZE", ParameterFlag.Target | ParameterFlag.ProcessLocation},
            {"VARIABLE_THROUGHPUT", ParameterFlag.Target | ParameterFlag.ProcessLocation},
            {"MIN_DRAW", ParameterFlag.Target | ParameterFlag.StockpileLocation | ParameterFlag.ProcessLocation | ParameterFlag.AdditiveStockpileLocation},
            {"MAX_DRAW", ParameterFlag.Target | ParameterFlag.StockpileLocation | ParameterFlag.ProcessLocation | ParameterFlag.AdditiveStockpileLocation},
            {"STANDARD_STOCKPILE", ParameterFlag.Target | ParameterFlag.AdditiveStockpileLocation},
            {"SCOPE_LEVELS", ParameterFlag.Target | ParameterFlag.MiningLocation},
            {"SCOPE_LEVELS_HORIZONTAL", ParameterFlag.Target | ParameterFlag.MiningLocation},
            {"SCOPE_LEVELS_VERTICAL", ParameterFlag.Target | ParameterFlag.MiningLocation},
            {"METHOD", ParameterFlag.Production | ParameterFlag.Target | ParameterFlag.Hidden | ParameterFlag.MiningLocation | ParameterFlag.ProcessLocation | ParameterFlag.Integer | ParameterFlag.MustEqualTwo},
        };

        /// <summary>
        /// Uses the default string comparer, so unlike ParametersMap its membership checks are
        /// case-sensitive. None of these names is a key of ParametersMap, so the type queries never
        /// return them.
        /// </summary>
        private static readonly HashSet<string> DeprecatedParameters = new HashSet<string>
        {
            "ENABLE_AUDIT",
            "IMPORT_PARAMETERS",
            "MIN_MAX_CAPACITY_RECURRING",
            "MSPROJECT_UNIT_NAME",
            "USER_PARAMETER",
            "GROUP_RANGE",
            "START_MINING_POSITION",
            "START_STOCKPILE_BALANCES",
            "MIN_RATE",
            "SCOPE_FACTOR_LEVEL_1",
            "SCOPE_FACTOR_LEVEL_2",
            "SCOPE_FACTOR_LEVEL_3",
            "SCOPE_FACTOR_LEVEL_4",
            "SCOPE_FACTOR_LEVEL_5",
            "SCOPE_FACTOR_HORIZONTAL_LEVEL_1",
            "SCOPE_FACTOR_HORIZONTAL_LEVEL_2",
            "SCOPE_FACTOR_HORIZONTAL_LEVEL_3",
            "SCOPE_FACTOR_HORIZONTAL_LEVEL_4",
            "SCOPE_FACTOR_HORIZONTAL_LEVEL_5",
            "SCOPE_FACTOR_VERTICAL_LEVEL_1",
            "SCOPE_FACTOR_VERTICAL_LEVEL_2",
            "SCOPE_FACTOR_VERTICAL_LEVEL_3",
            "SCOPE_FACTOR_VERTICAL_LEVEL_4",
            "SCOPE_FACTOR_VERTICAL_LEVEL_5",
        };
        /// <summary>
        /// Static readonly fields initialise in textual order, so these must stay below
        /// ParametersMap; placed above it, GetParametersOfType would meet a null dictionary during
        /// type initialisation. The production, precedence and target lists are sorted and leave
        /// out hidden names. That drops LOCATION_PRIORITY, the four HORIZONTAL_LAG direction
        /// entries and METHOD.
        /// </summary>
        private static readonly List<string> _ProductionParametersList = GetParametersOfType(ParameterFlag.Production).ToList();
        private static readonly List<string> _PrecedenceParametersList = GetParametersOfType(ParameterFlag.Precedence).ToList();
        /// <summary>
        /// The rate lists pass sort as false, so they follow the dictionary's enumeration order
        /// instead of alphabetical order. Hidden names are still left out.
        /// </summary>
        private static readonly List<string> _MiningRateRuleParametersList = GetParametersOfType(ParameterFlag.MiningRate, false).ToList();
        private static readonly List<string> _ActivityRateRuleParametersList = GetParametersOfType(ParameterFlag.ActivityRate, false).ToList();
        private static readonly List<string> _TargetParametersList = GetParametersOfType(ParameterFlag.Target).ToList();

        /// <summary>
        /// Longest names come first, so a name that is a prefix of another, such as SCOPE_LEVELS
        /// beside SCOPE_LEVELS_HORIZONTAL, comes after it. Hidden names are included here.
        /// </summary>
        private static readonly List<string> _ParametersListByLength = ParametersMap.Keys.OrderByDescending(p => p.Length).ToList();

        public static bool IsMineSchedParameterName(string name)
        {
            // Matching ignores case. A null name makes the dictionary throw ArgumentNullException.
            return ParametersMap.ContainsKey(name);
        }

        public static ParameterFlag GetParameterFlags(string parameter)
        {
            // Unknown names give Undefined instead of throwing, so callers can test the result
            // against zero.
            if (!IsMineSchedParameterName(parameter))
                return ParameterFlag.Undefined;

            return ParametersMap[parameter];
        }

        public static bool IsParameterOfType(string parameter, ParameterFlag paramFlags)
        {
            var isParam = IsMineSchedParameterName(parameter);
            if (isParam)
            {
                // A parameter matches only if it has every requested bit. Example: MAX_RATE tested
                // with MiningRate | StockpileLocation gives true. Tested with MiningRate |
                // ProcessLocation, the AND drops ProcessLocation, the result no longer equals the
                // request, and the answer is false. Unknown names give false before this step.
                var testFlag = ParametersMap[parameter] & paramFlags;
                isParam = (testFlag == paramFlags);
            }

            return isParam;
        }

        public static IList<string> GetParametersOfType(ParameterFlag paramFlags)
        {
            // Sorts the result and leaves out hidden names.
            return GetParametersOfType(paramFlags, true);
        }

        public static IList<string> GetParametersOfType(ParameterFlag paramFlags, bool sort)
        {
            // This overload always leaves out hidden names.
            return GetParametersOfType(ParametersMap.Keys, paramFlags, sort, false);
        }

        public static IList<string> GetParametersOfType(ParameterFlag paramFlags, bool sort, bool includeHidden)
        {
            return GetParametersOfType(ParametersMap.Keys, paramFlags, sort, includeHidden);
        }

        public static IList<string> GetParametersOfType(IEnumerable<string> parameters, ParameterFlag paramFlags)
        {
            // Filters the caller's own names rather than the whole table; the result is sorted and
            // excludes hidden names.
            return GetParametersOfType(parameters, paramFlags, true, false);
        }

        public static IList<string> GetParametersOfType(IEnumerable<string> parameters, ParameterFlag paramFlags, bool sort, bool includeHidden)
        {
            // Names absent from ParametersMap fail IsParameterOfType and are dropped, so the input
            // may contain other names. Each surviving name keeps the caller's spelling, not the
            // table's.
            var paramsOfType = parameters.Where(p => IsParameterOfType(p, paramFlags));

            paramsOfType = includeHidden ? paramsOfType : paramsOfType.Where(p => !IsParameterOfType(p, ParameterFlag.Hidden));

            // Sorting ignores case, as the dictionary's key comparison does.
            paramsOfType = sort ? paramsOfType.OrderBy(k => k, StringComparer.InvariantCultureIgnoreCase) : paramsOfType;

            // ToList runs the deferred query once, so callers get a filled list rather than a lazy
            // sequence.
            return paramsOfType.ToList();
        }

        public static IList<string> GetParametersByRuleAndMaterialHolders(ProductionPropertyRule productionPropertyRule, IEnumerable<IMaterialHolder> materialHolders)
        {
            // Materialises the holders once because both All and GetFlagsForLocationTypes
            // enumerate them. An array argument is reused as it is.
            IMaterialHolder[] mHolders = materialHolders as IMaterialHolder[] ?? materialHolders.ToArray();
            // All returns true for an empty sequence, so having no holders counts as all mining
            // locations.
            var miningLocations = mHolders.All(h => h.IsMiningLocation());
            var locationFlags = MaterialMovementHelper.GetFlagsForLocationTypes(mHolders, null);

            // A parameter must carry every location flag in locationFlags. Example: if
            // locationFlags were MiningLocation | StockpileLocation, SWELL_FACTOR (mining,
            // stockpile and process) qualifies but BLOCK_FACTOR (mining only) does not. Hidden
            // production parameters are included here, unlike in the global list below.
            var resultParams = GetParametersOfType(ParameterFlag.Production | locationFlags, true, true).ToList();

            // Taken from the cached production list, so it is sorted and has no hidden names:
            // SCOPE_LEVELS_ACTIVE_LOCATION_CALCS, MAX_ACTIVE_LOCATIONS and
            // RECALC_ACTIVE_LOCATIONS_AT_PERIOD_START.
            var globalParams = GetParametersOfType(ProductionParametersList, ParameterFlag.Global);

            // When the rule's location wildcard equals FilterHelper.All, every global parameter is
            // appended. They go after the sorted block, so the whole result is not in one
            // alphabetical order.
            if (productionPropertyRule.LocationsWildcard.Equals(FilterHelper.All))
                resultParams.AddRange(globalParams);
            else
            {
                foreach (var p in globalParams)
                {
                    // In all other cases a global parameter flagged WildcardDependentVisibility is
                    // kept only when every holder is a mining location.
                    // SCOPE_LEVELS_ACTIVE_LOCATION_CALCS lacks that flag and is always added.
                    if (!IsParameterOfType(p, ParameterFlag.WildcardDependentVisibility) || miningLocations)
                        resultParams.Add(p);
                }
            }

            return resultParams;
        }

        //used to not remove from scenario when updating parameters
        public static HashSet<string> DeprecatedParametersList { get { return DeprecatedParameters; } }

        /// <summary>
        /// These properties, like DeprecatedParametersList above, return the cached collections
        /// themselves, not copies. A caller that adds to or removes from one changes what every
        /// later caller sees.
        /// </summary>
        public static IList<string> ProductionParametersList { get { return _ProductionParametersList; } }

        public static IList<string> PrecedenceParametersList { get { return _PrecedenceParametersList; } }

        public static IList<string> MiningRateRuleParametersList { get { return _MiningRateRuleParametersList; } }

        public static IList<string> ActivityRateRuleParametersList { get { return _ActivityRateRuleParametersList; } }

        public static IList<string> TargetParametersList { get { return _TargetParametersList; } }

        public static IList<string> ParametersListSortedByLength { get { return _ParametersListByLength; } }

        #region Legacy Name Mapping

        /// <summary>
        /// Maps an old name prefix to its current one; ResolveLegacyName tests keys with
        /// StartsWith, not as whole names.
        /// </summary>
        private static readonly Dictionary<string, string> _LegacyParameterNameMap =
            new Dictionary<string, string>
            {
                { "DEFINE_USER_VALUE", "USER_PARAMETER" },
            };

        public static string ResolveLegacyName(string name)
        {
            var original = name;
            var resolvedName = original;

            // Takes the first key that begins the name, or null when none does. StartsWith here is
            // case-sensitive, and a null name throws when the lambda runs.
            var legacyNameKey =
                _LegacyParameterNameMap.Keys.FirstOrDefault(k => original.StartsWith(k));
            if (!string.IsNullOrEmpty(legacyNameKey))
                resolvedName = _LegacyParameterNameMap[legacyNameKey] + original.Substring(legacyNameKey.Length);

            return resolvedName;
        }

        #endregion

        /// <summary>
        /// Joins the parts of a flag name with underscores, e.g. OP_MIN_AMOUNT_MAX_CAPACITY.
        /// </summary>
        public static string BuildFlagName(params string[] parts)
        {
            // With no parts the result is an empty string. A null part joins as empty, which gives
            // two underscores in a row.
            return string.Join("_", parts);
        }
    }
}
