using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;


namespace Cognex.Designer.ExampleBlocks
{
    /// <summary>
    /// Example ConfigurableBlock that has a style associated with it
    /// </summary>
    [DisplayName("Styled Block"), Description("This block is a sample plug-in that demonstrates how to style a block (works with StyledBlockView)")]
    [Category("Samples.Plugins.Example Blocks"), FixedPinConfiguration, TypeName("StyledBlock")]
    public class StyledBlock : ConfigurableBlock
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public StyledBlock()
        {
            // The input is never read; the pins exist so that the styled block can be wired into a
            // sequence.
            _input1  = CreateInputPin<bool>("Input1");
            _output1 = CreateOutputPin<bool>("Output1");
        }

        /// <summary>
        /// Sets and gets the custom string property
        /// </summary>
        [DisplayName("Custom Property"), Category("Common")]
        [BlockProperty(ConfigurationOption.Primary)]
        [TypeEditor("string", new object[] {/* no args are required*/})]
        [Published]  // exposes this to the view
        public string CustomProperty 
        { 
            get => _customProperty; 
            // SetBackingField raises the change notification that the published property relies on
            // to refresh the view.
            set => SetBackingField( ref _customProperty, value, "CustomProperty"); 
        }

        /// <summary>
        /// Sets and gets the expanded custom string property
        /// </summary>
        [DisplayName("Custom Property Extended"), Category("Common")]
        [BlockProperty(ConfigurationOption.Primary)]
        [TypeEditor("string", new object[] {/* no args are required*/})]
        [Published]  // exposes this to the view
        public string CustomPropertyExpanded 
        { 
            get => _customPropertyExpanded; 
            set => SetBackingField( ref _customPropertyExpanded, value, "CustomPropertyExpanded"); 
        }


        /// <summary>
        /// Executes the block
        /// </summary>
        protected override void ExecuteSequence()
        {
            // The output is always true, whatever the input, so downstream blocks see that this
            // block ran.
            _output1.Value = true;
        }

        /// <summary>
        /// These defaults are what the view shows until the user edits the properties.
        /// </summary>
        private string        _customProperty          = "Info here ..";
        private string        _customPropertyExpanded  = "This is the expanded information";
        private readonly GenericPin<bool> _input1;
        private readonly GenericPin<bool> _output1;

    }
}
