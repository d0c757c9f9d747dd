/*
 * Declares abstract managed base classes for a wrapper root, a graphics window, a progress bar, a
 * progress bar manager and a world. Each class keeps a pointer to a native proxy object and
 * exposes it through an internal GetProxy for use within the assembly. On explicit disposal, each
 * releases the proxy through proxyDelete. Subclasses supply the abstract operations, such as
 * drawing markers, reporting progress or giving the undo stack size.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SharedGeometryModelWrapper
{
    public unsafe abstract partial class SharedGeometryModelWrapperWrapper : IDisposable
    {
        private SharedGeometryModelWrapperProxy* _proxy;

        /// <summary>
        /// Returns the stored proxy pointer as is, without any check, for use by interop code in
        /// this assembly.
        /// </summary>
        internal SharedGeometryModelWrapperProxy* GetProxy()
        {
            return _proxy;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            // Only an explicit Dispose deletes the native proxy; a call with false leaves it in
            // place. The other four classes in this file follow the same pattern.
            if(isDisposing)
            {
                proxyDelete();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public unsafe abstract partial class SharedGraphicsWindow : IDisposable
    {
        private SharedGraphicsWindowProxy* _proxy;

        /// <summary>
        /// Explicit numbers pin each mode to a fixed integer, from 0 for off up to 4 for faded
        /// standout, so reordering the members does not change their values.
        /// </summary>
        public enum HighlightMode
        {
            HIGHLIGHT_FADED_STANDOUT = 4,
            HIGHLIGHT_FADED = 3,
            HIGHLIGHT_STANDOUT = 2,
            HIGHLIGHT_ON = 1,
            HIGHLIGHT_OFF = 0
        }

        public enum MarkerType
        {
            RAMP_DOTS = 1,
            SELECTABLE_POINT= 0
        }

        public abstract void drawMarker(double x, double y, double z, MarkerType marker);
        public abstract void eraseMarkers();
        public abstract void refreshHighlights();
        public abstract void refresh();
        public abstract void zoomToAllData();
        /// <summary>
        /// U1 marshals the result as a single byte, 1 for true and 0 for false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool isExiting();

        internal SharedGraphicsWindowProxy* GetProxy()
        {
            return _proxy;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if(isDisposing)
            {
                proxyDelete();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
    }

    public unsafe abstract partial class SharedProgressBar : IDisposable
    {
        private SharedProgressBarProxy* _proxy;

        public abstract int update(double value);
        public abstract int updateIndeterminate();

        internal SharedProgressBarProxy* GetProxy()
        {
            return _proxy;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if(isDisposing)
            {
                proxyDelete();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public unsafe abstract partial class SharedProgressBarManager : IDisposable
    {
        private SharedProgressBarManagerProxy* _proxy;

        /// <summary>
        /// Each start variant returns a SharedProgressBar. The overloads with a List&lt;string&gt;
        /// take extra arguments along with the message, and the indeterminate variants take no min
        /// or max.
        /// </summary>
        public abstract SharedProgressBar start(string msg, double min, double max);
        public abstract SharedProgressBar start(string msg, List<string> args, double min, double max);
        public abstract SharedProgressBar startIndeterminate(string msg);
        public abstract SharedProgressBar startIndeterminate(string msg, List<string> args);
        public abstract void stop();

        internal SharedProgressBarManagerProxy* GetProxy()
        {
            return _proxy;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if(isDisposing)
            {
                proxyDelete();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public unsafe abstract partial class SharedWorld : IDisposable
    {
        private SharedWorldProxy* _proxy;

        public abstract int getUndoStackSize();

        internal SharedWorldProxy* GetProxy()
        {
            return _proxy;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if(isDisposing)
            {
                proxyDelete();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
