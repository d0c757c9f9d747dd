/*
 * Event argument types for the haulage view. One requests a form resize, either animated or
 * immediate. The other reports which pending bench-collection changes exist and lets handlers
 * cancel applying them through CancelEventArgs.
 */
using System;

namespace MineSched.UI.SetupSchedule.Haulage
{
    public class RequestFormResizeEventArgs : EventArgs
    {
        /// <summary>
        /// Shared instance from the private constructor, with animation off and a null callback.
        /// </summary>
        public static readonly RequestFormResizeEventArgs Immediate = new RequestFormResizeEventArgs();

        public RequestFormResizeEventArgs(Action animationCompleteCallback)
        {
            UseAnimationForResize = true;
            // Each instance built through this public constructor animates and carries the
            // callback given to it.
            AnimatedFormResizeCompleteCallback = animationCompleteCallback;
        }

        private RequestFormResizeEventArgs()
        {
            UseAnimationForResize = false;
        }

        public bool UseAnimationForResize { get; private set; }
        public Action AnimatedFormResizeCompleteCallback { get; private set;  }
    }

    public class ApplyPendingBenchCollectionChangesArgs : System.ComponentModel.CancelEventArgs
    {
        public ApplyPendingBenchCollectionChangesArgs(bool collectionsChanged, bool velocitiesChanged)
        {
            SelectedCollectionsChanged = collectionsChanged;
            DefaultVelocitiesChanged = velocitiesChanged;
        }

        public bool SelectedCollectionsChanged { get; private set; }
        public bool DefaultVelocitiesChanged { get; private set; }
    }
}
