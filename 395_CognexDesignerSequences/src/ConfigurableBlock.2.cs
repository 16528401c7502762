namespace Cognex.Designer.Sequences {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.Serialization;
  using Internal.Blocks;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.Internal.Attributes;

  /// <summary>
  /// Base class for all blocks that have configurable properties.
  /// </summary>
	[Managed]
	public abstract class ConfigurableBlock : Block, IDynamicPropertyProvider {
		private readonly Dictionary<string, BlockPropertyAccessor> accessors;
    private bool isFirstLoaded;
    private EventHandler<EventArgs> propertyListChanged;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigurableBlock"/> class.
    /// </summary>
    protected ConfigurableBlock() {
      accessors = new Dictionary<string, BlockPropertyAccessor>();

      // extract properties configurations from custom attributes /////////////////////

			var blockProperties = ObjectExplorer.GetProperties(GetType(), new Type[] { typeof(BlockPropertyAttribute) });
      for (int i = 0; i < blockProperties.Length; ++i) {
				var currentProperty = blockProperties[i];
        // One accessor per property marked with BlockPropertyAttribute, keyed by accessor name.
        // Two properties yielding the same name make Add throw, so the block cannot be
        // constructed.
        var accessor = new BlockPropertyAccessor(this, currentProperty);
        accessors.Add(accessor.Name, accessor);
      }
    }

    /// <summary>
    /// Event that notifies that the property set has changed, due do change in the configuration.
    /// Handlers property PropertyDefinitions again after receiving this event.
    /// </summary>
    public event EventHandler<EventArgs> PropertyListChanged {
      add {
        EventHandler<EventArgs> eventHandler = this.propertyListChanged;
        EventHandler<EventArgs> prev;
        // Lock-free subscribe: retry the combine until no other thread has replaced the delegate
        // between the read and the CompareExchange.
        do {
          prev = eventHandler;
          EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Combine(prev, value);
          eventHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyListChanged, value2, prev);
        } while (eventHandler != prev);
      }
      remove {
        EventHandler<EventArgs> eventHandler = propertyListChanged;
        EventHandler<EventArgs> prev;
        // Same lock-free retry as in add, so a concurrent add or remove is never lost.
        do {
          prev = eventHandler;
          EventHandler<EventArgs> value2 = (EventHandler<EventArgs>)Delegate.Remove(prev, value);
          eventHandler = System.Threading.Interlocked.CompareExchange(ref this.propertyListChanged, value2, prev);
        } while (eventHandler != prev);
      }
    }

    /// <summary>
    /// Definitions of dynamic block properties.
    /// </summary>
    [Saved]
    public BlockPropertyDefinition[] PropertyDefinitions {
      get {
        // Builds fresh definitions on every read, so changing a returned array does nothing until
        // it is assigned back.
        return accessors.Values.Select((BlockPropertyAccessor accessor) => accessor.CreateDefinition()).ToArray();
      }

      set {
        if (value == null) {
          // Null is treated as an empty list, so the accessors keep their current options and
          // listeners are still notified.
          value = new BlockPropertyDefinition[0];
        }
        
        foreach (BlockPropertyDefinition def in value) {
          BlockPropertyAccessor accessor;
          // Definitions whose name matches no accessor, for example a saved property that no
          // longer carries the attribute, are ignored.
          if (accessors.TryGetValue(def.Name, out accessor)) {
            accessor.CurrentOptions = def.CurrentConfiguration;
          }
        }

        // Before CompleteLoading has run, only the options are stored; the accessors are updated
        // once, in CompleteLoading.
        if (isFirstLoaded) {
          UpdateAccessors();
        }

        // Raised on every assignment, including while loading, so handlers must tolerate being
        // called before loading completes.
        OnPropertyListChanged(EventArgs.Empty);
      }
    }

    #region IDynamicPropertyProvider
	  public bool ContainsProperty(string propertyName) {
      if (propertyName == null) {
        throw new ArgumentNullException("propertyName");
      }

      // A property that has an accessor but is not editable is reported as absent.
      return accessors.ContainsKey(propertyName) && accessors[propertyName].IsEditable;
    }

		public ICustomProperty GetProperty(string propertyName) {
      if (propertyName == null) {
        throw new ArgumentNullException("propertyName");
      }

      // Unlike ContainsProperty, this does not check IsEditable, and an unknown name throws
      // KeyNotFoundException from the dictionary.
      return accessors[propertyName].CustomProperty;
    }

	  public ICustomProperty[] GetProperties() {
      return accessors
        .Where(item => item.Value.IsEditable)
        .Select(item => item.Value.CustomProperty)
        .ToArray();
    }
    #endregion

    /// <summary>
    /// Handles design loaded event.
    /// </summary>
    protected override void CompleteLoading() {
      // Accessors are updated before the flag is set, so definitions assigned afterwards update
      // them right away.
      UpdateAccessors();
      this.isFirstLoaded = true;
    }

    private void UpdateAccessors() {
      foreach (BlockPropertyAccessor accessor in accessors.Values) {
        accessor.Update();
      }
    }

    private void OnPropertyListChanged(EventArgs args) {
      // Copying to a local keeps a concurrent remove from nulling the delegate between the check
      // and the call.
      EventHandler<EventArgs> handler = this.propertyListChanged;
      if (handler != null)
        handler(this, args);
    }

    #region BlockPropertyDefinition
    /// <summary>
    /// Definition of a single block property.
    /// Allows to change configuration of the property
    /// </summary>
    [DataContract(Name = "BlockPropertyDefinition")]
    public class BlockPropertyDefinition {
      private ConfigurationOption allowedConfiguration;
      private ConfigurationOption currentConfigurationSelection;
      private string name;

      /// <summary>
      /// Initializes a new instance of the <see cref="BlockPropertyDefinition"/> class.
      /// </summary>
      public BlockPropertyDefinition() {
        // A new definition allows every option until AllowedConfiguration narrows it.
        allowedConfiguration = ConfigurationOption.All;
      }

      [OnDeserializing]
      private void OnDeserializing(StreamingContext context) {
        // The serializer does not run the constructor, so the allowed mask starts here.
        allowedConfiguration = ConfigurationOption.All;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="BlockPropertyDefinition"/> class.
      /// </summary>
      /// <param name="def">Source of the data</param>
      public BlockPropertyDefinition(BlockPropertyDefinition def) {
        // The allowed mask is set before the copy so that it has the same starting value as in the
        // default constructor.
        allowedConfiguration = ConfigurationOption.All;
        Name = def.Name;
        AllowedConfiguration = def.AllowedConfiguration;
        // Copies the effective value (allowed AND selected), so selections masked out in the
        // source are not carried over.
        CurrentConfiguration = def.CurrentConfiguration;
      }

      /// <summary>
      /// Gets or sets name of the block property.
      /// </summary>
      [DataMember(Order = 1)]
      public string Name {
        get { return name; }
        set { name = value; }
      }

      /// <summary>
      /// Gets or sets a value indicating whether property is input pin.
      /// </summary>
      [DataMember(Order = 2)]
      public bool IsInputPin {
        get {
          // Reads the effective configuration, so true only when Input is both selected and
          // allowed.
          return (CurrentConfiguration & ConfigurationOption.Input) != 0;
        }

        set {
          // Setters change only the selection; a bit set here stays hidden while the allowed mask
          // excludes it.
          if (value == false) {
            currentConfigurationSelection &= ~ConfigurationOption.Input;
          } else {
            currentConfigurationSelection |= ConfigurationOption.Input;
          }
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether property is output pin.
      /// </summary>
      [DataMember(Order = 3)]
      public bool IsOutputPin {
        get {
          return (CurrentConfiguration & ConfigurationOption.Output) != 0;
        }

        set {
          if (value == false) {
            currentConfigurationSelection &= ~ConfigurationOption.Output;
          } else {
            currentConfigurationSelection |= ConfigurationOption.Output;
          }
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether property is tag.
      /// </summary>
      [DataMember(Order = 4)]
      public bool IsTag {
        get {
          return (CurrentConfiguration & ConfigurationOption.Tag) != 0;
        }

        set {
          if (value == false) {
            currentConfigurationSelection &= ~ConfigurationOption.Tag;
          } else {
            currentConfigurationSelection |= ConfigurationOption.Tag;
          }
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether property is input pin enabled to be edited by user.
      /// </summary>
      public bool IsInputEnabled {
        get {
          return (allowedConfiguration & ConfigurationOption.Input) != 0;
        }

        set {
          if (value == false) {
            allowedConfiguration &= ~ConfigurationOption.Input;
          } else {
            allowedConfiguration |= ConfigurationOption.Input;
          }
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether property is output pin enabled to be edited by user.
      /// </summary>
      public bool IsOutputEnabled {
        get {
          return (allowedConfiguration & ConfigurationOption.Output) != 0;
        }

        set {
          if (value == false) {
            allowedConfiguration &= ~ConfigurationOption.Output;
          } else {
            allowedConfiguration |= ConfigurationOption.Output;
          }
        }
      }

      /// <summary>
      /// Gets or sets a value indicating whether property is tag enabled to be edited by user.
      /// </summary>
      public bool IsTagEnabled {
        get {
          return (allowedConfiguration & ConfigurationOption.Tag) != 0;
        }

        set {
          if (value == false) {
            allowedConfiguration &= ~ConfigurationOption.Tag;
          } else {
            allowedConfiguration |= ConfigurationOption.Tag;
          }
        }
      }

      /// <summary>
      /// Gets or sets which attributes are allowed to be changed in the RE.
      /// </summary>
      public ConfigurationOption AllowedConfiguration {
        get { return allowedConfiguration; }
        set { allowedConfiguration = value; }
      }

      /// <summary>
      /// Gets or sets current configuration of the property.
      /// </summary>
      public ConfigurationOption CurrentConfiguration {
        get {
          // The selection is kept apart from the allowed mask, so clearing and then restoring an
          // allowed bit brings the earlier selection back. Example: selection Input|Tag with
          // allowed Input returns Input.
          return allowedConfiguration & currentConfigurationSelection;
        }

        set {
          // Stored unmasked; the allowed mask is applied only when the value is read.
          currentConfigurationSelection = value;
        }
      }
    }
    #endregion
	}
}
