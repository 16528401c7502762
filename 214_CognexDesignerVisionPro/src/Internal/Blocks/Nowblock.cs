using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Properties;
using System;

namespace Cognex.Designer.VisionPro.Internal.Blocks
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DisplayName(typeof(Resources), "Now")]
    [TypeName("NowBlock")]
    [Category(typeof(Resources), "Structure")]
    [Description(typeof (Resources), "SequenceBlockWhichReturnsTheCurrentDateAndTimeOn")]
    public class NowBlock : Block
    {
        private readonly Pin _dateTimePin;

        /// <summary>The name of the output pin that carries the time (the block's view model reads the pin by it).</summary>
        public static string TimeOutputPinName => Resources.NowBlock_DateTimePin;

        /// <summary>Constructor.</summary>
        public NowBlock()
        {
            // The output pin carries a DateTime value.
            _dateTimePin = CreateOutputPin(Resources.NowBlock_DateTimePin, typeof (DateTime));
        }

        /// <summary>Execute the block's operation.</summary>
        protected override void ExecuteSequence()
        {
            // Local time, read on each execution, so every run outputs the time of that run.
            _dateTimePin.Value = DateTime.Now;
        }
    }
}
