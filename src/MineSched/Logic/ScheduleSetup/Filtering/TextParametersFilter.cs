/*
 * Filters a schedule's headings and locations by matching their text-type user-defined parameter
 * values against one pattern per parameter. The constructor builds a map keyed by the lowercased
 * parameter code, with each entry starting at "*". It then parses a filter string of
 * semicolon-separated code=pattern pairs into that map through the indexer. ToString writes the
 * non-wildcard entries back in the same form, and the copy constructor and CompareTo both rely on
 * that text. An item passes only when no active pattern fails against its trimmed, lowercased
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Logic;
using MineSched.Logic.ScheduleDefinitionHelpers;

namespace MineSched.Logic.ScheduleSetup.Filtering
{
  public class TextParametersFilter : ItemFilter, IComparable, ICloneable, IHeadingFilter, ILocationFilter, IScheduleItemFilter
  {
    /// <summary>
    /// The AcceptItem queries skip any entry whose regex text, once lowercased, equals this string,
    /// because such an entry matches everything.
    /// </summary>
    private const string RegexWildcardAll = "^(.*)$";
    private readonly ScheduleDefinition schedule;
    protected readonly Dictionary<string, TextParameterDefinitionRegexPair> TextParametersFilterStringMap;
    /// <summary>
    /// Group 1 is the key, which the lazy match and the surrounding \s* trim. Group 2 is either an
    /// unquoted run up to ';' or a quoted string including its quotes. For example, "Zone = north ;
    /// Ore='a;b'" yields ("Zone", "north ") and ("Ore", "'a;b'"), so the quoted form lets a value
    /// contain ';'.
    /// </summary>
    static readonly Regex validKVPList = new Regex(@"\s*([^=;]+?)\s*=\s*(([^';]+)|('[^']*'))", RegexOptions.Compiled);
    /// <summary>
    /// Only Text-type parameters get entries. If UserDefinedParameters is null, the map stays empty
    /// and the indexer ignores every name in the filter string. Add throws if two codes are equal
    /// after lowercasing.
    /// </summary>
    public TextParametersFilter(ScheduleDefinition schedule, string filterString) 
    {
      this.schedule = schedule;
      TextParametersFilterStringMap = new Dictionary<string, TextParameterDefinitionRegexPair>();
      if (this.schedule.UserDefinedParameters != null)
      {
        var textParameterDefinitions =
          (from parameter in this.schedule.UserDefinedParameters where parameter.Type == UserDefinedParameterType.Text select parameter);
        foreach(var definition in textParameterDefinitions)
        {
          TextParametersFilterStringMap.Add(definition.Code.ToLower(), new TextParameterDefinitionRegexPair(definition, new TextParameterValueRegex("*")));
        }
      }
      Assign(filterString);
    }

    /// <summary>
    /// The filter is copied by round-tripping through ToString. Only non-wildcard patterns carry
    /// over, and codes that the target schedule lacks are dropped.
    /// </summary>
    public TextParametersFilter(ScheduleDefinition schedule, TextParametersFilter sourceFilter) : this(schedule, sourceFilter == null ? String.Empty : sourceFilter.ToString())
    {
    }

    public class TextParameterDefinitionRegexPair
    {
      public TextParameterDefinitionRegexPair(UserDefinedParameterDefinition definition, TextParameterValueRegex regex)
      {
        Definition = definition;
        Regex = regex;
      }
      public UserDefinedParameterDefinition Definition { get; set; }
      public TextParameterValueRegex Regex { get; set; }
    }

    public Dictionary<string, TextParameterDefinitionRegexPair> TextParametersMap { get { return TextParametersFilterStringMap; } }
    /// <summary>
    /// Null pairs and null regexes count as active here, although ToString and AcceptItem skip
    /// them.
    /// </summary>
    public int ActiveCount { get { return TextParametersFilterStringMap.Count(kvp => kvp.Value == null || kvp.Value.Regex == null || !kvp.Value.Regex.IsWildcardAll); } }
    public int Count { get { return TextParametersFilterStringMap.Count(); } }
    /// <summary>
    /// Keys are lowercased, so lookups ignore case. The getter returns "*" for a null or unknown
    /// name and for a null regex.
    /// </summary>
    public string this[string parameterName]
    {
      get
      {
        TextParameterDefinitionRegexPair textParameter;
        return parameterName == null || !TextParametersFilterStringMap.TryGetValue(parameterName.ToLower(), out textParameter) || textParameter == null || textParameter.Regex == null
                 ? "*"
                 : textParameter.Regex.Pattern;
      }
      // Unknown names are silently ignored. A null value stores a null regex rather than "*".
      set
      {
        TextParameterDefinitionRegexPair textParameter;
        string lowerCaseParameterName = parameterName.ToLower();
        if (TextParametersFilterStringMap.TryGetValue(lowerCaseParameterName, out textParameter) && textParameter != null)
        {
          textParameter.Regex = value == null ? null : new TextParameterValueRegex(value);
          TextParametersFilterStringMap[lowerCaseParameterName] = textParameter;
        }
      }
    }

    public void Assign(string filterString)
    {
      Clear();
      // A match-all filter string leaves every entry at the "*" that Clear set.
      if (!TextParameterValueRegex.IsWildcardAllPattern(filterString))
      {
        foreach (Match match in validKVPList.Matches(filterString))
        {
          // When the same code appears twice, the later pair wins. Quoted values reach
          // TextParameterValueRegex with their quotes still attached.
          this[match.Groups[1].Value] = match.Groups[2].Value;
        }
      }
    }

    public void Clear()
    {
      foreach (var key in TextParametersFilterStringMap.Keys.ToList())
      {
        // Each key is reset through the indexer, so every known entry gets a fresh "*" regex
        // instead of null.
        this[key] = "*";
      }
    }

    /// <summary>
    /// Keys are written with the definition's Code as declared, not the lowercased key. For
    /// example, entries Zone="n*" and Ore="*" give "Zone=n*". Pair order follows dictionary
    /// enumeration.
    /// </summary>
    public override string ToString()
    {
      string returnStr = String.Empty;
      string delimiter = String.Empty;
      foreach(var kvp in TextParametersFilterStringMap)
      {
        if (kvp.Value != null && kvp.Value.Regex != null && !kvp.Value.Regex.IsWildcardAll)
        {
          returnStr += (delimiter + kvp.Value.Definition.Code + "=" + kvp.Value.Regex.Pattern);
          delimiter = ";";
        }
      }

      return returnStr;
    }

    /// <summary>
    /// Items that are neither headings nor locations always pass.
    /// </summary>
    public virtual bool AcceptItem(INamedObject item)
    {
      bool acceptItem = false;
      if (item is Heading)
      {
        acceptItem = AcceptItem((Heading) item);
      }
      else if (item is LocationDefinition)
      {
        acceptItem = AcceptItem((LocationDefinition)item);
      }
      else
      {
        acceptItem = true;
      }

      return acceptItem;
    }

    public bool AcceptItem(Heading heading)
    {
      // The query collects the patterns that fail, and the heading is accepted when none do. A
      // missing initial value falls back to BackgroundText, which is used without trimming or
      // lowercasing.
      var candidateFailingMatch = (from paramCandidateFailingMatch in TextParametersMap
                                   let regex = paramCandidateFailingMatch.Value.Regex
                                   let regexStr = regex == null ? String.Empty : regex.ToString().ToLower()
                                   where !regexStr.Equals(RegexWildcardAll)
                                   let initialParameter = (string)heading.InitialParameters[paramCandidateFailingMatch.Value.Definition]
                                   let parameterValue = initialParameter != null ? initialParameter.Trim().ToLower() : paramCandidateFailingMatch.Value.Definition.BackgroundText
                                   where regex != null && !regex.IsMatch(parameterValue)
                                   select regex);
      return !candidateFailingMatch.Any();
    }
    public bool AcceptItem(LocationDefinition location) 
    {
      // This applies the same rule as for headings, but the value comes from LocationHelper for
      // this schedule.
      var candidateFailingMatch = (from paramCandidateFailingMatch in TextParametersMap
                                   let regex = paramCandidateFailingMatch.Value.Regex
                                   let regexStr = regex == null ? String.Empty : regex.ToString().ToLower()
                                   where !regexStr.Equals(RegexWildcardAll)
                                   let initialParameter = LocationHelper.GetLocationUserParameterValue(schedule, location, paramCandidateFailingMatch.Value.Definition)
                                   let parameterValue = initialParameter != null ? initialParameter.Trim().ToLower() : paramCandidateFailingMatch.Value.Definition.BackgroundText
                                   where regex != null && !regex.IsMatch(parameterValue)
                                   select regex);
      return !candidateFailingMatch.Any();
    }

    /// <summary>
    /// The callback is keyed by the definition's Name, not its Code. A null return falls back to
    /// BackgroundText as in the other overloads.
    /// </summary>
    public bool AcceptItem(Func<string,string> getUserParameterValue)
    {
      var candidateFailingMatch = (from paramCandidateFailingMatch in TextParametersMap
                                   let regex = paramCandidateFailingMatch.Value.Regex
                                   let regexStr = regex == null ? String.Empty : regex.ToString().ToLower()
                                   where !regexStr.Equals(RegexWildcardAll)
                                   let initialParameter = getUserParameterValue(paramCandidateFailingMatch.Value.Definition.Name)
                                   let parameterValue = initialParameter != null ? initialParameter.Trim().ToLower() : paramCandidateFailingMatch.Value.Definition.BackgroundText
                                   where regex != null && !regex.IsMatch(parameterValue)
                                   select regex);
      return !candidateFailingMatch.Any();
    }
    
    /// <summary>
    /// Accepted headings keep the order of the design's heading list.
    /// </summary>
    public FixedBindingList<Heading> SelectedHeadings()
    {
      FixedBindingList<Heading> headings = new FixedBindingList<Heading>();
      foreach (var heading in from heading in schedule.DevelopmentSetup.Design.Headings where AcceptItem(heading) select heading)
      {
        headings.Add(heading);
      }

      return headings;
    }

    /// <summary>
    /// Accepted locations keep the order of schedule.Locations.
    /// </summary>
    public FixedBindingList<LocationDefinition> SelectedProductionLocations()
    {
      FixedBindingList<LocationDefinition> locations = new FixedBindingList<LocationDefinition>();
      foreach (var location in from location in schedule.Locations where AcceptItem(location) select location)
      {
        locations.Add(location);
      }

      return locations;
    }

    /// <summary>
    /// Name-only checks never reject an item.
    /// </summary>
    public virtual bool AcceptItem(string name)
    {
      return true;
    }

    /// <summary>
    /// The clone starts from a match-all filter for the same schedule, then every entry is replaced
    /// with a new pair. Those pairs share this filter's Definition and TextParameterValueRegex
    /// instances. Setting a pattern through the indexer on either filter creates a new regex, so it
    /// does not affect the other.
    /// </summary>
    public object Clone()
    {
      TextParametersFilter cloneFilter = new TextParametersFilter(schedule, "*");
      foreach (var kvp in TextParametersFilterStringMap)
      {
        cloneFilter.TextParametersFilterStringMap[kvp.Key] = new TextParameterDefinitionRegexPair(kvp.Value.Definition, kvp.Value.Regex);
      }

      return cloneFilter;
    }

    /// <summary>
    /// Filters are ordered by comparing their ToString text with string.Compare. Any object that is
    /// not an ItemFilter, null included, gives -1.
    /// </summary>
    public int CompareTo(object obj)
    {
      int compareValue = -1;
      if (obj is ItemFilter)
      {
        ItemFilter otherFilter = obj as ItemFilter;
        compareValue = string.Compare(ToString(), otherFilter.ToString());
      }

      return compareValue;
    }
  }
}
