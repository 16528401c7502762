/*
 * Ties one reflected property of a Block to the ways it can be exposed: as an input pin, an output
 * pin, or a tag registered with the host. The constructor takes the allowed and default options
 * from the property's BlockPropertyAttribute. CurrentOptions is always read through the allowed
 * mask. Update then reconciles each of Input, Output and Tag, creating the piece when its flag is
 * set and removing it otherwise. CreateDefinition copies the name and both option sets into a
 * ConfigurableBlock.BlockPropertyDefinition.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using System;
using System.Reflection;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    public class BlockPropertyAccessor
    {
        private readonly Core.ICustomProperty _CustomProperty;

        private readonly Block _Parent;

        private ConfigurationOption _AllowedOptions;

        private ConfigurationOption _CurrentOptions;

        private Pin _InputPin;

        private Pin _OutputPin;

        private PropertyTag _Tag;

        /// <summary>
        /// A null parent throws before anything is built. A property without BlockPropertyAttribute
        /// throws ArgumentException after the CustomObjectProperty is created.
        /// </summary>
        public BlockPropertyAccessor(Block parent, PropertyInfo propertyInfo)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("Parent");
            }

            _Parent = parent;
            _CustomProperty = new CustomObjectProperty(parent, propertyInfo);
            // The true argument asks for inherited attributes as well.
            var attribute = propertyInfo.GetCustomAttribute<BlockPropertyAttribute>(true);
            if (attribute == null)
            {
                throw new ArgumentException("The given property need to be associated with a " + $"'{nameof(BlockPropertyAttribute)}' attribute");
            }
            AllowedOptions = attribute.AllowedConfiguration;
            _CurrentOptions = attribute.DefaultOptions;
        }

        public string Name => _CustomProperty.Name;

        public ConfigurationOption AllowedOptions
        {
            get => _AllowedOptions;
            private set => _AllowedOptions = value;
        }

        public Core.ICustomProperty CustomProperty => _CustomProperty;

        public ConfigurationOption CurrentOptions
        {
            // The setter stores the raw value and the getter masks it. For example, allowed
            // Input|Output with current Input|Tag reads back as Input, so a flag outside the
            // allowed set is never reported or acted on.
            get => _AllowedOptions & _CurrentOptions;
            set => _CurrentOptions = value;
        }

        /// <summary>
        /// Is the data value of the given property editable?
        /// Ie is the property not an input or an output?
        /// </summary>
        public bool IsEditable => InputPin == null && OutputPin == null && Tag == null;

        /// <summary>
        /// Get the input part of this BlockProperty.
        /// </summary>
        public Pin InputPin
        {
            get => _InputPin;
            set => _InputPin = value;
        }

        /// <summary>
        /// Get the output part of this BlockProperty.
        /// </summary>
        public Pin OutputPin
        {
            get => _OutputPin;
            set => _OutputPin = value;
        }

        public PropertyTag Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        /// <summary>
        /// Handles input, then output, then tag. Each create and remove returns early when the
        /// piece is already in the wanted state, so calling Update again with unchanged options
        /// changes nothing.
        /// </summary>
        public void Update()
        {
            if ((CurrentOptions & ConfigurationOption.Input) != ConfigurationOption.None)
            {
                CreateInput();
            }
            else
            {
                RemoveInput();
            }

            if ((CurrentOptions & ConfigurationOption.Output) != ConfigurationOption.None)
            {
                CreateOutput();
            }
            else
            {
                RemoveOutput();
            }

            if ((CurrentOptions & ConfigurationOption.Tag) != ConfigurationOption.None)
            {
                CreateTag();
            }
            else
            {
                RemoveTag();
            }
        }

        /// <summary>
        /// CurrentConfiguration receives the masked options while AllowedConfiguration receives the
        /// stored allowed set.
        /// </summary>
        public ConfigurableBlock.BlockPropertyDefinition CreateDefinition()
        {
            var result = new ConfigurableBlock.BlockPropertyDefinition();
            result.Name = Name;
            result.CurrentConfiguration = CurrentOptions;
            result.AllowedConfiguration = _AllowedOptions;

            return result;
        }

        private void CreateTag()
        {
            if (_Tag != null)
            {
                return;
            }

            // The cast holds because the constructor always assigns a CustomObjectProperty to
            // _CustomProperty.
            _Tag = new PropertyTag((CustomObjectProperty)_CustomProperty);
            _Tag.SetOwner(_Parent);

            // Registers the tag under the property name with the parent block, then adds it to the
            // host tag list. RemoveTag undoes these two steps in reverse order.
            Host.Register.RegisterComponent(_Tag, _CustomProperty.Name, _Parent);
            Host.Tags.AddTag(_Tag);
        }

        private void RemoveTag()
        {
            if (_Tag == null)
            {
                return;
            }

            // The tag is removed by its handle before the component is unregistered, mirroring
            // CreateTag.
            Host.Tags.RemoveTag(_Tag.Handle);
            Host.Register.RemoveComponent(_Tag);
            _Tag = null;
        }

        private void CreateInput()
        {
            if (_InputPin != null)
            {
                return;
            }

            // Input and output pins wrap the same CustomProperty, so both read and write one
            // underlying property value.
            _InputPin = new BlockPropertyPin(_Parent, _CustomProperty);
            _InputPin.IsInput = true;
            // Pins are keyed by the property name in the parent's Inputs; RemoveInput removes them
            // by that same name.
            _Parent.Inputs.Add(_CustomProperty.Name, _InputPin);
        }

        private void RemoveInput()
        {
            if (_InputPin == null)
            {
                return;
            }

            _Parent.Inputs.Remove(_CustomProperty.Name);
            _InputPin = null;
        }

        private void CreateOutput()
        {
            if (_OutputPin != null)
            {
                return;
            }

            _OutputPin = new BlockPropertyPin(_Parent, _CustomProperty);
            _OutputPin.IsInput = false;
            // Outputs use the same name key as inputs, so one property can appear in both
            // collections at once.
            _Parent.Outputs.Add(_CustomProperty.Name, _OutputPin);
        }

        private void RemoveOutput()
        {
            if (_OutputPin == null)
            {
                return;
            }

            _Parent.Outputs.Remove(_CustomProperty.Name);
            _OutputPin = null;
        }

        /// <summary>
        /// A pin that reads and writes straight through to the block property. Its type and name
        /// are copied once at construction.
        /// </summary>
        private class BlockPropertyPin : Pin
        {
            private readonly Core.ICustomProperty _CustomProperty;

            public BlockPropertyPin(IBlock parent, Core.ICustomProperty customProperty)
            {
                _CustomProperty = customProperty;
                Type = _CustomProperty.Type;
                Name = _CustomProperty.Name;
                Parent = parent;
            }

            protected override object GetValue()
            {
                return _CustomProperty.Value;
            }

            protected override void SetValue(object value)
            {
                // Incoming values go through the base Pin's ConvertValue before being stored on
                // the property.
                _CustomProperty.Value = ConvertValue(value);
            }
        }
    }
}
