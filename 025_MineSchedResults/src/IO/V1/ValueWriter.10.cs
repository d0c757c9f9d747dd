using System.IO.Compression;
using MineSched.Common.Exceptions;
using MineSched.Common.DataStructures.Graph;
using MineSched.ActivityScheduling;
using MineSched.ActivityScheduling.AncillaryActivities;
using MineSched.DevelopmentScheduling;
using MineSched.Extensions;
using MineSched.GeneticAlgorithms;
using MineSched.Geographies.Extensions;
using MineSched.Geographies.Model;
using MineSched.Geographies.Proximity;
using MineSched.Maths;
using MineSched.Maths.IO;
using MineSched.MineralResources;
using MineSched.MineralResources.Activities;
using MineSched.MineralResources.Activities.GeometryGeneration;
using MineSched.MineralResources.AncillaryActivities;
using MineSched.MineralResources.DataStructs.IntervalGrid;
using MineSched.MineralResources.Locations;
using MineSched.MineralResources.Prediction;
using MineSched.MineralResources.Resources;
using MineSched.MineralResources.Prediction.Models;
using MineSched.MineralResources.Prediction.Sources;
using MineSched.MineralResources.Prediction.Sources.Traits;
using MineSched.MineralResources.Sampling;
using MineSched.MineralResources.Schedule;
using MineSched.MineralResources.Types;
using MineSched.MiningMethods;
using MineSched.MiningMethods.IO;
using MineSched.MiningMethods.Sections;
using MineSched.Results.IO.V1.Impl;
using MineSched.Util.Core;
using MineSched.Util.Maths;
using MineSched.Reflection;

namespace MineSched.Results.IO.V1
{
    internal partial class ValueWriter
    {
        /// <summary>
        /// The readers in this namespace consume fields in a fixed order with no tags or lengths
        /// between them, so this string identifies the layout they expect. Any change to a field
        /// order or type on either side must come with a new value, or older data would be misread
        /// silently.
        /// </summary>
        public static string VersionHash = "71D4AC0C4BF6FF0771C6BB6FB9ACF91D";
    }
}
