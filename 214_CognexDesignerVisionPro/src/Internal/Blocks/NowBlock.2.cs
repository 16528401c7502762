/*
 * Sequence block that creates a single DateTime output pin named "Value" and, on every execution,
 * writes the local current time to it, so the pin reflects when the block last ran.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;


namespace Cognex.Designer.VisionPro.Internal.Blocks
{
    [Category(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Structure")]
    [DisplayName(typeof(Cognex.Designer.VisionPro.Properties.Resources), "Now")]
    [Description(typeof(Cognex.Designer.VisionPro.Properties.Resources), "SequenceBlockWhichReturnsTheCurrentDateAndTimeOn")]
    [TypeName("NowBlock")]
    public class NowBlock : Block
    {
        private readonly Pin m_Pin;

        public NowBlock() : base()
        {
            m_Pin = CreateOutputPin("Value", typeof(System.DateTime));
        }

        protected override void ExecuteSequence()
        {
            m_Pin.Value = System.DateTime.Now;
        }
    }
}
