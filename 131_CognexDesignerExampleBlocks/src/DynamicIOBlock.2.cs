using System;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using System.Collections.Generic;

namespace Cognex.Designer.ExampleBlocks
{
    /// <summary>
    /// Dynamic IO Configuration mode
    /// </summary>
    public enum DynamicIOMode : int
    {
        /// <summary>
        /// Single Input/Output
        /// </summary>
        Single = 0, 

        /// <summary>
        /// Multiple Input/Output
        /// </summary>
        Multiple = 1
    };

    /// <summary>
    /// Example ConfigurableBlock with dynamic inputs/outputs
    /// </summary>
    [DisplayName("Dynamic I/O"), Description("This block is a sample plug-in that demonstrates how to dynamically configure the inputs/outputs of the block")]
    [Category("Samples.Plugins.Example Blocks"), FixedPinConfiguration, TypeName("DynamicIOBlock")]
    public class DynamicIOBlock : ConfigurableBlock
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public DynamicIOBlock()
        {
            _inputPins  = new List<Pin>();
            _outputPins = new List<Pin>();

            // The first pin pair is created with OutputType on both sides, and ReconfigureIO later
            // sets the input's type to InputType.
            _inputPins.Add (  CreateInputPin( InPinBaseName  + "1", OutputType ) );
            _outputPins.Add( CreateOutputPin( OutPinBaseName + "1", OutputType ) );
        }

        /// <summary>
        /// Input type
        /// </summary>
        [DisplayName("Input Type"),  Category("Common")]
        [BlockProperty(ConfigurationOption.Primary)]
        [TypeEditor("Type", new object[] {/* no args are required*/})]
        [Saved]
        public Type InputType
        {
            get => _inputType;
            set 
            {              
                if ( _inputType == value )
                    return;

                _inputType = value;
                
                ReconfigureIO();

                OnPropertyChanged("InputType");
            }
        }

        /// <summary>
        /// Number of dynamic IO
        /// </summary>
        [DisplayName("I/O Count"), Category("Common")]
        [BlockProperty(ConfigurationOption.Primary)]
        [TypeEditor("int", new object[] {/* no args are required*/})]
        [Saved]
        public int IOCount
        {
            get => _ioCount;
            set 
            { 
                // ReconfigureIO runs even when SetBackingField saw no change, and in Single mode
                // it forces the count back to 1.
                SetBackingField( ref _ioCount, Math.Max( 1, value ), "IOCount");

                ReconfigureIO();
            }
        }

        /// <summary>
        /// The mode of the dynamic IO
        /// </summary>
        [DisplayName("I/O Mode"), Category("Common")]
        [BlockProperty(ConfigurationOption.Primary)]
        [TypeEditor("enum", new object[] {/* no args are required*/})]
        [Saved]
        public DynamicIOMode Mode
        {
            get => _mode;
            set 
            { 
                SetBackingField( ref _mode, value, "Mode" );

                // Setting IOCount here reconfigures the pins, which collapses them to a single
                // pair.
                if (Mode == DynamicIOMode.Single )
                    IOCount = 1;
            }
        }

        /// <summary>
        /// Output type
        /// </summary>
        [DisplayName("Output Type"),  Category("Common")]
        [BlockProperty(ConfigurationOption.Primary)]
        [TypeEditor("Type", new object[] {/* no args are required*/})]
        [Saved]
        public Type OutputType
        {
            get => _outputType;
            set 
            {              
                if ( _outputType == value )
                    return;

                _outputType = value;

                ReconfigureIO();

                OnPropertyChanged("OutputType");
            }
        }

        /// <summary>
        /// Execute the block
        /// </summary>
        protected override void ExecuteSequence()
        {
            // pass all input values to an associated output
            CustomCodeToTakeTheInputsAndPassResultToOutputs();
        }

        /// <summary>
        /// A chunk of code to pass input values to an associated output
        /// </summary>
        private void CustomCodeToTakeTheInputsAndPassResultToOutputs()
        {
            // set the first output value to the last input
            _outputPins[0].Value = _inputPins[_inputPins.Count - 1].Value;

            // set the other outputs to the previous input, or abort
            for (int x = 1; x < _outputPins.Count && _outputPins.Count > 1; x++)
            {
                // Output x takes input x-1; for example, with 3 pins Out1 gets In3, Out2 gets In1
                // and Out3 gets In2.
                if (x > 0) 
                    _outputPins[x].Value = _inputPins[x - 1].Value;
            }
        }

        /// <summary>
        /// Reconfigures the inputs or outputs
        /// </summary>
        private void ReconfigureIO()
        {
            // ignore the IO count if it's single mode
            if (Mode == DynamicIOMode.Single)
                _ioCount = 1;

            // Pins are added or removed only at the end, so the existing pins and their
            // connections keep their names In1, In2 and so on.
            if (IOCount > _inputPins.Count )
            {
                for (int i = _inputPins.Count; i < IOCount; i++)
                    _inputPins.Add( CreateInputPin(String.Format("{0}{1}", InPinBaseName, i + 1), InputType ) );
            }
            else if (IOCount < _inputPins.Count )
            {
                // Removal runs from the highest index down so that RemoveAt does not shift the
                // indices still to be visited, and each pin leaves the block's Inputs before it
                // leaves the local list.
                for (int i = _inputPins.Count-1; i >= IOCount; i--)
                {
                    Inputs.Remove(_inputPins[i].Name);

                    _inputPins.RemoveAt(i);
                }
            }

            if (IOCount > _outputPins.Count )
            {
                // New outputs are created with InputType, and the type loop below corrects them to
                // OutputType.
                for (int i = _outputPins.Count; i < IOCount; i++)
                    _outputPins.Add(CreateOutputPin( String.Format("{0}{1}", OutPinBaseName, i + 1 ), InputType ) );
            }
            else if (IOCount < _outputPins.Count )
            {
                for (int i = _outputPins.Count - 1; i >= IOCount; i--)
                {
                    Outputs.Remove(_outputPins[i].Name);

                    _outputPins.RemoveAt(i);
                }
            }

            // there may be dynamic or static type configuration; force the new pins to have the right (dynamic) type, and update existing ones
            for (int i = 0; i < IOCount; i++)
            {
                // if it's the right type already, there's no work to do
                if (_inputPins[i].Type != InputType)
                    _inputPins[i].Type = InputType;
                
                // This loop assumes both lists now hold exactly IOCount pins, which is why
                // resizing happens first.
                if (_outputPins[i].Type != OutputType)
                    _outputPins[i].Type = OutputType;
            }

            // The designer is told to refresh the pin layout after pins are added, removed or
            // retyped.
            Inputs.NotifyPinOrderChanged();
            Outputs.NotifyPinOrderChanged();
        }

        private int      _ioCount   = 1;
        private Type     _inputType = typeof(bool);
        private DynamicIOMode _mode = DynamicIOMode.Multiple;
        private Type     _outputType = typeof(bool);
        private List<Pin> _inputPins;
        private List<Pin> _outputPins;
        /// <summary>
        /// These prefixes form the pin names, so changing them at run time would leave older pins
        /// with names that no longer match.
        /// </summary>
        public  static string InPinBaseName  = "In";
        public  static string OutPinBaseName = "Out";
    }
}
