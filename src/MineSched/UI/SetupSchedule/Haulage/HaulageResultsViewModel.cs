/*
 * Loads haulage results from the scenario's results string file, exposes them as HaulageResultLine
 * objects and writes the layer to another geometry target using the GEMS field mappings stored in
 * the scenario's default settings. The string file is read once into a cached Layer.
 * GetHaulageResultLines converts that layer on its first call, caches the lines and copies them
 * into the schedule definition's HaulageResultLines, which Dispose clears again. ExportResult
 * reuses the same cached layer and, when a file target fails with an IOException, asks for a new
 * file name and retries.
 */
using System;
using JetBrains.Annotations;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using Diagram;
using MineSched.Logic;
using MineSched.Logic.Haulage;
using MineSched.Logic.Scheduling;
using MineSched.Model;
using MineSched.Model.GraphicalOutput;
using MineSched.Model.Haulage;
using MineSched.UI.DX;
using MineSched.UI.Properties;
using MineSched.Util;
using MineSched.Util.Geometry;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.Util.Shared.Geometry;
using MineSched.Util.Shared.Geometry.GeometrySourceTypes;
using SharedGeometryModelWrapper;

namespace MineSched.UI.SetupSchedule.Haulage
{
    /// <summary>
    /// <see cref="HaulageResultsViewModel"/> is the viewmodel for working with the GEMS haulage results. The speed is initially to auto generate but can be overwritten from the GEMS
    /// results.
    /// </summary>
    public class HaulageResultsViewModel : IHaulageResultsViewModel, IDisposable
    {
        /// <summary>
        /// The getter never returns null: with no scenario or no stored mapping it returns a new
        /// empty mapping that is not stored, so changes made to that instance are lost. The setter
        /// copies the two fields into the scenario's existing mapping object instead of replacing
        /// it, and it does nothing for a null value or a missing scenario.
        /// </summary>
        [NotNull]
        /// <summary>
        /// The mappings of the fields from Gems to MineSched;
        /// </summary>
        public GemsHaulageResultMapping GemsFieldMappings
        {
            get
            {
                return scenario != null
                    && scenario.DefaultSettings.GemsHaulageResultMapping != null
                       ? scenario.DefaultSettings.GemsHaulageResultMapping
                       : new GemsHaulageResultMapping();
            }

            set
            {
                if (value != null && scenario != null)
                {
                    scenario.DefaultSettings.GemsHaulageResultMapping.WorkspacseUri = value.WorkspacseUri;
                    scenario.DefaultSettings.GemsHaulageResultMapping.FieldMappings = value.FieldMappings;
                }
            }
        }

        /// <summary>
        /// Set only by Dispose; a second Dispose call throws, and the finalizer skips its work once
        /// this is true.
        /// </summary>
        private bool disposed;

        private Scenario scenario;

        /// <summary>
        /// Cached result lines; null means they have not been read yet.
        /// </summary>
        private List<HaulageResultLine> allHaulageResults;

        /// <summary>
        /// Layer read from the results string file; it stays null while the file does not exist, so
        /// later calls try reading again.
        /// </summary>
        private Layer layer;

        /// <summary>
        ///     Initializes a new instance of the <see cref="HaulageResultsViewModel" /> class.
        /// </summary>
        /// <param name="scenario">
        ///     The scenario.
        /// </param>
        public HaulageResultsViewModel(Scenario scenario)
        {
            if (scenario == null)
            {
                throw new ArgumentException("HaulageResultsViewModel cannot connect to a null scenario.", "scenario");
            }

            this.haulageResultHelper = new HaulageResultHelper();

            this.scenario = scenario;
        }

        /// <summary>
        ///     Finalizes an instance of the <see cref="HaulageResultsViewModel" /> class.
        /// </summary>
        ~HaulageResultsViewModel()
        {
            // Nulling the scenario first makes Dispose skip clearing the schedule's
            // HaulageResultLines.
            if (!this.disposed)
            {
                // The scenario is shared and may still be in use, so it is not touched here.
                this.scenario = null;
                this.Dispose();
            }
        }

        /// <summary>
        /// The dispose method. Assigns nulls to references this helper might be holding and releases events.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                throw new InvalidOperationException("HaulageResultsViewModel has already been disposed.");
            }

            // Removes the lines that GetHaulageResultLines copied into the schedule.
            if (this.scenario != null)
            {
                this.scenario.ScheduleDefinition.HaulageResultLines.Clear();
            }

            this.scenario = null;

            this.allHaulageResults = null;

            this.layer = null;

            this.disposed = true;
        }

        /// <summary>
        /// Created in the constructor; performs the actual output in ExportResult.
        /// </summary>
        private readonly IHaulageResultHelper haulageResultHelper;

        /// <summary>
        /// The get haulage result lines.
        /// </summary>
        /// <returns>
        /// The <see cref="IList{T}"/>.
        /// </returns>
        public IList<HaulageResultLine> GetHaulageResultLines()
        {
            // The lines are read only once. Whatever the first read returns, including an empty
            // set after a logged failure, is cached and also replaces the schedule's lines; later
            // calls return the same list.
            if (this.allHaulageResults == null)
            {
                this.allHaulageResults = new List<HaulageResultLine>(this.ReadHaulageResultsFromStringFile());

                this.UpdateScheduleHaulageResults(this.allHaulageResults);
            }

            return this.allHaulageResults;
        }

        /// <summary>
        /// The export result.
        /// </summary>
        /// <param name="target">
        /// The target.
        /// </param>
        /// <param name="targetType">
        /// The target type.
        /// </param>
        /// <param name="taskHost">
        /// The task host.
        /// </param>
        /// <returns>
        /// True if exported
        /// </returns>
        public bool ExportResult([NotNull] IGeometrySource target, [NotNull] GeometrySourceTypeInfo targetType, [NotNull] ITaskHost taskHost)
        {
            bool result = false;
            bool stop = false;
            // Calls OutputResult again until it reports success or a failure path sets stop; after
            // a new file is picked, the next pass writes to that file.
            while (!result && !stop)
            {
                try
                {
                    result = this.haulageResultHelper.OutputResult(target, targetType, this.GetOrReadLayerFromStringFile(), this.scenario.DefaultSettings.GemsHaulageResultMapping.FieldMappings);
                }
                catch (IOException)
                {
                    // Only file targets can be retried under a new name. For other target types,
                    // the loop stops.
                    if (targetType is GeometryFileTypeInfo)
                    {
                        // Reports the failed address before asking for a new file name.
                        VistaDialog.ShowFromXML(
                            () => DialogResources.HaulageExport_Failure, target.FinalAddress);

                        // The save dialog runs on the UI thread through the task host; its return
                        // value says whether the user cancelled, and that becomes stop.
                        stop = taskHost.RunOnUI(() =>
                        {
                            bool userCancel = false;
                            using (SaveFileDialog sfd = new SaveFileDialog())
                            {
                                sfd.OverwritePrompt = true;
                                sfd.Filter = this.CreateFileFilterFromOutputFormat(new[] { targetType as GeometryFileTypeInfo });
                                sfd.InitialDirectory = Path.GetDirectoryName(target.FinalAddress);
                                // FilterIndex is one-based; entry 1 is All Files, so 2 preselects
                                // the target's own file type.
                                sfd.FilterIndex = 2;
                                if (DialogResult.OK == sfd.ShowDialog())
                                {
                                    // The new target is used on the next loop pass; targetType
                                    // stays the same.
                                    target = GeometrySourceFactory.FromAbsolutePathSerialized(sfd.FileName);
                                }
                                else
                                {
                                    userCancel = true;
                                }
                            }

                            return userCancel;
                        });
                    }
                    else
                    {
                        stop = true;
                    }
                }
                catch (GeometryException geometryException)
                {
                    // Geometry errors are not retried: the message is shown on the UI thread and
                    // false is returned.
                    taskHost.RunOnUI(() => { VistaDialog.ShowError("Error", geometryException.Message); });
                    stop = true;
                }
            }

            return result;
        }

        private string CreateFileFilterFromOutputFormat(params GeometryFileTypeInfo[] geometryTypes)
        {
            StringBuilder builder = new StringBuilder("All Files (*.*)|*.*");

            foreach (GeometryFileTypeInfo info in geometryTypes)
            {
                // Each type adds a description|pattern pair. Example: a single type whose
                // Extension is ".str" gives "All Files (*.*)|*.*|<type text>|*.str", where the
                // type text is the info's ToString.
                builder.AppendFormat("|{0}|*{1}", info, info.Extension);
            }

            return builder.ToString();
        }

        private IEnumerable<HaulageResultLine> ReadHaulageResultsFromStringFile()
        {
            try
            {
                return HaulageHelper.ConvertLayerToHaulageResultLines(this.GetOrReadLayerFromStringFile());
            }
            catch (Exception e)
            {
                // Any failure is logged rather than thrown, and an empty sequence is returned
                // instead.
                MSLog.Error("HaulageResultsViewModel encountered error while reading results string file: " + e, new object[0]);
            }

            return new HaulageResultLine[0];
        }

        private Layer GetOrReadLayerFromStringFile()
        {
            if (this.layer == null)
            {
                // The report file name is built from the scenario and from the results folder that
                // EnsureResultsPath returns.
                string stringFilePath = HaulageHelper.GetReportFilename(
                    this.scenario,
                    SchedulingHelper.EnsureResultsPath(this.scenario),
                    HaulageHelper.ReportTypes.ResultsString);

                // The path is taken relative to the scenario's working directory.
                FileGeometrySource file = new FileGeometrySource(this.scenario.WorkingDirectory, stringFilePath);
                if (file.Exists())
                {
                    this.layer = StringFileReader.Read(file, null);
                }
            }

            return this.layer;
        }

        private void UpdateScheduleHaulageResults(IEnumerable<HaulageResultLine> results)
        {
            // The clear and the add run inside one UpdateBlock scope, which ends when the using
            // block exits.
            using (this.scenario.ScheduleDefinition.HaulageResultLines.UpdateBlock(true))
            {
                this.scenario.ScheduleDefinition.HaulageResultLines.Clear();

                this.scenario.ScheduleDefinition.HaulageResultLines.AddRange(results);
            }
        }
    }
}
