using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    // CogTagGenerator
    /// <summary>
    /// Generates unique tags for queueing inputs and accessing outputs
    /// </summary>

    [Serializable]
    internal class CogTagGenerator : CogSerializableObjectBase
    {
        private int _tag;
        private readonly object _tagLock = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        public CogTagGenerator()
        {
        }

        /// <summary>
        /// Invokes tag generation
        /// </summary>
        public int Tag
        {
            get
            {
                int returnVal;

                lock (_tagLock)
                {
                    // The post-increment returns the value from before the increment, so the first
                    // tag is 0.
                    returnVal = _tag++;
                }

                return returnVal;
            }
        }

        /// <summary>
        /// The deserialization constructor leaves the field at its default, so the tag count starts
        /// again from 0.
        /// </summary>
        private CogTagGenerator(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
