using System;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
    /// <summary>
    /// Base class for a named stream.
    /// </summary>
    [Serializable]
    public class CogDLRuntimeStream : CogSerializableChangedEventBase
    {
        #region Private data members

        /// <summary>
        /// A stream made by the parameterless constructor keeps the name "default".
        /// </summary>
        internal string mName = "default";
        private const long Sf0 = 0x1L;
        protected const long SfNextSf = 0x1L;
        #endregion

        #region "Tors

        /// <summary>
        /// Create a stream with the given name.
        /// </summary>
        internal CogDLRuntimeStream(string name)
        {
            // The name is stored as passed in; a null name is not rejected.
            mName = name;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The object being copied from.</param>
        public CogDLRuntimeStream(CogDLRuntimeStream other)
        {
            if (other == null)
                throw (new ArgumentNullException("other"));
            mName = other.mName;
        }

        /// <summary>
        /// Serialization constructor.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The streaming context.</param>
        private CogDLRuntimeStream(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Leaves the name at its field default of "default".
        /// </summary>
        internal CogDLRuntimeStream()
        { }

        public string Name {get { return mName;  }}

        #endregion
    }
}
