/*
 * Wraps a precision discrete I/O board, built either from a card error code or from a native board
 * pointer, and owns a CogPrio and its CogPrioImpl. GetActivePrecisionIO and Reset both check the
 * error bits and then the disposed flag before doing anything, so a card that reported an error
 * throws on every call. Reset disposes and clears both owned objects. Dispose() disposes them and
 * then calls DisposeNativeResources, while Dispose(false) calls only DisposeNativeResources.
 */
using System;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro.Comm.Implementation.Resources;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Comm
{
    public partial class CogDiscreteIOAccess : IDisposable
    {
        /// <summary>
        /// Bit flags from card setup: a value of 1 means incompatible firmware and 2 means the
        /// hardware is held by another process, while 0 means no error.
        /// </summary>
        int _cardError;
        bool _isDisposed = false;

        /// <summary>
        /// Native board interface; it stays null when the instance is built from an error code.
        /// </summary>
        unsafe ccIBoard_PrecisionIO_v0 * _pDiscreteIOAccess_mod = null;

        /// <summary>
        /// Error-only constructor: the native pointer stays null, so the object can only report the
        /// error through its methods.
        /// </summary>
        internal CogDiscreteIOAccess(int cardError)
        {
            _cardError = cardError;
        }

        unsafe internal CogDiscreteIOAccess( ccIBoard_PrecisionIO_v0 * DiscreteIOAccess_mod)
        {
            _cardError = 0;
            _isDisposed = false;
            _pDiscreteIOAccess_mod = DiscreteIOAccess_mod;
        }

        CogPrioImpl _prioImpl = null;
        CogPrio _prio = null;

        public virtual CogPrio GetActivePrecisionIO()
        {
            int error = _cardError;

            // The checks run in a fixed order: firmware, then hardware in use, then disposed. For
            // example, an error value of 3 throws the firmware exception, and a card error is
            // reported even after disposal.
            if ((error & 1) > 0)
            {
                String errMsg = "The version of the firmware on the Cognex Communication Card is incompatible with the version of the host library. " +
                                "Run %VPRO_ROOT%\\bin\\fwuphost.exe --pkg <package> to upgrade the firmware. " +
                                "See the topic About This Release in your VisionPro documentation for the name of the firmware package supplied in this release.";

                throw new CogIncompatibleFirmwareException(errMsg);
            }
            if ((error & 2) > 0)
            {
                String errMsg = "The hardware is in use by another process.";
                throw new CogHardwareInUseException(errMsg);
            }
            if (_isDisposed)
                throw new ObjectDisposedException("");
            
            return _prio;
        }


        public void Reset()
        {
            int error = _cardError;

            if ((error & 1) > 0)
            {
                String errMsg = "The version of the firmware on the Cognex Communication Card is incompatible with the version of the host library. " +
                                "Run %VPRO_ROOT%\\bin\\fwuphost.exe --pkg <package> to upgrade the firmware. " +
                                "See the topic About This Release in your VisionPro documentation for the name of the firmware package supplied in this release.";

                throw new CogIncompatibleFirmwareException(errMsg);
            }
            if ((error & 2) > 0)
            {
                String errMsg = "The hardware is in use by another process.";
                throw new CogHardwareInUseException(errMsg);
            }
            if (_isDisposed)
                throw new ObjectDisposedException("");
            

            {
                // Copies the field to a local, disposes it and then clears the field, so a later
                // Reset or disposal does not dispose the same object again.
                CogPrioImpl prioImpl = _prioImpl;
                if(prioImpl != null)
                {
                    prioImpl.Dispose();
                    _prioImpl = null;
                }
            }

            {
                CogPrio prio = _prio;
                if (prio != null)
                {
                    prio.Dispose();
                    _prio = null;
                }
            }
        }

        void DisposeInternal()
        {
            // dispose of the managed resources first
            if (!_isDisposed)	// don't do this twice
            {
                // Set before the owned objects are disposed, so a repeat call skips this block;
                // the fields keep their references here, unlike in Reset.
                _isDisposed = true;

                {
                    CogPrio prio = _prio;
                    if(prio != null)
                    {
                        prio.Dispose();
                    }
                }
                // free up our associated implementation item
                {
                    CogPrioImpl prioImpl  = _prioImpl;
                    if (prioImpl != null)
                    {
                        prioImpl.Dispose();
                    }
                }

            }
            // Sits outside the disposed check, so it runs on every call, including repeat ones.
            DisposeNativeResources();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Dispose() passes true and disposes the owned managed objects; false leaves them
            // alone and frees only native resources.
            if (disposing)
            {
                DisposeInternal();
            }
            else
            {
                DisposeNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Disposal has already run, so the finalizer need not run again.
            GC.SuppressFinalize(this);
        }
    }

}
