/*
 * Writes audit rows of timestamp, user name, action and message into a project table, and keeps
 * subscriptions on the tags marked for auditing. When a calculation is performed, the service
 * either drops its subscriptions or rebuilds them from Settings. Rebuilding points the table and
 * user-name references at the configured addresses, checks their types and the table's four-column
 * schema, and subscribes to each tag whose user extension is true, passing this service to each
 * subscription. Log writes rows only while the auditTrailEnabled flag set during that rebuild is
 * true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Database;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.AuditTrail
{
  [TypeName("AuditTrailService")]
  [Layer(ApplicationLayer.PresentationLogic, -500000.0)]
  public class AuditTrailService : ProjectComponentContainerService, IProjectSettingHost
  {
    private static readonly ILogger logger = LogManager.GetLogger("Cognex.Designer.AuditTrail.AuditTrailService");
    /// <summary>
    /// Holds the live subscriptions; it is emptied before every rebuild so a tag is never
    /// subscribed twice.
    /// </summary>
    private readonly List<TagSubscriptions.TagSubscription> copyAuditTrail = new List<TagSubscriptions.TagSubscription>();
    private readonly Reference<ITableProxy> table = new Reference<ITableProxy>();
    private readonly Reference<ITag> userTag = new Reference<ITag>();
    private IMemoryTag[] monitoredTags;
    /// <summary>
    /// Copied from Settings on each rebuild and forced back to false when validation fails, so a
    /// misconfigured table never receives rows.
    /// </summary>
    private bool auditTrailEnabled;

    [Saved]
    public AuditTrailSettings Settings { get; set; }

    public IProjectSetting GetSetting() => (IProjectSetting) this.Settings;

    [Published]
    public void Log(string message, string action)
    {
      // Rows are only written after AcquireTagsToMonitor has enabled auditing with valid settings;
      // calls before that or while disabled are dropped silently.
      if (!this.auditTrailEnabled || !this.table.IsConnected)
        return;
      // Without a connected user tag the row records an empty user name; the cast below relies on
      // the string type check made during validation.
      string str = string.Empty;
      if (this.userTag.IsConnected)
        str = (string) this.userTag.Source.GetValue();
      // Value order matches the schema check: local DateTime, then user, action and message
      // strings.
      this.table.Source.Append(new object[4]
      {
        (object) DateTime.Now,
        (object) str,
        (object) action,
        (object) message
      });
    }

    protected override string GetServiceName()
    {
      return AuditTrailService.GetLocalizedString(0);
    }

    protected override void OnStart()
    {
      base.OnStart();
      // A loaded [Saved] Settings is kept; a fresh instance is made only when none exists, so
      // rebuilds can read Settings without a null check.
      if (this.Settings != null)
        return;
      this.Settings = new AuditTrailSettings();
    }

    protected override void OnStop()
    {
      AuditTrailService.logger.Trace(AuditTrailService.GetLocalizedString(38));
    }

    private void OnCalculationPerformed(object sender, EventArgs e)
    {
      if (!this.Enabled)
        this.ClearMonitoredTags();
      else
        this.AcquireTagsToMonitor();
    }

    private void ClearMonitoredTags()
    {
      foreach (TagSubscriptions.TagSubscription tagCopyAuditTrail in this.copyAuditTrail)
        tagCopyAuditTrail.Remove();
      this.copyAuditTrail.Clear();
    }

    private void AcquireTagsToMonitor()
    {
      // The addresses are assigned first so the references resolve against the current settings
      // before GetSelectedTableAndUserTag inspects them.
      this.SelectedTable = AuditTrailService.GetLocalizedString(96) + this.Settings.DestinationTable;
      this.SelectedUserTag = this.Settings.SelectedUsernameTag;
      this.auditTrailEnabled = this.Settings.Enabled;
      // Clearing happens before the enabled check so switching auditing off in settings also drops
      // the old subscriptions.
      this.ClearMonitoredTags();
      if (!this.auditTrailEnabled)
        return;
      string errorMessage;
      if (!this.GetSelectedTableAndUserTag(out errorMessage))
      {
        this.auditTrailEnabled = false;
        AuditTrailService.logger.Info(errorMessage);
      }
      else
      {
        this.monitoredTags = TagExtender.GetTagsWithExtension((TagExtension) new TagExtensions.UserTagExtension());
        foreach (IMemoryTag monitoredTag in this.monitoredTags)
        {
          // Only a boxed true counts; a missing or non-bool extension value leaves the tag
          // unmonitored.
          bool? extension = monitoredTag.GetExtension(TagExtensions.UserTagExtension.Key) as bool?;
          if (extension.HasValue && extension.Value)
            this.copyAuditTrail.Add(new TagSubscriptions.TagSubscription(monitoredTag as ITag, this));
        }
        foreach (TagSubscriptions.TagSubscription tagCopyAuditTrail in this.copyAuditTrail)
          tagCopyAuditTrail.Start();
      }
    }

    private bool GetSelectedTableAndUserTag(out string _ErrorMessages)
    {
      _ErrorMessages = string.Empty;
      // A disabled service yields an empty message, which the caller still logs at Info level.
      if (!this.Enabled)
      {
        _ErrorMessages = "";
        return false;
      }
      if (!this.table.IsConnected)
      {
        _ErrorMessages = Properties.Resources.NoValidTableSelected;
        return false;
      }
      if (!this.userTag.IsConnected || this.userTag.Source.DataType != typeof (string))
      {
        _ErrorMessages = Properties.Resources.NoValidUserTagSelected;
        return false;
      }
      // For example, a table with columns DateTime, string, string, string passes, while a
      // three-column table or one whose first column is a string fails.
      if (this.table.Source.DataColumns.Count != 4 || this.table.Source.DataColumns[0].DataType != typeof (DateTime) || this.table.Source.DataColumns[1].DataType != typeof (string) || this.table.Source.DataColumns[2].DataType != typeof (string) || this.table.Source.DataColumns[3].DataType != typeof (string))
      {
        _ErrorMessages = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }
      return true;
    }

    private static string GetLocalizedString(int index)
    {
      return Localization.Strings.Get(index);
    }

    public string SelectedTable
    {
      get => this.table.Address;
      set => this.table.Address = value;
    }

    public string SelectedUserTag
    {
      get => (string) this.userTag.Address;
      set => this.userTag.Address = value;
    }
  }
}
