namespace Cognex.InSight
{
  using System;
  using System.Linq;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents setting values for a vision sensor's audit messages.
  /// </summary>
  [Serializable]
  [Guid("DAD1E0D3-7025-4418-9698-8761F9CDFC93")]
  public class SolmetorAuditMessageSettings
  {
    #region Fields

    private int mPort;

    private bool mEnabled;

    private bool mEventsEnabled;

    private bool mTagsEnabled;

    private bool mSysChangesEnabled;

    /// <summary>
    /// Defaults to the unspecified IPv4 address until Initialize or the setter assigns one.
    /// </summary>
    private string mIPAddress = "0.0.0.0";

    #endregion Fields

    #region Construction

    /// <summary>
    /// Initializes a new instance of <see cref="SolmetorAuditMessageSettings"/>.
    /// </summary>
    ///
    internal SolmetorAuditMessageSettings()
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="SolmetorAuditMessageSettings"/> with the property values copied from another instance.
    /// </summary>
    ///
    /// <param name="original">
    /// The item to copy property values from.
    /// </param>
    ///
    internal SolmetorAuditMessageSettings(SolmetorAuditMessageSettings original)
    {
      if (original == null)
      {
        throw new ArgumentNullException("original");
      }

      // Copies through the public getters; Initialize must keep the same parameter order.
      this.Initialize(original.IPAddress, original.Port, original.Enabled, original.LogEventsEnabled, original.LogTagsEnabled, original.LogSystemChangesEnabled);
    }

    #endregion Construction

    #region Methods

    /// <summary>
    /// Initializes the property values of the instance.
    /// </summary>
    ///
    /// <param name="ipAdress">
    /// The ip address value for the audit messages.
    /// </param>
    ///
    /// <param name="port">
    /// The port number for the audit messages.
    /// </param>
    ///
    /// <param name="enabled">
    /// Indicates whether audit messages are enabled.
    /// </param>
    ///
    /// <param name="eventsEnabled">
    /// Indicates whether to log start and stop events in audit messages.
    /// </param>
    ///
    /// <param name="tagsEnabled">
    /// Indicates whether to log tag changes in audit messages.
    /// </param>
    ///
    /// <param name="sysChangesEnabled">
    /// Indicates whether to log system changes in audit messages.
    /// </param>
    ///
    internal void Initialize(string ipAdress, int port, bool enabled, bool eventsEnabled, bool tagsEnabled, bool sysChangesEnabled)
    {
      this.mIPAddress = ipAdress;
      this.mPort = port;
      this.mEnabled = enabled;
      this.mEventsEnabled = eventsEnabled;
      this.mTagsEnabled = tagsEnabled;
      this.mSysChangesEnabled = sysChangesEnabled;
    }

    /// <summary>
    /// Compares two instances of <see cref="SolmetorAuditMessageSettings"/>.
    /// </summary>
    ///
    /// <param name="auditSettings">
    /// The item that the instance will be compared against.
    /// </param>
    ///
    /// <returns>
    /// True when instances are equal other wise it returns false
    /// </returns>
    ///
    internal bool IsEqual(SolmetorAuditMessageSettings auditSettings)
    {
      // Compares the address with ordinal string equality. A null argument throws
      // NullReferenceException.
      return this.mIPAddress == auditSettings.IPAddress && this.mPort == auditSettings.mPort && this.mEnabled == auditSettings.mEnabled && this.mEventsEnabled == auditSettings.mEventsEnabled && this.mTagsEnabled == auditSettings.mTagsEnabled && this.mSysChangesEnabled == auditSettings.mSysChangesEnabled;
    }

    /// <summary>
    /// Creates a clone of this instance.
    /// </summary>
    ///
    /// <returns>
    /// The cloned object.
    /// </returns>
    ///
    public object Clone()
    {
      // Returns object rather than the concrete type, so callers must cast the result.
      return new SolmetorAuditMessageSettings(this);
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Gets or sets the ip address for audit messages.
    /// </summary>
    ///
    /// <returns>
    /// The IPAddress.
    /// </returns>
    ///
    public string IPAddress
    {
      get { return this.mIPAddress; }
      set { this.mIPAddress = value; }
    }

    /// <summary>
    /// Gets or sets the port number for audit messages.
    /// </summary>
    ///
    /// <returns>
    /// The port number.
    /// </returns>
    ///
    public int Port
    {
      get { return this.mPort; }
      set { this.mPort = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether audit messages are enabled.
    /// </summary>
    ///
    /// <returns>
    /// True if enabled, otherwise false.
    /// </returns>
    public bool Enabled
    {
      get { return this.mEnabled; }
      set { this.mEnabled = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to log start and stop events in audit messages.
    /// </summary>
    ///
    /// <returns>
    /// True if log events are enabled, otherwise false.
    /// </returns>
    public bool LogEventsEnabled
    {
      get { return this.mEventsEnabled; }
      set { this.mEventsEnabled = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to log tag changes in audit messages.
    /// </summary>
    ///
    /// <returns>
    /// True if log tags are enabled, otherwise false.
    /// </returns>
    public bool LogTagsEnabled
    {
      get { return this.mTagsEnabled; }
      set { this.mTagsEnabled = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether to log system changes in audit messages.
    /// </summary>
    ///
    /// <returns>
    /// True if log changes are enabled, otherwise false.
    /// </returns>
    public bool LogSystemChangesEnabled
    {
      get { return this.mSysChangesEnabled; }
      set { this.mSysChangesEnabled = value; }
    }

    #endregion
  }
}
