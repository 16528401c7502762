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
    /// Configures the Data Bar symbology.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The Data Bar symbology is a barcode that can be encoded on to a variety of products in a compact fashion. It was designed
    /// by the Automatic Identification Manufacturers and was created to take into account data coding issues, print quality, label
    /// substrate, label size, reading method, etc. The encode ability of the data bar symbology is fairly broad. There are
    /// two barcode types within the symbology, they are Omnidirectional and Stacked. The Omnidirectional barcode is good for
    /// applications where orientation of the symbology is unknown. The Stacked barcode is good when space is limiting.
    /// </para>
    /// <para>
    /// The Data Bar symbol is broken up into 4 variations and are sub classed
    /// as; Omnidirectional standard, Truncated, Stacked and Stacked Omnidirectional. The symbology is similar to
    /// the UPC/EAN symbology.
    ///
    /// There are six types of Data Bar that can be decoded:
    /// </para>
    /// <list type="bullet">
    /// <item> Data Bar-14</item>
    /// <item> Data Bar Truncated</item>
    /// <item> Data Bar Stacked</item>
    /// <item> Stacked Omnidirectional</item>
    /// <item> Data Bar Expanded</item>
    /// <item> Data Bar Expanded Stacked</item>
    /// </list>
    /// </remarks>
#if !VISIONSDK_INTERNAL
    [Editor("Cognex.VisionPro.ID.Implementation.Internal.CogIDDataBarEditV2, Cognex.VisionPro.ID.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
#endif
    [Serializable]
    public class CogIDDataBar : CogSerializableChangedEventBase, IDisposable
    {
        #region Private data members
        [NonSerialized]
        bool mIsDisposed;
        bool mEnabled;
        int mLengthMin;
        int mLengthMax;
        CogIDDataBarTypeConstants mType;
        #endregion

        #region Serialization
        //______________________________________________________________

        private const long Sf0 = 1;

        /// <summary>Flag that marks a change of <see cref="Enabled"/>.</summary>
        public const long SfEnabled = 1;
        /// <summary>Flag that marks a change of <see cref="Type"/>.</summary>
        public const long SfType = 2;
        /// <summary>Flag that marks a change of <see cref="LengthMin"/>.</summary>
        public const long SfLengthMin = 4;
        /// <summary>Flag that marks a change of <see cref="LengthMax"/>.</summary>
        public const long SfLengthMax = 8;
        /// <summary>First flag available to derived classes.</summary>
        protected const long SfNextSf = 16;

        private CogIDDataBar(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
        }
        #endregion

        #region Public constructors
        //______________________________________________________

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public CogIDDataBar(CogIDDataBar Other)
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
            mLengthMin = Other.mLengthMin;
            mLengthMax = Other.mLengthMax;
            mType = Other.mType;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public CogIDDataBar()
        {
            mIsDisposed = false;
            mEnabled = false;
            mLengthMin = 1;
            mLengthMax = 56;
            mType = CogIDDataBarTypeConstants.All;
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
        /// Enables or disables Data Bar decoding.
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
        /// Only decode barcodes that are at least this long. This number includes the quiet zone.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Normal)]
        public int LengthMin
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("LengthMin");
                return mLengthMin;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("LengthMin");

                // test the bounds
                if ((value <= 56) && (value >= 1))
                {
                    // test if the value has changed
                    if (value != mLengthMin)
                    {
                        // assign new value
                        mLengthMin = value;

                        // test bounds of other value and correct if invalid
                        if (mLengthMax < value)
                        {
                            // assign the value
                            mLengthMax = value;

                            // signal value change
                            OnChanged(SfLengthMin | SfLengthMax);
                        }
                        else   // only minlength value has been changed
                            // signal value change
                            OnChanged(SfLengthMin);
                    }
                }
                else  // value outside range
                {
                    throw new ArgumentException(
                    // Disable resharper warning
                    // ReSharper disable AssignNullToNotNullAttribute
                        String.Format(
                        CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3),
                        @"""LengthMin""", @"""1""", @"""56"""));
                    // ReSharper restore AssignNullToNotNullAttribute
                }
            }
        }

        /// <summary>
        /// Only decode barcodes that are at most this long. This number includes the quiet zone.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Normal)]
        public int LengthMax
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("LengthMax");
                return mLengthMax;
            }
            set
            {

                if (mIsDisposed)
                    throw new ObjectDisposedException("LengthMax");

                // test the bounds
                if ((value <= 56) && (value >= 1))
                {
                    // test if the value has changed
                    if (value != mLengthMax)
                    {
                        // assign the value
                        mLengthMax = value;

                        // test bounds of the min length value and correct if invalid
                        if (mLengthMin > value)
                        {
                            // assign the value
                            mLengthMin = value;

                            // signal value change
                            OnChanged(SfLengthMin | SfLengthMax);
                        }
                        else   // only maxlength value has been changed
                            // signal value change
                            OnChanged(SfLengthMax);
                    }
                }
                else  // value outside range
                {
                    throw new ArgumentException(
                    // Disable resharper warning
                    // ReSharper disable AssignNullToNotNullAttribute
                        String.Format(
                        CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3),
                        @"""LengthMax""", @"""1""", @"""56"""));
                    // ReSharper restore AssignNullToNotNullAttribute
                }
            }
        }

        /// <summary>
        /// Identifies what type of Data Bar to search for.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.PerformanceHigh)]
        public CogIDDataBarTypeConstants Type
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
                if ((value & ~CogIDDataBarTypeConstants.All) == 0 && value != 0)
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
        /// <include file='CogIDDataBar.xml' path='CogIDDataBar/Dispose[@name="CogIDDataBar"]'/>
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
