/*
 * Creates Gantt charts through a Microsoft Project application reference that is either supplied
 * or obtained lazily. On first access, Application calls EnsureRunningInstance with the visibility
 * flag set at construction, which defaults to visible, and caches the result. Dispose releases the
 * reference only if one exists.
 */
using MineSched.GanttChartConverter.GanttChart;

namespace MineSched.GanttChartConverter.MicrosoftProjectImpl
{
    public class MSProjectGanttChartFactory : IGanttChartFactory
    {
        readonly bool startApplicationVisible;
        MSProjectApplicationReference application;

        public MSProjectGanttChartFactory()
        {
            startApplicationVisible = true;
        }

        public MSProjectGanttChartFactory(bool startApplicationVisible)
        {
            this.startApplicationVisible = startApplicationVisible;
        }

        /// <summary>
        /// With a supplied reference, startApplicationVisible stays false, but that flag is only
        /// read when no reference exists yet.
        /// </summary>
        public MSProjectGanttChartFactory(MSProjectApplicationReference application)
        {
            this.application = application;
        }

        public MSProjectApplicationReference Application
        {
            get
            {
                // The null check ensures the running instance is requested once and then reused by
                // every later CreateGanttChart call.
                if (application == null)
                {
                    application = MSProjectApplicationReference.EnsureRunningInstance(startApplicationVisible);
                }
                return application;
            }
        }

        public IGanttChart CreateGanttChart()
        {
            return this.Application.CreateGanttChart();
        }

        #region IDisposable Members

        /// <summary>
        /// releases the Microsoft Project application reference
        /// </summary>
        public void Dispose()
        {
            if (application != null)
                application.Dispose();
        }

        #endregion IDisposable Members
    }
}
