namespace SharedGeometryModelWrapper
{
    // The native proxies that would pass the host's callbacks on to the geometry model. The
    // stand-in model makes no callbacks, so a proxy is only ever released.

    public unsafe abstract partial class SharedGeometryModelWrapperWrapper
    {
        private void proxyDelete()
        {
            Module1.delete(_proxy);
            _proxy = null;
        }
    }

    public unsafe abstract partial class SharedGraphicsWindow
    {
        private void proxyDelete()
        {
            Module1.delete(_proxy);
            _proxy = null;
        }
    }

    public unsafe abstract partial class SharedProgressBar
    {
        private void proxyDelete()
        {
            Module1.delete(_proxy);
            _proxy = null;
        }
    }

    public unsafe abstract partial class SharedProgressBarManager
    {
        private void proxyDelete()
        {
            Module1.delete(_proxy);
            _proxy = null;
        }
    }

    public unsafe abstract partial class SharedWorld
    {
        private void proxyDelete()
        {
            Module1.delete(_proxy);
            _proxy = null;
        }
    }

    public abstract partial class SharedUIManager
    {
        private unsafe void hra()
        {
            Module1.delete(_proxy);
            _proxy = null;
        }
    }
}
