#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences.Internal.Blocks;

#endregion

namespace Cognex.Designer.Sequences
{
	/// <summary>
	/// Base class for blocks with configurable pin properties available. 
	/// The pins are defined according to the properties in derieved class.
	/// The pin is configurable according to the <see cref="ConfigurationOption"/> configuration option 
	/// in the properties of the derieved class.
	/// A block cannot contain pins that don't have a property in its derived class.
	/// A block can have properties that are not pins. 
	/// The only requirement to be a pin is that the property is required by the user for configuration, 
	/// typically for property editors (e.g., zone inputs of <see cref="CameraAcquisition"/>.
	/// </summary>
	[Managed]
	abstract public class ConfigurableBlock : Block, IDynamicPropertyProvider
	{
		/// <summary>
		/// Defines information about block properties that are displayed for the program designer for configuration on the <see cref="ProductionLine"/>. 
		/// </summary>
		[DataContract(Name = "BlockPropertyDefinition")]
		public class BlockPropertyDefinition
		{
			/// <summary>
			/// Initializes a new instance of BlockPropertyDefinition.
			/// </summary>
			public BlockPropertyDefinition()
			{

				// Every option starts allowed, so a new definition's current configuration is
				// limited only by what the pin and tag setters store.
				AllowedConfiguration = ConfigurationOption.All;
			}

			[OnDeserializing]
			private void OnDeserializing(StreamingContext context)
			{
				AllowedConfiguration = ConfigurationOption.All;
			}

			/// <summary>
			/// Gets or sets the name of the property.
			/// </summary>
			[DataMember(Order = 1)]
			public string Name
			{
				get => _name;
				set => _name = value;
			}

			/// <summary>
			/// Gets or sets whether this property is defined as an inout pin.
			/// </summary>
			[DataMember(Order = 2)]
			public bool IsInputPin
			{
				// The getter reads the masked CurrentConfiguration but the setter writes the raw
				// bits, so setting a disallowed pin reads back false until that option is allowed.
				get => (CurrentConfiguration & ConfigurationOption.Input) != 0;
				set
				{
					if (value)
						_currentConfiguration |= ConfigurationOption.Input;
					else
						_currentConfiguration &= ~ConfigurationOption.Input;
				}
			}

			/// <summary>
			/// Gets or sets whether this property is defined as an output pin.
			/// </summary>
			[DataMember(Order = 3)]
			public bool IsOutputPin
			{
				get => (CurrentConfiguration & ConfigurationOption.Output) != 0;
				set
				{
					if (value)
						_currentConfiguration |= ConfigurationOption.Output;
					else
						_currentConfiguration &= ~ConfigurationOption.Output;
				}
			}

			/// <summary>
			/// Gets or sets whether this property is defined as an tag pin.
			/// </summary>
			[DataMember(Order = 4)]
			public bool IsTag
			{
				get => (CurrentConfiguration & ConfigurationOption.Tag) != 0;
				set
				{
					if (value)
						_currentConfiguration |= ConfigurationOption.Tag;
					else
						_currentConfiguration &= ~ConfigurationOption.Tag;
				}
			}

			/// <summary>
			/// Gets or sets whether this property can be defined as an inout pin.
			/// If false, the property cannot be defined as an inout pin.
			/// </summary>
			public bool IsInputEnabled
			{
				get => (_allowedConfiguration & ConfigurationOption.Input) != 0;
				set
				{
					if (value)
						_allowedConfiguration |= ConfigurationOption.Input;
					else
						_allowedConfiguration &= ~ConfigurationOption.Input;
				}
			}

			/// <summary>
			/// Gets or sets whether this property can be defined as an output pin.
			/// If false, the property cannot be defined as an output pin.
			/// </summary>
			public bool IsOutputEnabled
			{
				get => (_allowedConfiguration & ConfigurationOption.Output) != 0;
				set
				{
					if (value)
						_allowedConfiguration |= ConfigurationOption.Output;
					else
						_allowedConfiguration &= ~ConfigurationOption.Output;
				}
			}

			/// <summary>
			/// Gets or sets whether this property can be defined as an tag pin.
			/// If false, the property cannot be defined as an input tag pin.
			/// </summary>
			public bool IsTagEnabled
			{
				get => (_allowedConfiguration & ConfigurationOption.Tag) != 0;
				set
				{
					if (value)
						_allowedConfiguration |= ConfigurationOption.Tag;
					else
						_allowedConfiguration &= ~ConfigurationOption.Tag;
				}
			}

			/// <summary>
			/// Specifies allowed configuration for a property.
			/// </summary>
			public ConfigurationOption AllowedConfiguration
			{
				get => _allowedConfiguration;
				set => _allowedConfiguration = value;
			}

			/// <summary>
			/// Specifies the property's current configuration.
			/// </summary>
			public ConfigurationOption CurrentConfiguration
			{
				// Only allowed options are reported; e.g. allowed Input|Output with stored
				// Input|Tag returns Input. The setter stores the value unmasked.
				get => _allowedConfiguration & _currentConfiguration;
				set => _currentConfiguration = value;
			}

			private ConfigurationOption _allowedConfiguration;
			private ConfigurationOption _currentConfiguration;
			private string _name;
		}

		/// <summary>
		/// Initializes a new instance of ConfigurableBlock.
		/// </summary>
		protected ConfigurableBlock() : base()
		{
			// Accessors come from properties carrying BlockPropertyAttribute on the runtime type,
			// keyed by accessor name.
			var properties = ObjectExplorer.GetProperties(GetType(), new[] { typeof(BlockPropertyAttribute) });
			_accessors = new Dictionary<string, BlockPropertyAccessor>();
			for (int i = 0; i < properties.Length; i++)
			{
				PropertyInfo p = properties[i];
				var accessor = new BlockPropertyAccessor(this, p);
				// A duplicate name makes Add throw ArgumentException, failing construction.
				_accessors.Add(accessor.Name, accessor);
			}
		}

		/// <summary>
		/// Contains pin properties of the block.
		/// </summary>
		[Saved]
		public BlockPropertyDefinition[] PropertyDefinitions 
		{ 
			// A new array is built from the accessors on every read.
			get => _accessors.Values.Select(accessor => accessor.CreateDefinition()).ToArray();
			set {
				// Null counts as empty: no options change, yet the list-changed event still fires.
				if (value == null)
					value = new BlockPropertyDefinition[0];
				for (var i = 0; i < value.Length; i++)
				{
					var definition = value[i];
					// Names with no accessor are skipped, and accessors missing from the array
					// keep their options. A null element or null Name throws.
					if (_accessors.TryGetValue(definition.Name, out var accessor))
					{
						// This value is already masked by the definition's own allowed options.
						accessor.CurrentOptions = definition.CurrentConfiguration;
					}
				}
				// Before loading completes, options are only stored; CompleteLoading applies them.
				if (_isLoadingCompleted)
					UpdateProperties();
				OnPropertyListChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called when the property configurations have been changed.
		/// This event is also used internally to configure pins of the block at runtime.
		/// </summary>
		public event EventHandler<EventArgs> PropertyListChanged;

		/// <summary>
		/// Returns whether the properties collection contains a property with the provided name.
		/// </summary>
		/// <param name="propertyName">Name of the property for which to check existence.</param>
		/// <returns>true if the properties collection contains a property with the provided name; otherwise, false.</returns>
		public bool ContainsProperty(string propertyName)
		{
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");

			// Non-editable accessors exist but are reported as absent.
			if (_accessors.ContainsKey(propertyName) && _accessors[propertyName].IsEditable)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Returns the properties collection property with the provided name.
		/// </summary>
		/// <param name="propertyName">Name of the property to return.</param>
		/// <returns>Value of the property with provided name.</returns>
		public ICustomProperty GetProperty(string propertyName)
		{
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");

			// Unlike ContainsProperty, this ignores IsEditable; an unknown name throws
			// KeyNotFoundException.
			return _accessors[propertyName].CustomProperty;
		}

		/// <summary>
		/// Gets all properties in the properties collection.
		/// </summary>
		public ICustomProperty[] GetProperties()
		{
			return _accessors
				.Where(item => item.Value.IsEditable)
				.Select(item => item.Value.CustomProperty).ToArray();
		}

		/// <summary>
		/// Update pins according to the properties in derieved class.
		/// </summary>
		protected override void CompleteLoading()
		{
			// The flag is set only after this update, so assignments made before it are applied
			// here and later ones apply immediately.
			UpdateProperties();
			_isLoadingCompleted = true;
		}

		private void UpdateProperties()
		{
			foreach (var accessor in _accessors.Values)
			{
				accessor.Update();
			}
		}

		// Delegate to fire event, PropertyListChanged
		private void OnPropertyListChanged(EventArgs e)
		{
			// Copying the delegate keeps a concurrent unsubscribe from nulling it between the
			// check and the call.
			EventHandler<EventArgs> handler = PropertyListChanged;
			if (handler != null)
				handler(this, e);
		}

		readonly Dictionary<string, BlockPropertyAccessor> _accessors;
		bool _isLoadingCompleted;
	}
}
