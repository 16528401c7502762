using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Properties;

namespace Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    /// <summary>
    /// A sequence block which takes the logical NOT of the value in its input pin 
    /// and returns it through its output pin.
    /// </summary>
    [Description(typeof(Resources), "UnarySequenceBlockWhichNegatesTheValueReceivedOn")]
    [DisplayName(typeof(Resources), "Not")]
    [TypeName("NotBlock")]
    [Category(typeof(Resources), "MathAndLogicLogic","Math")]
    public class NotBlock : Block
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NotBlock()
        {
            // The pins are created in the constructor so they exist before any execution. The
            // setters allow them to be replaced later.
            InputPin = this.CreateInputPin<bool>("Input");
            OutputPin = this.CreateOutputPin<bool>("Output");
        }

        /// <summary>
        /// Gets/sets the Input Pin
        /// </summary>
        public GenericPin<bool> InputPin { get; set; }

        /// <summary>
        /// Gets/sets the Output Pin
        /// </summary>
        public GenericPin<bool> OutputPin { get; set; }

        #region Block overrides
        /// <summary>
        /// Block execution handler method.
        /// </summary>
        protected override void ExecuteSequence()
        {
            // The input is typed bool, so no conversion is needed. An unset pin's value is negated
            // as it stands.
            OutputPin.Value = !InputPin.Value;
        }
        #endregion
    }
}
