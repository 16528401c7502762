using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An ordered collection of graphics (shapes, labels…) with the collection events and the
    /// Changed event of the library's collections. It stands in for the engine's wrapper in
    /// CogGraphicCollection.cs, which points into the native engine that is not rebuilt.
    /// </summary>
    [Serializable]
    public class CogGraphicCollection : CogSerializableCollectionBase<ICogGraphic>
    {
        public CogGraphicCollection()
        {
        }

        public CogGraphicCollection(CogGraphicCollection other)
            : base(other)
        {
        }

        protected CogGraphicCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override object Clone()
        {
            return new CogGraphicCollection(this);
        }
    }
}
