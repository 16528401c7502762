/*
 * Holds the serializable TCP/IP communication settings, exported as one shared instance through
 * System.Composition. These are whether to create a client, a port, a server IP address string,
 * and output buffer tokens. Clear restores the defaults, and Cleanup unlinks tokens whose
 * terminal's tool has left a GUI tool chain.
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
    [Export(typeof(ITcpipModel))]
    [DataContract(Name = "TcpipModel")]
    public class TcpipModel : ITcpipModel
    {
        public TcpipModel()
        {
           Clear();
        }

        public void Clear()
        {
            // Client creation starts off, and the port and address get fixed defaults. The token
            // collection is swapped for a new empty one rather than emptied in place.
            CreateClient = false;
            PortNumber = 5001;
            ServerIPAddress = "192.168.100.100";
            OutputBufferTokens = new FormatBufferDataDescriptionCollection();
        }

        public void Cleanup(IGUIToolChain guiToolChain)
        {
            foreach (var item in OutputBufferTokens)
            {
                // The token itself remains in the collection with a null terminal. Tokens that
                // already have no terminal are skipped.
                if (item.Terminal != null && !guiToolChain.Tools.Contains(item.Terminal.Tool))
                    item.Terminal = null;
            }
        }

        [DataMember]
        public bool CreateClient
        {
            get; set;
        }

        [DataMember]
        public int PortNumber
        {
            get; set;
        }

        /// <summary>
        /// Stored as free text. Nothing here checks its format.
        /// </summary>
        [DataMember]
        public string ServerIPAddress
        {
            get; set;
        }

        [DataMember]
        public FormatBufferDataDescriptionCollection OutputBufferTokens { get; set; }
    }
}
