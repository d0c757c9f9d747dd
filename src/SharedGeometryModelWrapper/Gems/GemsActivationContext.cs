/*
 * Holds a native activation-context activator and tears it down on disposal. The activator is
 * deactivated before its memory is freed, and the field is then set to null so a second disposal
 * does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using GEMSDataAccess;

namespace SharedGeometryModelWrapper.Gems
{
    public unsafe class GemsActivationContext : IDisposable
    {
        private ActivationContextActivator* _activator;

        private void DestroySelf()
        {
            if(_activator != null)
            {
                ActivationContextActivator* ptr = _activator;
                Module1.DeactivateActivator(ptr);
                Module1.delete((void*)ptr);
                _activator = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if(isDisposing)
            {
                // These are the same steps as DestroySelf. The null check makes repeated Dispose
                // calls harmless, and deactivation has to come before delete because the pointer
                // is no longer valid afterwards.
                if(_activator != null)
                {
                    ActivationContextActivator* ptr = _activator;
                    Module1.DeactivateActivator(ptr);
                    Module1.delete((void*)ptr);
                    _activator = null;
                }
            }
            else
            {
                DestroySelf();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
