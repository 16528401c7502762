using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An ordered collection of interactive graphics, with the collection events and the Changed event of the
    /// library's collections (no part held it; the display's interactive containers and the tools' result graphics
    /// take it). Managed, like <see cref="CogGraphicCollection"/>.
    /// </summary>
    [Serializable]
    public class CogGraphicInteractiveCollection : CogSerializableCollectionBase<ICogGraphicInteractive>
    {
        public CogGraphicInteractiveCollection()
        {
        }

        public CogGraphicInteractiveCollection(CogGraphicInteractiveCollection other)
            : base(other)
        {
        }

        protected CogGraphicInteractiveCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override object Clone()
        {
            return new CogGraphicInteractiveCollection(this);
        }
    }
}
