using Cognex.Designer.EZ.Common.Data;
using Cognex.Designer.Profiler.Models.GUITools;

namespace Cognex.Designer.Profiler.Models.Communications
{
    /// <summary>
    /// The FFP output of the profiler: its protocol type and the tokens it writes.
    /// </summary>
    public interface IFFPModel
    {
        FFPProtocolType ProtocolType { get; set; }

        FormatBufferDataDescriptionCollection OutputBufferTokens { get; set; }

        void Clear();

        void Cleanup(IGUIToolChain guiToolChain);
    }
}
