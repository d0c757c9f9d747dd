using System;
using System.Collections.Generic;
using System.Linq;

namespace MineSched.Model
{
    /// <summary>
    /// What a scenario uses, counted for usage logging: its configuration, its geological models
    /// by kind and format, and its active processes and target rules.
    /// </summary>
    public class ScenarioUsage
    {
        private readonly List<KeyValuePair<string, int>> geologyCounts = new List<KeyValuePair<string, int>>();

        public string ScenarioType { get; set; }

        public int ProcessCount { get; set; }

        public int QualityTargetCount { get; set; }

        public int RatioTargetCount { get; set; }

        /// <summary>The model counts, keyed "kind (format)", in the order they were added.</summary>
        public IEnumerable<KeyValuePair<string, int>> GeologyCounts
        {
            get { return geologyCounts; }
        }

        /// <summary>Counts the models of one kind and format; a kind/format counted twice adds up.</summary>
        public void AddGeologyCount(string modelType, string format, int count)
        {
            var key = string.Format("{0} ({1})", modelType, format);
            var index = geologyCounts.FindIndex(p => p.Key == key);
            if (index < 0)
                geologyCounts.Add(new KeyValuePair<string, int>(key, count));
            else
                geologyCounts[index] = new KeyValuePair<string, int>(key, geologyCounts[index].Value + count);
        }

        /// <summary>One "name: value" line a detail, as the usage log records it.</summary>
        public override string ToString()
        {
            var lines = new List<string> { "Scenario type: " + ScenarioType };
            lines.AddRange(geologyCounts.Select(p => string.Format("{0}: {1}", p.Key, p.Value)));
            lines.Add("Processes: " + ProcessCount);
            lines.Add("Quality targets: " + QualityTargetCount);
            lines.Add("Ratio targets: " + RatioTargetCount);
            return string.Join(Environment.NewLine, lines);
        }
    }
}
