using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.Internal.Blocks.Communication;
using Cognex.Designer.Communications.Internal.Blocks.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.InSight.IO.DataFormatTypes;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using System.ComponentModel.Composition;

namespace Cognex.Designer.InSight.IO
{
    /// <summary>
    /// Sends a byte array or string via the specified communication interface.
    /// </summary>
    [DisplayName(typeof(Properties.Resources), "SendData")]
    [Description(typeof(Properties.Resources), "SendingAByteArrayOrAStringViaTCPIPOrCOMProtocol")]
    [TypeName("SendDataBlock")]
    [Category(typeof(Properties.Resources), "CommunicationCOMAndTCPIP")]
    [FixedPinConfiguration]
    public class SendDataBlock : SendDataBlockBase
    {
        /// <summary>
        /// Executes the sequence.
        /// </summary>
        protected override void ExecuteSequence()
        {
        }
    }
}
