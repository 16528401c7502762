using System;

namespace Cognex.Telvaren
{
  namespace ComponentModel
  {
    /// <summary>
    /// An attribute that represents changed event and access property of a member.
    /// </summary>
    /// <remarks>
    /// The changed event is implicit for properties. For example, member Color is a property with event "ColorChanged."
    /// Access property has been set to false when some change affects multiple property values and value changed event 
    /// is for just one property.
    /// </remarks>
    [CoverageExclude]
    internal sealed class TelvarenMemberDescriptorAttribute : Attribute
    {
      /// <summary>
      /// Holds the changed event name exactly as passed to the constructor. A null passed in stays
      /// null.
      /// </summary>
      private string _changedEvent;
      /// <summary>
      /// Null whenever the single-argument constructor is used, so readers must treat null as "not
      /// specified" rather than as a value.
      /// </summary>
      private string _accessProperty;

      /// <summary>
      /// Gets the changed event associated with this member.
      /// </summary>
      public string ChangedEvent
      {
        // There is no setter, so the value is fixed once the attribute is constructed.
        get
        {
          return _changedEvent;
        }
      }

      /// <summary>
      /// Gets the access property of the member.
      /// </summary>
      public string AccessProperty
      {
        // Read-only like ChangedEvent; the attribute exposes no way to change this value after
        // construction.
        get
        {
          // May be null, because the one-argument constructor passes null explicitly. Callers that
          // read this property need to handle null.
          return _accessProperty;
        }
      }

      /// <summary>
      /// Initializes a new instance of the TelvarenMemberDescriptorAttribute class.
      /// </summary>
      /// <param name="changedEvent">The changed event to be represented by this member.</param>
      /// <param name="accessProperty">
      /// Access property of this member. When value is <c>false</c>, accessing this member will not achieve
      /// expected results. This property is optional.
      /// </param>
      public TelvarenMemberDescriptorAttribute(string changedEvent, string accessProperty)
      {
        // Both values are stored without validation, so null, empty or duplicate event names are
        // accepted here. Any checks must happen where the attribute is read.
        _changedEvent = changedEvent;
        // This is the only place the access property is assigned. The one-argument constructor
        // chains here with a null cast to string.
        _accessProperty = accessProperty;
      }

      /// <summary>
      /// Initializes a new instance of the TelvarenMemberDescriptorAttribute class.
      /// </summary>
      /// <param name="changedEvent">The changed event to be represented by this member.</param>
      public TelvarenMemberDescriptorAttribute(string changedEvent)
        : this(changedEvent, (string)null)
      {
      }
    }
  }
  namespace ComponentModel
  {
    /// <summary>
    /// Declares content types for the backup and restore system service.
    /// </summary>
    /// <remarks>
    /// These are defined as a flags to support inclusions and exclusions at restore time
    /// if user files are stored under different services and the restore only restores certain
    /// services.
    /// </remarks>
    [Flags]
    public enum TelvarenBackupAndRestoreContentType{
      /// <summary>
      /// Backup or restore all types.
      /// </summary>
      All = -1,
      /// <summary>
      /// User Files
      /// </summary>
      UserFiles = 0x01,
      /// <summary>
      /// Connection Settings.
      /// </summary>
      ConnectionSettings = 0x02,
    }
  }

  namespace ComponentModel{
    /// <summary>
    /// Backup and restore flags.
    /// </summary>
    [Flags]
    public enum TelvarenRestoreFlags{
      /// <summary>
      /// No flags.
      /// </summary>
      None = 0x00,
      /// <summary>
      /// The restore being performed is from a different version.
      /// </summary>
      DifferentVersionWarning = 0x01,
      /// <summary>
      /// The restore being performed is from a different version that is not supported. The restore should fail.
      /// </summary>
      DifferentVersionError = 0x02,
      /// <summary>
      /// The restore being performed is from a different model.
      /// </summary>
      DifferentModelWarning = 0x04,
      /// <summary>
      /// The restore being performed is from a different model device. This restore should fail.
      /// </summary>
      DifferentModelError = 0x08,
      /// <summary>
      /// The restore being performed will cause the online system to change to offline.
      /// </summary>
      ChangeToOfflineWarning = 0x10,
      /// <summary>
      /// The restore being performed will cause the online system to change to offline. This restore should fail.
      /// </summary>
      ChangeToOfflineError = 0x20,
      /// <summary>
      /// Not a valid restore backup file.
      /// </summary>
      NotValid = 0x40,
    }

    /// <summary>
    /// A read-only interface for the backup file that has been created or that will be restored.
    /// </summary>
    public interface ITelvarenBackupInformation
    {
      /// <summary>
      /// Gets the device ID that was created by the backup.
      /// </summary>
      string DeviceID { get; }
      /// <summary>
      /// Gets the friendly model name.
      /// </summary>
      String Model { get; }
      /// <summary>
      /// Gets the system type that was created by the backup.
      /// </summary>
      string SystemType { get; }
      /// <summary>
      /// Gets the system version that was created by the backup.
      /// </summary>
      string Version { get; }
      /// <summary>
      /// Gets the date that the backup was performed.
      /// </summary>
      DateTime BackupTime { get; }
    }
  }
  namespace Services{
    /// <summary>
    /// Provides the backup and restore interface for all backups and restores in the system.
    /// </summary>
    public interface ITelvarenSystemBackupAndRestoreService{
      /// <summary>
      /// Starts the backup to the given directory with all back up parameters given.
      /// </summary>
      /// <param name="backupDirectory">The backup directory.</param>
      ComponentModel.ITelvarenAsyncMethod BeginBackup(String backupDirectory);

      /// <summary>
      /// Gets the backup information from the given directory.
      /// It that directory is not valid, null will be returned.
      /// </summary>
      ComponentModel.ITelvarenBackupInformation GetBackupInformation(String backupDirectory);

      /// <summary>
      /// Gets the restore prompts flags for the given directory.
      /// </summary>
      /// <param name="backupDirectory">The backup directory.</param>
      ComponentModel.TelvarenRestoreFlags GetRestorePrompts(String backupDirectory);

      /// <summary>
      /// Starts the restore using the given information.
      /// </summary>
      /// <param name="type">The type.</param>
      /// <param name="backupDirectory">The backup directory.</param>
      /// <returns>The async method that has begun. Will never be null; Exceptions will be thrown if the restore
      /// references are invalid.</returns>
      ComponentModel.ITelvarenAsyncMethod BeginRestore(ComponentModel.TelvarenBackupAndRestoreContentType type, String backupDirectory);
    }
  }
}
