/*
 * Parses a parameter definition, meaning a name with optional arguments after it. The text is
 * trimmed and its legacy name resolved, then matched against a known parameter name that prefixes
 * it, or failing that a user-defined code from the schedule. The text after the name is checked by
 * rules chosen from the parameter's type flags in ParametersManager. The result is a ParseResult
 * flag value plus the matched name and argument tokens, and the caller's definition string is
 * rewritten through ref. An optional type filter finally rejects valid parameters of the wrong
 * kind.
 */
using System;
using System.Linq;
using MineSched.Model;
using MineSched.Util;
using MineSched.Util.Localization;

namespace MineSched.Logic.Parameters
{
	public static class ParametersParsingHelper
	{
		/// <summary>
		/// The values are distinct bits, so they can combine: a user-defined match comes back as
		/// ValidParameter | UserDefinedParameter, and callers should test ValidParameter with a
		/// bitwise and rather than with equality. No code in this class combines the error values
		/// with each other.
		/// </summary>
		[Flags]
		[NonLocalised]
		public enum ParseResult
		{
			ErrorEmpty = 1,
			ErrorUnknownParameter = 2,
			ErrorInvalidParameter = 4,
			ValidParameter = 8,

			UserDefinedParameter = 4096
		}

        /// <summary>
        /// Passing ParameterFlag.Undefined makes the overload below skip its final type-filter
        /// step, so any parameter that parses is accepted.
        /// </summary>
        public static ParseResult ParseParameterDefinitionArgs(ScheduleDefinition schedule, ref string parameterDefinition, out string parameter, out string[] args)
        {
            // shortcut: empty parameter acceptable (only takes into account flags at string level)
            return ParseParameterDefinitionArgs(schedule, ParametersManager.ParameterFlag.Undefined, ref parameterDefinition, out parameter, out args);
        }

        /// <summary>
        /// On success, parameter holds the matched name or user code and args holds the tokens
        /// after it. parameterDefinition comes back trimmed and legacy-resolved, and for
        /// USER_PARAMETER:name it is replaced by the name. A null definition throws on Trim.
        /// </summary>
        public static ParseResult ParseParameterDefinitionArgs(ScheduleDefinition schedule, ParametersManager.ParameterFlag filterFlags, ref string parameterDefinition, out string parameter, out string[] args)
		{
            var code = ParseResult.ErrorUnknownParameter;

            parameterDefinition = parameterDefinition.Trim();

            parameter = null;
            args = null;

            if (string.IsNullOrEmpty(parameterDefinition))
            {
                code = ParseResult.ErrorEmpty;
            }
            else
            {
                // Legacy names are resolved before prefix matching, and the resolved text is what
                // the caller gets back through ref.
                parameterDefinition = ParametersManager.ResolveLegacyName(parameterDefinition);

                code = ParseParameterDefinition(schedule, parameterDefinition, out parameter);
                if (code != ParseResult.ErrorUnknownParameter)
                {
                    // then check the rest of line
                    if (parameter.Length < parameterDefinition.Length)
                    {
                        // The single character right after the matched name picks the argument
                        // syntax and is not part of the arguments. For example, "PRODFACT  1 2"
                        // matched as PRODFACT gives symbol " " and unparsed " 1 2", and splitting
                        // with RemoveEmptyEntries gives args ["1", "2"].
                        string symbol = parameterDefinition[parameter.Length].ToString();
                        string unparsed = parameterDefinition.Substring(parameter.Length + 1);

                        // Only a plain known-name match enters here. A user-defined code match
                        // carries the extra UserDefinedParameter bit and goes to the else branch,
                        // so any text after a user code makes the definition invalid.
                        if (code == ParseResult.ValidParameter)
                        {
                            // Precedence parameters take space-separated arguments, and only if
                            // they are also flagged CanUseArgs; any other separator is invalid.
                            if (ParametersManager.IsParameterOfType(parameter, ParametersManager.ParameterFlag.Precedence))
                            {
                                if (symbol == " " &&
                                    ParametersManager.IsParameterOfType(parameter, ParametersManager.ParameterFlag.CanUseArgs))
                                {
                                    args = unparsed.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                }
                                else
                                {
                                    code = ParseResult.ErrorInvalidParameter;
                                }
                            }
                            else if (ParametersManager.IsParameterOfType(parameter, ParametersManager.ParameterFlag.Production))
                            {
                                if (ParametersManager.IsParameterOfType(parameter, ParametersManager.ParameterFlag.CanUseArgs))
                                {
                                    // For "USER_PARAMETER:grade", unparsed is "grade" and must
                                    // split into exactly one token.
                                    if (symbol == ":" && parameter == @"USER_PARAMETER")
                                    {
                                        args = unparsed.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                        if (args.Length != 1)
                                        {
                                            // one and only one required, user parameter name
                                            code = ParseResult.ErrorInvalidParameter;
                                        }
                                        else
                                        {
                                            // The token replaces both the reported parameter and
                                            // the caller's definition, so the caller sees the user
                                            // parameter's name, with no arguments.
                                            parameter = parameterDefinition = args[0];
                                            args = new string[0];
                                            var match = FindUserParameterDefinition(schedule, parameter);
                                            if (match != null)
                                            {
                                                // code is ValidParameter at this point, so it
                                                // becomes ValidParameter | UserDefinedParameter; a
                                                // name not declared in the schedule makes the
                                                // definition invalid.
                                                code |= ParseResult.UserDefinedParameter;
                                            }
                                            else
                                            {
                                                code = ParseResult.ErrorInvalidParameter;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An underscore separator is accepted only after
                                        // BLOCK_FACTOR or BLOCK_VOLUME. For example,
                                        // "BLOCK_VOLUME_a b" matched as BLOCK_VOLUME gives args
                                        // ["a", "b"].
                                        if (symbol == "_")
                                        {
                                            if (parameter == @"BLOCK_FACTOR" || parameter == @"BLOCK_VOLUME")
                                            {
                                                args = unparsed.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                            }
                                            else
                                            {
                                                code = ParseResult.ErrorInvalidParameter;
                                            }
                                        }
                                        else
                                        {
                                            code = ParseResult.ErrorInvalidParameter;
                                        }
                                    }
								}
								else
								{
									code = ParseResult.ErrorInvalidParameter;
								}
							}
							else if (ParametersManager.IsParameterOfType(parameter, ParametersManager.ParameterFlag.MiningRate))
							{
								if (ParametersManager.IsParameterOfType(parameter, ParametersManager.ParameterFlag.CanUseArgs))
								{
									// Among MiningRate parameters that can take arguments, only
									// PRODFACT followed by a space is accepted.
									if (symbol == " " && parameter == "PRODFACT")
									{
										args = unparsed.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
									}
									else
									{
										code = ParseResult.ErrorInvalidParameter;
									}
								}
							}
							else if (ParametersManager.IsParameterOfType(parameter, ParametersManager.ParameterFlag.Target))
							{
							}
						}
						else
						{
							code = ParseResult.ErrorInvalidParameter;
						}
					}
					else if (parameter == @"USER_PARAMETER")
					{
						// need at least the name of the user parameter
						code = ParseResult.ErrorInvalidParameter;
					}
					else
					{
						// Any other name with nothing after it yields an empty args array rather
						// than null.
						args = new string[] { };
					}
				}

                // filter wrong parameters
                if (filterFlags != ParametersManager.ParameterFlag.Undefined && (code & ParseResult.ValidParameter) != 0)
                {
                    // A user-defined parameter passes only when the filter is exactly Production;
                    // a combined filter that includes Production still rejects it.
                    if ((code & ParseResult.UserDefinedParameter) != 0)
                    {
                        // test special case for user parameters
                        if (filterFlags != ParametersManager.ParameterFlag.Production)
                        {
                            code = ParseResult.ErrorInvalidParameter;
                        }
                    }
                    else if (!ParametersManager.IsParameterOfType(parameter, filterFlags))
                    {
                        code = ParseResult.ErrorInvalidParameter;
                    }
                }
            }

            return code;
		} 

        /// <summary>
        /// Skips leading entries longer than the definition, then returns the first remaining entry
        /// the definition starts with, ignoring case in the invariant culture. The result uses the
        /// list's own spelling. It is null for a null or empty definition or when nothing matches.
        /// If the list holds longer names first, the result is the longest matching name.
        /// </summary>
        public static string FindParameterPrefix(string definition)
        {
            string result = null;

            if (!string.IsNullOrEmpty(definition))
            {
                var sortedParams = ParametersManager.ParametersListSortedByLength;

                int i = 0;
                // Names longer than the definition cannot be its prefix, so the search starts
                // after them.
                while (i < sortedParams.Count && sortedParams[i].Length > definition.Length)
                    {
                        i++;
                    }

                for (int j = i; j < sortedParams.Count() && result == null; j++)
                {
                    if (definition.StartsWith(sortedParams[j], StringComparison.InvariantCultureIgnoreCase))
                    {
                        // found it
                        result = sortedParams[j];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Known names are tried before user-defined codes, so a definition that starts with a
        /// known name is never matched to a user code. When neither matches, it returns
        /// ErrorUnknownParameter and parameter stays null.
        /// </summary>
        static ParseResult ParseParameterDefinition(ScheduleDefinition schedule, string parameterDefinition, out string parameter)
		{
			var code = ParseResult.ErrorUnknownParameter;
			parameter = FindParameterPrefix(parameterDefinition);
			if (parameter != null)
			{
				code = ParseResult.ValidParameter;
			}
			else
			{
                // Not found, look into the user defined parameters
                var match = FindUserParameterDefinitionPrefix(schedule, parameterDefinition);

                if (match != null)
                {
                    // The code's spelling from the schedule is reported, not the casing used in
                    // the text.
                    parameter = match.Code;
                    code = ParseResult.ValidParameter | ParseResult.UserDefinedParameter;
                }
            }
			return code;
		}

        /// <summary>
        /// Matches the whole code, ignoring case in the current culture. With duplicate codes the
        /// first in schedule order wins, and the result is null when none match.
        /// </summary>
        private static UserDefinedParameterDefinition FindUserParameterDefinition(ScheduleDefinition schedule, string parameter)
        {
            return schedule.UserDefinedParameters
                .FirstOrDefault(d => parameter.Equals(d.Code, StringComparison.CurrentCultureIgnoreCase));
        }

        private static UserDefinedParameterDefinition FindUserParameterDefinitionPrefix(ScheduleDefinition schedule, string definition)
        {
            // Longest codes first, so the longest matching prefix is returned
            var defintions = schedule.UserDefinedParameters.OrderByDescending(d => d.Code.Length).ToArray();

            // OrderByDescending is stable, so codes of equal length keep their schedule order.
            return defintions
                .FirstOrDefault(d => definition.StartsWith(d.Code, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}
