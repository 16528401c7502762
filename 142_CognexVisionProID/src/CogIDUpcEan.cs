using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using CogCoreResourceKeys = Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys;

namespace Cognex.VisionPro.ID
{
    /// <summary>
    /// Configures the UPC/EAN symbology.
    /// </summary>
    /// <remarks>
    /// See <see cref="CogIDSymbologyConstants.Upc"/> and <see cref="CogIDSymbologyConstants.Ean"/> 
    /// for more information.
    /// </remarks>
    [Serializable]
#if !VISIONSDK_INTERNAL
    [Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDUpcEanEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
            "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
#endif
    public class CogIDUpcEan : CogSerializableChangedEventBase, IDisposable
    {
        #region Private data members
        [NonSerialized]
        bool mIsDisposed;
        bool mEnabled;
        bool mAddOnEnabled;
        bool mEAN8AddOnValid;
        bool mUPCE1Enabled;
        bool mUPCEExpanded;
        #endregion

        #region Serialization
        //______________________________________________________________

        private const long Sf0 = 1;

        /// <summary>Flag that marks a change of <see cref="Enabled"/>.</summary>
        public const long SfEnabled = 1;
        /// <summary>Flag that marks a change of <see cref="AddOnEnabled"/>.</summary>
        public const long SfAddOnEnabled = 2;
        /// <summary>Flag that marks a change of <see cref="EAN8AddOnValid"/>.</summary>
        public const long SfEAN8AddOnValid = 4;
        /// <summary>Flag that marks a change of <see cref="UPCE1Enabled"/>.</summary>
        public const long SfUPCE1Enabled = 8;
        /// <summary>Flag that marks a change of <see cref="UPCEExpanded"/>.</summary>
        public const long SfUPCEExpanded = 16;
        /// <summary>First flag available to derived classes.</summary>
        protected const long SfNextSf = 32;

        private CogIDUpcEan(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
        }
        #endregion


        #region Public constructors
        /// <summary>
        /// Copy constructor.
        /// </summary>
        public CogIDUpcEan(CogIDUpcEan Other)
        {
            // Disable resharper exception class check
            // ReSharper disable NotResolvedInText

            if (Other == null)
                throw new ArgumentNullException("Other");
            if (Other.mIsDisposed)
                throw new ArgumentException("Other");
            
            // ReSharper restore NotResolvedInText
            
            mIsDisposed = false;
            mEnabled = Other.mEnabled;
            mAddOnEnabled = Other.mAddOnEnabled;
            mEAN8AddOnValid = Other.mEAN8AddOnValid;
            mUPCE1Enabled = Other.mUPCE1Enabled;
            mUPCEExpanded = Other.mUPCEExpanded;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CogIDUpcEan()
        {
            mIsDisposed = false;
            mEnabled = true;
            mAddOnEnabled = true;
            mEAN8AddOnValid = false;
            mUPCE1Enabled = false;
            mUPCEExpanded = true;
        }
        #endregion



        #region Disposal

        private void InternalDispose()
        {
            InternalDispose(true);
        }

        private void InternalDispose(bool Dummy)
        {
            mIsDisposed = true;
        }
        #endregion



        #region Public properties

        /// <summary>
        /// Enables or disables UPC/EAN 8, 12, and 13 decoding.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public bool Enabled
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Enabled");
                return mEnabled;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Enabled");
                if (value != mEnabled)
                {
                    mEnabled = value;
                    OnChanged(SfEnabled);
                }
            }
        }

        /// <summary>
        /// Enables or disables decoding of barcodes with add-ons.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public bool AddOnEnabled
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("AddOnEnabled");
                return mAddOnEnabled;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("AddOnEnabled");
                if (value != mAddOnEnabled)
                {
                    mAddOnEnabled = value;
                    OnChanged(SfAddOnEnabled);
                }
            }
        }


        /// <summary>
        /// If an EAN8 add-on is found in the current block, turning this on will tell the
        /// decoder that this block has a valid add-on. If the decoder finds an EAN8 barcode 
        /// while this flag is turned on, the decoder will start looking for EAN8 add-ons.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public bool EAN8AddOnValid
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("EAN8AddOnValid");
                return mEAN8AddOnValid;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("EAN8AddOnValid");
                if (value != mEAN8AddOnValid)
                {
                    mEAN8AddOnValid = value;
                    OnChanged(SfEAN8AddOnValid);
                }
            }
        }


        /// <summary>
        /// Enables or disables decoding of UPC-E 1. For more information refer to the corresponding
        /// UPC-E1 documentation in the symbology topic.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public bool UPCE1Enabled
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("UPCE1Enabled");
                return mUPCE1Enabled;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("UPCE1Enabled");
                if (value != mUPCE1Enabled)
                {
                    mUPCE1Enabled = value;
                    OnChanged(SfUPCE1Enabled);
                }
            }
        }


        /// <summary>
        /// Enables or disables decoding of UPC-E.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public bool UPCEExpanded
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("UPCEExpanded");
                return mUPCEExpanded;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("UPCEExpanded");
                if (value != mUPCEExpanded)
                {
                    mUPCEExpanded = value;
                    OnChanged(SfUPCEExpanded);
                }
            }
        }
        #endregion

        #region Protected methods
        /// <include file='CogIDUpcEan.xml' path='CogIDUpcEan/Dispose[@name="CogIDUpcEan"]'/>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
                bool disposing
            )
        {
            if (disposing)
                InternalDispose();
            else 
            {
                try 
                {
                    InternalDispose();
                }
                finally 
                {
                    base.Finalize();
                }
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Free up resources used by this instance.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
