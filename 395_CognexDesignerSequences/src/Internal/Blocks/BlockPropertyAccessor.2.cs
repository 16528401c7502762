/*
 * Ties one reflected property of a configurable block to up to three exposures: an input pin, an
 * output pin and a host property tag. The constructor reads the property's BlockPropertyAttribute
 * for the allowed and default options. CurrentOptions is always masked by AllowedOptions, and
 * Update creates or removes each exposure to match the masked flags. Pins are added to the
 * parent's Inputs or Outputs under the property name, while the tag is registered and added to the
 * host. CreateDefinition snapshots the name and both option sets, and the nested pin class reads
 * and writes the property value directly.
 */
using System;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    internal class BlockPropertyAccessor
    {
        private readonly ICustomProperty _customProperty;
        private readonly ConfigurableBlock _parent;
        private ConfigurationOption _currentOptions;
        private ConfigurationOption _allowedOptions;
        private Pin _inputPin, _outputPin;
        private PropertyTag _tag;

        public BlockPropertyAccessor(ConfigurableBlock parent, PropertyInfo propertyInfo)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));

            _parent = parent;
            _customProperty = new CustomObjectProperty(parent, propertyInfo);

            var blockPropertyAttribute = propertyInfo.GetCustomAttribute<BlockPropertyAttribute>(true);
            // Only properties marked with BlockPropertyAttribute can be wrapped; without it there
            // are no allowed or default options to start from.
            if (blockPropertyAttribute == null) throw new ArgumentException(nameof(propertyInfo));

            AllowedOptions = blockPropertyAttribute.AllowedConfiguration;
            CurrentOptions = blockPropertyAttribute.DefaultOptions;
        }

        public string Name => _customProperty.Name;

        public ConfigurationOption AllowedOptions
        {
            get { return _allowedOptions; }
            private set { _allowedOptions = value; }
        }

        public ICustomProperty CustomProperty => _customProperty;

        public ConfigurationOption CurrentOptions
        {
            // The setter stores the raw value, but readers only see the allowed part. For example,
            // if Input|Tag is allowed and Input|Output is set, this returns Input, so Update never
            // creates an output pin.
            get { return AllowedOptions & _currentOptions; }
            set { _currentOptions = value; }
        }

        /// <summary>
        /// The property counts as editable only while it has no pin and no tag attached.
        /// </summary>
        public bool IsEditable => InputPin == null && OutputPin == null && Tag == null;

        public Pin InputPin
        {
            get { return _inputPin; }
            set { _inputPin = value; }
        }

        public Pin OutputPin
        {
            get { return _outputPin; }
            set { _outputPin = value; }
        }

        public PropertyTag Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Setting CurrentOptions alone changes nothing, so Update must be called afterwards.
        /// Repeated calls are harmless, because each create step skips an exposure that already
        /// exists and each delete step skips one that is absent.
        /// </summary>
        public void Update()
        {
            // Input Pins
            if ((CurrentOptions & ConfigurationOption.Input) != 0) CreateOrUpdateInputPin();
            else DeleteInputPin();

            // Output Pins
            if ((CurrentOptions & ConfigurationOption.Output) != 0) CreateOrUpdateOutputPin();
            else DeleteOutputPin();

            // Property Tags
            if ((CurrentOptions & ConfigurationOption.Tag) != 0) CreateOrUpdateTag();
            else DeleteTag();
        }

        /// <summary>
        /// CurrentConfiguration receives the masked options, so a definition never records a flag
        /// outside AllowedConfiguration.
        /// </summary>
        public ConfigurableBlock.BlockPropertyDefinition CreateDefinition()
        {
            var propdef = new ConfigurableBlock.BlockPropertyDefinition();
            propdef.Name = Name;
            propdef.CurrentConfiguration = CurrentOptions;
            propdef.AllowedConfiguration = AllowedOptions;
            return propdef;
        }

        #region Helpers

        private void CreateOrUpdateTag()
        {
            // An existing tag is kept as it is, and only a missing one is created.
            if (Tag == null)
            {
                // Create a new property tag
                Tag = new PropertyTag((CustomObjectProperty)_customProperty);
                Tag.SetOwner(_parent);

                // The tag is registered under the property name with the parent block before it is
                // added to the host's tags.
                Cognex.Designer.Core.Internal.Host.Register.RegisterComponent(Tag, _customProperty.Name, _parent);

                // Add the tag to the host
                Cognex.Designer.Core.Internal.Host.Tags.AddTag(Tag);
            }
        }

        private void DeleteTag()
        {
            if (Tag != null)
            {
                // Remove the tag from the host
                Cognex.Designer.Core.Internal.Host.Tags.RemoveTag(Tag.Handle);

                // Unregister the compoenent with the register
                Cognex.Designer.Core.Internal.Host.Register.RemoveComponent(Tag);
                // Clearing the field lets a later Update create a fresh tag.
                Tag = null;
            }
        }

        private void CreateOrUpdateInputPin()
        {
            if (InputPin == null)
            {
                // Create a new pin
                InputPin = new BlockPropertyPin(_parent, _customProperty);
                // The same pin class serves both directions, and only this flag makes the pin an
                // input.
                InputPin.IsInput = true;

                // Add to the input pins
                _parent.Inputs.Add(_customProperty.Name, InputPin);
            }
        }

        private void DeleteInputPin()
        {
            // Is there an existing input pin?
            if (InputPin != null)
            {
                // Remove pin
                _parent.Inputs.Remove(_customProperty.Name);
                // Clearing the field lets a later Update add a new input pin under the same name.
                InputPin = null;
            }
        }
        private void CreateOrUpdateOutputPin()
        {
            if (OutputPin == null)
            {
                // Create a new pin
                OutputPin = new BlockPropertyPin(_parent, _customProperty);
                OutputPin.IsInput = false;

                // Add to the output pins
                _parent.Outputs.Add(_customProperty.Name, OutputPin);
            }
        }

        private void DeleteOutputPin()
        {
            // Is there an existing output pin?
            if (OutputPin != null)
            {
                // Remove pin
                _parent.Outputs.Remove(_customProperty.Name);
                // Clearing the field lets a later Update add a new output pin under the same name.
                OutputPin = null;
            }
        }

        #endregion

        #region Block Pin Class

        /// <summary>
        /// Pin that reads and writes the value of a block property.
        /// </summary>
        private class BlockPropertyPin : Pin
        {
            private readonly ICustomProperty _customProperty;

            /// <summary>
            /// The pin's Type and Name are copied from the property once, when the pin is built.
            /// </summary>
            public BlockPropertyPin(IBlock parent, ICustomProperty property)
            {
                _customProperty = property;
                Type = property.Type;
                Name = property.Name;
                Parent = parent;
            }

            protected override object GetValue()
            {
                return _customProperty.Value;
            }

            protected override void SetValue(object value)
            {
                // The incoming value passes through the base class's ConvertValue before it is
                // written to the block property.
                _customProperty.Value = ConvertValue(value);
            }
        }

        #endregion
    }
}
