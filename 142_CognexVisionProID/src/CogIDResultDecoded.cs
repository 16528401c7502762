/*
 * Holds one decoded symbol result: the decoded text, raw bytes, identifier code and modifier,
 * symbology and subtype, mirroring state, and up to three optional sets of process-control
 * metrics. A result starts out with fixed defaults, is deep-copied from another result, or is
 * rebuilt through the serialization constructor, which fills in defaults for entries the stored
 * data lacks. Private helpers turn values of the cid_ enumerations into this library's symbology,
 * subtype and mirroring values. Disposal releases the array, string and metrics references and
 * marks the object, after which every property getter throws ObjectDisposedException instead of
 * returning data.
 */
#region Using directives

using System;
using System.Text;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro;

#endregion

namespace Cognex.VisionPro.ID
{
    [Serializable()]
    public class CogIDResultDecoded : CogSerializableObjectBase, IDisposable
    {
        /// <summary>
        /// Not serialized, so a deserialized result starts undisposed; the serialization
        /// constructor also sets it to false explicitly.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed;
        /// <summary>
        /// May be null; the copy constructor keeps null as null and otherwise copies the array
        /// element by element.
        /// </summary>
        private byte[] mRawByteArray;
        private byte mIdentifierCode;
        private byte mIdentifierModifier;
        private CogIDSymbologyConstants mSymbology;
        private int mSymbologySubtype;
        private string mDecodedString;
        /// <summary>
        /// Unknown is the value used whenever no mirroring information is available.
        /// </summary>
        private CogIDMirroredConstants mMirrored;
        /// <summary>
        /// Each of the three metrics fields may be null, meaning no metrics of that kind are held;
        /// the getters hand back null unchanged.
        /// </summary>
        private CogIDProcessControlMetricsAIMDPM mProcessControlMetricsAIMDPM;
        private CogIDProcessControlMetricsISO15415 mProcessControlMetricsISO15415;
        private CogIDProcessControlMetricsSEMIT10 mProcessControlMetricsSEMIT10;

        #region Serialization
        /// <summary>
        /// LinkDemand means the immediate caller must hold SerializationFormatter permission to
        /// reach this constructor.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        private CogIDResultDecoded(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            mIsDisposed = false;
            // Any of these entries may be absent from the serialized data, so each absent one gets
            // a default here: null for the metrics and Unknown for mirroring.
            if (! CogSerializationHelper.HasEntry(Info, "mProcessControlMetricsAIMDPM"))
            {
                mProcessControlMetricsAIMDPM = null;
            }
            if (! CogSerializationHelper.HasEntry(Info, "mProcessControlMetricsISO15415"))
            {
                mProcessControlMetricsISO15415 = null;
            }
            if (! CogSerializationHelper.HasEntry(Info, "mProcessControlMetricsSEMIT10"))
            {
                mProcessControlMetricsSEMIT10 = null;
            }
            if (! CogSerializationHelper.HasEntry(Info, "mMirrored"))
            {
                // Unknown is set explicitly rather than leaving the enum's zero value in the
                // field.
                mMirrored = CogIDMirroredConstants.Unknown;
            }
        }

        #endregion

        /// <summary>
        /// Makes a deep copy: the array and all three metrics objects are duplicated, while the
        /// string is shared, which is harmless because strings are immutable.
        /// </summary>
        public CogIDResultDecoded (CogIDResultDecoded other)
        {
            mIsDisposed = false;
            // The flag is set before this check, but an ArgumentNullException still means no
            // object is produced.
            if (other == null)
            {
                throw (new ArgumentNullException("other"));
            }
            mIdentifierCode = other.mIdentifierCode;
            mIdentifierModifier = other.mIdentifierModifier;
            mSymbology = other.mSymbology;
            mSymbologySubtype = other.mSymbologySubtype;
            mDecodedString = other.mDecodedString;
            // An empty source array gives a new empty array and the loop runs zero times; a null
            // source skips the loop through the null test in its condition.
            mRawByteArray = (other.mRawByteArray == null) ? null : new byte[other.mRawByteArray.Length];
            int ii = 0;
            for (ii=0; mRawByteArray != null && ii<other.mRawByteArray.Length; ii++)
            {
                mRawByteArray[ii] = other.mRawByteArray[ii];
            }
            mMirrored = other.mMirrored;
            // Each metrics set is copied with its own copy constructor, so later changes to the
            // source's metrics do not reach this result.
            mProcessControlMetricsAIMDPM = (other.mProcessControlMetricsAIMDPM == null) ? null : new CogIDProcessControlMetricsAIMDPM(other.mProcessControlMetricsAIMDPM);
            mProcessControlMetricsISO15415 = (other.mProcessControlMetricsISO15415 == null) ? null : new CogIDProcessControlMetricsISO15415(other.mProcessControlMetricsISO15415);
            mProcessControlMetricsSEMIT10 = (other.mProcessControlMetricsSEMIT10 == null) ? null : new CogIDProcessControlMetricsSEMIT10(other.mProcessControlMetricsSEMIT10);
        }

        /// <summary>
        /// Creates an empty result: no text or bytes, identifier code 'I' and modifier '0' as byte
        /// values, symbology I2Of5 with subtype 0, mirroring Unknown and no metrics.
        /// </summary>
        public CogIDResultDecoded()
        {
            mIsDisposed = false;

            mRawByteArray = null;
            mIdentifierCode = (byte)'I'; 
            mIdentifierModifier = (byte)'0'; 
            mSymbology = CogIDSymbologyConstants.I2Of5;  
            mSymbologySubtype = 0;       
            mDecodedString = null;
            mMirrored = CogIDMirroredConstants.Unknown;
            mProcessControlMetricsAIMDPM = null;
            mProcessControlMetricsISO15415 = null;
            mProcessControlMetricsSEMIT10 = null;
        }

        /// <summary>
        /// Called only on the disposing path of Dispose(bool); it does the same work as the
        /// finalizer path.
        /// </summary>
        private void DisposeManagedResources()
        {
            ReleaseResources();
        }

        private void ReleaseResources()
        {
            // The guard means a second Dispose does nothing more than set the flag again, so
            // repeated calls are harmless.
            if (!mIsDisposed)
            {
                mRawByteArray = null;
                mDecodedString = null;
                
                mProcessControlMetricsAIMDPM = null;
                mProcessControlMetricsISO15415 = null;
                mProcessControlMetricsSEMIT10 = null;
            }
            // Once this is set, every property getter throws ObjectDisposedException naming that
            // property.
            mIsDisposed = true;
        }

        /// <summary>
        /// Each getter below follows the same pattern: it throws ObjectDisposedException after
        /// disposal and otherwise returns the field as stored.
        /// </summary>
        public string DecodedString
        {
            get 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("DecodedString");
                }
                return mDecodedString; 
            }
        }
            

        public CogIDSymbologyConstants Symbology
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Symbology");
                }
                return mSymbology;
            }
        }
        public int SymbologySubtype
        {
            get 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SymbologySubtype");
                }
                return mSymbologySubtype; 
            }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so any bytes a caller writes into it also
        /// change this result.
        /// </summary>
        public byte[] RawByteArray
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("RawByteArray");
                }
                return mRawByteArray;
            }
        }

        public byte IdentifierCode
        {
            get 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("IdentifierCode");
                }
                return mIdentifierCode; 
            }
        }
        public byte IdentifierModifier
        {
            get
            { 
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("IdentifierModifier");
                }
                return mIdentifierModifier; 
            }
        }

        public CogIDMirroredConstants Mirrored
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Mirrored");
                }
                return mMirrored;
            }
        }

        public CogIDProcessControlMetricsAIMDPM ProcessControlMetricsAIMDPM
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("ProcessControlMetricsAIMDPM");
                }
                return mProcessControlMetricsAIMDPM;
            }
        }

        public CogIDProcessControlMetricsISO15415 ProcessControlMetricsISO15415
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("ProcessControlMetricsISO15415");
                }
                return mProcessControlMetricsISO15415;
            }
        }
        
        public CogIDProcessControlMetricsSEMIT10 ProcessControlMetricsSEMIT10
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("ProcessControlMetricsSEMIT10");
                }
                return mProcessControlMetricsSEMIT10;
            }
        }

        /// <summary>
        /// Maps each of the fourteen listed cid_symbology values to one CogIDSymbologyConstants
        /// value; any other value throws ArgumentException with a localized message and the
        /// parameter name Symbology.
        /// </summary>
        private CogIDSymbologyConstants cfSymbologyFromCidSymbology(cid_symbology eCidSymb)
        {
            CogIDSymbologyConstants eCogSymb;
            switch (eCidSymb)
            {
                case cid_symbology.cid_Symb_i2of5:
                    {
                        eCogSymb = CogIDSymbologyConstants.I2Of5;
                        break;
                    }
                case cid_symbology.cid_Symb_code39:
                    {
                        eCogSymb = CogIDSymbologyConstants.Code39;
                        break;
                    }
                case cid_symbology.cid_Symb_code128:
                    {
                        eCogSymb = CogIDSymbologyConstants.Code128;
                        break;
                    }
                case cid_symbology.cid_Symb_upcean:
                    {
                        eCogSymb = CogIDSymbologyConstants.UpcEan;
                        break;
                    }
                case cid_symbology.cid_Symb_codabar:
                    {
                        eCogSymb = CogIDSymbologyConstants.Codabar;
                        break;
                    }
                case cid_symbology.cid_Symb_code93:
                    {
                        eCogSymb = CogIDSymbologyConstants.Code93;
                        break;
                    }
                case cid_symbology.cid_Symb_pdf417:
                    {
                        eCogSymb = CogIDSymbologyConstants.PDF417;
                        break;
                    }
                case cid_symbology.cid_Symb_datamatrix:
                    {
                        eCogSymb = CogIDSymbologyConstants.DataMatrix;
                        break;
                    }
                case cid_symbology.cid_Symb_QR:
                    {
                        eCogSymb = CogIDSymbologyConstants.QRCode;
                        break;
                    }
                case cid_symbology.cid_Symb_databar:
                    {
                        eCogSymb = CogIDSymbologyConstants.DataBar;
                        break;
                    }
                case cid_symbology.cid_Symb_pharmacode:
                    {
                        eCogSymb = CogIDSymbologyConstants.Pharmacode;
                        break;
                    }
                case cid_symbology.cid_Symb_POSTNET:
                    {
                        eCogSymb = CogIDSymbologyConstants.Postnet;
                        break;
                    }
                case cid_symbology.cid_Symb_PLANET:
                    {
                        eCogSymb = CogIDSymbologyConstants.Planet;
                        break;
                    }
                case cid_symbology.cid_Symb_4CB:
                    {
                        eCogSymb = CogIDSymbologyConstants.FourState;
                        break;
                    }
                default:
                    {
                        throw (new ArgumentException(
                            string.Format(CogLocalizer.GetString(typeof(Resources.CogIDResourceKeys), Resources.CogIDResourceKeys.RkSymbology), "Symbology"), "Symbology"));
                    }
            }
            return eCogSymb;
        }     

        /// <summary>
        /// Subtypes pass through unchanged except for two symbologies. For stacked DataBar the
        /// values 4, 16, 32 and 64 become 1, 2, 4 and 8, so an input of 32 returns 4, and any other
        /// value returns 0. For PDF417 only 1 and 2 are kept, and any other value, for example 3,
        /// returns 0.
        /// </summary>
        private uint cfSymbologySubTypeFromCidSymbologySubType(cid_symbology eCidSymb, uint cidSubType)
        {
            uint eCogSubType = cidSubType;
        
            if (eCidSymb == cid_symbology.cid_Symb_databar_stacked)
            {
                switch (cidSubType)
                {
                    case 4:  eCogSubType = 1; break;
                    case 16: eCogSubType = 2; break;
                    case 32: eCogSubType = 4; break;
                    case 64: eCogSubType = 8; break;
                    default: eCogSubType = 0; break;
                }
            }
            else if (eCidSymb == cid_symbology.cid_Symb_pdf417)
            {
                switch(cidSubType)
                {
                    case 1:  eCogSubType = 1; break;
                    case 2:  eCogSubType = 2; break;
                    default: eCogSubType = 0; break;
                }
            }

            return eCogSubType;
        }

        /// <summary>
        /// No mirroring gives False. For any other input the code starts from -1 and negates it
        /// only for horizontal mirroring, so horizontal mirroring casts 1 to the enum and every
        /// other value casts -1.
        /// </summary>
        private CogIDMirroredConstants cfMirroredFromCidMirror(cid_mirror eCidMirror)
        {
            CogIDMirroredConstants eCogMirrored;
            if (eCidMirror == cid_mirror.cid_mirror_none)
            {
                eCogMirrored = CogIDMirroredConstants.False;
            }
            else
            {
                int iCogMirrored = -1;
                if (eCidMirror == cid_mirror.cid_mirror_horz)
                {
                    // -(-1) gives 1, so horizontal mirroring is the only case that produces the
                    // positive value.
                    iCogMirrored = -iCogMirrored;
                }
                eCogMirrored = (CogIDMirroredConstants) (iCogMirrored);
            }

            return eCogMirrored;
        }
        
        /// <summary>
        /// The MarshalAs attribute marshals the flag as a one-byte value. Both branches end in
        /// ReleaseResources, so disposal through Dispose() and any call with false give the same
        /// result.
        /// </summary>
        [HandleProcessCorruptedStateExceptions() ]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Sealed, so derived classes change disposal by overriding Dispose(bool) rather than this
        /// method.
        /// </summary>
        public override sealed void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector not to run a finalizer for this object, because its
            // references have already been released.
            GC.SuppressFinalize(this);
        }
    }
}
