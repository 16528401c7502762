/*
 * Writes audit rows into a table tag and watches the tags marked for auditing. On each polling
 * pass, OnPolling either drops all tag subscriptions or rebuilds them. ReAttach copies the
 * settings into the table and user-tag references, validates them, and then subscribes to every
 * tag whose audit extension field is true. The settingsEnabled flag it leaves behind decides
 * whether Log appends a timestamp, user, action and message row.
 */
namespace Cognex.Designer.AuditTrail
{
  using System;
  using System.ComponentModel;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Core.Tags;
  using Cognex.Designer.Core.Tags.Internal;
  using Cognex.Designer.Core.Tags.Internal.Extensions;
  using Cognex.Designer.Database;
  using Cognex.Diagnostics.Logging;
  using Cognex.Designer.AuditTrail.Properties;
  using AuditTrailTags;

  [Layer(ApplicationLayer.Hardware, -500000)]
  [TypeName("AuditTrailService")]
  public partial class AuditTrailService : ProjectComponentContainerService, IProjectSettingHost
  {
    #region Constructors
    static AuditTrailService()
    {
      logger = LogManager.GetLogger("Cognex.Designer.AuditTrail.AuditTrailService");
    }
    #endregion

    #region Properties
    public string SelectedTable
    {
      get { return this.tableReference.Address; }
      set { this.tableReference.Address = value; }
    }

    public string SelectedUserTag
    {
      get { return this.userTagReference.Address; }
      set { this.userTagReference.Address = value; }
    }

    [Saved]
    public AuditTrailSettings Settings
    {
      get { return this.settings; }
      set { this.settings = value; }
    }
    #endregion

    #region Methods
    public IProjectSetting GetSetting()
    {
      return this.Settings;
    }

    /// <summary>
    /// Writes nothing unless the last polling pass saw the settings enabled and valid and the table
    /// reference is connected.
    /// </summary>
    [Published]
    public void Log(string message, string action)
    {
      if (!this.settingsEnabled)
        return;

      if (!this.tableReference.IsConnected)
        return;

      // An unconnected user tag gives an empty user name rather than skipping the row.
      string user = !this.userTagReference.IsConnected
        ? string.Empty
        : (string)this.userTagReference.Source.GetValue();

      // The value order matches the column types IsSettingValid requires: DateTime first, then
      // three strings.
      this.tableReference.Source.Append(new object[] { DateTime.Now, user, action, message });
    }

    protected override string GetServiceName()
    {
      return Strings.ServiceName;
    }

    protected override void OnStart()
    {
      base.OnStart();

      // ReAttach reads Settings without a null check, so a service with no saved settings gets
      // defaults here.
      if (this.Settings == null)
        this.Settings = new AuditTrailSettings();
    }

    protected override void OnStop()
    {
      logger.Trace(Strings.AuditTrailServiceStopped);
    }

    private void OnPolling(object o, EventArgs s)
    {
      // A disabled service keeps no subscriptions, while an enabled one rebuilds them from the
      // current settings on every pass.
      if (!this.Enabled)
        this.Detach();
      else
        this.ReAttach();
    }
    #endregion

    #region Private methods
    private void Detach()
    {
      foreach (TagSubscription tagSubscription in this.tagSubscriptions)
        tagSubscription.Unsubscribe();

      // Clearing after unsubscribing stops ReAttach from adding the same tags again on top of old
      // entries.
      this.tagSubscriptions.Clear();
    }

    private void ReAttach()
    {
      // The references are pointed at the current settings before validation, so IsSettingValid
      // checks the table and user tag now configured. The table address is the table-path prefix
      // followed by the destination table name.
      this.SelectedTable = Strings.TableTagPath + this.Settings.DestinationTable;
      this.SelectedUserTag = this.Settings.SelectedUsernameTag;
      this.settingsEnabled = this.Settings.Enabled;
      // Detaching even while enabled means a tag whose audit field became false since the last
      // pass loses its subscription.
      this.Detach();

      if (!this.Settings.Enabled)
        return;

      string message;

      if (!this.IsSettingValid(out message))
      {
        // Invalid settings silence Log until a later pass finds them valid.
        this.settingsEnabled = false;
        logger.Info(message);
        return;
      }

      this.matchingTags = TagExtender.GetTagsWithExtension(new AuditLogTagExtension());

      foreach (IMemoryTag itag in this.matchingTags)
      {
        // The "as bool?" cast gives null for a missing or non-boolean value, so such tags are
        // skipped just like false ones.
        bool? isAuditTag = itag.GetExtension(AuditLogTagExtension.auditField) as bool?;
        if (isAuditTag.HasValue && isAuditTag.Value)
          this.tagSubscriptions.Add(new TagSubscription(itag as ITag, this));
      }

      // Subscriptions start only after the whole list is built.
      foreach (TagSubscription subscription in this.tagSubscriptions)
        subscription.Subscribe();
    }

    private bool IsSettingValid(out string errorMessage)
    {
      errorMessage = string.Empty;

      if (!this.Enabled)
      {
        errorMessage = "";
        return false;
      }

      if (!this.tableReference.IsConnected)
      {
        errorMessage = Resources.NoValidTableSelected;
        return false;
      }

      if (!this.userTagReference.IsConnected)
      {
        errorMessage = Resources.NoValidUserTagSelected;
        return false;
      }

      // Log casts the user tag's value to string, so a tag of any other type is rejected with the
      // same message as an unconnected one.
      if (this.userTagReference.Source.DataType != typeof(string))
      {
        errorMessage = Resources.NoValidUserTagSelected;
        return false;
      }

      // The column count is checked before columns 0 to 3 are indexed below, and it must equal the
      // four values Log appends.
      if (this.tableReference.Source.DataColumns.Count != 4)
      {
        errorMessage = Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }

      if (this.tableReference.Source.DataColumns[0].DataType != typeof(DateTime))
      {
        errorMessage = Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }

      if (this.tableReference.Source.DataColumns[1].DataType != typeof(string))
      {
        errorMessage = Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }

      if (this.tableReference.Source.DataColumns[2].DataType != typeof(string))
      {
        errorMessage = Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }

      if (this.tableReference.Source.DataColumns[3].DataType != typeof(string))
      {
        errorMessage = Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }

      return true;
    }
    #endregion
  }
}
