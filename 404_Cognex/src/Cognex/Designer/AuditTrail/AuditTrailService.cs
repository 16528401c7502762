/*
 * Writes audit rows into a configured database table. Each runtime start clears earlier auditors
 * and, when the service is enabled, reads the saved settings, points the table and user-tag
 * references at their addresses, validates them and starts a TagValueAuditor, given this service,
 * for each memory tag whose AuditTag field is true. Log appends timestamp, user, action and
 * message only once validation has passed.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Core.Tags.Internal;
using AuditTrailTagExtensions;
using LocalizationSupport;
using TagWatching;

namespace Cognex.Designer.AuditTrail
{
  [Layer(Core.ObjectModel.Internal.ApplicationLayer.AboveForce, -500000.0)]
  [TypeName("AuditTrailService")]
  public class AuditTrailService : ProjectComponentContainerService, IProjectSettingHost
  {
    public const string DisplayName = "System.AuditTrail";
    private readonly Reference<ITableProxy> selectedTable;
    private readonly Reference<ITag> selectedUserTag;
    /// <summary>
    /// These auditors are currently tracking tags; ReadSettings fills the list and ClearTags
    /// empties it on every runtime start or stop.
    /// </summary>
    private readonly List<TagValueAuditor> auditTags = new List<TagValueAuditor>();
    private readonly ITelemetryService telemetryService = TelemetryServiceManager.GetInstance();
    private static readonly ILogger Logger = LogManager.GetLogger("Cognex.Designer.AuditTrail.AuditTrailService");
    /// <summary>
    /// True only after ReadSettings found the settings valid; Log writes nothing while it is false.
    /// </summary>
    private bool loggingEnabled;
    private IMemoryTag[] auditTagsCollection;

    public AuditTrailService(
      IProjectSource projectSource,
      IProjectOverrideConfiguration projectOverrideConfiguration,
      IRuntime runtime,
      IRegister register)
      : base(projectSource, projectOverrideConfiguration)
    {
      this.selectedTable = new Reference<ITableProxy>(register);
      this.selectedUserTag = new Reference<ITag>(register);
      // Runtime start drops the earlier tag tracking and, when Enabled, reads the settings again;
      // runtime stop only drops tag tracking.
      runtime.Started += new EventHandler<EventArgs>(this.OnRuntimeStartOrStop);
      runtime.Stopped += new EventHandler<EventArgs>((o, s) => this.ClearTags());
    }

    public string SelectedTable
    {
      get => this.selectedTable.Address;
      set => this.selectedTable.Address = value;
    }

    public string SelectedUserTag
    {
      get => this.selectedUserTag.Address;
      set => this.selectedUserTag.Address = value;
    }

    [Saved]
    public AuditTrailSettings Settings { get; set; }

    public IProjectSetting GetSetting() => (IProjectSetting) this.Settings;

    [Published]
    public void Log(string message, string action)
    {
      if (!this.loggingEnabled)
        return;
      if (!this.selectedTable.IsConnected)
        return;
      // The cast relies on SettingsValid having required a string tag; with no connected user tag
      // the user column is an empty string.
      string str = !this.selectedUserTag.IsConnected ? string.Empty : (string) this.selectedUserTag.Source.GetValue();
      // Column order matches the checks in SettingsValid, and action comes before message:
      // Log("Tag changed", "Edit") with user tag "op1" appends [now, "op1", "Edit", "Tag
      // changed"].
      this.selectedTable.Source.Append(new object[] { (object) DateTime.Now, (object) str, (object) action, (object) message });
    }

    protected override string GetServiceName() => "AuditTrailService";

    protected override void OnStart()
    {
      base.OnStart();
      // A default, disabled Settings is created when none was assigned, so later reads of
      // Settings.Enabled do not hit null.
      if (this.Settings == null)
        this.Settings = new AuditTrailSettings();
      if (!this.telemetryService.Enabled)
        return;
      this.telemetryService.Track(this.ServiceName + ".Start", (IDictionary<string, string>) new Dictionary<string, string>()
      {
        {
          "Enabled",
          this.Settings.Enabled.ToString()
        }
      }, (IDictionary<string, double>) null);
    }

    protected override void OnStop() => AuditTrailService.Logger.Trace("Stop");

    private void OnRuntimeStartOrStop(object o, EventArgs s)
    {
      // Clearing first keeps a second start from leaving the previous auditors tracking alongside
      // new ones.
      this.ClearTags();
      // Auditing needs both the service's own Enabled and Settings.Enabled, which ReadSettings
      // checks.
      if (this.Enabled)
        this.ReadSettings();
      else
        this.ClearTags();
    }

    private void ClearTags()
    {
      // Each auditor is stopped before the list is emptied.
      foreach (TagValueAuditor auditTag in this.auditTags)
        auditTag.StopTracking();
      this.auditTags.Clear();
    }

    private void ReadSettings()
    {
      // Addresses follow the settings even when auditing is off; the table address is a fixed
      // ResourceStrings prefix plus the configured table name.
      this.SelectedTable = ResourceStrings.Gynxr1yEA(154) + this.Settings.DestinationTable;
      this.SelectedUserTag = this.Settings.SelectedUsernameTag;
      // The flag is reset first, so a disabled or invalid configuration leaves Log inert.
      this.loggingEnabled = false;
      if (!this.Settings.Enabled)
        return;
      string errorMsg;
      if (!this.SettingsValid(out errorMsg))
      {
        // A failed check is only logged at Info level, and no auditors are created.
        AuditTrailService.Logger.Info(errorMsg);
        return;
      }
      this.loggingEnabled = true;
      this.auditTagsCollection = TagExtender.GetTagsWithExtension((TagExtension) new AuditTagExtension());
      foreach (IMemoryTag memoryTag in this.auditTagsCollection)
      {
        // The as-cast yields null for a missing or non-bool value, so such tags are skipped like
        // false ones.
        bool? isAudited = memoryTag.GetExtension(AuditTagExtension.AuditField) as bool?;
        if (isAudited.HasValue && isAudited.Value)
          this.auditTags.Add(new TagValueAuditor(memoryTag as ITag, this));
      }
      foreach (TagValueAuditor auditTag in this.auditTags)
        auditTag.StartTracking();
    }

    /// <summary>
    /// Checks stop at the first failure: the user tag must be connected and of type string, and the
    /// table must have exactly four columns typed DateTime, string, string, string; a five-column
    /// table fails with the same message as one starting with a string column.
    /// </summary>
    private bool SettingsValid(out string errorMsg)
    {
      errorMsg = string.Empty;
      if (!this.Enabled)
      {
        errorMsg = "";
        return false;
      }
      if (!this.selectedTable.IsConnected)
      {
        errorMsg = Properties.Resources.NoValidTableSelected;
        return false;
      }
      if (!this.selectedUserTag.IsConnected)
      {
        errorMsg = Properties.Resources.NoValidUserTagSelected;
        return false;
      }
      if (this.selectedUserTag.Source.DataType != typeof (string))
      {
        errorMsg = Properties.Resources.NoValidUserTagSelected;
        return false;
      }
      if (this.selectedTable.Source.DataColumns.Count != 4)
      {
        errorMsg = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }
      if (this.selectedTable.Source.DataColumns[0].DataType != typeof (DateTime))
      {
        errorMsg = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }
      if (this.selectedTable.Source.DataColumns[1].DataType != typeof (string))
      {
        errorMsg = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }
      if (this.selectedTable.Source.DataColumns[2].DataType != typeof (string))
      {
        errorMsg = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }
      if (this.selectedTable.Source.DataColumns[3].DataType != typeof (string))
      {
        errorMsg = Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
        return false;
      }
      return true;
    }
  }
}
