using System;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro.OCRMax.Implementation.Resources;

namespace Cognex.VisionPro.OCRMax
{
    #region CogOCRMaxCharKey class

    /// <summary>
    /// An identifier of a character class known by the tool.
    /// </summary>
    [Serializable()]
    public class CogOCRMaxCharKey : CogSerializableObjectBase
    {
        /// <summary>
        /// The four fields together identify a key; EqualTo compares all four, while ToString shows
        /// only the decoded text, the code and the instance.
        /// </summary>
        private int characterCode_;
        private int instance_;
        private int variant_;
        private int fontID_;

        /// <summary>
        /// Reads every field from the native key, so nothing set here survives the call.
        /// </summary>
        internal unsafe CogOCRMaxCharKey(ccOCCharKey* norbelorObject)
        {
            SetFromccOCCharKey(norbelorObject);
        }

        // ================================================================
        // Special serialization constructor to allow deserializing previous versions
        // ================================================================
        /// <exclude/>
        protected CogOCRMaxCharKey(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">Instance being copied.</param>
        public CogOCRMaxCharKey(CogOCRMaxCharKey other)
        {
            // Throws rather than producing a key with default fields, which would hold a character
            // code of 0 instead of the usual unset value.
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            characterCode_ = other.characterCode_;
            instance_ = other.instance_;
            variant_ = other.variant_;
            fontID_ = other.fontID_;
        }

        /// <summary>
        /// Constructor for <b>CogOCRMaxCharKey</b>.
        /// </summary>
        /// <param name="characterCode">The character code of this character class</param>
        /// <param name="instance">A number 0-9 if an instance was created from a shifted or blurred sample to avoid over-fit; otherwise -1</param>
        /// <param name="variant">A number 0-9 if an instance was created from a non-shifted, non-blurred sample; otherwise -1</param>
        /// <param name="fontID">0-7 (based on font characteristics) if the <b>CogOCRMaxCharKeyCollection</b> that contains this key defines a font; otherwise -1</param>
        public CogOCRMaxCharKey(int characterCode, int instance, int variant, int fontID)
        {
            // No range checks are made here: the documented -1 and 0-9 or 0-7 ranges are left to
            // the caller and to native code.
            characterCode_ = characterCode;
            instance_ = instance;
            variant_ = variant;
            fontID_ = fontID;
        }

        /// <summary>
        /// The character code of this character class
        /// </summary>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        [DefaultValue(63488)]
        public int CharacterCode
        {
            get
            {
                return characterCode_;
            }
        }

        /// <summary>
        /// A number 0-9 if an instance was created from a shifted or blurred sample to avoid over-fit; otherwise -1
        /// </summary>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        [DefaultValue(-1)]
        public int Instance
        {
            get
            {
                return instance_;
            }
        }

        /// <summary>
        /// A number 0-9 if an instance was created from a non-shifted, non-blurred sample; otherwise -1
        /// </summary>
        [CogFilterThreshold((CogFilterThresholdConstants)50)]
        [DefaultValue(-1)]
        public int Variant
        {
            get
            {
                return variant_;
            }
        }

        /// <summary>
        /// 0-7 (based on font characteristics) if the <b>CogOCRMaxCharKeyCollection</b> that contains this key defines a font; otherwise -1
        /// </summary>
        [CogFilterThreshold((CogFilterThresholdConstants)50)]
        [DefaultValue(-1)]
        public int FontID
        {
            get
            {
                return fontID_;
            }
        }

        // ================================================================
        // Methods
        // 

        /// <summary>
        /// Returns a decoded string for <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxCharKey.CharacterCode"/>.
        /// </summary>
        /// <param name="unknownCharacterMarker">The character to return for an undecodable <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxCharKey.CharacterCode"/>.</param>
        /// <returns>The character that the current property represents.</returns>
        /// <exception cref="ArgumentNullException">
        /// <b>unknownCharacterMarker</b> cannot be <b>null</b>
        /// </exception>.
        /// <exception cref="ArgumentException">
        /// <b>unknownCharacterMarker</b> cannot be empty
        /// </exception>
        public string GetString(string unknownCharacterMarker)
        {
            // The null check must come first so that null raises ArgumentNullException; the next
            // check would otherwise report it as empty.
            if (unknownCharacterMarker == null)
            {
                throw new ArgumentNullException(
                    String.Format(
                        CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeNull),
                        "unknownCharacterMarker")
                );
            }
            if (String.IsNullOrEmpty(unknownCharacterMarker))
            {
                throw new ArgumentException(
                    String.Format(
                        CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkBlankCannotBeEmpty),
                        "unknownCharacterMarker")
                );
            }
                  
            // The native decoder takes an array of codes, so the single code is wrapped in a
            // one-element array.
            int[] norbelorChars = new int[1];
            norbelorChars[0] = CharacterCode;
            
            return Module1.CharCodesToString(norbelorChars, unknownCharacterMarker);
        }

        /// <summary>
        /// Returns a decoded string for <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxCharKey.CharacterCode"/>. Equivalent to GetString("?").
        /// </summary>
        /// <returns>The character that the current property represents.</returns>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public string GetString()
        {
            return GetString("?");
        }

        /// <summary>
        /// Test this character key for equality to a reference <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxCharKey"/>.
        /// </summary>
        /// <param name="other"> 
        /// The <b>CogOCRMaxCharKey</b> against which to test equality.
        /// </param>
        /// <returns> Returns true if each of the key properties of the reference key matches its corresponding
        /// property in this key; false otherwise
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool EqualTo(CogOCRMaxCharKey other)
        {
            // A null key is never equal, and no exception is raised.
            if (other == null)
            {
                return false;
            }
            // This is an ordinary method, not an override of Equals, so hashing and the ==
            // operator still use reference identity.
            return
                this.characterCode_ == other.characterCode_ &&
                this.instance_ == other.instance_ &&
                this.variant_ == other.variant_ &&
                this.fontID_ == other.fontID_;
        }

        /// <summary>
        /// Returns a summary string for this character key instance
        /// </summary>
        /// <returns>A summary string for this character key instance</returns>
        public override string ToString()
        {
            // Calls GetString() and therefore decodes with the "?" marker; a change to that
            // default also changes this summary text.
            return String.Format(
                CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkOCRMaxCharKeyToString),
                GetString(),
                this.characterCode_,
                this.instance_);
        }

        /// <exclude/>
        internal unsafe void SetFromccOCCharKey(ccOCCharKey* norbelorObject)
        {
            // The code is cast from unsigned to int, so a native code above int.MaxValue comes out
            // negative here.
            characterCode_ = (int)Module1.CharKeyCharCode(norbelorObject);
            instance_ = Module1.CharKeyInstance(norbelorObject);
            variant_ = Module1.CharKeyVariant(norbelorObject);
            fontID_ = Module1.CharKeyFontID(norbelorObject);
        }

        /// <exclude/>
        internal unsafe ccOCCharKey* MakeccOCCharKey(ccOCCharKey* norbelorObject)
        {
            // Resets every native field to its unset value first, so a field the setters below
            // leave alone never keeps data from earlier use of the buffer.
            Module1.InitCharKey(norbelorObject, 63488u, -1, -1, -1);
            // The cast back to unsigned restores the bits that SetFromccOCCharKey turned negative,
            // so the round trip loses nothing.
            Module1.CharKeyCharCode(norbelorObject, (uint)characterCode_);
            Module1.CharKeyInstance(norbelorObject, instance_);
            Module1.CharKeyVariant(norbelorObject, variant_);
            Module1.CharKeyFontID(norbelorObject, fontID_);
            // Returns the caller's own pointer so the call can be used inside a larger expression;
            // the buffer is still owned by the caller.
            return norbelorObject;
        }
    }

    #endregion
}
