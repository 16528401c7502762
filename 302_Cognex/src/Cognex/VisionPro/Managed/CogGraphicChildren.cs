using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The child graphics of a graphic (ICogGraphicParentChild.Children), in order, with the library's collection
    /// events. It stands in for the engine's wrapper of the same name (CogGraphicChildren.cs), which points into the
    /// native engine that is not rebuilt.
    /// </summary>
    [Serializable]
    public class CogGraphicChildren : CogSerializableCollectionBase<ICogGraphic>
    {
        public CogGraphicChildren()
        {
        }

        public CogGraphicChildren(CogGraphicChildren other)
            : base(other)
        {
        }

        protected CogGraphicChildren(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override object Clone()
        {
            return new CogGraphicChildren(this);
        }

        /// <summary>
        /// The key of the item at the index, which the collection's dictionary enumerators read. The managed
        /// collection keeps no keys (its items are added without one), so an item's key is null.
        /// </summary>
        public string GetKey(int index)
        {
            if (index < 0 || index >= Count)
                throw new ArgumentOutOfRangeException("index");
            return null;
        }
    }
}
