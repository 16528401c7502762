/*
 * Holds the serializable FFP protocol settings, which are a protocol type and a collection of
 * output buffer tokens, and exports them as one shared instance through System.Composition. Clear
 * puts back the defaults. Cleanup detaches tokens from tools that are no longer in a GUI tool
 * chain.
 */
using System.Composition;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.EZ.Common.Data;
using Cognex.Designer.EZ.Models;
using Cognex.Designer.EZ.Models.Terminals;
using Cognex.Designer.Profiler.Models.GUITools;

namespace Cognex.Designer.Profiler.Models.Communications
{
    [Shared]
    [Export(typeof(IFFPModel))]
    [DataContract(Name = "FFPModel")]
    public class FFPModel : IFFPModel
    {
        public const int MaximumNumberOfSoftEvents = 32;
        public FFPModel()
        {
            // A new instance and a cleared one start from the same state: no protocol and no
            // tokens.
            Clear();
        }

        public void Clear()
        {
            ProtocolType = FFPProtocolType.None;
            // A new empty collection replaces the old one, so code still holding the old
            // collection keeps its items.
            OutputBufferTokens = new FormatBufferDataDescriptionCollection();
        }

        public void Cleanup(IGUIToolChain guiToolChain)
        {
            foreach(var item in OutputBufferTokens)
            {
                // Only the terminal link is dropped: the token stays in the collection, and tokens
                // without a terminal are left unchanged.
                if (item.Terminal != null && !guiToolChain.Tools.Contains(item.Terminal.Tool))
                    item.Terminal = null;
            }
        }

        [DataMember]
        public FFPProtocolType ProtocolType { get; set; }

        [DataMember]
        public FormatBufferDataDescriptionCollection OutputBufferTokens { get; set; }
    }
}
