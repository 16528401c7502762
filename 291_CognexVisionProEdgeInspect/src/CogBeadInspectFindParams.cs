using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.CalculusFit;
using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;


#region CogBeadInspectFindParams

namespace Cognex.VisionPro.EdgeInspect
{
    /// <summary>
    /// Describes the find parameters for the <see cref="CogBeadInspect"/> tool.
    /// </summary>
    [SerializableAttribute()]
    public partial class CogBeadInspectFindParams : CogSerializableChangedEventBase, System.IDisposable
    {
        #region Signaling Flags

        /// <summary>
        /// Hides the base Sf0 and restarts at bit 0. The flags below use bits 0 to 7. A new flag
        /// must take bit 8 and move SfNextSf up, because subclasses start at SfNextSf.
        /// </summary>
        private new const long Sf0 = 1L;

        /// <summary>
        /// Signals the StartCircle property has changed.
        /// </summary>
        public const long SfStartCircle = Sf0;

        /// <summary>
        /// Signals the MaxSkipCount property has changed.
        /// </summary>
        public const long SfMaxSkipCount = Sf0 << 1;

        /// <summary>
        /// Signals the MaxWidthDeviation property has changed.
        /// </summary>
        public const long SfMaxWidthDeviation = Sf0 << 2;

        /// <summary>
        /// Signals the DarkBead property has changed.
        /// </summary>
        public const long SfDarkBead = Sf0 << 3;

        /// <summary>
        /// Signals the ContrastThreshold property has changed.
        /// </summary>
        public const long SfContrastThreshold = Sf0 << 4;

        /// <summary>
        /// Signals the BeadWidth property has changed.
        /// </summary>
        public const long SfBeadWidth = Sf0 << 5;

        /// <summary>
        /// Signals the AutoCompute property has changed.
        /// </summary>
        public const long SfAutoCompute = Sf0 << 6;

        /// <summary>
        /// Signals the MaxNumResults property has changed.
        /// </summary>
        public const long SfMaxNumResults = Sf0 << 7;

        /// <summary>
        /// This signaling flag must be used for the signals of any sub types.
        /// </summary>
        protected new const long SfNextSf = Sf0 << 8;

        #endregion

        private CogCircle mStartCircle;

        private bool mIsDisposed;


#pragma warning disable 0414
        /// <summary>
        /// NonSerialized because a native address has no meaning once the object is deserialized.
        /// </summary>
        [NonSerialized()]
        private unsafe global::ciet_beadFindParams* mBeadFindParamsCVT;
#pragma warning restore 0414

        private bool mIsAutoCompute;

        #region CVT Properties

        /// <summary>
        /// The maximal number of edge positions that can be in error 
        /// without resulting in a failure.
        /// Allowed values from 0 to 10.
        /// Applies to runtime.
        /// Settable/Gettable.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Basic)]
        public unsafe int MaxSkipCount
        {
            get
            {
                ThrowIfDisposed("MaxSkipCount");

                int temp;
                // MaxSkipCount is the first int of the native block, at offset zero. This read and
                // the write in the setter rely on that layout.
                temp = *((int*)(this.GetCVT()));
                // Keeps the owner reachable until the read completes, so finalization cannot
                // release the block while it is being read.
                GC.KeepAlive(this);
                return temp;
            }
            set
            {
                ThrowIfDisposed("MaxSkipCount");

                // Range is 0 to 10 inclusive. An out-of-range value throws and leaves the stored
                // value unchanged.
                if ((value >= 0) && (value <= 10))
                {
                    global::ciet_beadFindParams* bfp = mBeadFindParamsCVT;
                    // Writes and signals only on a real change, so setting the same value raises
                    // no Changed event.
                    if (value != *((int*)bfp))
                    {
                        *((int*)bfp) = value;
                        GC.KeepAlive(this);
                        this.OnChanged(CogBeadInspectFindParams.SfMaxSkipCount);
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("MaxSkipCount", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3, "value", 0, 10));
                }
            }
        }

        /// <summary>
        /// Enables an iterative procedure that removes the outliers from the set
        /// of known bead edge positions, before these positions are used to fit
        /// the two kinds of quadratic segments.
        /// Applies to runtime.
        /// Settable/Gettable.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Basic)]
        public bool AutoCompute
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed("AutoCompute");
                return this.mIsAutoCompute;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed("AutoCompute");

                // The getter reads only the managed field. The native block is updated after it,
                // and Changed is raised last.
                if (value != this.mIsAutoCompute)
                {
                    this.mIsAutoCompute = value;
                    this.UpdateCVTWithAutoComputeFlag();
                    GC.KeepAlive(this);
                    this.OnChanged(CogBeadInspectFindParams.SfAutoCompute);
                }
            }
        }

        #endregion


        void myDispose()
        { ReleaseCVT(); }


        #region Properties

        /// <summary>
        /// Circular contour used to compute the focus of the radial search lines.
        /// Applies to runtime.
        /// Settable/Gettable.
        /// </summary>
        public CogCircle StartCircle
        {
            get
            {
                ThrowIfDisposed("StartCircle");
                return mStartCircle;
            }
            set
            {
                ThrowIfDisposed("StartCircle");
                if (value == null)
                {
                    throw new ArgumentNullException("newVal");
                }

                // Compares by reference. A different circle with equal geometry still signals
                // SfStartCircle, and reassigning the same instance does not. Edits made inside the
                // circle raise nothing here.
                if (!object.ReferenceEquals(value, mStartCircle))
                {
                    mStartCircle = value;
                    this.OnChanged(CogBeadInspectFindParams.SfStartCircle);
                }
            }
        }

        #endregion

        #region Internal CVT Routines

        private void ThrowIfDisposed(string methodName)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("CogBeadInspectFindParams", methodName);
            }
        }

        /// <summary>
        /// Returns the raw native pointer owned by this object. Callers must keep this object alive
        /// while they use it, since Dispose releases the block.
        /// </summary>
        internal unsafe global::ciet_beadFindParams* GetCVT()
        {
            this.ThrowIfDisposed("GetCVT");
            return this.mBeadFindParamsCVT;
        }

        /// <summary>
        /// Allows corrupted-state exceptions raised during native release to be caught in this
        /// method under .NET Framework 4.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in ReleaseCVT. The disposing path goes through myDispose, where
            // managed cleanup belongs.
            if (disposing)
            {
                myDispose();
            }
            else
            {
                this.ReleaseCVT();
            }
        }

        /// <summary>
        /// Sealed, so subclasses extend Dispose(bool) instead. SuppressFinalize is called because
        /// the native block has already been released by Dispose(true).
        /// </summary>
        public sealed override void Dispose() //IDisposable
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }//end of class CogBeadInspectFindParams
}//end of namespace Cognex.VisionPro.EdgeInspect

#endregion//end of CogBeadInspectFindParams
