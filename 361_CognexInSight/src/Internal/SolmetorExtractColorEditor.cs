/*
 * Keeps a local list of the color groups of a color extract tool and lets callers switch each
 * group on or off. Reading ColorGroups sends a group-list request while the list is marked dirty.
 * The reply arrives through HandleColorToolDataMessage, and HandleGroupList then rebuilds the
 * array and clears the flag. InvalidateData sets the flag again, so the next read asks for the
 * list once more. Setting Enabled on a group sends a command through the owning editor, which
 * picks the command form from the dialog state and the sensor version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

using Cognex.InSight.Graphic;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Represents a Color Extract Tool
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorExtractColorEditor : SolmetorColorToolEditorBase
    {
        #region Public members

        //ID of an invalid model
        public const int INVALID_ID = -1;

        /// <summary>
        /// Represents a ColorGroup in a ColorExtract tool.
        /// <para>
        /// Use this class to enable/disable ColorGroups.
        /// </para>
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public class SolmetorColorGroup
        {
            /// <summary>
            /// Cached from the last group-list reply. Update overwrites these without sending
            /// anything, while the Enabled setter sends a command before changing its cache.
            /// </summary>
            string mName;
            bool mEnabled;
            readonly int mID;
            /// <summary>
            /// The editor that sends commands for this group; Enabled dereferences it with no null
            /// check whenever the value changes.
            /// </summary>
            readonly SolmetorExtractColorEditor mEditor;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="editor">the owner SolmetorExtractColorEditor</param>
            /// <param name="id">the index of the group</param>
            /// <param name="enabled">the enabled/disabled state of the group</param>
            /// <param name="name">the name of the group</param>
            public SolmetorColorGroup(SolmetorExtractColorEditor editor, int id, bool enabled, string name)
            {
                this.mEditor = editor;
                this.mID = id;
                this.mEnabled = enabled;
                this.mName = name;
            }
            /// <summary>
            /// Gets the name of the ColorGroup
            /// </summary>
            public string Name
            {
                get { return this.mName; }
            }
            /// <summary>
            /// Gets the id of the ColorGroup
            /// </summary>
            public int Id
            {
                get { return this.mID; }
            }
            /// <summary>
            /// Gets or sets the enable state of the ColorGroup.
            /// </summary>
            public bool Enabled
            {
                get { return this.mEnabled; }
                set
                {
                    // Only a real change sends a command. The cache is updated after the send, so
                    // if SendEnableGroup throws, the old state stays.
                    if (this.mEnabled != value)
                    {
                        this.mEditor.SendEnableGroup(this, value);
                        this.mEnabled = value;
                    }
                }
            }

            /// <summary>
            /// Refreshes the cached values from a reply without sending anything, unlike the
            /// Enabled setter.
            /// </summary>
            internal void Update(string name, bool enabled)
            {
                this.mName = name;
                this.mEnabled = enabled;

            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Starts true so the first read of ColorGroups requests the list; HandleGroupList clears
        /// it and InvalidateData sets it again.
        /// </summary>
        bool mGroupListDirty = true;
        /// <summary>
        /// Empty rather than null before the first reply, so ColorGroups returns an empty array
        /// until a list has been handled.
        /// </summary>
        SolmetorColorGroup[] mGroups = new SolmetorColorGroup[0];

        #endregion

        /// <summary>
        /// Returns the list of groups in this Color Extract tool
        /// </summary>
        public SolmetorColorGroup[] ColorGroups
        {
            get
            {
                // The array returned is whatever mGroups holds once SendGroupListRequest returns;
                // it is replaced only when HandleGroupList handles a reply.
                if (this.GroupListDirty)
                {
                    this.SendGroupListRequest();
                }
                return this.mGroups;
            }
        }

        /// <summary>
        /// Cleanup on image download
        /// </summary>
        public override void InvalidateData()
        {
            this.mGroupListDirty = true;
        }

        /// <summary>
        /// Matching Tool Response handler
        /// </summary>
        /// <param name="responseID"></param>
        /// <param name="br"></param>
        /// <param name="MessageVersion"></param>
        protected internal override void HandleColorToolDataMessage(
            CustomProtocolResponse responseID,
            IspReader br,
            int MessageVersion)
        {
            // Only version 1 is understood. Any other version is traced and dropped, which leaves
            // the dirty flag set.
            if (MessageVersion != 1)
            {
                Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got unexpected version of ColorToolData!!");
                return;
            }
            switch (responseID)
            {
                case CustomProtocolResponse.ExtractorEnabledGroupList:
                    this.HandleGroupList(br);
                    break;
                default:
                    Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got unexpected ColorToolData data!!");
                    break;
            }
        }

        private void HandleGroupList(IspReader br)
        {
            // Reply layout: an int32 group count, then for each group an int32 id, an enabled byte
            // (any nonzero value is true), an int32 name length and the name. A count of zero
            // yields an empty array.
            int cnt = br.ReadInt32();
            List<SolmetorColorGroup> groups = new List<SolmetorColorGroup>();
            for (int i = 0; i < cnt; ++i)
            {
                int id = br.ReadInt32();
                byte enabled = br.ReadByte();
                int len = br.ReadInt32();
                string name = br.ReadString(len);
                // Groups whose id survives a refresh keep the same object, so callers holding a
                // SolmetorColorGroup see updated values. Ids absent from the reply drop out of the
                // list.
                SolmetorColorGroup group = this.FindGroup(id);
                if (group == null)
                {
                    group = new SolmetorColorGroup(this, id, 0 != enabled, name);
                }
                else
                {
                    group.Update(name, 0 != enabled);
                }
                groups.Add(group);
            }
            // The old array is replaced in a single assignment after every entry has been read.
            this.mGroups = groups.ToArray();
            this.mGroupListDirty = false;
        }

        private bool GroupListDirty
        {
            get
            {
                return this.mGroupListDirty;
            }
        }

        /// <summary>
        /// Linear search of the current array. It returns null when no group has the id, and
        /// HandleGroupList then creates a new group.
        /// </summary>
        private SolmetorColorGroup FindGroup(int id)
        {
            foreach (SolmetorColorGroup g in this.mGroups)
            {
                if (g.Id == id)
                {
                    return g;
                }
            }
            return null;
        }
        private void SendGroupListRequest()
        {
            this.SendCommand(new RequestGroupListCmd());
        }

        /// <summary>
        /// Carries no payload. RequestDataLength is zero and WriteRequestData writes nothing, so
        /// the declared length matches what is written.
        /// </summary>
        private class RequestGroupListCmd : SolmetorColorToolCustomProtocolCommand
        {
            public override CustomProtocolRequest RequestID
            {
                get
                {
                    return CustomProtocolRequest.ExtractorGetEnabledGroups;
                }
            }
            public override int RequestDataLength
            {
                get
                {
                    return 0;
                }
            }
            public override void WriteRequestData(IspWriter bw)
            {
                //do nothing.
            }
            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }
        }

        private void SendEnableGroup(SolmetorColorGroup group, bool enable)
        {
            // There are three command forms. In a dialog the cell argument is 0 and the text goes
            // through SendRunSingleRun. Outside a dialog the text goes to SendEvCommand: when the
            // comparison against 4.4.0 is zero or positive the group is named by its Name,
            // otherwise by its Id.
            if (this.InDialog)
            {
                // InvariantCulture keeps the number formatting the same on every machine culture.
                // Example: enabling group 3 gives ColorExtractEnableGroup(0,3,1).
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "ColorExtractEnableGroup(0,{0},{1})",
                    group.Id,
                    enable ? 1 : 0);
                this.InSight.GetInternalIsp().SendRunSingleRun(cmd, false, false);
            }
            else if (0 <= this.InSight.Sensor.Version.CompareTo(4, 4, 0))
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "SetExtClrColorModelState({0},{1},\"{2}\")",
                    this.CellLocation.ToString(),
                    enable ? 1 : 0,
                    group.Name);
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
            else
            {
                string cmd = string.Format(CultureInfo.InvariantCulture,
                    "ColorExtractEnableGroup({0},{1},{2})",
                    this.CellLocation.ToString(),
                    group.Id,
                    enable ? 1 : 0);
                this.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
            }
        }
    }
}
