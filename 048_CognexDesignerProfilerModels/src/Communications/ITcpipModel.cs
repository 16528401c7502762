using Cognex.Designer.EZ.Common.Data;
using Cognex.Designer.Profiler.Models.GUITools;

namespace Cognex.Designer.Profiler.Models.Communications
{
    /// <summary>
    /// The TCP/IP output of the profiler: server or client, its port and address, and the tokens
    /// it writes.
    /// </summary>
    public interface ITcpipModel
    {
        bool CreateClient { get; set; }

        int PortNumber { get; set; }

        string ServerIPAddress { get; set; }

        FormatBufferDataDescriptionCollection OutputBufferTokens { get; set; }

        void Clear();

        void Cleanup(IGUIToolChain guiToolChain);
    }
}
