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

        /// <summary>
        /// The model counts as "kind (format)=count" pairs in the order they were added, e.g.
        /// "Block Model (Dratato)=2; String Model (Dratato)=0".
        /// </summary>
        public string GeologyCounts
        {
            get { return string.Join("; ", geologyCounts.Select(p => p.Key + "=" + p.Value)); }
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
    }
}
