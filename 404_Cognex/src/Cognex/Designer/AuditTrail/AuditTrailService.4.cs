/*
 * Records user actions as rows of a four-column table holding a timestamp, a user name, an action
 * and a message, and watches tags marked for auditing. CheckSettings copies the table and user-tag
 * addresses from Settings, validates them through CheckUsername, and sets the private _Enabled
 * flag that Log checks. Log records nothing until CheckSettings has set _Enabled to true. When
 * validation passes, CheckSettings creates a TagWatch for each tag whose AllTagsExtension audit
 * field is true. ClearMessage undoes those watches before each rebuild and when the service is
 * disabled.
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
using TagExtensions;

namespace Cognex.Designer.AuditTrail
{
    /// <summary>
    /// Service for logging the user actions
    /// </summary>
    [Cognex.Designer.Core.ObjectModel.Internal.Layer(Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer.Services, -500000d)]
    [Cognex.Designer.Core.TypeName("AuditTrailService")]
    public class AuditTrailService : Cognex.Designer.Core.ObjectModel.Internal.ProjectComponentContainerService, IProjectSettingHost
    {
        #region Fields

        /// <summary>
        /// Logger
        /// </summary>
        private static Cognex.Diagnostics.Logging.ILogger logger =
            Cognex.Diagnostics.Logging.LogManager.GetLogger("Cognex.Designer.AuditTrail.AuditTrailService");

        /// <summary>
        /// Watched tags
        /// </summary>
        private List<TagWatch> watchedTags = new List<TagWatch>();

        /// <summary>
        /// Reference to the table used to store the log
        /// </summary>
        private Reference<ITableProxy> table = new Reference<ITableProxy>();

        /// <summary>
        /// Reference to the username tag
        /// </summary>
        private Reference<ITag> userTag = new Reference<ITag>();

        /// <summary>
        /// Gate checked by Log, separate from the inherited Enabled property; CheckSettings copies
        /// it from Settings.Enabled and clears it again when validation fails.
        /// </summary>
        private bool _Enabled;

        /// <summary>
        /// Tags returned by the most recent CheckSettings scan, including tags that were not
        /// selected for watching.
        /// </summary>
        IMemoryTag[] objectTag = null;

        #endregion

        #region Properties

        /// <summary>
        /// <Description>Name of the table used to store the log</Description>
        /// </summary>
        public string SelectedTable
        {
            // CheckSettings overwrites this from Settings.DestinationTable on every call, so a
            // value set here directly does not survive the next check.
            get { return table.Address; }
            set { table.Address = value; }
        }

        /// <summary>
        /// Reference to Username tag
        /// </summary>
        public string SelectedUserTag
        {
            // Likewise overwritten from Settings.SelectedUsernameTag by CheckSettings.
            get { return userTag.Address; }
            set { userTag.Address = value; }
        }

        /// <summary>
        /// Audit Trail settings
        /// </summary>
        [Cognex.Designer.Core.Saved()]
        public AuditTrailSettings Settings { get; set; }

        #endregion

        #region IProjectSettingHost Members

        /// <summary>
        /// Gets the setting of the object.
        /// </summary>
        public IProjectSetting GetSetting()
        {
            // Returns null until OnStart has created default settings, unless Settings was
            // assigned earlier.
            return Settings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Log message in the table
        /// </summary>
        /// <param name="message">The message to log</param>
        /// <param name="action">The Action</param>
        [Cognex.Designer.Core.Published()]
        public void Log(string message, string action)
        {
            // Returns without error when logging is gated off or no table is connected, so callers
            // cannot tell whether a row was written.
            if (!_Enabled || !table.IsConnected)
                return;

            string userName = string.Empty;
            // The cast relies on CheckUsername having confirmed that the tag's DataType is String.
            if (userTag.IsConnected)
                userName = (string)userTag.Source.GetValue();

            // The value order matches the column types that CheckUsername requires: DateTime
            // first, then three strings. The timestamp is local time.
            var dataToLog = new object[] { System.DateTime.Now, userName, action, message };
            table.Source.Append(dataToLog);
        }

        private void ClearMessage()
        {
            // Each watch removes its value-changed event before the list is emptied, matching the
            // CreateTagValueChangedEvent calls made in CheckSettings.
            foreach (TagWatch watch in watchedTags)
            {
                watch.RemoveTagValueChangedEvent();
            }
            watchedTags.Clear();
        }

        #endregion

        #region Overrides
        protected override string GetServiceName()
        {
            return "AuditTrailService";
        }

        protected override void OnStart()
        {
            // The base start runs first, and default settings are created only when none were
            // loaded.
            base.OnStart();

            // create new settings
            if (Settings == null)
                Settings = new AuditTrailSettings();
        }

        protected override void OnStop()
        {
            logger.Trace("Stop Audit" + "Trail");
        }

        #endregion

        /// <summary>
        /// Turning the service on revalidates and rebuilds the watches, while turning it off drops
        /// every watch.
        /// </summary>
        private void On_ActivatedChanged(object o, EventArgs s)
        {
            if (this.Enabled)
                this.CheckSettings();
            else
                this.ClearMessage();
        }

        private void CheckSettings()
        {
            // The references are refreshed before validation so that CheckUsername tests the
            // currently configured table and tag.
            this.SelectedTable = Settings.DestinationTable;
            this.SelectedUserTag = Settings.SelectedUsernameTag;

            // _Enabled, which gates Log, follows the settings flag and is cleared again when the
            // username or table checks below fail.
            this._Enabled = this.Settings.Enabled;
            // Earlier watches are cleared even when the settings are disabled, so a disabled
            // service keeps no watches.
            this.ClearMessage();
            if (!this.Settings.Enabled)
                return;

            string message;
            // On failure the reason is written to the log at Info level and no watches are
            // created.
            if (!CheckUsername(out message))
            {
                this._Enabled = false;
                logger.Info(message);
                return;
            }

            // The watches of an earlier call were removed above, so each tracked tag has one watch.
            objectTag = TagExtender.GetTagsWithExtension(new AllTagsExtension());
            foreach (var tag in objectTag)
            {
                // The "as bool?" cast yields null when the field is missing or is not a bool, and
                // such tags are skipped like false ones.
                bool? isTrackable = tag.GetExtension(AllTagsExtension.AuditField) as bool?;
                if (isTrackable == null || !isTrackable.Value)
                    continue;

                watchedTags.Add(new TagWatch(tag as ITag, this));
            }

            // Events are attached only after the whole list is built.
            foreach (var watch in watchedTags)
            {
                watch.CreateTagValueChangedEvent();
            }
        }

        /// <summary>
        /// Validates the table as well as the username tag, in a fixed order, and returns the
        /// message of the first failing check. For example, a connected string user tag with a
        /// three-column table yields the column-count message. On success the message stays empty.
        /// </summary>
        private bool CheckUsername(out string message)
        {
            message = string.Empty;

            // When the service itself is disabled, this returns false with an empty message.
            if (!this.Enabled)
                return false;

            if (!table.IsConnected)
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.NoValidTableSelected;
                return false;
            }

            // check the extracted tag
            if (!userTag.IsConnected)
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.NoValidUserTagSelected;
                return false;
            }
            if (userTag.Source.DataType != typeof(String))
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.NoValidUserTagSelected;
                return false;
            }

            // check the columns of the table
            if (this.table.Source.DataColumns.Count != 4)
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }

            // check the data types of the table columns
            if (this.table.Source.DataColumns[0].DataType != typeof(System.DateTime))
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }
            if (this.table.Source.DataColumns[1].DataType != typeof(String))
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }
            if (this.table.Source.DataColumns[2].DataType != typeof(String))
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }
            if (this.table.Source.DataColumns[3].DataType != typeof(String))
            {
                message = Cognex.Designer.AuditTrail.Properties.Resources.SelectedTableMustHave4ColumnstimestampUser;
                return false;
            }

            // all checks were successful
            return true;
        }
    }
}

namespace TagExtensions
{
    /// <summary>
    /// Declares a boolean "AuditTrail" field in the "Audit Trail" category that defaults to false
    /// and can be set on every memory tag. CheckSettings reads this field to decide which tags to
    /// watch.
    /// </summary>
    internal class AllTagsExtension : TagExtension
    {
        internal static readonly TagExtensionField AuditField;

        /// <summary>
        /// Builds the shared field once, when the type is first used.
        /// </summary>
        static AllTagsExtension()
        {
            TagExtensionField field = new TagExtensionField();
            field.Name = "AuditTrail";
            field.Category = "Audit Trail";
            field.DataType = typeof(bool);
            // With a default of false, a tag is tracked only when its field has been set to true.
            field.DefaultValue = false;
            AuditField = field;
        }

        #region Methods

        public override bool AppliesTo(IMemoryTag o)
        {
            // Accepts every tag, so the audit field is offered on every tag.
            return true;
        }

        public override bool AppliesToAll()
        {
            return true;
        }

        #endregion
    }
}
