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
    /// Receives data via the specified communication interface.
    /// </summary>
    [FixedPinConfiguration]
    [Description(typeof(Properties.Resources), "ReceiveByteArrayOrStringViaTCPIPOrCOMProtocol")]
    [DisplayName(typeof(Properties.Resources), "ReceiveData")]
    [TypeName("ReceiveDataBlock")]
    [Category(typeof(Properties.Resources), "CommunicationCOMAndTCPIP")]
    public class ReceiveDataBlock : ReceiveDataBlockBase
    {
        /// <summary>
        /// Executes the sequence.
        /// </summary>
        protected override void ExecuteSequence()
        {
        }
    }
}
