using System;
using System.Text;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.ID;
using System.ComponentModel;

using CogCoreResourceKeys = Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys;

namespace Cognex.VisionPro.ID
{
    /// <summary>
    /// Identifies what type of FourState to search for.
    /// </summary>
    public enum CogIDFourStateTypeConstants
    {
        /// <summary>
        /// Identifies the IntelligentMail type. 
        /// </summary>
        IntelligentMailBarcode             = 1,

        /// <summary>
        /// Identifies the IntelligentMail type. 
        /// </summary>
        IntelligentMailPackageCode         = 2,

        /// <summary>
        /// Identifies the Japan Post Postnet type.
        /// </summary>
        JapanPost       =      4,
    }

    /// <summary>
    /// Configures the IntelligentMail and JapanPost symbology.
    /// </summary>
    /// <remarks>
    /// <para>
    /// IntelligentMail symbology is not a true barcode; it is more like a linear matrix code. 
    /// It is an advanced 4-state barcode specifically designed for the mail stream. The symbol 
    /// can be decoded upside down, or right side up like the postnet symbology. It can encode 
    /// information at the Carrier Route (CR), 5 digit ZIP, 5 + 4 ZIP and delivery point levels.
    /// 
    /// JapanPost symbology is a multi-row barcode used by the Japanese Mail Service. The leading 
    /// delimiter is made up of two descenders, while the spacer and the trailing delimiter is made 
    /// up of two ascenders. The data bits consists of 35 digits with ascenders and descenders Barcodes 
    /// can use more than one barcode row to encode the data. Japanese mail services can encode the 
    /// user bits control<int> and other variables to cause ascender/descender combinations in these extra rows.  
    /// </para>
    /// </remarks>
#if !VISIONSDK_INTERNAL
    [Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDFourStateEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
            "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
#endif
    [Serializable]
    public class CogIDFourState : CogSerializableChangedEventBase, IDisposable
    {
        #region Private data members
        [NonSerialized]
        bool mIsDisposed;
        bool mEnabled;
        CogIDFourStateTypeConstants mType;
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

        private CogIDFourState(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
        }
        #endregion


        #region Public constructors
        /// <summary>
        /// Copy constructor.
        /// </summary>
        public CogIDFourState(CogIDFourState Other)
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
            mType = Other.mType;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CogIDFourState()
        {
            mIsDisposed = false;
            mEnabled = false;
            mType = CogIDFourStateTypeConstants.IntelligentMailBarcode;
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
        /// Enables or disables FourState decoding.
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
        /// Identifies what type of FourState to search for.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public CogIDFourStateTypeConstants Type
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
                switch (value)
                {
                    case CogIDFourStateTypeConstants.IntelligentMailBarcode:
                    case CogIDFourStateTypeConstants.IntelligentMailPackageCode:
                    case CogIDFourStateTypeConstants.JapanPost:
                        if (value != mType)
                        {
                            mType = value;
                            OnChanged(SfType);
                        }
                        break;
                    default:
                        throw new ArgumentException(
                            String.Format(
                            CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1),
                            @"Type"
                            ),
                            @"Type"
                        );
                }
            }
        }
        #endregion

        #region Protected methods
        /// <include file='CogIDFourState.xml' path='CogIDFourState/Dispose[@name="CogIDFourState"]'/>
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
