/*
 * Shows schedule results as an animated 3D canvas inside a dashboard part. ResultsCreator runs
 * four geometry generators on a worker thread and merges what they emit into one observable
 * stream. The part keeps each emitted object in a concurrent bag, and the canvas observes the same
 * stream. DTM layers are drawn separately as static meshes, cached per definition and refreshed
 * through the idle action queue. A new schedule run, a scenario connect, leaving CreateSchedule or
 * F5 stops any running creation and marks results stale, and UpdateResultsIfNeeded rebuilds them
 * later. Saving writes the canvas settings, periods, generated objects and static meshes to a zip
 * archive through the task queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using MineSched.Logic;
using MineSched.Maths;
using MineSched.Model;
using MineSched.Model.Development;
using MineSched.Model.IO;
using MineSched.Results3D;
using MineSched.Results3D.IO;
using MineSched.Results.Tables;
using MineSched.UI.Development;
using MineSched.UI.Development.Tools;
using MineSched.UI.Properties;
using MineSched.UI.Visualisation;
using MineSched.Util;
using MineSched.Util.IO;
using MineSched.Util.Localization;
using MineSched.Util.MineSchedTasks;
using MineSched.WinForms;
using MineSched.UI.Production.ScheduleDashboard.Parts.VisualisationDrawing;
using MineSched.UI.Development.Sections;

namespace MineSched.UI.Production.ScheduleDashboard.Parts
{
    public class VisualisationPart : DashboardPart
    {
        /// <summary>
        /// Non-null from the start of a run until CreationCompleted or StopResultsCreation clears
        /// it; while it is set, UpdateResultsIfNeeded will not start another run.
        /// </summary>
        ResultsCreator resultsCreator;
        /// <summary>
        /// Cache keyed by DTM definition, so an existing mesh is recoloured in place instead of
        /// rebuilt; emptied when a scenario connects or disconnects.
        /// </summary>
        readonly Dictionary<DTMDefinition, StaticMesh> staticMeshes = new Dictionary<DTMDefinition, StaticMesh>();
        /// <summary>
        /// Filled by NewItem as generators emit and read by GetObjectsToSave; replaced with a new
        /// bag, not cleared, whenever a run or scenario starts.
        /// </summary>
        ConcurrentBag<AnimationObject> createdAnimationObjects = new ConcurrentBag<AnimationObject>();
        /// <summary>
        /// Set when a running creation is stopped, so the next UpdateResultsIfNeeded restarts it
        /// even if resultsNeedUpdating was already cleared.
        /// </summary>
        bool resultsCancelled;
        bool resultsNeedUpdating;
        IContainer components;
        AnimationCanvas canvas;

        public VisualisationPart()
        {
            InitializeComponent();
            Image = Resources.animation_canvas_16;
            CanCopy = false;
            CanCustomise = false;
            CanDuplicate = false;
            // canvas only exists after InitializeComponent, so the event hookup must follow it.
            canvas.LayersItemClicked += ItemLayersDialogItemClick;

            Caption = Localizer.Format(() => Resources.Dashboard_Animation_Canvas_Caption);

            AllowContextMenu = true;
            AllowDrop = true;

            // Starts stale so the first UpdateResultsIfNeeded, for example from OnLoad, builds
            // results.
            resultsNeedUpdating = true;
            canvas.NoPeriodsDefinedText = Localizer.Format(() => Resources.AnimationCanvasNoResults);

            canvas.ZoomToPointFactory = new ScenarioZoomToPointToolFactory();

            // Captures the constructing thread's context; ProcessCmdKey posts F5 refreshes to it.
            UISyncContext = SynchronizationContext.Current;
        }

        public SynchronizationContext UISyncContext { get; private set; }

        /// <summary>
        /// Runs the generators on a dedicated thread and forwards their items to one Subject, which
        /// completes once every generator has completed or the run is cancelled. Its progress
        /// members do nothing, and cancellation is read from a CancellationTokenSource.
        /// </summary>
        class ResultsCreator : IProgressFeedback, ICancellationToken
        {
            readonly CancellationTokenSource cancellationSource = new CancellationTokenSource();
            Thread thread;
            Subject<AnimationObject> animationObjects = new Subject<AnimationObject>();
            /// <summary>
            /// Holds the generators that have not completed yet; an empty map means the run is
            /// done. It is locked because OnCompleted and CancelAndWait can run on different
            /// threads.
            /// </summary>
            Dictionary<AnimationObjectGenerator, IDisposable> subscriptions = new Dictionary<AnimationObjectGenerator, IDisposable>();
            readonly VisualisationPart part;

            public ResultsCreator(VisualisationPart part)
            {
                this.part = part;
            }
            
            public IObservable<AnimationObject> ObservableCollection
            { get { return animationObjects; } }
            public bool IsRunning
            { get { return thread != null && thread.IsAlive; } }
            /// <summary>
            /// The token is cancelled first so generators checking Cancelling can stop.
            /// Subscriptions are copied and cleared under the lock, then disposed outside it.
            /// </summary>
            public void CancelAndWait()
            {
                cancellationSource.Cancel();
                List<KeyValuePair<AnimationObjectGenerator, IDisposable>> toDispose;
                lock (subscriptions)
                {
                    toDispose = subscriptions.ToList();
                    subscriptions.Clear();
                }
                toDispose.ForEach(pair =>
                    {
                        pair.Value.Dispose();
                    });

                // The map is already empty, so passing null completes the Subject at once and
                // CreationCompleted runs even if no generator ever finishes.
                OnCompleted(null);

                // Waits up to three seconds for the worker thread, then aborts it.
                if (thread != null && !thread.Join(3000))
                    thread.Abort();
            }
            public void Start()
            {                
                List<AnimationObjectGenerator> animationGenerators = new List<AnimationObjectGenerator>
                    {
                        new HeadingsGeometryGenerator(part.CurrentScenario, part.Results, part.TaskQueue, this),
                        new BlocksGeometryGenerator(part.CurrentScenario, part.Results, part.TaskQueue, this),
                        new ActivitiesGeometryGenerator(part.CurrentScenario, part.Results, part.TaskQueue, this),                        
                        new StockpileGeometryGenerator(part.CurrentScenario, part.Results, part.TaskQueue, this),
                    };
                // Every subscription is added before the thread starts, so the map is full before
                // any generator can complete.
                foreach (var animationGenerator in animationGenerators)
                {
                    // Each completion callback captures its own generator, so it removes only that
                    // entry.
                    var current = animationGenerator;
                    var subscription = animationGenerator.Subscribe(item => animationObjects.OnNext(item), () => OnCompleted(current));
                    subscriptions.Add(animationGenerator, subscription);
                }

                // The generators run one after another in list order on this thread, using the
                // caller's culture and UI culture.
                thread = new Thread(state => animationGenerators
                        .ForEach(o => o.Generate()))
                        {
                            Name = "VisualisationPart.ResultsCreator",
                            CurrentCulture = Thread.CurrentThread.CurrentCulture,
                            CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                        };
                thread.Start();                                
            }

            /// <summary>
            /// Called with a generator when it completes, or with null from CancelAndWait; the
            /// Subject completes only when no subscription remains.
            /// </summary>
            void OnCompleted(AnimationObjectGenerator generator)
            {
                bool allCompleted;
                lock (subscriptions)
                {
                    if(generator != null && subscriptions.ContainsKey(generator))
                    {
                        subscriptions.Remove(generator);
                    }
                    allCompleted = subscriptions.Any() == false;
                }
                if(allCompleted)
                {
                    animationObjects.OnCompleted();
                }
            }


            #region IProgressFeedback
            /// <summary>
            /// The progress members are no-ops, so generators can report progress without visible
            /// effect.
            /// </summary>
            public string Task
            {
                get { return string.Empty; }
                set { }
            }

            public string SubTask
            {
                get { return string.Empty; }
                set { }
            }

            public int Progress
            {
                get { return 0; }
                set { }
            }

            public object CancelImage
            {
                get { return null; }
                set { }
            }

            public void SetProgressRange(int min, int max) { }

            public void SetProgressIndeterminate() { }
            #endregion


            #region ICancellationToken

            public bool Cancelling
            {
                get { return cancellationSource.IsCancellationRequested; }
            }
            #endregion
        }

        public override string PersistName
        {
            get { return "animation_canvas"; }
        }

        /// <summary>
        /// True only while the worker thread of the current creator is alive.
        /// </summary>
        protected bool IsLoadingObjects
        {
            get 
            {
                return resultsCreator != null && resultsCreator.IsRunning;
            }
        }

        IScheduleResultsReader Results
        {
            get
            {
                if (CurrentScenario == null)
                    return null;

                return CurrentScenario.ResultsReader;
            }
        }

        public void SetResultsNeedUpating()
        {
            resultsNeedUpdating = true;
        }

        public void UpdateResultsIfNeeded()
        {
            // Does nothing unless results are stale or the last run was cancelled.
            if (!resultsNeedUpdating && !resultsCancelled)
                return;

            if (resultsCreator != null)
                return;

            // resultsCreator is null here, so this only stops the canvas animation.
            StopResultsCreation();
            // On this early return both flags stay set, so a later call retries. It needs results
            // with at least one period and a loaded view.
            if (Results == null || !canvas.IsViewLoaded || !Results.PeriodTable.Periods.Any())
                return;

            resultsCancelled = false;
            resultsNeedUpdating = false;
            canvas.Clear();
            canvas.Periods = ConvertPeriods();
            canvas.ChangeTimeToStart();
            resultsCreator = new ResultsCreator(this);
            // A fresh bag, so objects from an earlier run are not saved with this one.
            createdAnimationObjects = new ConcurrentBag<AnimationObject>();
            // Both subscriptions are made before Start because a Subject does not replay items
            // emitted earlier.
            resultsCreator.ObservableCollection.Subscribe(NewItem, OnError, CreationCompleted);
            canvas.Observe(resultsCreator.ObservableCollection);
            resultsCreator.Start();

            DrawDTMLayersLaterAndZoom();
        }


        void NewItem(AnimationObject item)
        {
            // Items that arrive after the scenario is gone are dropped.
            if (CurrentScenario == null || Results == null)
                return;
            createdAnimationObjects.Add(item);
        }

        void CreationCompleted()
        {
            // Clearing the creator lets the next UpdateResultsIfNeeded start a new run.
            resultsCreator = null;
        }

        /// <summary>
        /// Errors from the stream are ignored.
        /// </summary>
        void OnError(Exception ex)
        {
        }


        Results3D.Period[] ConvertPeriods()
        {
            // Keeps each period's number, start date and end date, in period table order.
            return Results.PeriodTable.Periods.Select(p => new Results3D.Period(p.Number, p.StartDate, p.EndDate)).ToArray();
        }

        public void StopResultsCreation()
        {
            canvas.StopAnimation();
            if (resultsCreator != null)
            {
                resultsCreator.CancelAndWait();
                resultsCreator = null;
                // Marks the run as cancelled so UpdateResultsIfNeeded restarts it.
                resultsCancelled = true;
            }
        }

        protected override void OnSaveSettings(ApplicationSettings settings)
        {
            // Canvas settings are stored under an "animationcanvas" element, and OnLoadSettings
            // reads the same key back.
            settings.Set(new XElement("animationcanvas", canvas.SaveSettings()));
        }

        protected override void OnLoadSettings(ApplicationSettings settings)
        {
            canvas.LoadSettings(settings["animationcanvas"]);
        }

        protected override bool AllowContextMenuAtPositionCore(Point point)
        {
            // Points inside the canvas bounds return false.
            return !canvas.Bounds.Contains(point);
        }

        protected override void OnConnectScenarioReference()
        {
            ScenarioReference.NewScheduleRun += ScenarioReference_NewScheduleRun;
        }

        void ScenarioReference_NewScheduleRun(object sender, NewScheduleRunEventArgs e)
        {
            // Only stops and marks stale; a rebuild waits for the next UpdateResultsIfNeeded.
            StopResultsCreation();
            SetResultsNeedUpating();
        }

        protected override void OnConnectScenario()
        {
            base.OnConnectScenario();
            // The old scenario's meshes and objects are dropped before the stale run is stopped
            // and a new one is tried.
            staticMeshes.Clear();
            createdAnimationObjects = new ConcurrentBag<AnimationObject>();
            StopResultsCreation();
            SetResultsNeedUpating();
            UpdateResultsIfNeeded();
            canvas.DoubleClickTool = new ScenarioZoomToPointTool(null);
            Caption = Localizer.Format(() => Resources.Dashboard_Animation_Canvas_Caption);

            UpdateAnimationOptionAvailability();

            // Redraws DTM layers when the visible DTM list changes.
            AddVisibleScenarioListChanged(CurrentDevelopment.DTMDefinitions, DrawDTMLayersLater);
        }

        protected override void OnDisconnectScenario()
        {
            base.OnDisconnectScenario();
            staticMeshes.Clear();
            createdAnimationObjects = new ConcurrentBag<AnimationObject>();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if(keyData == Keys.F5)
            {
                // The refresh is posted to run after key handling, not inline, and the key still
                // goes to the base class.
                UISyncContext.Post(_=>ForceRefresh(),null);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        void ForceRefresh()
        {
            StopResultsCreation();
            SetResultsNeedUpating();
            UpdateResultsIfNeeded();
        }

        void DrawDTMLayersLater()
        {
            IdleActionQueue.Default.Add(ActionPriority.High, DrawDTMLayersNow);
        }

        /// <summary>
        /// DTM drawing is queued at high priority and zoom-to-extents at low priority.
        /// </summary>
        void DrawDTMLayersLaterAndZoom()
        {
            IdleActionQueue.Default.Add(ActionPriority.High, DrawDTMLayersNow);
            IdleActionQueue.Default.Add(ActionPriority.Low, canvas.ZoomToExtents);
        }

        /// <summary>
        /// Each visible DTM with a cached triangle mesh gets a static mesh, created or recoloured.
        /// Every other definition, plus cache keys no longer in the development, goes into done and
        /// is removed. Example: cache {A, B, D}; A visible with a mesh, B hidden, C visible with no
        /// mesh, D deleted. The result is {A} recoloured, and the canvas gets only A.
        /// </summary>
        void DrawDTMLayersNow()
        {
            var done = new HashSet<DTMDefinition>();
            foreach (var dtm in CurrentDevelopment.DTMDefinitions)
            {
                var added = false;
                if (dtm.Visible)
                {
                    // GetNoThrow can return null, for example when no mesh is available, and then
                    // the DTM is treated as not shown.
                    var dtmMesh = Logic.ScheduleDefinitionHelpers.TriangleMeshCache.GetNoThrow(dtm);
                    if (dtmMesh != null)
                    {                        
                        var appearance = Graphics.CanvasGraphicsHelper.GetAppearance(dtm);
                        if(!staticMeshes.ContainsKey(dtm))
                        {
                            var staticMesh = new StaticMesh(dtmMesh, appearance.Color1, appearance.Color2, null);
                            staticMeshes[dtm] = staticMesh;
                        }
                        else
                        {
                            staticMeshes[dtm].Color = appearance.Color1;
                            staticMeshes[dtm].Color2 = appearance.Color2;
                        }
                        added = true;
                    }
                }
                if (!added)
                    done.Add(dtm);
            }

            done.AddRange(staticMeshes.Keys.Except(CurrentDevelopment.DTMDefinitions));
            foreach (var d in done)
                staticMeshes.Remove(d);

            canvas.ReplaceStaticMeshes(staticMeshes.Values);
        }

        protected override void OnWorkflowChanging(WorkflowStateChangingArgs e)
        {
            // Leaving CreateSchedule stops creation; OnWorkflowChanged restarts it on return.
            if (e.NewSection != WorkflowSections.CreateSchedule)
                StopResultsCreation();
        }

        protected override void OnWorkflowChanged()
        {
            if (CurrentSection == WorkflowSections.CreateSchedule)
                UpdateResultsIfNeeded();
        }

        protected override void OnConfigurationChanged()
        {
            UpdateAnimationOptionAvailability();
        }

        private void UpdateAnimationOptionAvailability()
        {
            // Development options are hidden when the scenario configuration is Scheduling.
            canvas.ShowDevelopmentOptions = CurrentScenario.Configuration != ScenarioConfigurations.Scheduling;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateResultsIfNeeded();
        }

        #region File dragging

        protected override void OnDragOver(DragEventArgs e)
        {
            string[] filenames = e.GetFilenames();
            // Accepts the drag as a copy if any dragged file is a DTM file name.
            if (filenames.Any(DevelopmentSection.IsDTMFilename))
            {
                e.Effect = DragDropEffects.Copy;
            }

            base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            string[] filenames = e.GetFilenames();
            // The schedule is captured now, and loading is deferred with BeginInvoke so the drop
            // handler returns first.
            var schedule = CurrentSchedule;
            Action addDTM = () => DevelopmentSection.LoadDTMsAsLayersWithErrorHandling(schedule, filenames);
            BeginInvoke(addDTM);

            base.OnDragDrop(e);
        }
        #endregion
        void ItemLayersDialogItemClick(object sender, EventArgs e)
        {
            using (LayerPropertiesForm layerPropertiesForm = new LayerPropertiesForm())
            {
                layerPropertiesForm.ScenarioReference = ScenarioReference;
                layerPropertiesForm.ShowDesignOptions = false;
                layerPropertiesForm.ShowDialog(this);
                layerPropertiesForm.ScenarioReference = null;
            }
        }

        public void SaveAnimationCanvas()
        {
            using(var dialog=new SaveFileDialog())
            {
                dialog.Title = "Save Animation";
                dialog.Filter = "MineSched Animation files (*.MineSchedAnimation)|*.MineSchedAnimation";
                dialog.InitialDirectory = (string)CurrentScenario.WorkingDirectory;
                dialog.FileName = Path.GetFileNameWithoutExtension(CurrentScenario.Filename) + ".MineSchedAnimation";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var filename = dialog.FileName;
                    // The objects are snapshotted on the calling thread before the task is queued.
                    // ProcessAll then runs the queued task.
                    var objectsToWrite = GetObjectsToSave().ToArray();
                    TaskQueue.Add("Saving animation canvas",host=>
                    {
                        SaveAnimationObjects(objectsToWrite,host,filename);
                    });
                    TaskQueue.ProcessAll("Saving animation canvas");
                }
            }
        }

        void SaveAnimationObjects(AnimationObject[] objectsToWrite,ITaskHost host, string filename)
        {
            // Writing waits until any running creation ends.
            WaitForResultsCreationToFinish(host);
            host.Progress.SubTask = "Saving animation canvas";
            using (var archive = new ZipArchiveWriter(filename,"mineschedviewer2012"))
            {
                var task = Results3DWriter.WriteAsync(archive,objectsToWrite, host.Progress);
                // Waits for the write before the archive is disposed, so the archive is not closed
                // under it.
                task.Wait();
            }
        }

        void WaitForResultsCreationToFinish(ITaskHost host)
        {
            // The field is copied because CreationCompleted or StopResultsCreation can set it to
            // null meanwhile; the loop polls once a second.
            var creator = resultsCreator;
            if (creator != null)
            {
                while(creator.IsRunning)
                {
                    host.Progress.SubTask="Waiting for results creation to finish";
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Yields canvas settings first, then periods, the generated objects and the static meshes;
        /// the bag is copied with ToArray before enumeration.
        /// </summary>
        IEnumerable<AnimationObject> GetObjectsToSave()
        {
            yield return new SettingsObject(new XElement("canvassettings",canvas.SaveSettings()));
            foreach (Results3D.Period period in canvas.Periods)
                yield return period;

            foreach (var ao in createdAnimationObjects.ToArray())
                yield return ao;
            foreach (var p in staticMeshes)
                yield return p.Value;
        }

        void canvas_LocaliseMenuItem(object sender, LocaliseMenuItemEventArgs e)
        {
            for(int i=0;i<e.Items.Length;++i)
            {
                // Each menu item gets its enum display value in the current UI culture from the
                // two resource managers.
                e.LocalisedItems[i] = EnumLocalizer.GetEnumDisplayValue<AnimationCanvasMenuItem>(e.Items[i], Thread.CurrentThread.CurrentUICulture, Resources.ResourceManager, runTimeCustomisationComponent1.ResourceManager);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components when disposing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the canvas docked to fill the part and hooks its menu localisation.
        /// </summary>
        void InitializeComponent()
        {
            canvas = new AnimationCanvas();
            ((ISupportInitialize)runTimeCustomisationComponent1).BeginInit();
            SuspendLayout();
            canvas.Dock = DockStyle.Fill;
            canvas.Location = new Point(0, 0);
            canvas.Name = "canvas";
            canvas.Size = new Size(531, 420);
            canvas.TabIndex = 12;
            canvas.LocaliseMenuItem += canvas_LocaliseMenuItem;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(canvas);
            Name = "VisualisationPart";
            Size = new Size(531, 420);
            ((ISupportInitialize)runTimeCustomisationComponent1).EndInit();
            ResumeLayout(false);
        }
    }
}
