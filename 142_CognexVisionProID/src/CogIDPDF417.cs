using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.ID
{
    /// <summary>
    /// Identifies what type of PDF417 to search for.
    /// </summary>
    public enum CogIDPDFTypeConstants
    {
        /// <summary>Identifies the PDF417 type.</summary>
        PDF417 = 0x00000001,
    }

    /// <summary>
    /// Configures the PDF417 symbology.
    /// </summary>
    /// <remarks>
    /// See <see cref="CogIDSymbologyConstants.PDF417"/> for more information.
    /// </remarks>
#if !VISIONSDK_INTERNAL
    [Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDPDF417EditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
#endif
    [Serializable]
    public class CogIDPDF417 : CogSerializableChangedEventBase, IDisposable
    {
        #region Private data members
        [NonSerialized]
        bool mIsDisposed;
        bool mEnabled;
        CogIDPDFTypeConstants mType;
        #endregion

        #region Serialization
        //______________________________________________________________

        private const long Sf0 = 1;

        // Flags that mark changes to the serialized data members
        /// <summary>Flag that marks a change of <see cref="Enabled"/>.</summary>
        public const long SfEnabled = 1;
        /// <summary>Flag that marks a change of <see cref="Type"/>.</summary>
        public const long SfType = 2;
        /// <summary>First flag available to derived classes.</summary>
        protected const long SfNextSf = 4;

        private CogIDPDF417(SerializationInfo Info, StreamingContext Ctxt):base(Info, Ctxt)
        {
        }

        #endregion

        #region Public constructors
        /// <summary>
        /// Copy constructor.
        /// </summary>
        public CogIDPDF417(CogIDPDF417 Other)
        {
            // Disable resharper exception class check
            // ReSharper disable NotResolvedInText

            if (Other == null)
                throw new ArgumentNullException("Other");
            if (Other.mIsDisposed)
                throw new ArgumentException("Other" );

            // ReSharper restore NotResolvedInText

            mIsDisposed = false;
            mEnabled = Other.mEnabled;
            mType = Other.mType;
        }


        /// <summary>
        /// Default constructor.
        /// </summary>
        public CogIDPDF417()
        {
            mIsDisposed = false;
            mEnabled = false;
            mType = CogIDPDFTypeConstants.PDF417;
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
        /// Enables or disables PDF417 decoding.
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
        /// Identifies what type of PDF417 to search for.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public CogIDPDFTypeConstants Type
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Type");
                return mType;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Type");
                if (((int)value & ~0x3) == 0 && value != 0)
                {
                    if (value != mType)
                    {
                        mType = value;
                        OnChanged(SfType);
                    }
                }
                else
                    throw new ArgumentException(
                        @"Type",
                        String.Format(
                            CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1),
                            @"Type"
                        )
                    );
            }
        }
        #endregion

        #region Protected methods
        /// <include file='CogIDPDF417.xml' path='CogIDPDF417/Dispose[@name="CogIDPDF417"]'/>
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
