using System;

namespace MineSched.Util
{
    /// <summary>
    /// Runs one action when made and another when disposed, for use in a using block.
    /// </summary>
    public sealed class DisposableAction : IDisposable
    {
        private Action onDispose;

        public DisposableAction(Action onCreate, Action onDispose)
        {
            this.onDispose = onDispose;
            if (onCreate != null)
            {
                onCreate();
            }
        }

        /// <summary>
        /// The dispose action runs once, however often Dispose is called.
        /// </summary>
        public void Dispose()
        {
            Action action = onDispose;
            onDispose = null;
            if (action != null)
            {
                action();
            }
        }
    }
}
