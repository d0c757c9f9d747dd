namespace MineSched.Util.Shared.Geometry
{
    using System.Globalization;
    using SharedGeometryModelWrapper;
    using Model = Util.Shared.Geometry.GeometryModelWrapper;

    /// <summary>
    /// Singleton class used for managing the initialization of the geometry model.
    /// </summary>
    public class GeometryModelManager
    {
        /// <summary>
        /// Reference to the shared utilities wrapper.
        /// </summary>
        private readonly MineSchedSharedUtilitiesWrapper _utilitiesWrapper;
        private readonly SharedUIManager _uiManager;

        /// <summary>
        /// The singleton instance.
        /// </summary>
        private static GeometryModelManager _instance;

        private string _progressMessage;
        private double _progressMaximum;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryModelManager"/> class.
        /// </summary>
        private GeometryModelManager()
        {
            var uiManager = new Model.DummyUIManager();
            var mapping = (SharedUIManager)uiManager;
            _uiManager = uiManager;

            // Ensure the geometry model knows what it is talking to
            GeometryModelling.SetAppUtils(mapping);
            GeometryModelling.SetSharedUtilitiesWrapper(_utilitiesWrapper = MineSchedSharedUtilitiesWrapper.Instance);
            GeometryModelling.EnsurePluginsLoaded();
            // Make the model to ensure the plugins are loaded & initialised
            GeometryModelling.InitPlugins();
            GeometryModelling.InitTranslations(MineSchedSharedUtilitiesWrapper.GetTranslationsDirectory());
        }

        /// <summary>
        /// Gets the singleton.
        /// </summary>
        /// <value>
        /// The singleton instance.
        /// </value>
        public static GeometryModelManager Instance => _instance ?? (_instance = new GeometryModelManager());

        /// <summary>
        /// Initializes the singleton.
        /// </summary>
        public static void Initialize()
        {
            var _ = Instance;
        }

        /// <summary>
        /// Creates a message capture that listens to all log messages.
        /// </summary>
        /// <returns>An empty message capture.</returns>
        public static MessageCapture CaptureMessages() => new MessageCapture(Instance._utilitiesWrapper);

        private void LogProgress(double current)
        {
            var progressMessage = string.Format(CultureInfo.CurrentUICulture, "{0} {1}/{2}", _progressMessage, current,
                _progressMaximum);
            MineSchedSharedUtilitiesWrapper.LogOutput(progressMessage);
        }

        /// <summary>
        /// Start a progress log.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="current">The current value.</param>
        /// <param name="maximum">The maximum value.</param>
        public void ProgressStart(string message, double current, double maximum)
        {
            _progressMessage = message;
            _progressMaximum = maximum;
            LogProgress(current);
        }

        /// <summary>
        /// Updates the specified progress.
        /// </summary>
        /// <param name="current">The current.</param>
        public void ProgressUpdate(double current)
        {
            LogProgress(current);
        }

        /// <summary>
        /// Marks the progress as complete.
        /// </summary>
        public void ProgressEnd()
        {
            LogProgress(_progressMaximum);
        }
    }
}
