/*
 * Declares a designer sequence block for sending data, derived from the shared communications send
 * base, with its sequence execution overridden by an empty method.
 */
namespace Cognex.Designer.InSight.IO
{
    /// <summary>
    /// The display name, category and description arguments are keys looked up in the Resources
    /// class rather than literal text, so renaming one needs a matching resource entry.
    /// </summary>
    [Cognex.Designer.Sequences.Internal.FixedPinConfiguration, Cognex.Designer.Core.TypeName("SendDataBlock"), Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.IO.Properties.Resources), "SendData"), Cognex.Designer.Core.Category(typeof(Cognex.Designer.InSight.IO.Properties.Resources), "CommunicationCOMAndTCPIP"), Cognex.Designer.Core.Description(typeof(Cognex.Designer.InSight.IO.Properties.Resources), "SendingAByteArrayOrAStringViaTCPIPOrCOMProtocol")]
    public class SendDataBlock : Cognex.Designer.Communications.Internal.Blocks.Communication.SendDataBlockBase
    {
        protected override void ExecuteSequence()
        {
        }
    }
}
