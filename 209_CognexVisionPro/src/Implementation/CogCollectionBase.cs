using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// The collection base that the job manager's and the application wizard's typed collections (parts 235, 236)
    /// and 148's position list derive from, by the name they give it: the serializable list with its
    /// collection events, insert/replace hooks, InnerList/List and Clone of <see cref="CogSerializableCollectionBase"/>.
    /// </summary>
    [Serializable]
    public class CogCollectionBase : CogSerializableCollectionBase
    {
        public CogCollectionBase()
        {
        }

        /// <summary>A copy of other's items (cloned where they can be), each through the insert hooks.</summary>
        public CogCollectionBase(CogCollectionBase other) : base(other)
        {
        }

        protected CogCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
