/*
 * Inverts a single boolean: the constructor creates a bool input pin and a bool output pin, and
 * each sequence run writes the negation of the input pin's value to the output pin.
 */
namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using System;

    using Cognex.Designer.Core;

    using Cognex.Designer.Sequences.Properties;

    [TypeName("NotBlock")]
    [DisplayName(typeof(Resources), nameof(Resources.Not))]
    [Category(typeof(Resources), nameof(Resources.MathAndLogicLogic), "Math")]
    [Description(typeof(Resources), nameof(Resources.UnarySequenceBlockWhichNegatesTheValueReceivedOn))]
    public class NotBlock : Block
    {
        public NotBlock()
            : base()
        {
            // Both pins must exist before ExecuteSequence, which reads them without a null check.
            this.InputPin = this.CreateInputPin<bool>(Resources.Value);
            this.OutputPin = this.CreateOutputPin<bool>(Resources.Not);
        }

        public GenericPin<bool> InputPin
        {
            get;
            set;
        }

        public GenericPin<bool> OutputPin
        {
            get;
            set;
        }

        protected override void ExecuteSequence()
        {
            // Example: input true gives output false, and input false gives output true.
            this.OutputPin.Value = !this.InputPin.Value;
        }
    }

}
