/*
 * Gives derived panels one hook, OnAfterInitialized, run on scenario connect when no canvas is
 * required, otherwise from the later initialized callback; settings loading is deferred to the
 * action queue.
 */
using MineSched.Model;
using MineSched.UI.Development;

namespace MineSched.UI.SetupSchedule
{
    public class CanvasAwareControl : DevelopmentPanel
    {
        /// <summary>
        /// True if this control requires a canvas.
        /// </summary>
        protected virtual bool RequireCanvas { get { return false; } }

        protected sealed override void OnConnectScenario()
        {
            if (!RequireCanvas)
            {
                SetInitialized();
                OnAfterInitialized();
            }
        }

        protected sealed override void OnInitialized()
        {
            // Without a canvas the hook already ran on connect, so this guard stops it running
            // twice.
            if (RequireCanvas)
            {
                OnAfterInitialized();
            }
        }

        protected virtual void OnAfterInitialized()
        {
        }

        protected sealed override void OnLoadSettings(ApplicationSettings settings)
        {
            // The captured settings are applied later, when ActionQueue runs the delegate, not
            // during this call.
            ActionQueue.Add(delegate { OnDeferredLoadSettings(settings); });
        }

        /// <summary>
        /// Deferred load settings.
        /// </summary>
        protected virtual void OnDeferredLoadSettings(ApplicationSettings settings)
        {
        }
    }
}
