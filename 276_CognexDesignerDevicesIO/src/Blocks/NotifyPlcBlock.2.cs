/*
 * Implements a sequence block that sends a notification to a factory protocol device through a
 * selectable notification method. The chosen method type and a NotificationSettings object are
 * kept in step: changing the type replaces the settings, and the settings' own events push type
 * and argument changes back into the block. Each such change ends in InitializePins, which exposes
 * as block inputs those pins of the current notification mode whose arguments are set to pin mode.
 * At execution, arguments that are not shown as pins are copied from the settings into the mode's
 * pins, unused pins are cleared, and the mode notifies the device.
 */
namespace Cognex.Designer.Devices.IO.Blocks
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;

  using Core;
  using Core.Internal;

  using Cognex.Designer.Sequences;
  using Cognex.Designer.Sequences.Internal;

  using Properties;
  using Helpers           = Cognex.Designer.Devices.IO.Helpers;
  using DisplayName       = Cognex.Designer.Core.DisplayNameAttribute; // System.ComponentModel holds these names too
  using Description       = Cognex.Designer.Core.DescriptionAttribute;
  using Category          = Cognex.Designer.Core.CategoryAttribute;

  [DisplayName( typeof( Resources ), "NotifyPLC" )]
  [Description( typeof( Resources ), "CallsTheSelectedNotificationMethodWithTheSpecified" )]
  [TypeName( "NotifyPlcBlock" )]
  [Published( "FactoryProtocol" )]
  [FixedPinConfiguration]
  [Category( typeof( Resources ), "CommunicationFactoryProtocol", "Communication" )]
  public class NotifyPlcBlock : FactoryProtocolCardBlock
  {
    public NotifyPlcBlock( IRegister register )
      : base( register )
    {
      // FirstOrDefault yields the enum's default value if no mode is supported. The settings are
      // assigned through the property setter, so this also subscribes to their events and builds
      // pins once before the full rebuild below.
      this.notificationMethodType   = Helpers.Constants.SupportedNotificationModes.FirstOrDefault(); // Set the default NotificationMethodType
      this.NotificationSettings     = new Helpers.NotificationSettings( this.NotificationMethodType, 1 );

      this.InitializePins( true );
    }

    #region Properties

    [DisplayName( typeof( Resources ), "NotificationMethodType" )]
    [Category( typeof( Resources ), "Common", null )]
    [TypeEditor( "notificationModeEditor" )]
    [Order( 1 )]
    [BlockProperty( ConfigurationOption.Editable, ConfigurationOption.Editable )]
    [Saved]
    public Helpers.NotificationMethodTypeConstants NotificationMethodType
    {
      get
      {
        return this.notificationMethodType;
      }
      set
      {
        // The early return also ends the chain in which a settings MethodType event sets this
        // property and the resulting sync leaves the settings unchanged.
        if ( this.notificationMethodType == value )
        {
          return;
        }

        // The field is set before syncing because SyncArgumentNamesWithMethodType compares the
        // settings against the new type and builds pins for it.
        this.notificationMethodType = value;
        this.SyncArgumentNamesWithMethodType();

        this.OnPropertyChanged( () => this.NotificationMethodType );
      }
    }

    [Saved]
    [BlockProperty( ConfigurationOption.Editable, ConfigurationOption.Editable )]
    [DisplayName( typeof( Resources ), "Arguments" )]
    [Order( 2 )]
    [Category( typeof( Resources ), "Common", null )]
    public Helpers.NotificationSettings NotificationSettings
    {
      get
      {
        return this.notificationSettings;
      }
      set
      {
        if ( this.notificationSettings == value )
        {
          return;
        }

        // The previous settings are kept so their handlers can be detached; otherwise the replaced
        // object would keep driving this block's pins.
        var old = this.notificationSettings;

        this.notificationSettings = value;
        this.SyncNotificationSettingsEvents( old, this.notificationSettings );

        this.OnPropertyChanged( () => this.NotificationSettings );
      }
    }

    #endregion

    #region Execution

    protected override void ExecuteBlock( IFactoryProtocolDevice device )
    {
      var unusedInputPinNames = Helpers.NotificationMethodTypeConstantsExtensions.GetUnusedInputNames( this.NotificationMethodType, this.NotificationSettings.NbrOfCameras );
      // Only value-type pins are checked, so a reference-type argument may stay null.
      var requiredInputPins   = from p in this.plcNotificationMode.Pins
                                where p.Type.IsValueType
                                where !unusedInputPinNames.Contains( p.Name )
                                select p;

      // Verify that all required arguments have a value
      foreach ( var p in requiredInputPins )
      {
        // A pin-mode argument must have a value wired on the pin; any other argument must have a
        // value stored in the settings.
        if ( this.NotificationSettings.IsVisibleAsPin( p.Name ) )
        {
          if ( p.Value == null )
          {
            throw new InvalidOperationException( string.Format( Helpers.Constants.ERROR_UNASSIGNED_PIN, p.Name ) );
          }
        }
        else if ( this.NotificationSettings[p.Name] == null )
        {
          throw new InvalidOperationException( string.Format( Helpers.Constants.ERROR_UNASSIGNED_ARGUMENT, p.Name ) );
        }
      }

      // The mode's pins and the block inputs are the same objects, so exposed pins already hold
      // their wired values and only the hidden ones are filled from the settings.
      var argumentPins        = from p in this.plcNotificationMode.Pins
                                where !this.NotificationSettings.IsVisibleAsPin( p.Name )
                                select p;

      // Copy from notification settings to plc notification method
      foreach ( var p in argumentPins )
      {
        p.Value = this.NotificationSettings[p.Name];
      }

      // Clearing runs after the copy, so an unused argument copied from the settings is reset to
      // null before NotifyPlc reads it.
      var unusedInputPins     = from p in this.plcNotificationMode.Pins
                                where unusedInputPinNames.Contains( p.Name )
                                select p;

      // Clear all unused input pins
      foreach ( var p in unusedInputPins )
      {
        p.Value = null;
      }

      this.plcNotificationMode.NotifyPlc( device );
    }

    #endregion

    #region Implementation details

    protected override void CompleteLoading()
    {
      base.CompleteLoading();
      if ( this.NotificationSettings != null )
      {
        // The flag is set before the rebuild so the settings treat the loaded state as complete
        // when pins are derived from it.
        this.NotificationSettings.LoadCompleted = true;
      }

      // Rebuilds the inputs with clearing, so the pin set matches the loaded settings and method
      // type.
      this.InitializePins( true );
    }

    private void SyncNotificationSettingsEvents( Helpers.NotificationSettings old, Helpers.NotificationSettings value )
    {
      if ( old != null )
      {
        // Remove event handlers from old notification settings.
        old.PropertyChanged     -= this.OnPropertyChanged;
        old.ArgumentChanged     -= this.OnNotificationSettingArgumentChanged;
      }

      if ( value != null )
      {
        // Register event handlers for new notificationsettings
        value.PropertyChanged   += this.OnPropertyChanged;
        value.ArgumentChanged   += this.OnNotificationSettingArgumentChanged;
      }

      // In case methodtype has change in notification settings, reflect it in the tag
      if ( this.NotificationMethodType != this.NotificationSettings.MethodType )
      {
        this.NotificationMethodType     = this.NotificationSettings.MethodType;

        // Activate pin
        this.InitializePins( true );
      }
      else
      {
        this.InitializePins( false );
      }
    }

    private void OnNotificationSettingArgumentChanged( object sender, EventArgs args )
    {
      this.InitializePins( false );
    }

    private void OnPropertyChanged( object sender, PropertyChangedEventArgs args )
    {
      // A MethodType change goes through the NotificationMethodType setter, so pins are rebuilt
      // for the new mode. Any other settings property may change which arguments are pins, so the
      // input set is updated incrementally.
      switch ( args.PropertyName )
      {
      case "MethodType":
        this.NotificationMethodType     = this.NotificationSettings.MethodType;
        break;
      default:
        this.InitializePins( false );
        break;
      }
    }

    private void SyncArgumentNamesWithMethodType()
    {
      if( this.NotificationSettings.MethodType != this.NotificationMethodType )
      {
        // Fresh settings are created for the new type and keep the camera count, with 1 as the
        // fallback. Assigning them through the property rewires the events. For example, switching
        // type with 3 cameras yields new settings for that type with 3 cameras.
        this.NotificationSettings   = new Helpers.NotificationSettings( this.NotificationMethodType, this.NotificationSettings != null ? this.NotificationSettings.NbrOfCameras : 1);
      }

      this.InitializePins( true );
    }

    private void InitializePins( bool clearExistingPins = false )
    {
      // Create a new method type instance when the method type has changed
      if ( this.plcNotificationMode == null || this.plcNotificationMode.GetType() != Helpers.NotificationMethodTypeConstantsExtensions.ToNotificationMode( this.NotificationMethodType ).GetType() )
      {
        this.plcNotificationMode    = (NotificationModes.IPlcNotificationMode)Helpers.NotificationMethodTypeConstantsExtensions.ToNotificationMode( this.NotificationMethodType );
      }

      // The query is deferred, so each enumeration below evaluates it again against the current
      // settings.
      var activatedInputPins        = from p in this.plcNotificationMode.Pins
                                      where this.NotificationSettings.GetUsedArgumentNames( Helpers.ArgumentMode.Pin ).Contains( p.Name )
                                      select p;

      // With clearing, every input is rebuilt from the activated pins. Without it, existing inputs
      // and their connections are kept and only the differences are applied.
      if ( clearExistingPins )
      {
        // Remove legacy pins
        this.Inputs.Clear();

        // Initialize pins
        foreach ( var p in activatedInputPins )
        {
          // The mode's pin object itself becomes the block input, which is how wired values reach
          // the mode during execution.
          p.Parent      = this;
          this.Inputs.Add( p.Name, p );
        }
      }
      else
      {
        // Remove pins that are no longer activated
        var obsoletePinNames        = this.Inputs.Keys
                                          .Where( name => !activatedInputPins.Select( p => p.Name ).Contains( name ) )
                                          .ToList();

        foreach ( var name in obsoletePinNames )
        {
          this.Inputs.Remove( name );
        }

        // Add newly activated pins
        foreach ( var p in activatedInputPins )
        {
          if ( this.Inputs.ContainsKey( p.Name ) )
          {
            continue;
          }

          p.Parent      = this;
          this.Inputs.Add( p.Name, p );
        }
      }

      // Let listeners of this method know that pin order has changed
      this.Inputs.NotifyPinOrderChanged();
    }

    #endregion

    #region Fields and properties

    Helpers.NotificationMethodTypeConstants notificationMethodType;
    Helpers.NotificationSettings            notificationSettings;
    /// <summary>
    /// Current notification mode, whose pins are the block's inputs and which performs the actual
    /// notification in ExecuteBlock.
    /// </summary>
    NotificationModes.IPlcNotificationMode  plcNotificationMode;

    #endregion
  }
}
