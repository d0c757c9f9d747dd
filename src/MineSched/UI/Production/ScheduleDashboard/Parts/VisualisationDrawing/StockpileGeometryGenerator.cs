/*
 * Builds stockpile animations whose size follows each stockpile's volume over the schedule.
 * GetStockpileBalances gathers, for each visible stockpile, its starting volume as period 0 and
 * then its ending volume for each period in order. CreateStockpiles passes each visible stockpile
 * that has balances and is not placed at the origin to CreateStockpile. That method takes the
 * colour, shape and rescale factor from the schedule's matching stockpile definition. When
 * animation is active, it emits a ScalingMesh whose scale per period is the cube root of rescaled
 * volume over mesh volume. A stockpile with no matching definition or with animation off emits
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MineSched.Logic.ScheduleDefinitionHelpers;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Results.Helpers;
using MineSched.Results.Helpers.Material;
using MineSched.Results.Tables;
using MineSched.Results.Types.LocationTypes;
using MineSched.Results.Types.MaterialTypes;
using MineSched.Results3D;
using MineSched.UI.Properties;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;

using IGeometrySource = MineSched.Util.Shared.Geometry.IGeometrySource;
using Tuple = System.Tuple;
using static MineSched.Model.StockpileAnimationOptions;

namespace MineSched.UI.Production.ScheduleDashboard.Parts.VisualisationDrawing
{
    class StockpileGeometryGenerator: AnimationObjectGenerator
    {
        public StockpileGeometryGenerator(Scenario scenario, 
            IScheduleResultsReader results, ITaskQueue taskQueue, IProgressFeedback progress)
            : base(scenario, results, taskQueue, progress)
        {
        }

        protected override void GenerateAnimationObjects()
        {
            if (progress.Cancelling == false)
            {
                CreateStockpiles();
            }
        }

        private void CreateStockpiles()
        {
            Dictionary<Stockpile, List<Tuple<int, double>>> stockpileBalances = GetStockpileBalances();

            foreach (Stockpile stockpile in Results.LocationTable.Stockpiles)
            {
                if (stockpile.Hidden == false
                    && stockpileBalances.ContainsKey(stockpile))
                {
                    // A stockpile placed exactly at (0, 0, 0) is skipped even when it has
                    // balances.
                    if (((stockpile.X != 0) || (stockpile.Y != 0) || (stockpile.Z != 0)))
                    {
                        CreateStockpile(stockpile, stockpileBalances[stockpile]);
                    }
                }
            }
        }

        private void CreateStockpile(Stockpile stockpile, List < Tuple<int, double>> stockpileBalances)
        {
            Vector3 stockpileCentrePointInPeriod = new Vector3(stockpile.X, stockpile.Y, stockpile.Z);
            // Defaults used when the schedule has no matching definition: red, not animated,
            // rescale factor 1. The diameter factor 40 is passed to the cone builders as given.
            Color stockpileColour = Color.Red;
            bool animated = false;
            double scaleFactor = 1.0;
            double diameterFactor = 40.0;

            TriangleMesh mesh = null;
            double? objectVolume = null;
            StockpileDefinition stockpileFromSchedule =
                CurrentSchedule.Stockpiles.FirstOrDefault(s => Scenario.NameComparer.Equals(s.Name, stockpile.Name));

            if (stockpileFromSchedule != null)
            {
                // A null ImageColor keeps the red default.
                stockpileColour = stockpileFromSchedule.ImageColor ?? stockpileColour;

                animated = stockpileFromSchedule.AnimationOptions.Active;
                scaleFactor = (double)stockpileFromSchedule.AnimationOptions.ObjectRescaleFactor;

                // A display type not listed here leaves the mesh null.
                switch (stockpileFromSchedule.AnimationOptions.Type)
                {
                    case StockpileDisplayType.UserDTM:
                        mesh = GetStockpileDTM(stockpileFromSchedule, out objectVolume);
                        break;
                    case StockpileDisplayType.Cone:
                        mesh = TriangleMeshCreator.CreateFlatRoundedCone(diameterFactor);
                        break;
                    case StockpileDisplayType.FlatCone:
                        mesh = TriangleMeshCreator.CreateRoundedCone(diameterFactor);
                        break;
                }
            }

            if (animated)
            {
                // Whilst unlikely if the mesh is still null at this point, defaulting to the
                // 'Conical Frustum' option seems reasonable.
                mesh = mesh ?? TriangleMeshCreator.CreateRoundedCone(diameterFactor);
                // The mesh's own volume is used unless the DTM path returned a user-entered object
                // volume.
                objectVolume = objectVolume ?? mesh.Volume;

                // Only a volume clearly above zero, judged by SmallestVolumeSmidgen, is accepted,
                // because GetScaleFactors divides by it.
                if (AnimationObjectGenerator.SmallestVolumeSmidgen.Greater((double)objectVolume, 0.0))
                {
                    var scaleFactors = GetScaleFactors(
                        (double)objectVolume, scaleFactor, stockpileBalances);

                    var animationObj = new ScalingMesh(
                        stockpileCentrePointInPeriod, stockpileColour, mesh, scaleFactors.ToArray(), new AnimationTag(stockpile.Name));
                    
                    OnNext(animationObj);
                }
            }
        }

        /// <summary>
        /// Loads every mesh from the DTM file, resolved against the scenario's working directory,
        /// and merges them into one. Any exception yields a null mesh, and CreateStockpile then
        /// falls back to a rounded cone. The configured ObjectVolume is returned only when the mesh
        /// loaded and that volume is above zero; otherwise objectVolume is null.
        /// </summary>
        private TriangleMesh GetStockpileDTM(StockpileDefinition s, out double? objectVolume)
        {
            TriangleMesh mesh;

            try
            {
                var source = new FileGeometrySource(CurrentScenario.WorkingDirectory, s.AnimationOptions.DTMFileName);
                mesh = new TriangleMesh();

                foreach (var meshPair in TriangleMeshCache.LoadTriangleMeshes(source))
                {
                    mesh.Add(meshPair.Value);
                }
            }
            catch (Exception)
            {
                mesh = null;
            }

            objectVolume = (mesh != null) && AnimationObjectGenerator.SmallestVolumeSmidgen.Greater(
                s.AnimationOptions.ObjectVolume, 0) ? (double?)s.AnimationOptions.ObjectVolume : null;
            return mesh;
        }

        /// <summary>
        /// Each period's scale is (volume × scaleFactor ÷ objectVolume)^(1/3), a linear factor that
        /// changes the mesh volume in proportion to the stockpile volume. Example: volume 8000,
        /// scaleFactor 1, objectVolume 1000 gives 8^(1/3) = 2, twice the linear size and eight
        /// times the volume. A zero balance gives scale 0.
        /// </summary>
        private static IEnumerable<Tuple<int, double>> GetScaleFactors(double objectVolume, double scaleFactor, List < Tuple<int, double>> stockpileBalances)
        {
            return stockpileBalances
                .Select(volumeAndPeriod => new {period = volumeAndPeriod.Item1, volume = volumeAndPeriod.Item2})
                .Select(period => new
                                      {
                                          balance = period,
                                          scaleForPeriod = Math.Pow(period.volume*scaleFactor/objectVolume, 1.0/3.0)
                                      })
                .Select(obj => Tuple.Create(obj.balance.period, obj.scaleForPeriod));
        }

        /// <summary>
        /// Keys are only non-hidden stockpiles found among the starting balances. Each list begins
        /// with (0, starting volume) and then gets one (period number, ending volume) entry per
        /// period row, covering periods 1 through the number of periods in period order.
        /// </summary>
        private Dictionary<Stockpile, List<Tuple<int, double>>> GetStockpileBalances()
        {
            var stockpileTonnageTransactions =
                new Dictionary<Stockpile, List<Tuple<int, double>>>();

            // Retrieve the starting balances
            var progress = new StockpileProgress(results);
            foreach (var s in progress.LocationsAndStartingBalances)
            {
                var stockpile = s.Key;

                if (stockpile.Hidden == false)
                {
                    stockpileTonnageTransactions[stockpile] = new List<Tuple<int, double>>();
                    stockpileTonnageTransactions[stockpile].Add(
                        Tuple.Create(0, ((ImmutableCombinedQuantity)s.Value)
                            [StandardMeasure.Volume].Value));
                }
            }

            // Retrieve the ending balances for each period (ordered by period)
            foreach (var r in progress.OrderByPeriod(1, Results.PeriodTable.Periods.Length))
            {
                var stockpile = r.Location;

                if (stockpile.Hidden == false)
                {
                    var endingBalance = r.EndingBalance[StandardMeasure.Volume].Value;
                    // A negative ending volume is clamped to zero; otherwise Math.Pow with a 1/3
                    // exponent would return NaN in GetScaleFactors.
                    endingBalance = Math.Max(0, endingBalance);
                    stockpileTonnageTransactions[stockpile].Add(
                        Tuple.Create(r.Period.Number, endingBalance));
                }
            }

            return stockpileTonnageTransactions;
        }
    }
}
