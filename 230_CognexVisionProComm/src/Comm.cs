/*
 * Wraps a communication card's Ethernet port and its access object around unmanaged interface
 * pointers, and defines the value and event-argument types that carry NDM messages, inspection
 * results, PROFINET settings and SLMP block mappings. CogEthernetPortAccess hands out one cached
 * CogEthernetPort and disposes it on Reset or Dispose. On Dispose() both classes mark themselves
 * disposed and then call DisposeFinalize. The NDM event-argument classes expose the shared
 * param1_, param2_ and messageResponseCode_ fields under message-specific names, and two of them
 * let a handler write a response code that GetResponseCode reads back. The configuration classes
 * check property writes and raise OnChanged with a per-property flag bit only when a value really
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading.Tasks;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.Comm
{
    #region CogEthernetPort
    public partial class CogEthernetPort : CogChangedEventBase, IDisposable
    {
        /// <summary>
        /// Set to true by DisposeNoFinalize. Index, IsInterfaceUp and IsLinkUp each test it first,
        /// so any read after Dispose() throws ObjectDisposedException instead of returning a stale
        /// value.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Unmanaged interface pointers, one for each interface level. They are raw pointers, so
        /// the garbage collector neither tracks nor frees what they point to.
        /// </summary>
        private unsafe ccINetConfig_Core_v0* _pEthPort_mod;
        private unsafe ccINetConfig_Core_v1* _pEthPort_modv1;
        private object _syncObject;
        private int _index;
        /// <summary>
        /// Backing values for IsInterfaceUp and IsLinkUp. The getters return these cached fields
        /// and do not query the hardware.
        /// </summary>
        private bool _isInterfaceUp;
        private bool _isLinkUp;
        /// <summary>
        /// Lists of TaskCompletionSource&lt;bool&gt;, one list for interface-down completions and
        /// one for interface-up completions.
        /// </summary>
        private List<TaskCompletionSource<bool>> _downCompletionTasks;
        private List<TaskCompletionSource<bool>> _upCompletionTasks;
        private CogEthernetMarshalledCallbackDelegate _marshalledCallbackDelegate;

        /// <summary>
        /// Base bit for the state flags. The shifts give SfIsInterfaceUp = 1 and SfIsLinkUp = 2.
        /// </summary>
        private const long Sf0 = 0x1;
        public const long SfIsInterfaceUp = Sf0 << 0;
        public const long SfIsLinkUp = Sf0 << 1;
        /// <summary>
        /// SfNextSf = 4 is the first bit not used here. A derived class can start its own flags at
        /// this value so they do not collide with the two above.
        /// </summary>
        protected const long SfNextSf = Sf0 << 2;

        /// <summary>
        /// Backing delegate for the InterfaceUp event. It holds every subscribed handler combined
        /// into one multicast delegate.
        /// </summary>
        private CogEthernetPortInterfaceUpEventHandler _interfaceUp;

        public virtual event CogEthernetPortInterfaceUpEventHandler InterfaceUp
        {
            // MethodImplOptions.Synchronized on an instance accessor locks on this. As a result,
            // concurrent add and remove calls cannot lose each other's Combine or Remove result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new delegate and leaves the old one unchanged.
                // Combining with a null current value simply yields value.
                _interfaceUp = (CogEthernetPortInterfaceUpEventHandler)Delegate.Combine(_interfaceUp, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove removes the last matching occurrence of value. Removing a
                // handler that was never added leaves the list unchanged, and removing the last
                // handler makes the field null.
                _interfaceUp = (CogEthernetPortInterfaceUpEventHandler)Delegate.Remove(_interfaceUp, value);
            }
        }

        /// <summary>
        /// Invokes every InterfaceUp subscriber synchronously on the calling thread, in
        /// subscription order. An exception from one handler stops the remaining handlers and
        /// propagates to the caller.
        /// </summary>
        protected virtual void raise_InterfaceUp(object sender, CogEthernetPortInterfaceUpEventArgs e)
        {
            // The field is copied to a local before the null test. A concurrent remove that nulls
            // the field between the test and the call therefore cannot cause a
            // NullReferenceException.
            CogEthernetPortInterfaceUpEventHandler handler = _interfaceUp;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Internal entry point that forwards to the virtual raise_InterfaceUp. A derived class can
        /// override either method to intercept the event.
        /// </summary>
        internal virtual void OnInterfaceUp(object sender, CogEthernetPortInterfaceUpEventArgs e)
        {
            raise_InterfaceUp(sender, e);
        }

        public int Index
        {
            get
            {
                // The object name passed to ObjectDisposedException is empty, so only the
                // exception type identifies the failure.
                if (_isDisposed)
                    throw new ObjectDisposedException("");
                return _index;
            }
        }

        public bool IsInterfaceUp
        {
            // MarshalAs(UnmanagedType.U1) marshals the bool return as a single byte for callers
            // that bind through interop.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (_isDisposed)
                    throw new ObjectDisposedException("");
                return _isInterfaceUp;
            }
        }

        public bool IsLinkUp
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (_isDisposed)
                    throw new ObjectDisposedException("");
                return _isLinkUp;
            }
        }

        /// <summary>
        /// Sets the disposed flag and always calls DisposeFinalize afterwards. A second Dispose()
        /// call therefore skips the flag change but still runs DisposeFinalize.
        /// </summary>
        private void DisposeNoFinalize()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;
            }
            DisposeFinalize();
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogEthernetPort.Dispose(bool)"]/*' />
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Follows the standard dispose pattern. Dispose(true) comes from Dispose() and also
            // marks the object disposed. Dispose(false) goes straight to DisposeFinalize and
            // leaves _isDisposed untouched.
            if (disposing)
            {
                DisposeNoFinalize();
            }
            else
            {
                DisposeFinalize();
            }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogEthernetPort.Dispose()"]/*' />
        public void Dispose()
        {
            // Dispose(true) must run before GC.SuppressFinalize. If the dispose call throws, the
            // finalizer stays registered and can still run Dispose(false) later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion

    #region CogEthernetPortAccess
    public partial class CogEthernetPortAccess : IDisposable
    {
        /// <summary>
        /// Bit mask of CogHardwareErrors values. GetActiveEthernetPort and Reset test it before
        /// doing anything else.
        /// </summary>
        private int _cardError;
        private bool _isDisposed;
        /// <summary>
        /// Unmanaged board interface pointers. Both are null when the error constructor is used.
        /// </summary>
        private unsafe ccIBoard_NetConfig_v0* _pEthAccess_mod;
        private unsafe ccIBoard_NetConfig_v1* _pEthAccess_modv1;
        /// <summary>
        /// The single cached port that GetActiveEthernetPort returns. It is disposed and set to
        /// null by Reset and by Dispose.
        /// </summary>
        private CogEthernetPort _ethPort;
        /// <summary>
        /// Both constructors set this to 1, so index 0 is the only value that passes the
        /// upper-bound check in GetActiveEthernetPort.
        /// </summary>
        private int _numPorts;

        /// <summary>
        /// Builds an access object that only reports a hardware error. The pointers stay null, and
        /// GetActiveEthernetPort and Reset throw if cardError has the IncompatibleFirmware or InUse
        /// bit set.
        /// </summary>
        internal unsafe CogEthernetPortAccess(int cardError)
        {
            _isDisposed = false;
            _cardError = cardError;
            _pEthAccess_mod = null;
            _pEthAccess_modv1 = null;
            _ethPort = null;
            _numPorts = 1;
        }

        /// <summary>
        /// Builds an access object around the two board interface pointers, with no card error. The
        /// cached port starts as null.
        /// </summary>
        internal unsafe CogEthernetPortAccess(ccIBoard_NetConfig_v0* ethAccess_mod, ccIBoard_NetConfig_v1* ethAccess_modv1)
        {
            _isDisposed = false;
            _cardError = 0;
            _pEthAccess_mod = ethAccess_mod;
            _pEthAccess_modv1 = ethAccess_modv1;
            _ethPort = null;
            _numPorts = 1;
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogEthernetPortAccess.NumPorts"]/*' />
        public int NumPorts
        {
            get { return _numPorts; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogEthernetPortAccess.GetActiveEthernetPort(int)"]/*' />
        public virtual CogEthernetPort GetActiveEthernetPort(int index)
        {
            // The card-error checks run before the disposed check. A faulted access object
            // therefore reports the hardware error even after Dispose. If both bits are set, the
            // else-if order makes IncompatibleFirmware win. For example, with both bits set,
            // CogIncompatibleFirmwareException is thrown.
            if ((_cardError & (int)CogHardwareErrors.IncompatibleFirmware) > 0)
                throw new CogIncompatibleFirmwareException("The version of the firmware on the Cognex Communication Card is incompatible with the version of the host library. Run %VPRO_ROOT%\\bin\\fwuphost.exe --pkg <package> to upgrade the firmware. See the topic About This Release in your VisionPro documentation for the name of the firmware package supplied in this release.");
            else if ((_cardError & (int)CogHardwareErrors.InUse) > 0)
                throw new CogHardwareInUseException("The hardware is in use by another process.");

            // Reached only when no card error bit is set. After Dispose, ObjectDisposedException
            // is thrown here.
            if (_isDisposed)
                throw new ObjectDisposedException("");
            // Only the upper bound is tested. With _numPorts = 1, an index of 1 throws
            // ArgumentOutOfRangeException, while an index of 0 returns the cached port.
            if (index >= _numPorts)
                throw new ArgumentOutOfRangeException("index");
            // The returned reference may be null, for example right after construction or after
            // Reset.
            return _ethPort;
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogEthernetPortAccess.Reset()"]/*' />
        public void Reset()
        {
             // Reset applies the same card-error checks as GetActiveEthernetPort but no disposed
             // check. A port that has been reset can still be fetched afterwards, which yields
             // null.
             if ((_cardError & (int)CogHardwareErrors.IncompatibleFirmware) > 0)
                throw new CogIncompatibleFirmwareException("The version of the firmware on the Cognex Communication Card is incompatible with the version of the host library. Run %VPRO_ROOT%\\bin\\fwuphost.exe --pkg <package> to upgrade the firmware. See the topic About This Release in your VisionPro documentation for the name of the firmware package supplied in this release.");
            else if ((_cardError & (int)CogHardwareErrors.InUse) > 0)
                throw new CogHardwareInUseException("The hardware is in use by another process.");

            // The field is read into a local once, so the null test, Dispose and the clearing all
            // act on the same instance.
            CogEthernetPort epp = _ethPort;
            if (epp != null)
            {
                // The port is disposed before the reference is cleared. If Dispose throws,
                // _ethPort keeps pointing at the partly disposed port.
                epp.Dispose();
                _ethPort = null;
            }
        }

        /// <summary>
        /// The cached port is disposed only on the first call, inside the !_isDisposed branch.
        /// DisposeFinalize is still called on every call.
        /// </summary>
        private void DisposeNoFinalize()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;
                CogEthernetPort epp = _ethPort;
                if (epp != null)
                {
                    epp.Dispose();
                    _ethPort = null;
                }
            }
            DisposeFinalize();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Same dispose pattern as CogEthernetPort. Only the disposing path releases the
            // managed CogEthernetPort, because a finalizer must not touch other managed objects
            // that may already be finalized.
            if (disposing)
            {
                DisposeNoFinalize();
            }
            else
            {
                DisposeFinalize();
            }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogEthernetPortAccess.Dispose()"]/*' />
        public void Dispose()
        {
            // Suppresses finalization once the explicit dispose has completed without throwing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}


namespace Cognex.VisionPro.Exceptions
{
    /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionRejectedException"]/*' />
    public class CogFfpConnectionRejectedException : CogException
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionRejectedException"]/*' />
        protected CogFfpConnectionRejectedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionRejectedException"]/*' />
        public CogFfpConnectionRejectedException(string msg, Exception innerExc) : base(msg, innerExc) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionRejectedException"]/*' />
        public CogFfpConnectionRejectedException(string msg) : base(msg) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionRejectedException.#ctor2"]/*' />
        public CogFfpConnectionRejectedException() {}
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionFaultedException"]/*' />
    public class CogFfpConnectionFaultedException : CogException
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionFaultedException"]/*' />
        protected CogFfpConnectionFaultedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionFaultedException"]/*' />
        public CogFfpConnectionFaultedException(string msg, Exception innerExc) : base(msg, innerExc) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionFaultedException"]/*' />
        public CogFfpConnectionFaultedException(string msg) : base(msg) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpConnectionFaultedException.#ctor2"]/*' />
        public CogFfpConnectionFaultedException() {}
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpAlreadyQueuedException"]/*' />
    public class CogFfpAlreadyQueuedException : CogException
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpAlreadyQueuedException"]/*' />
        protected CogFfpAlreadyQueuedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpAlreadyQueuedException"]/*' />
        public CogFfpAlreadyQueuedException(string msg, Exception innerExc) : base(msg, innerExc) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpAlreadyQueuedException"]/*' />
        public CogFfpAlreadyQueuedException(string msg) : base(msg) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpAlreadyQueuedException.#ctor2"]/*' />
        public CogFfpAlreadyQueuedException() { }
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpQueueFullException"]/*' />
    public class CogFfpQueueFullException : CogException
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpQueueFullException"]/*' />
        protected CogFfpQueueFullException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpQueueFullException"]/*' />
        public CogFfpQueueFullException(string msg, Exception innerExc) : base(msg, innerExc) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpQueueFullException"]/*' />
        public CogFfpQueueFullException(string msg) : base(msg) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpQueueFullException.#ctor2"]/*' />
        public CogFfpQueueFullException() { }
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidOperationException"]/*' />
    public class CogFfpInvalidOperationException : CogException
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidOperationException"]/*' />
        protected CogFfpInvalidOperationException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidOperationException"]/*' />
        public CogFfpInvalidOperationException(string msg, Exception innerExc) : base(msg, innerExc) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidOperationException"]/*' />
        public CogFfpInvalidOperationException(string msg) : base(msg) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidOperationException.#ctor2"]/*' />
        public CogFfpInvalidOperationException() { }
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidSlmpConfigException"]/*' />
    public class CogFfpInvalidSlmpConfigException : CogException
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidSlmpConfigException"]/*' />
        protected CogFfpInvalidSlmpConfigException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidSlmpConfigException"]/*' />
        public CogFfpInvalidSlmpConfigException(string msg, Exception innerExc) : base(msg, innerExc) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidSlmpConfigException"]/*' />
        public CogFfpInvalidSlmpConfigException(string msg) : base(msg) {}
        /// <include file='CogComm.xml' path='doc/member[@name="CogFfpExceptions.CogFfpInvalidSlmpConfigException.#ctor2"]/*' />
        public CogFfpInvalidSlmpConfigException() { }
    }
}

namespace Cognex.VisionPro.Comm
{
    /// <include file='CogComm.xml' path='doc/member[@name="CogNdmUsedAcquisitionID"]/*' />
    public class CogNdmUsedAcquisitionID
    {
        /// <summary>
        /// Both fields are set only by the constructor and have no setters. Once constructed, an
        /// instance keeps values in 0..UInt16.MaxValue (0..65535).
        /// </summary>
        private int acquisitionID_;
        private int cameraIndex_;

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmUsedAcquisitionID.#ctor"]/*' />
        public CogNdmUsedAcquisitionID(int acquisitionID, int cameraIndex)
        {
            // The camera index is checked before the acquisition ID. If both are out of range, the
            // camera-index exception is the one thrown. For example, (70000, 70000) reports the
            // camera index.
            if ((cameraIndex >= 0) && (cameraIndex <= UInt16.MaxValue))
            {
                // Example: acquisitionID 65535 is accepted, and 65536 throws
                // ArgumentOutOfRangeException.
                if ((acquisitionID >= 0) && (acquisitionID <= UInt16.MaxValue))
                {
                    acquisitionID_ = acquisitionID;
                    cameraIndex_ = cameraIndex;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Acquisition ID must be between 0 and UInt16.MaxValue");
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("Camera index must be between 0 and UInt16.MaxValue");
            }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmUsedAcquisitionID.AcquisitionID"]/*' />
        public int AcquisitionID
        {
            get { return acquisitionID_; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmUsedAcquisitionID.CameraIndex"]/*' />
        public int CameraIndex
        {
            get { return cameraIndex_; }
        }
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogNdmUsedAcquisitionIDCollection"]/*' />
    [System.Reflection.DefaultMember("Item")]
    public class CogNdmUsedAcquisitionIDCollection : CogSerializableCollectionBase<CogNdmUsedAcquisitionID>
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmUsedAcquisitionIDCollection.#ctor"]/*' />
        public CogNdmUsedAcquisitionIDCollection() { }
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult"]/*' />
    public class CogNdmInspectionResult
    {
        /// <summary>
        /// Index range 0..255, enforced by the constructor and by the InspectionIndex setter.
        /// </summary>
        private int inspectionIndex_;
        /// <summary>
        /// The caller's collection reference is stored as is, so later changes to that collection
        /// show up in this result.
        /// </summary>
        private CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs_;
        private bool inspectionPassed_;
        private int resultCode_;
        /// <summary>
        /// The byte array reference is stored without copying or checking. Null and any length are
        /// accepted.
        /// </summary>
        private byte[] resultData_;
        private int resultDataOffset_;

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.#ctor"]/*' />
        public CogNdmInspectionResult(int inspectionIndex, CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs,
                [MarshalAs(UnmanagedType.U1)] bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset)
        {

            // Handle the error cases first
            if (inspectionIndex < 0 || inspectionIndex > 255)
            {
                // Example: 255 is accepted and 256 throws. The default constructor stores -1,
                // which this check and the setter would both reject.
                throw new ArgumentOutOfRangeException("Inspection index must be between 0 and 255");
            }

            if (resultCode < 0 || resultCode > UInt16.MaxValue)
            {
                throw new ArgumentOutOfRangeException("Result code must be between 0 and UInt16.MaxValue");
            }

            // Unlike the other range checks, this one throws the base ArgumentException, which
            // matches the ResultDataOffset setter.
            if (resultDataOffset < 0 || resultDataOffset > UInt16.MaxValue)
            {
                throw new ArgumentException("Result data offset must be between 0 and UInt16.MaxValue");
            }

            // A null usedAcquisitionIDs makes this foreach throw NullReferenceException, and no
            // field has been assigned at that point. Each element is checked against the same
            // 0..65535 ranges that CogNdmUsedAcquisitionID's constructor already enforces.
            foreach (CogNdmUsedAcquisitionID acqtID in usedAcquisitionIDs)
            {
                if (acqtID.CameraIndex < 0 || acqtID.CameraIndex > UInt16.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("Camera index must be between 0 and UInt16.MaxValue");
                }
                if (acqtID.AcquisitionID < 0 || acqtID.AcquisitionID > UInt16.MaxValue)
                {
                    throw new ArgumentOutOfRangeException("Acquisition ID must be between 0 and UInt16.MaxValue");
                }
            }

            // Fields are assigned only after every check has passed. A failed construction
            // therefore throws before any value is stored.
            inspectionIndex_ = inspectionIndex;
            usedAcquisitionIDs_ = usedAcquisitionIDs;
            inspectionPassed_ = inspectionPassed;
            resultCode_ = resultCode;
            resultData_ = resultData;
            resultDataOffset_ = resultDataOffset;
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.#ctor2"]/*' />
        public CogNdmInspectionResult()
        {
            // The -1 values for the index and the result code lie outside the ranges the setters
            // accept, which marks a result whose fields have not been set yet.
            inspectionIndex_ = -1;
            usedAcquisitionIDs_ = null;
            inspectionPassed_ = false;
            resultCode_ = -1;
            resultData_ = null;
            resultDataOffset_ = 0;
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.InspectionIndex"]/*' />
        public int InspectionIndex
        {
            get { return inspectionIndex_; }
            set
            {
                // Example: setting 0 or 255 stores the value, while -1 or 256 throws and leaves
                // the previous index in place.
                if (value >= 0 && value <= 255)
                {
                    inspectionIndex_ = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value must be between 0 and 255");
                }
            }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.UsedAcquisitionIDs"]/*' />
        public CogNdmUsedAcquisitionIDCollection UsedAcquisitionIDs
        {
            get { return usedAcquisitionIDs_; }
            // Unlike the constructor, this setter does not check the elements and accepts null.
            set { usedAcquisitionIDs_ = value; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.InspectionPassed"]/*' />
        public bool InspectionPassed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return inspectionPassed_; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { inspectionPassed_ = value; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.ResultCode"]/*' />
        public int ResultCode
        {
            get { return resultCode_; }
            set
            {
                // Range 0..65535. An out-of-range value throws and keeps the previous code.
                if (value >= 0 && value <= UInt16.MaxValue)
                {
                    resultCode_ = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Value must be between 0 and UInt16.MaxValue");
                }
            }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.ResultData"]/*' />
        public byte[] ResultData
        {
            get { return resultData_; }
            set { resultData_ = value; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmInspectionResult.ResultDataOffset"]/*' />
        public int ResultDataOffset
        {
            get { return resultDataOffset_; }
            set
            {
                // The negative and over-range cases throw separate ArgumentException messages.
                // Example: -1 gets "cannot be negative" and 65536 gets the range message.
                if (value < 0) throw new ArgumentException("Value cannot be negative.");
                if (value > UInt16.MaxValue) throw new ArgumentException("Value must be between 0 and UInt16.MaxValue");
                resultDataOffset_ = value;
            }
        }

    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmEventArgsBase"]/*' />
    public partial class CogNdmEventArgsBase : EventArgs
    {
        /// <summary>
        /// Read-only through MessageID. No member shown here writes it.
        /// </summary>
        private long messageID_;
        /// <summary>
        /// Generic message parameters whose meaning depends on the subclass. For example, param1_
        /// is a job ID, a camera index, a soft event ID or a channel index, and param2_ is a job
        /// slot or a packed IPv4 address.
        /// </summary>
        protected int param1_;
        protected int param2_;
        protected byte[] messageData_;
        /// <summary>
        /// Response value for the message. The ResponseCode setters on the soft-event and
        /// trigger-acquisition args write it, and GetResponseCode reads it back.
        /// </summary>
        protected int messageResponseCode_;

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmEventArgsBase.MessageID"]/*' />
		public long MessageID { get { return messageID_; } }

		/// <summary>
		/// Returns whatever a handler last assigned through a ResponseCode setter, or the initial
		/// value if no handler set one.
		/// </summary>
		internal int GetResponseCode()
		{
			return messageResponseCode_;
		}
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmJobChangeRequestedEventArgs"]/*' />
    public sealed class CogNdmJobChangeRequestedEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// Each subclass passes the callback info pointer to the base constructor and only adds
        /// properties that name the shared fields.
        /// </summary>
        internal unsafe CogNdmJobChangeRequestedEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmJobChangeRequestedEventArgs.JobID"]/*' />
		public int JobID { get { return param1_; } }
		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmJobChangeRequestedEventArgs.JobSlot"]/*' />
		public int JobSlot { get { return param2_; } }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmProtocolStatusChangedEventArgs"]/*' />
    public sealed class CogNdmProtocolStatusChangedEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// ProtocolStatus is param1_ cast to the enum, so a value with no matching member is passed
        /// through without checking.
        /// </summary>
        internal unsafe CogNdmProtocolStatusChangedEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmProtocolStatusChangedEventArgs.ProtocolStatus"]/*' />
		public CogNdmConnectionStatusConstants ProtocolStatus { get { return (CogNdmConnectionStatusConstants)param1_; } }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmProtocolStatusChangedEventArgs.RemoteAddress"]/*' />
		public System.Net.IPAddress RemoteAddress
		{
			get
			{
				// An idle connection has no peer, so null is returned and param2_ is not read.
				if (ProtocolStatus == CogNdmConnectionStatusConstants.ConnectionIdle) return null;
				return new System.Net.IPAddress((long)(uint)param2_);
			}
		}
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmClearErrorEventArgs"]/*' />
	public sealed class CogNdmClearErrorEventArgs : CogNdmEventArgsBase
	{
        /// <summary>
        /// Carries only the base message data and adds no properties.
        /// </summary>
        internal unsafe CogNdmClearErrorEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }
	}

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmNewUserDataEventArgs"]/*' />
    public sealed class CogNdmNewUserDataEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// ChannelIndex is param1_ returned unchanged.
        /// </summary>
        internal unsafe CogNdmNewUserDataEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmNewUserDataEventArgs.ChannelIndex"]/*' />
		public int ChannelIndex { get { return param1_; } }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerSoftEventEventArgs"]/*' />
    public sealed class CogNdmTriggerSoftEventEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// SoftEventID comes from param1_, and the response is written back through ResponseCode.
        /// </summary>
        internal unsafe CogNdmTriggerSoftEventEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerSoftEventEventArgs.SoftEventID"]/*' />
		public int SoftEventID { get { return param1_; } }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerSoftEventEventArgs.ResponseCode"]/*' />
		public CogNdmSoftEventResponseCodeConstants ResponseCode
		{
			// Both accessors cast between the enum and messageResponseCode_. Any int passes
			// through, including values with no named member.
			get { return (CogNdmSoftEventResponseCodeConstants)messageResponseCode_; }
			set { messageResponseCode_ = (int)value; }
		}
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerSoftEventOffEventArgs"]/*' />
    public sealed class CogNdmTriggerSoftEventOffEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// SoftEventID is param1_ returned unchanged.
        /// </summary>
        internal unsafe CogNdmTriggerSoftEventOffEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerSoftEventOffEventArgs.SoftEventID"]/*' />
		public int SoftEventID { get { return param1_; } }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionEventArgs"]/*' />
    public sealed class CogNdmTriggerAcquisitionEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// CameraIndex comes from param1_, and a handler reports the outcome through ResponseCode.
        /// </summary>
        internal unsafe CogNdmTriggerAcquisitionEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionEventArgs.CameraIndex"]/*' />
		public int CameraIndex { get { return param1_; } }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionEventArgs.ResponseCode"]/*' />
		public CogNdmTriggerAcquisitionResponseCodeConstants ResponseCode
		{
			// The value written here is what GetResponseCode returns for this message.
			get { return (CogNdmTriggerAcquisitionResponseCodeConstants)messageResponseCode_; }
			set { messageResponseCode_ = (int)value; }
		}
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionStopEventArgs"]/*' />
    public class CogNdmTriggerAcquisitionStopEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// CameraIndex is param1_ returned unchanged.
        /// </summary>
        internal unsafe CogNdmTriggerAcquisitionStopEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionStopEventArgs.CameraIndex"]/*' />
		public int CameraIndex { get { return param1_; } }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionDisabledErrorEventArgs"]/*' />
    public sealed class CogNdmTriggerAcquisitionDisabledErrorEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// CameraIndex is param1_ returned unchanged.
        /// </summary>
        internal unsafe CogNdmTriggerAcquisitionDisabledErrorEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionDisabledErrorEventArgs.CameraIndex"]/*' />
		public int CameraIndex { get { return param1_; } }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionNotReadyErrorEventArgs"]/*' />
    public sealed class CogNdmTriggerAcquisitionNotReadyErrorEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// CameraIndex is param1_ returned unchanged.
        /// </summary>
        internal unsafe CogNdmTriggerAcquisitionNotReadyErrorEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmTriggerAcquisitionNotReadyErrorEventArgs.CameraIndex"]/*' />
		public int CameraIndex { get { return param1_; } }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmOfflineRequestedEventArgs"]/*' />
    public sealed class CogNdmOfflineRequestedEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// ReturnToPreviousState is derived from param1_.
        /// </summary>
        internal unsafe CogNdmOfflineRequestedEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmOfflineRequestedEventArgs.ReturnToPreviousState"]/*' />
        public bool ReturnToPreviousState
        {
            // Only param1_ == 1 gives false. For example, 0, 2 or -1 all give true.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return param1_ != 1; }
        }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfigChangedEventArgs"]/*' />
    public sealed class CogNdmProfinetConfigChangedEventArgs : CogNdmEventArgsBase
    {
        /// <summary>
        /// Carries only the base message data and adds no properties.
        /// </summary>
        internal unsafe CogNdmProfinetConfigChangedEventArgs(csFfpCallbackInfo_* messageInfo_mod) : base(messageInfo_mod) { }
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfig"]/*' />
    public class CogNdmProfinetConfig : CogSerializableChangedEventBase
    {
        /// <summary>
        /// Change flags passed to OnChanged: SfStationName = 1 and SfUseStationName = 2. SfNextSf =
        /// 4 is the first bit free for derived classes.
        /// </summary>
        private const long Sf0 = 0x1;
        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfig.SfStationName"]/*' />
        public const long SfStationName = Sf0 << 0;
        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfig.SfUseStationName"]/*' />
        public const long SfUseStationName = Sf0 << 1;
        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfig.SfNextSf"]/*' />
        protected const long SfNextSf = Sf0 << 2;

		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfig.#ctor"]/*' />
        public CogNdmProfinetConfig()
        {
            // Starts with no station name and with UseStationName off.
            _stationName = null;
            _useStationName = false;
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfig.StationName"]/*' />
        public String StationName
        {
            get { return _stationName; }
            set
            {
                // String != compares by value. Assigning an equal string, or null when the name is
                // already null, raises no Changed event.
                if (value != _stationName)
                {
                    _stationName = value;
                    // The field is updated before OnChanged runs, so listeners already see the new
                    // name.
                    base.OnChanged(SfStationName);
                }
            }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmProfinetConfig.UseStationName"]/*' />
        public bool UseStationName
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _useStationName; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // OnChanged with SfUseStationName is raised only on a real true/false transition.
                if (value != _useStationName)
                {
                    _useStationName = value;
                    base.OnChanged(SfUseStationName);
                }
            }
        }

        private String _stationName;

        private bool _useStationName;
    }

	/// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping"]/*' />
    public class CogNdmSlmpBlockMapping : CogSerializableChangedEventBase
    {
		/// <summary>
		/// Change flags: SfNdmSignalBlock = 1, SfSlmpDevice = 2, SfSlmpDeviceOffset = 4 and
		/// SfSlmpDeviceSizeInBits = 8. SfNextSf = 16 is the first bit free for derived classes.
		/// </summary>
		private const long Sf0 = 0x1;
		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SfNdmSignalBlock"]/*' />
		public const long SfNdmSignalBlock = Sf0 << 0;
		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SfSlmpDevice"]/*' />
		public const long SfSlmpDevice = Sf0 << 1;
		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SfSlmpDeviceOffset"]/*' />
		public const long SfSlmpDeviceOffset = Sf0 << 2;
		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SfSlmpDeviceSizeInBits"]/*' />
		public const long SfSlmpDeviceSizeInBits = Sf0 << 3;
		/// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SfNextSf"]/*' />
		protected const long SfNextSf = Sf0 << 4;

        private CogNdmSlmpSignalBlockConstants _ndmSignalBlock;
            
        private CogSlmpDeviceConstants _slmpDevice;

        private int _slmpDeviceOffset;

        private int _slmpDeviceSizeInBits;

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.#ctor(CogNdmSlmpSignalBlockConstants,CogSlmpDeviceConstants,System.Int64,System.Int64)"]/*' />
        public CogNdmSlmpBlockMapping(CogNdmSlmpSignalBlockConstants ndmSignalBlock,
                                      CogSlmpDeviceConstants slmpDevice,
                                      long slmDeviceOffset,
                                      long slmpDeviceSizeInBits)
        {
            // The constructor assigns fields directly. It does not run the setter checks and
            // raises no Changed events.
            _ndmSignalBlock = ndmSignalBlock;
            _slmpDevice = slmpDevice;
            // In the default unchecked context, the (int) cast keeps only the low 32 bits. For
            // example, 4294967296 becomes 0 and 2147483648 becomes -2147483648.
            _slmpDeviceOffset = (int)slmDeviceOffset;
            _slmpDeviceSizeInBits = (int)slmpDeviceSizeInBits;
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.#ctor(CogNdmSlmpBlockMapping)"]/*' />
        public CogNdmSlmpBlockMapping(CogNdmSlmpBlockMapping other)
        {
            // Copies the four fields directly, without setter checks or Changed events. Listeners
            // on other are not carried over.
            if (other == null) throw new ArgumentNullException("other");
            _ndmSignalBlock = other._ndmSignalBlock;
            _slmpDevice = other._slmpDevice;
            _slmpDeviceOffset = other._slmpDeviceOffset;
            _slmpDeviceSizeInBits = other._slmpDeviceSizeInBits;
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.#ctor"]/*' />
        public CogNdmSlmpBlockMapping()
        {
            // Default mapping: signal block None, device InternalRelay, offset 0 and size 0.
            _ndmSignalBlock = CogNdmSlmpSignalBlockConstants.None;
            _slmpDevice = CogSlmpDeviceConstants.InternalRelay;
            _slmpDeviceOffset = 0;
            _slmpDeviceSizeInBits = 0;
        }
        
        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.NdmSignalBlock"]/*' />
        public CogNdmSlmpSignalBlockConstants NdmSignalBlock
        {
            set
            {
                // Validation runs only when the value differs. Re-assigning the current value is a
                // no-op even if that value came unchecked from the constructor.
                if (value != _ndmSignalBlock)
                {
                    // Enum.IsDefined rejects a cast number with no named member. For example, an
                    // undefined value such as (CogNdmSlmpSignalBlockConstants)999 throws
                    // CogFfpInvalidSlmpConfigException and leaves the field unchanged.
                    if (!Enum.IsDefined(typeof(CogNdmSlmpSignalBlockConstants), value))
                    {
                        throw new CogFfpInvalidSlmpConfigException("Invalid SLMP NdmSignalBlock.");
                    }
                    _ndmSignalBlock = value;
                    base.OnChanged(SfNdmSignalBlock);
                }
            }
            get { return _ndmSignalBlock; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SlmpDevice"]/*' />
        public CogSlmpDeviceConstants SlmpDevice
        {
            set
            {
                if (value != _slmpDevice)
                {
                    // Same rule as NdmSignalBlock: an undefined device value throws before the
                    // field is changed.
                    if (!Enum.IsDefined(typeof(CogSlmpDeviceConstants), value))
                    {
                        throw new CogFfpInvalidSlmpConfigException("Invalid SLMP SlmpDevice.");
                    }
                    _slmpDevice = value;
                    base.OnChanged(SfSlmpDevice);
                }
            }
            get { return _slmpDevice; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SlmpDeviceOffset"]/*' />
        public int SlmpDeviceOffset
        {
            set
            {
                if (value != _slmpDeviceOffset)
                {
                    // Only negative offsets are rejected, and there is no upper limit. For
                    // example, -1 throws and 100000 is stored.
                    if (value < 0)
                    {
                        throw new CogFfpInvalidSlmpConfigException("Invalid SlmpDeviceOffset, offset cannot be less than 0.");
                    }
                    _slmpDeviceOffset = value;
                    base.OnChanged(SfSlmpDeviceOffset);
                }
            }
            get { return _slmpDeviceOffset; }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMapping.SlmpDeviceSizeInBits"]/*' />
        public int SlmpDeviceSizeInBits
        {
            set
            {
                if (value != _slmpDeviceSizeInBits)
                {
                    // The range is 0..15360, which the message gives as 1920 * 8. For example,
                    // 15360 is accepted and 15361 throws CogFfpInvalidSlmpConfigException.
                    if (value < 0 || value > 15360)
                    {
                        throw new CogFfpInvalidSlmpConfigException("Invalid SlmpDeviceSizeInBits, size cannot be less than 0 or greater than 15360 (1920 * 8).");
                    }
                    _slmpDeviceSizeInBits = value;
                    base.OnChanged(SfSlmpDeviceSizeInBits);
                }
            }
            get { return _slmpDeviceSizeInBits; }
        }
    }

    /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMappingCollection"]/*' />
    [System.Reflection.DefaultMember("Item")]
    public class CogNdmSlmpBlockMappingCollection : CogSerializableCollectionBase<CogNdmSlmpBlockMapping>
    {
        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMappingCollection.#ctor(CogNdmSlmpBlockMappingCollection)"]/*' />
        public CogNdmSlmpBlockMappingCollection(CogNdmSlmpBlockMappingCollection other)
        {
            // Builds a deep copy of the collection. Each mapping goes through the copy
            // constructor, so editing a mapping in the copy does not change the original.
            if (other == null) throw new ArgumentNullException("other");
            foreach (var item in other)
            {
                // A null element in other would make the copy constructor throw
                // ArgumentNullException, leaving this collection holding only the items copied
                // before it.
                this.Add(new CogNdmSlmpBlockMapping(item));
            }
        }

        /// <include file='CogComm.xml' path='doc/member[@name="CogNdmSlmpBlockMappingCollection.#ctor"]/*' />
        public CogNdmSlmpBlockMappingCollection() { }
    }
}
