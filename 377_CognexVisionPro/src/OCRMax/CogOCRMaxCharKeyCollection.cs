using System;
using System.Runtime.InteropServices;

// VisionPro namespaces
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.OCRMax
{
    #region CogOCRMaxCharKeyCollection class
    /// <summary>
    /// A collection of <see cref="Cognex.VisionPro.OCRMax.CogOCRMaxCharKey"/> objects.
    /// </summary>
    [Serializable()]
    public class CogOCRMaxCharKeyCollection : CogSerializableCollectionBase<CogOCRMaxCharKey>
    {
        /// <exclude/>
        public CogOCRMaxCharKeyCollection(string text, string unknownCharacterMarker)
        {
            // Each decoded code becomes one key whose instance, variant and font are all -1; the
            // input text is not checked here, unlike the marker checks in GetString.
            int[] norbelorChars = Module1.StringToCharCodes(text, unknownCharacterMarker);
            for (int norbelorCharsIndex = 0; norbelorCharsIndex < norbelorChars.Length; norbelorCharsIndex++)
            {
                int charCode = norbelorChars[(int)norbelorCharsIndex];
                this.Add(new CogOCRMaxCharKey(charCode, -1, -1, -1));
            }
        }

        /// <exclude/>
        public CogOCRMaxCharKeyCollection(CogOCRMaxCharKeyCollection other, [MarshalAs(UnmanagedType.U1)] bool deepCopy)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // A shallow copy shares the key objects themselves. A deep copy makes new keys but
            // keeps null entries as null, since the key copy constructor would throw on them.
            foreach(CogOCRMaxCharKey item in other)
            {
                if (deepCopy)
                {
                    if(item == null)
                        this.Add(item);
                    else
                        this.Add(new CogOCRMaxCharKey(item));
                }
                else
                {
                    this.Add(item);
                }
            }
        }

        /// <exclude/>
        public CogOCRMaxCharKeyCollection(params CogOCRMaxCharKey[] items)
        {
            // Passing null as the params array itself throws NullReferenceException at
            // items.Length.
            for (int itemsIndex = 0; itemsIndex < items.Length; itemsIndex++)
            {
                Add((CogOCRMaxCharKey)items[(int)itemsIndex]);
            }
        }

        // ================================================================
        // Special serialization constructor to allow deserializing previous versions
        // ================================================================
        /// <exclude/>
        protected CogOCRMaxCharKeyCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
        }

        // ================================================================
        // Methods
        // 

        /// <summary>
        /// Returns a decoded string corresponding to one or more character keys in the collection
        /// </summary>
        /// <param name="unknownCharacterMarker">The character to return for an undecodable <see cref="CogOCRMaxCharKey.CharacterCode"/> objects within the current collection.</param>
        /// <returns>A string corresponding to the collection of character keys</returns>
        /// <exception cref="ArgumentNullException">
        /// <b>unknownCharacterMarker</b> cannot be <b>null</b>
        /// </exception>.
        /// <exception cref="ArgumentException">
        /// <b>unknownCharacterMarker</b> cannot be empty
        /// </exception>
        public string GetString(string unknownCharacterMarker)
        {
            // Same checks and order as CogOCRMaxCharKey.GetString, so that null and empty raise
            // different exception types.
            if (unknownCharacterMarker == null)
            {
                throw new ArgumentNullException(
                    String.Format(
                        CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys), Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys.RkBlankCannotBeNull),
                        "unknownCharacterMarker")
                );
            }
            if (String.IsNullOrEmpty(unknownCharacterMarker))
            {
                throw new ArgumentException(
                    String.Format(
                        CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys), Cognex.VisionPro.OCRMax.Implementation.Resources.CogOCRMaxResourceKeys.RkBlankCannotBeEmpty),
                        "unknownCharacterMarker")
                );
            }           
       
            // Only CharacterCode is sent to the decoder; instance, variant and font are ignored.
            // For example, two keys that differ only in variant decode to the same text.
            int[] norbelorChars = new int[Count];

            for (int norbelorCharsIndex = 0; norbelorCharsIndex < Count; norbelorCharsIndex++)
            {
                // A null entry in the collection throws NullReferenceException here.
                norbelorChars[(int)norbelorCharsIndex] = this[(int)norbelorCharsIndex].CharacterCode;
            }
            // An empty collection sends an empty array to the decoder.
            return Module1.CharCodesToString(norbelorChars, unknownCharacterMarker);
        }

        /// <summary>
        /// Returns a decoded string for a collection of character keys. Equivalent to GetString("?")
        /// </summary>
        /// <returns>A string corresponding to the collection of character keys</returns>
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public string GetString()
        {
            return GetString("?");
        }
    }
    #endregion
}
