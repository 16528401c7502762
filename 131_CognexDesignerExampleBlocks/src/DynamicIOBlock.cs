/*
 * Keeps a configurable number of paired input and output pins named In1..InN and Out1..OutN, with
 * their count, types and mode set at design time. Each change to InputType, OutputType or IOCount,
 * and switching Mode to Single, goes through ReconfigureIO. ReconfigureIO grows or trims both pin
 * lists from the end, retypes the remaining pins and reports the new pin order. On execution,
 * values pass through rotated: Out1 receives the last input, and each later output receives the
 * input one position before it.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.ExampleBlocks
{
	[DisplayName("Dynamic I/O")]
	[Description("This block is a sample plug-in that demonstrates how to dynamically configure the inputs/outputs of the block")]
	[FixedPinConfiguration]
	[Category("Samples.Plugins.Example Blocks")]
	[TypeName("DynamicIOBlock")]
	public class DynamicIOBlock : ConfigurableBlock
	{
		public static string InPinBaseName = "In";
		public static string OutPinBaseName = "Out";

		/// <summary>
		/// Starts at 1 to match the single pair the constructor creates.
		/// </summary>
		private int _ioCount = 1;

		private List<Pin> _inputPins;

		private Type _inputType = typeof(bool);

		private DynamicIOMode _mode = DynamicIOMode.Multiple;

		private List<Pin> _outputPins;

		private Type _outputType = typeof(bool);

		public DynamicIOBlock()
		{
			_inputPins = new List<Pin>();
			_outputPins = new List<Pin>();
			_inputPins.Add(CreateInputPin(InPinBaseName + "1", OutputType));
			_outputPins.Add(CreateOutputPin(OutPinBaseName + "1", OutputType));
		}

		[DisplayName("Input Type")]
		[Category("Common")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		[TypeEditor("Type", new object[] { })]
		[Saved]
		public Type InputType
		{
			get
			{
				return _inputType;
			}
			set
			{
				if (!(_inputType == value))
				{
					_inputType = value;
					ReconfigureIO();
					OnPropertyChanged("InputType");
				}
			}
		}

		[DisplayName("I/O Count")]
		[Category("Common")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		[TypeEditor("int", new object[] { })]
		[Saved]
		public int IOCount
		{
			get
			{
				return _ioCount;
			}
			set
			{
				// ReconfigureIO runs even when the value is unchanged; with a matching count it
				// only retypes and renotifies.
				SetBackingField(ref _ioCount, value, "IOCount");
				ReconfigureIO();
			}
		}

		[DisplayName("I/O Mode")]
		[Category("Common")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		[TypeEditor("enum", new object[] { })]
		[Saved]
		public DynamicIOMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				SetBackingField(ref _mode, value, "Mode");
				// Going through the IOCount setter rather than the field makes the pins shrink to
				// one pair right away.
				if (Mode == DynamicIOMode.Single)
				{
					IOCount = 1;
				}
			}
		}

		[DisplayName("Output Type")]
		[Category("Common")]
		[BlockProperty(ConfigurationOption.DesignTime | ConfigurationOption.FixedPin, ConfigurationOption.DesignTime)]
		[TypeEditor("Type", new object[] { })]
		[Saved]
		public Type OutputType
		{
			get
			{
				return _outputType;
			}
			set
			{
				if (!(_outputType == value))
				{
					_outputType = value;
					ReconfigureIO();
					OnPropertyChanged("OutputType");
				}
			}
		}

		protected override void ExecuteSequence()
		{
			CustomCodeToTakeTheInputsAndPassResultToOutputs();
		}

		private void CustomCodeToTakeTheInputsAndPassResultToOutputs()
		{
			if (_outputPins.Count == 0 || _inputPins.Count == 0)
			{
				return;
			}
			// Example with 3 pairs: Out1 = In3, Out2 = In1, Out3 = In2.
			_outputPins[0].Value = _inputPins[_inputPins.Count - 1].Value;
			for (int i = 1; i < _outputPins.Count && _outputPins.Count > 1; i++)
			{
				if (i > 0)
				{
					_outputPins[i].Value = _inputPins[i - 1].Value;
				}
			}
		}

		private void ReconfigureIO()
		{
			if (Mode == DynamicIOMode.Single)
			{
				// Writes the field rather than the property so that ReconfigureIO is not entered
				// again.
				_ioCount = 1;
			}
			if (IOCount > _inputPins.Count)
			{
				// Numbering continues from the current count; growing from 1 to 3 adds In2 and
				// In3.
				for (int i = _inputPins.Count; i < IOCount; i++)
				{
					_inputPins.Add(CreateInputPin($"{InPinBaseName}{i + 1}", InputType));
				}
			}
			else if (IOCount < _inputPins.Count)
			{
				// Removes from the end so earlier indices stay valid; Math.Max lets a negative
				// count remove every pin.
				for (int num = _inputPins.Count - 1; num >= Math.Max(IOCount, 0); num--)
				{
					// The pin is removed both from the block's Inputs collection, by name, and
					// from the local list, keeping the two in step.
					base.Inputs.Remove(_inputPins[num].Name);
					_inputPins.RemoveAt(num);
				}
			}
			if (IOCount > _outputPins.Count)
			{
				for (int j = _outputPins.Count; j < IOCount; j++)
				{
					// New output pins start with InputType, and the retyping loop below then sets
					// them to OutputType.
					_outputPins.Add(CreateOutputPin($"{OutPinBaseName}{j + 1}", InputType));
				}
			}
			else if (IOCount < _outputPins.Count)
			{
				for (int num2 = _outputPins.Count - 1; num2 >= Math.Max(IOCount, 0); num2--)
				{
					base.Outputs.Remove(_outputPins[num2].Name);
					_outputPins.RemoveAt(num2);
				}
			}
			// After resizing, both lists hold IOCount pins, so index k is in range; with a
			// negative count the loop does not run.
			for (int k = 0; k < IOCount; k++)
			{
				if (_inputPins[k].Type != InputType)
				{
					_inputPins[k].Type = InputType;
				}
				if (_outputPins[k].Type != OutputType)
				{
					_outputPins[k].Type = OutputType;
				}
			}
			// Both collections are notified on every reconfiguration, even when only types
			// changed.
			base.Inputs.NotifyPinOrderChanged();
			base.Outputs.NotifyPinOrderChanged();
		}
	}
}
