/*
 * Edits the color groups and color models that a color-extraction tool has learned. It sends
 * binary custom-protocol commands and script commands to the device, and keeps a lazily refreshed
 * cache of what comes back. The editor holds the group array and each group holds its model array.
 * Replies enter through HandleColorToolDataMessage, which routes them by group id and then by
 * model id to the object that parses them. A null name on a group or model, the dirty flag on the
 * group list and a null library name each mark cached data as stale, so the next property read
 * sends a request. Training runs in a fixed order: create a session, set its region, call Train,
 * then end the session with a commit or discard result.
 */
namespace Cognex.InSight.Internal
{
    using Cognex.InSight;
    using Cognex.InSight.Graphic;
    using Cognex.InSight.Internal;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Windows.Forms;

    /// <summary>
    /// Owns the group cache and every outgoing request. Nested groups and models keep a reference
    /// back to it and call its private Send methods, so all traffic to the device passes through
    /// this class.
    /// </summary>
    [ComVisible(false)]
    public sealed class SolmetorTrainExtractColorEditor : SolmetorColorToolEditorBase
    {
        /// <summary>
        /// Groups in the order of the last group-list reply. The array starts empty and is only
        /// ever replaced as a whole, in the constructor and in HandleGroupList, never edited in
        /// place.
        /// </summary>
        private SolmetorColorGroup[] mGroups;
        /// <summary>
        /// Only HandleGroupList clears this flag. The constructor, CreateGroup (through
        /// InvalidateData) and DeleteGroup set it.
        /// </summary>
        private bool mGroupListDirty;
        /// <summary>
        /// A null value means the name is unknown, and the LibraryName getter then asks the device
        /// for it.
        /// </summary>
        private string mLibraryName;
        public const int INVALID_ID = -1;

        public SolmetorTrainExtractColorEditor()
        {
            // With no groups and the dirty flag set, the first ColorGroups read requests the list
            // from the device.
            this.mGroups = new SolmetorColorGroup[0];
            this.mGroupListDirty = true;
        }

        /// <summary>
        /// The duplicate check runs against the cached groups, and their Name getter sends a
        /// group-data request for each group whose name is not loaded yet. After the create command
        /// is sent, InvalidateData marks both the list and the library name as stale, and a list
        /// request follows. The final lookup returns the new group only if a list reply has already
        /// replaced mGroups and the group's name then resolves; otherwise it returns null.
        /// </summary>
        public SolmetorColorGroup CreateGroup(string groupName)
        {
            SolmetorColorGroup group = this.FindGroup(groupName);
            if (group != null)
            {
                // A name already present in the cache rejects the call before anything is sent.
                throw new ArgumentException();
            }
            this.SendCreateGroupRequest(groupName);
            this.InvalidateData();
            this.SendGroupListRequest();
            return this.FindGroup(groupName);
        }

        public SolmetorColorTrainingSession CreateTrainingSession(int GroupID)
        {
            // The session is built before the begin command goes out. After that it sends nothing
            // until Train, and ExitTrainingSession must be called with it to send the end command.
            SolmetorColorTrainingSession session = new SolmetorColorTrainingSession(GroupID, this);
            this.SendBeginTrainingSession(GroupID);
            return session;
        }

        public void ExitTrainingSession(SolmetorColorTrainingSession session, SolmetorColorTrainingResult result)
        {
            // Only the session's group id is used here; the session's settings are neither sent
            // nor cleared. A null session throws when its GroupID is read.
            this.SendEndTrainingSession(session.GroupID, result);
        }

        public void DeleteGroup(int groupID)
        {
            // Only the group list is marked stale; the library name stays cached. The deleted
            // group remains in mGroups until a later list reply replaces the array.
            this.SendDeleteGroupRequest(groupID);
            this.InvalidateGroupList();
        }

        /// <summary>
        /// Linear search that goes through the Name property, so each group with an unloaded name
        /// triggers a group-data request while the search runs. The first match wins, and null
        /// comes back when nothing matches or the cache is empty.
        /// </summary>
        private SolmetorColorGroup FindGroup(string name)
        {
            foreach (SolmetorColorGroup group in this.mGroups)
            {
                if (group.Name == name)
                {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the id field directly, so unlike the name lookup it sends no requests. Every
        /// reply handler uses this overload.
        /// </summary>
        private SolmetorColorGroup FindGroup(int Id)
        {
            foreach (SolmetorColorGroup group in this.mGroups)
            {
                if (group.Id == Id)
                {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Only message version 1 is parsed; any other version is traced and its payload is left
        /// unread in br. The response id picks a handler, and each handler reads the rest of the
        /// message in its own layout, starting with a group id except for the list and library-name
        /// replies.
        /// </summary>
        protected internal override void HandleColorToolDataMessage(SolmetorColorToolEditorBase.CustomProtocolResponse responseID, IspReader br, int MessageVersion)
        {
            if (MessageVersion != 1)
            {
                Trace.WriteLineIf(mSwitch.TraceInfo, "Got unexpected version of ColorToolData!!");
            }
            else
            {
                switch (responseID)
                {
                    case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorGroupList:
                        Trace.WriteLineIf(mSwitch.TraceInfo, "Got TrainExtractColor Group List");
                        this.HandleGroupList(br);
                        break;

                    case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorGroupData:
                        Trace.WriteLineIf(mSwitch.TraceInfo, "Got TrainExtractColor Group Data");
                        this.HandleGroupData(br);
                        break;

                    case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorModelData:
                        Trace.WriteLineIf(mSwitch.TraceInfo, "Got TrainExtractColor Model Data");
                        this.HandleModelData(br);
                        break;

                    // All three sample kinds share one path. The response id is passed down so the
                    // model's pending sample object can tell them apart.
                    case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorSigmaColorSamples:
                    case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorMatteLineColorSamples:
                    case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorHighlightLineColorSamples:
                        Trace.WriteLineIf(mSwitch.TraceInfo, "Got Color Sample Data");
                        this.HandleSampleData(responseID, br);
                        break;

                    case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorLibraryName:
                        Trace.WriteLineIf(mSwitch.TraceInfo, "Got Library Name");
                        this.HandleLibraryNameData(br);
                        break;

                    // Unknown response ids are traced and their payload is not read.
                    default:
                        Trace.WriteLineIf(mSwitch.TraceInfo, "Got unexpected ColorToolData data!!");
                        break;
                }
            }
        }

        private void HandleGroupData(IspReader br)
        {
            // The payload starts with the group id. A reply for a group that is not in the cache
            // is dropped after only this id has been read.
            int groupId = br.ReadInt32();
            SolmetorColorGroup group = this.FindGroup(groupId);
            if (group != null)
            {
                group.HandleGroupData(br);
            }
        }

        /// <summary>
        /// The payload is a 32-bit count followed by that many group ids, and the new array keeps
        /// the reply's order. Groups already cached are reused, so callers holding them keep live
        /// objects, but their names are cleared so the next read fetches them again. Cached groups
        /// missing from the reply are dropped, and a count of zero leaves an empty array. Example:
        /// a cache of {1, 2} and a reply of [3, 1] give a new group 3 followed by the old group 1
        /// with its data invalidated.
        /// </summary>
        private void HandleGroupList(IspReader br)
        {
            int count = br.ReadInt32();
            SolmetorColorGroup[] groups = new SolmetorColorGroup[count];
            for (int i = 0; i < count; i++)
            {
                int groupId = br.ReadInt32();
                SolmetorColorGroup group = this.FindGroup(groupId);
                if (group == null)
                {
                    group = new SolmetorColorGroup(this, groupId);
                }
                else
                {
                    group.InvalidateGroupData();
                }
                groups[i] = group;
            }
            this.mGroups = groups;
            // The list is now current, so ColorGroups stops requesting it until something marks it
            // stale again.
            this.mGroupListDirty = false;
        }

        private void HandleLibraryNameData(IspReader br)
        {
            // The payload is a 32-bit length followed by the name, read using that length.
            int length = br.ReadInt32();
            this.mLibraryName = br.ReadString(length);
        }

        private void HandleModelData(IspReader br)
        {
            // Reads the group id and hands the rest to that group, which reads the model id next.
            // If the group is unknown, the remaining payload is ignored.
            int groupId = br.ReadInt32();
            SolmetorColorGroup group = this.FindGroup(groupId);
            if (group != null)
            {
                group.HandleModelData(br);
            }
        }

        private void HandleSampleData(SolmetorColorToolEditorBase.CustomProtocolResponse responseID, IspReader br)
        {
            // Sample data takes the same route: the group id is read here, the model id in the
            // group, and the model then passes the rest to its pending sample object.
            int groupId = br.ReadInt32();
            SolmetorColorGroup group = this.FindGroup(groupId);
            if (group != null)
            {
                group.HandleSampleData(responseID, br);
            }
        }

        private void InvalidateGroupList()
        {
            // Sets only the flag. The cached array stays readable until a reply replaces it.
            this.mGroupListDirty = true;
        }

        public void MarkGroups(int[] groupIDs)
        {
            // The id array is sent as given; MarkGroupsCmd turns a null array into an empty list.
            // No cached data is invalidated.
            this.SendCommand(new MarkGroupsCmd(groupIDs));
        }

        public void MarkModels(int groupID, int[] modelIDs)
        {
            // Same as MarkGroups, but scoped to one group's models. MarkModelsCmd sends a null
            // array as count 0.
            this.SendCommand(new MarkModelsCmd(groupID, modelIDs));
        }

        public override void InvalidateData()
        {
            // Marks the group list stale and forgets the library name. Cached group and model
            // objects keep their own data until a reply replaces or invalidates them.
            this.InvalidateGroupList();
            this.mLibraryName = null;
        }

        private void SendBeginTrainingSession(int groupID)
        {
            // Binary command carrying just the group id. It is sent from CreateTrainingSession
            // right after the session object is built.
            this.SendCommand(new TrainingSessionBeginCmd(groupID));
        }

        private void SendColorSampleRequest(int groupID, int modelID, int sampleSize)
        {
            // Only CreateColorSamples uses this. Its sample replies are captured only while that
            // method holds its samples object.
            this.SendCommand(new RequestColorSampleCmd(groupID, modelID, sampleSize));
        }

        /// <summary>
        /// Builds a script call as text. Inside the dialog, the cell argument is 0 and the call is
        /// run once through SendRunSingleRun. Otherwise, the tool's cell location text is the first
        /// argument and the call goes through the event message handler. The name is placed between
        /// double quotes exactly as given. The other script-based Send methods below follow the
        /// same two paths.
        /// </summary>
        private void SendCreateGroupRequest(string name)
        {
            if (base.InDialog)
            {
                // For example, a group named Red inside the dialog yields
                // ColorExtractCreateGroup(0,"Red").
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractCreateGroup(0,\"{0}\")", new object[] { name });
                base.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
            }
            else
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractCreateGroup({0},\"{1}\")", new object[] { base.CellLocation.ToString(), name });
                base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
            }
        }

        /// <summary>
        /// The id is formatted with the invariant culture as a plain integer. Group 5 inside the
        /// dialog becomes ColorExtractDeleteGroup(0,5).
        /// </summary>
        private void SendDeleteGroupRequest(int groupID)
        {
            if (base.InDialog)
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractDeleteGroup(0,{0})", new object[] { groupID });
                base.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
            }
            else
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractDeleteGroup({0},{1})", new object[] { base.CellLocation.ToString(), groupID });
                base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
            }
        }

        /// <summary>
        /// Only SolmetorColorGroup.DeleteModel calls this. It invalidates the group right
        /// afterwards so the next read fetches the model list again.
        /// </summary>
        private void SendDeleteModelRequest(int groupID, int modelID)
        {
            if (base.InDialog)
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractDeleteModel(0,{0},{1})", new object[] { groupID, modelID });
                base.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
            }
            else
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractDeleteModel({0},{1},{2})", new object[] { base.CellLocation.ToString(), groupID, modelID });
                base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
            }
        }

        private void SendEndTrainingSession(int groupID, SolmetorColorTrainingResult result)
        {
            // The result is written as one byte holding its enum value: Commit is 0 and Discard is
            // 1.
            this.SendCommand(new TrainingSessionEndCmd(groupID, result));
        }

        private void SendGetLibraryNameRequest()
        {
            // Sent by the LibraryName getter each time it finds no cached name.
            this.SendCommand(new GetLibraryNameCmd());
        }

        private void SendGroupDataRequest(int groupID)
        {
            this.SendCommand(new RequestGroupDataCmd(groupID));
        }

        private void SendGroupListRequest()
        {
            // Sent by ColorGroups while the list is dirty, and by CreateGroup after creating a
            // group.
            this.SendCommand(new RequestGroupListCmd());
        }

        /// <summary>
        /// Called from the group's Name setter, which has already ruled out names present in the
        /// cache. Only the id and the new name are sent.
        /// </summary>
        private void SendGroupRenameRequest(int groupID, string name)
        {
            if (base.InDialog)
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractRenameGroup(0,{0},\"{1}\")", new object[] { groupID, name });
                base.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
            }
            else
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractRenameGroup({0},{1},\"{2}\")", new object[] { base.CellLocation.ToString(), groupID, name });
                base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
            }
        }

        private void SendModelDataRequest(int groupID, int modelID)
        {
            // Sent from a model's GetData whenever that model's name field is null.
            this.SendCommand(new RequestModelDataCmd(groupID, modelID));
        }

        /// <summary>
        /// Called from the model's Name setter. Unlike group renames, no duplicate-name check
        /// happens before this.
        /// </summary>
        private void SendModelRenameRequest(int groupID, int modelID, string name)
        {
            if (base.InDialog)
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractRenameModel(0,{0},{1},\"{2}\")", new object[] { groupID, modelID, name });
                base.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
            }
            else
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractRenameModel({0},{1},{2},\"{3}\")", new object[] { base.CellLocation.ToString(), groupID, modelID, name });
                base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
            }
        }

        private void SendReorderModelListRequest(int groupID, int[] modelIDs)
        {
            // Sent by ReorderModelList. The local model array is not reordered; the group is
            // invalidated instead.
            this.SendCommand(new SortModelListCmd(groupID, modelIDs));
        }

        private void SendSetLibraryNameRequest(string name)
        {
            // The LibraryName setter clears the cache after this call, so the next read fetches
            // the name the device actually holds.
            if (base.InDialog)
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractRenameLibrary(0,\"{0}\")", new object[] { name });
                base.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
            }
            else
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractRenameLibrary({0},\"{1}\")", new object[] { base.CellLocation.ToString(), name });
                base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
            }
        }

        /// <summary>
        /// All seven model parameters are always sent together, so changing one property resends
        /// the other six from the cache. The script argument order differs from this method's
        /// parameter order: operation, matte enable, lower matte, upper matte, highlight enable,
        /// highlight, then sigma.
        /// </summary>
        private void SendSetModelDataRequest(int groupID, int modelID, float sigma, bool enableHighlight, float highlight, bool enableMatteLine, float lowerMatte, float upperMatte, SolmetorColorModelOperation operation)
        {
            if (base.InDialog)
            {
                // The operation goes out as its number (Additive 0, Subtractive 1) and each flag
                // as 1 or 0. The invariant culture formats floats with a period, so sigma 2.5
                // appears as 2.5 whatever the machine's locale.
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractSetModel(0,{0},{1},{2},{3},{4},{5},{6},{7},{8})", new object[] { groupID, modelID, (uint) operation, enableMatteLine ? 1 : 0, lowerMatte, upperMatte, enableHighlight ? 1 : 0, highlight, sigma });
                base.InSight.GetInternalIsp().SendRunSingleRun(command, false, false);
            }
            else
            {
                string command = string.Format(CultureInfo.InvariantCulture, "ColorExtractSetModel({0},{1},{2},{3},{4},{5},{6},{7},{8},{9})", new object[] { base.CellLocation.ToString(), groupID, modelID, (uint) operation, enableMatteLine ? 1 : 0, lowerMatte, upperMatte, enableHighlight ? 1 : 0, highlight, sigma });
                base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(command);
            }
        }

        /// <summary>
        /// Sends the region header first, then the polygon's points in chunks if the region is a
        /// polygon, and the train command last. The train command therefore always follows the
        /// complete region.
        /// </summary>
        private void SendTrainRequest(int groupID, SolmetorColorTrainingMode mode, SolmetorColorModelOperation operation, float smoothing, float minClusterSize, SolmetorGraphic region)
        {
            this.SendCommand(new SetTrainRegionCmd(groupID, region));
            if (region is SolmetorGraphicPolygon)
            {
                SolmetorGraphicPolygon polygon = region as SolmetorGraphicPolygon;
                // Ceiling division into chunks of 250 points. For 600 points, 600 / 250 = 2 with
                // remainder 100, giving 3 chunks that start at 0, 250 and 500;
                // SetPolygonTrainRegionPoints caps the last chunk at 100 points. 500 points give
                // exactly 2 chunks, and an empty polygon sends none.
                int chunkCount = polygon.PointCount / 250;
                if ((polygon.PointCount % 250) != 0)
                {
                    chunkCount++;
                }
                for (int i = 0; i < chunkCount; i++)
                {
                    this.SendCommand(new SetPolygonTrainRegionPoints(groupID, polygon, i * 250, 250));
                }
            }
            this.SendCommand(new TrainCmd(groupID, mode, operation, smoothing, minClusterSize));
        }

        /// <summary>
        /// While the list is dirty, the getter sends a request and then returns whatever array is
        /// cached at that moment. It is the new array only if the reply was handled before the
        /// request call returned.
        /// </summary>
        public SolmetorColorGroup[] ColorGroups
        {
            get
            {
                if (this.GroupListDirty)
                {
                    this.SendGroupListRequest();
                }
                return this.mGroups;
            }
        }

        private bool GroupListDirty
        {
            get
            {
                return this.mGroupListDirty;
            }
        }

        /// <summary>
        /// The getter checks again after the request because the field is set only when a
        /// library-name reply is parsed. If none has arrived, it returns an empty string rather
        /// than null, and the next read asks again.
        /// </summary>
        public string LibraryName
        {
            get
            {
                if (this.mLibraryName == null)
                {
                    this.SendGetLibraryNameRequest();
                }
                if (this.mLibraryName == null)
                {
                    return string.Empty;
                }
                return this.mLibraryName;
            }
            set
            {
                // The value is sent but not stored. The cache is cleared instead, so the following
                // read fetches the name back from the device.
                this.SendSetLibraryNameRequest(value);
                this.mLibraryName = null;
            }
        }

        /// <summary>
        /// The numeric values are what travel on the wire: TrainCmd writes them as a byte, the
        /// set-model script as an unsigned integer, and model-data replies are read back from a
        /// byte. Every alias shares the value of either Additive (0) or Subtractive (1).
        /// </summary>
        [ComVisible(false)]
        public enum SolmetorColorModelOperation
        {
            Additive,
            Subtractive,
            // the names 332's colour image list and 140's colour tools use
            Add = Additive,
            Subtract = Subtractive,
            // and these, of 332's extract-colour dialog and 140's pixel-count colour tool
            Include = Additive, Exclude = Subtractive, ColorModelOperation_Add = Additive, ColorModelOperation_Subtract = Subtractive
        }

        /// <summary>
        /// TrainCmd writes this as one byte: SingleColor is 0 and MultiColor is 1.
        /// </summary>
        [ComVisible(false)]
        public enum SolmetorColorTrainingMode
        {
            SingleColor,
            MultiColor
        }

        /// <summary>
        /// These values match the type bytes that SetTrainRegionCmd and SetPolygonTrainRegionPoints
        /// write: Region 0, Polygon 2, Circle 3 and Annulus 4.
        /// </summary>
        [ComVisible(false)]
        public enum SolmetorColorTrainingRegionType
        {
            Region,
            Point,
            Polygon,
            Circle,
            Annulus
        }

        /// <summary>
        /// TrainingSessionEndCmd writes this as one byte: Commit is 0 and Discard is 1.
        /// </summary>
        [ComVisible(false)]
        public enum SolmetorColorTrainingResult
        {
            Commit,
            Discard
        }

        /// <summary>
        /// Cached view of one group. The id is fixed, while the name and model list are filled by
        /// HandleGroupData. A null name marks both as stale, and reading Name or Models then sends
        /// a group-data request through the editor.
        /// </summary>
        [ComVisible(false)]
        public class SolmetorColorGroup
        {
            private readonly int _ID;
            private SolmetorColorModel[] _models;
            private string _name;
            private readonly SolmetorTrainExtractColorEditor _trainer;

            internal SolmetorColorGroup(SolmetorTrainExtractColorEditor trainer, int id)
            {
                // Models start empty and the name starts null, so the first Name or Models read
                // asks the device for this group's data.
                this._models = new SolmetorColorModel[0];
                this._ID = -1;
                this._ID = id;
                this._trainer = trainer;
                this._name = null;
            }

            /// <summary>
            /// Only the group's name is invalidated, which makes the next Name or Models read fetch
            /// the model list again. The deleted model stays in the array until that reply arrives.
            /// </summary>
            public void DeleteModel(int modelID)
            {
                this._trainer.SendDeleteModelRequest(this.Id, modelID);
                this.InvalidateGroupData();
            }

            /// <summary>
            /// Looks up by id only and sends no requests. Returns null when the id is not cached.
            /// </summary>
            private SolmetorColorModel FindModel(int Id)
            {
                foreach (SolmetorColorModel model in this._models)
                {
                    if (model.Id == Id)
                    {
                        return model;
                    }
                }
                return null;
            }

            /// <summary>
            /// Sends a request only when the name is null. A group without a trainer never fetches,
            /// and its getters return whatever is cached.
            /// </summary>
            private void GetData()
            {
                if ((this._name == null) && (this._trainer != null))
                {
                    this._trainer.SendGroupDataRequest(this.Id);
                }
            }

            /// <summary>
            /// The payload after the group id is the model count, the name length, the name, and
            /// then that many model ids. Existing model objects are reused and invalidated, new ids
            /// get new objects, and models missing from the reply are dropped, the same way the
            /// editor rebuilds its group list.
            /// </summary>
            internal void HandleGroupData(IspReader br)
            {
                int modelCount = br.ReadInt32();
                int length = br.ReadInt32();
                this._name = br.ReadString(length);
                SolmetorColorModel[] models = new SolmetorColorModel[modelCount];
                for (int i = 0; i < modelCount; i++)
                {
                    int modelId = br.ReadInt32();
                    SolmetorColorModel model = this.FindModel(modelId);
                    if (model == null)
                    {
                        model = new SolmetorColorModel(this._trainer, this.Id, modelId);
                    }
                    else
                    {
                        model.InvalidateModelData();
                    }
                    models[i] = model;
                }
                this._models = models;
            }

            internal void HandleModelData(IspReader br)
            {
                // Reads the model id and passes the rest of the payload to that model. Replies for
                // models that are not cached are ignored.
                int modelId = br.ReadInt32();
                SolmetorColorModel model = this.FindModel(modelId);
                if (model != null)
                {
                    model.HandleModelData(br);
                }
            }

            internal void HandleSampleData(SolmetorColorToolEditorBase.CustomProtocolResponse responseID, IspReader br)
            {
                // Only a model that is found receives the remaining sample payload. Otherwise the
                // data is skipped.
                int modelId = br.ReadInt32();
                SolmetorColorModel model = this.FindModel(modelId);
                if (model != null)
                {
                    model.HandleSampleData(responseID, br);
                }
            }

            /// <summary>
            /// Only the name is cleared, because it doubles as the loaded marker. The name and the
            /// model list are fetched together on the next read.
            /// </summary>
            internal void InvalidateGroupData()
            {
                this._name = null;
            }

            /// <summary>
            /// The local array is left as it is. Invalidating the group makes the next Models read
            /// return the order the device reports.
            /// </summary>
            public void ReorderModelList(int[] modelIds)
            {
                this._trainer.SendReorderModelListRequest(this.Id, modelIds);
                this.InvalidateGroupData();
            }

            public int Id
            {
                get
                {
                    return this._ID;
                }
            }

            /// <summary>
            /// This getter may send a group-data request and still return the previous array if the
            /// reply has not been handled yet.
            /// </summary>
            public SolmetorColorModel[] Models
            {
                get
                {
                    this.GetData();
                    return this._models;
                }
            }

            /// <summary>
            /// The setter compares against the raw field, so while the name is unloaded any value
            /// counts as a change. Duplicate names are checked against the editor's cached groups
            /// before the rename is sent, and the new name is stored locally without waiting for a
            /// reply.
            /// </summary>
            public string Name
            {
                get
                {
                    this.GetData();
                    return this._name;
                }
                set
                {
                    if (this._name != value)
                    {
                        SolmetorTrainExtractColorEditor.SolmetorColorGroup group = this._trainer.FindGroup(value);
                        if (group != null)
                        {
                            throw new ArgumentException();
                        }
                        this._trainer.SendGroupRenameRequest(this.Id, value);
                        this._name = value;
                    }
                }
            }
        }

        /// <summary>
        /// Cached parameters of one color model within a group, filled from a model-data reply. A
        /// null name marks them as stale, and every getter except Id then sends a model-data
        /// request first, provided the model has a trainer.
        /// </summary>
        [ComVisible(false)]
        public class SolmetorColorModel
        {
            private SolmetorColorToolEditorBase.SolmetorColorModelSamples _colorSamples;
            private bool _committed;
            private bool _enableHighlight;
            private bool _enableMatte;
            private float _highlight;
            private readonly int _ID;
            private readonly int _groupID;
            private float _lowerMatte;
            private string _name;
            private SolmetorTrainExtractColorEditor.SolmetorColorModelOperation _operation;
            private byte _red;
            private byte _green;
            private byte _blue;
            private readonly SolmetorTrainExtractColorEditor _trainer;
            private float _sigma;
            private float _upperMatte;

            /// <summary>
            /// The name starts null, so the first property read other than Id requests this model's
            /// data.
            /// </summary>
            internal SolmetorColorModel(SolmetorTrainExtractColorEditor trainer, int groupId, int modelId)
            {
                _groupID = -1;
                _ID = -1;
                this._trainer = trainer;
                _groupID = groupId;
                _ID = modelId;
                this._name = null;
            }

            /// <summary>
            /// The samples object is stored in the field only while the request is being sent.
            /// HandleSampleData therefore fills it only with sample replies handled during that
            /// call; replies that arrive later find the field null and are ignored. The caller gets
            /// the object either way.
            /// </summary>
            public SolmetorColorToolEditorBase.SolmetorColorModelSamples CreateColorSamples(int sampleSize)
            {
                this._colorSamples = new SolmetorColorToolEditorBase.SolmetorColorModelSamples();
                SolmetorColorToolEditorBase.SolmetorColorModelSamples samples = this._colorSamples;
                this._trainer.SendColorSampleRequest(this._groupID, this.Id, sampleSize);
                this._colorSamples = null;
                return samples;
            }

            private void GetData()
            {
                // Sends a request only when the name is null, the same loaded-marker rule the
                // group uses.
                if ((this._name == null) && (this._trainer != null))
                {
                    this._trainer.SendModelDataRequest(this._groupID, this.Id);
                }
            }

            /// <summary>
            /// Wire order: sigma float, highlight-enable byte, highlight float, matte-enable byte,
            /// lower and upper matte floats, operation byte, and peak red, green and blue bytes.
            /// Then come a 32-bit name length, the name, and a final committed byte. The two enable
            /// flags read any nonzero byte as true.
            /// </summary>
            internal void HandleModelData(IspReader br)
            {
                this._sigma = br.ReadSingle();
                this._enableHighlight = br.ReadByte() != 0;
                this._highlight = br.ReadSingle();
                this._enableMatte = br.ReadByte() != 0;
                this._lowerMatte = br.ReadSingle();
                this._upperMatte = br.ReadSingle();
                this._operation = (SolmetorTrainExtractColorEditor.SolmetorColorModelOperation) br.ReadByte();
                this._red = br.ReadByte();
                this._green = br.ReadByte();
                this._blue = br.ReadByte();
                int length = br.ReadInt32();
                this._name = br.ReadString(length);
                this._committed = br.ReadByte() == 0;
            }

            internal void HandleSampleData(SolmetorColorToolEditorBase.CustomProtocolResponse responseID, IspReader br)
            {
                // Sample data is applied only while CreateColorSamples has a samples object
                // pending.
                if (this._colorSamples != null)
                {
                    this._colorSamples.HandleSampleData(responseID, br);
                }
            }

            internal void InvalidateModelData()
            {
                // Clearing the name makes the next getter call, other than Id, refetch every
                // parameter.
                this._name = null;
            }

            /// <summary>
            /// Changes the highlight settings in one send. The other five values are read through
            /// their getters, which may fetch model data first, and are resent unchanged.
            /// </summary>
            public void SetHighlightOptions(bool enable, float limit)
            {
                this.SetColorParameters(this.Sigma, enable, limit, this.EnableMatteLine, this.LowerMatteLineLimit, this.UpperMatteLineLimit, this.Operation);
            }

            /// <summary>
            /// Sends the full parameter set and then updates the local cache, even when there is no
            /// trainer, so a detached model still keeps the new values locally. Name, peak colors
            /// and the committed flag are not touched.
            /// </summary>
            private void SetColorParameters(float sigma, bool enableHighlight, float highlight, bool enableMatteLine, float lowerMatte, float upperMatte, SolmetorTrainExtractColorEditor.SolmetorColorModelOperation operation)
            {
                if (this._trainer != null)
                {
                    this._trainer.SendSetModelDataRequest(this._groupID, this.Id, sigma, enableHighlight, highlight, enableMatteLine, lowerMatte, upperMatte, operation);
                }
                this._sigma = sigma;
                this._highlight = highlight;
                this._lowerMatte = lowerMatte;
                this._upperMatte = upperMatte;
                this._operation = operation;
                this._enableMatte = enableMatteLine;
                this._enableHighlight = enableHighlight;
            }

            /// <summary>
            /// The lower and upper limits are sent as given. Nothing here checks how they compare
            /// with each other.
            /// </summary>
            public void SetMatteOptions(bool enable, float lowerLimit, float upperLimit)
            {
                this.SetColorParameters(this.Sigma, this.EnableHighlight, this.Highlight, enable, lowerLimit, upperLimit, this.Operation);
            }

            public int Id
            {
                get
                {
                    return this._ID;
                }
            }

            public bool IsCommitted
            {
                get
                {
                    this.GetData();
                    return this._committed;
                }
            }

            public float Sigma
            {
                get
                {
                    this.GetData();
                    return this._sigma;
                }
                // Each parameter setter skips the send when the value equals the cached field.
                // Otherwise it resends all seven values through SetColorParameters, reading the
                // unchanged ones through their getters.
                set
                {
                    if (value != this._sigma)
                    {
                        this.SetColorParameters(value, this.EnableHighlight, this.Highlight, this.EnableMatteLine, this.LowerMatteLineLimit, this.UpperMatteLineLimit, this.Operation);
                    }
                }
            }

            public float Highlight
            {
                get
                {
                    this.GetData();
                    return this._highlight;
                }
                set
                {
                    if (value != this._highlight)
                    {
                        this.SetColorParameters(this.Sigma, this.EnableHighlight, value, this.EnableMatteLine, this.LowerMatteLineLimit, this.UpperMatteLineLimit, this.Operation);
                    }
                }
            }

            public bool EnableHighlight
            {
                get
                {
                    this.GetData();
                    return this._enableHighlight;
                }
                set
                {
                    if (value != this._enableHighlight)
                    {
                        this.SetColorParameters(this.Sigma, value, this.Highlight, this.EnableMatteLine, this.LowerMatteLineLimit, this.UpperMatteLineLimit, this.Operation);
                    }
                }
            }

            public float UpperMatteLineLimit
            {
                get
                {
                    this.GetData();
                    return this._upperMatte;
                }
                set
                {
                    if (value != this._upperMatte)
                    {
                        this.SetColorParameters(this.Sigma, this.EnableHighlight, this.Highlight, this.EnableMatteLine, this.LowerMatteLineLimit, value, this.Operation);
                    }
                }
            }

            public float LowerMatteLineLimit
            {
                get
                {
                    this.GetData();
                    return this._lowerMatte;
                }
                set
                {
                    if (value != this._lowerMatte)
                    {
                        this.SetColorParameters(this.Sigma, this.EnableHighlight, this.Highlight, this.EnableMatteLine, value, this.UpperMatteLineLimit, this.Operation);
                    }
                }
            }

            public bool EnableMatteLine
            {
                get
                {
                    this.GetData();
                    return this._enableMatte;
                }
                set
                {
                    if (value != this._enableMatte)
                    {
                        this.SetColorParameters(this.Sigma, this.EnableHighlight, this.Highlight, value, this.LowerMatteLineLimit, this.UpperMatteLineLimit, this.Operation);
                    }
                }
            }

            public SolmetorTrainExtractColorEditor.SolmetorColorModelOperation Operation
            {
                get
                {
                    this.GetData();
                    return this._operation;
                }
                set
                {
                    if (value != this._operation)
                    {
                        this.SetColorParameters(this.Sigma, this.EnableHighlight, this.Highlight, this.EnableMatteLine, this.LowerMatteLineLimit, this.UpperMatteLineLimit, value);
                    }
                }
            }

            public string Name
            {
                get
                {
                    this.GetData();
                    return this._name;
                }
                // A model without a trainer ignores renames entirely, whereas the color parameters
                // still update locally.
                set
                {
                    if ((this._name != value) && (this._trainer != null))
                    {
                        this._trainer.SendModelRenameRequest(this._groupID, this.Id, value);
                        this._name = value;
                    }
                }
            }

            /// <summary>
            /// The peak channels are read-only and change only when a model-data reply is parsed.
            /// </summary>
            public byte PeakRed
            {
                get
                {
                    this.GetData();
                    return this._red;
                }
            }

            public byte PeakGreen
            {
                get
                {
                    this.GetData();
                    return this._green;
                }
            }

            public byte PeakBlue
            {
                get
                {
                    this.GetData();
                    return this._blue;
                }
            }
        }

        /// <summary>
        /// Holds training settings locally and sends nothing when they change; they go out only
        /// when Train runs. Until set, mode and operation are enum value 0 and smoothing and
        /// threshold are 0.
        /// </summary>
        [ComVisible(false)]
        public class SolmetorColorTrainingSession
        {
            private readonly int _groupID;
            private SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode _mode;
            private SolmetorTrainExtractColorEditor.SolmetorColorModelOperation _operation;
            private float _smoothing;
            private float _threshold;
            private SolmetorGraphic _trainRegion;
            private readonly SolmetorTrainExtractColorEditor _editor;

            public SolmetorColorTrainingSession(int groupID, SolmetorTrainExtractColorEditor editor)
            {
                this._groupID = -1;
                this._groupID = groupID;
                this._editor = editor;
            }

            /// <summary>
            /// A region must be set first. Each call sends the region, any polygon points and the
            /// train command again, so calling Train twice sends the whole sequence twice. The
            /// threshold is passed on as the minimum cluster size.
            /// </summary>
            public void Train()
            {
                if (this._trainRegion == null)
                {
                    throw new InvalidOperationException();
                }
                this._editor.SendTrainRequest(this.GroupID, this.TrainingMode, this.Operation, this.MulticolorSmoothing, this.MulticolorThreshold, this.TrainingRegion);
            }

            public SolmetorTrainExtractColorEditor.SolmetorColorModelOperation Operation
            {
                get
                {
                    return this._operation;
                }
                set
                {
                    this._operation = value;
                }
            }

            public float MulticolorThreshold
            {
                get
                {
                    return this._threshold;
                }
                set
                {
                    this._threshold = value;
                }
            }

            public float MulticolorSmoothing
            {
                get
                {
                    return this._smoothing;
                }
                set
                {
                    this._smoothing = value;
                }
            }

            public int GroupID
            {
                get
                {
                    return this._groupID;
                }
            }

            public SolmetorGraphic TrainingRegion
            {
                get
                {
                    return this._trainRegion;
                }
                // Accepts only polygons, circles, annuli and regions. Any other graphic throws
                // ArgumentException and leaves the previous region in place, and so does null,
                // since it matches none of the type tests.
                set
                {
                    if (value is SolmetorGraphicPolygon)
                    {
                        this._trainRegion = value;
                    }
                    else if (value is SolmetorGraphicCircle)
                    {
                        this._trainRegion = value;
                    }
                    else if (value is SolmetorGraphicAnnulus)
                    {
                        this._trainRegion = value;
                    }
                    else if (value is SolmetorGraphicRegion)
                    {
                        this._trainRegion = value;
                    }
                    else
                    {
                        throw new ArgumentException();
                    }
                }
            }

            public SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode TrainingMode
            {
                get
                {
                    return this._mode;
                }
                set
                {
                    this._mode = value;
                }
            }
        }

        /// <summary>
        /// A request with no payload, so its length is 0 and WriteRequestData writes nothing.
        /// </summary>
        private class GetLibraryNameCmd : SolmetorColorToolCustomProtocolCommand
        {
            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorGetLibraryName;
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
            }
        }

        /// <summary>
        /// The payload is a 32-bit count followed by each id as 32 bits. Three ids give 4 + 3 x 4 =
        /// 16 bytes, and a null array gives 4 bytes holding count 0.
        /// </summary>
        private class MarkGroupsCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int[] _groupIds;

            public MarkGroupsCmd(int[] groupIDs)
            {
                this._groupIds = groupIDs;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return false;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorMarkGroups;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    // The length mirrors WriteRequestData: 4 bytes for the count, plus 4 for each
                    // id when the array is present.
                    int length = 4;
                    if (this._groupIds != null)
                    {
                        length += this._groupIds.Length * 4;
                    }
                    return length;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                if (this._groupIds == null)
                {
                    bw.Write(0);
                }
                else
                {
                    bw.Write(this._groupIds.Length);
                    for (int i = 0; i < this._groupIds.Length; i++)
                    {
                        bw.Write(this._groupIds[i]);
                    }
                }
            }
        }

        /// <summary>
        /// The payload is the group id, then a count and the ids. Two models give 4 + 4 + 2 x 4 =
        /// 16 bytes, and a null array gives 8 bytes with count 0.
        /// </summary>
        private class MarkModelsCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int _groupID;
            private readonly int[] _modelIDs;

            public MarkModelsCmd(int groupID, int[] modelIDs)
            {
                this._groupID = -1;
                this._groupID = groupID;
                this._modelIDs = modelIDs;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return false;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorMarkModels;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    int length = 8;
                    if (this._modelIDs != null)
                    {
                        length += this._modelIDs.Length * 4;
                    }
                    return length;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                if (this._modelIDs == null)
                {
                    bw.Write(0);
                }
                else
                {
                    bw.Write(this._modelIDs.Length);
                    for (int i = 0; i < this._modelIDs.Length; i++)
                    {
                        bw.Write(this._modelIDs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Three 32-bit values are written, group, model and sample size, which is where the length
        /// of 12 comes from.
        /// </summary>
        private class RequestColorSampleCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int _groupID;
            private readonly int _modelID;
            private readonly int _sampleSize;

            public RequestColorSampleCmd(int groupID, int modelID, int sampleSize)
            {
                this._groupID = -1;
                this._modelID = -1;
                this._groupID = groupID;
                this._modelID = modelID;
                this._sampleSize = sampleSize;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorGetColorSamples;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    return 12;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                bw.Write(this._modelID);
                bw.Write(this._sampleSize);
            }
        }

        /// <summary>
        /// One 32-bit group id, 4 bytes. The reply is parsed by HandleGroupData once it reaches the
        /// editor.
        /// </summary>
        private class RequestGroupDataCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int _groupID;

            public RequestGroupDataCmd(int groupID)
            {
                this._groupID = -1;
                this._groupID = groupID;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorGetGroupData;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    return 4;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
            }
        }

        /// <summary>
        /// The payload is empty; the reply carries the whole group list for HandleGroupList.
        /// </summary>
        private class RequestGroupListCmd : SolmetorColorToolCustomProtocolCommand
        {
            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorGetGroupList;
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
            }
        }

        /// <summary>
        /// Group id and model id, 4 bytes each, for 8 bytes in total.
        /// </summary>
        private class RequestModelDataCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int _groupID;
            private readonly int _modelID;

            public RequestModelDataCmd(int groupID, int modelID)
            {
                this._groupID = -1;
                this._modelID = -1;
                this._groupID = groupID;
                this._modelID = modelID;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorGetModelData;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    return 8;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                bw.Write(this._modelID);
            }
        }

        /// <summary>
        /// Sends one chunk of polygon points under the same request id as SetTrainRegionCmd. The
        /// second byte, 1, marks a point chunk; the polygon header writes 0 in that position.
        /// </summary>
        private class SetPolygonTrainRegionPoints : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int _firstPoint;
            private readonly int _count;
            private readonly int _groupID;
            private readonly SolmetorGraphicPolygon _polygon;

            public SetPolygonTrainRegionPoints(int groupID, SolmetorGraphicPolygon polygon, int firstPoint, int count)
            {
                this._groupID = -1;
                this._groupID = groupID;
                this._polygon = polygon;
                this._firstPoint = firstPoint;
                this._count = count;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return false;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorSetTrainingRegion;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    // The chunk is capped at the points that remain. For a 600-point polygon, a
                    // chunk starting at 500 sends min(100, 250) = 100 points, so the length is 14
                    // + 100 x 8 = 814 bytes.
                    int pointCount = Math.Min(this._polygon.PointCount - this._firstPoint, this._count);
                    // Adds one byte to the base of 5 for the extra chunk-marker byte written after
                    // the region type, then 8 for the first-point and count fields.
                    int length = 5 + 1 + 8;
                    return (length + (pointCount * 8));
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                // Type byte 2 matches Polygon in SolmetorColorTrainingRegionType.
                bw.Write((byte) 2);
                bw.Write((byte) 1);
                bw.Write(this._firstPoint);
                bw.Write(this._count);
                int pointCount = Math.Min(this._polygon.PointCount - this._firstPoint, this._count);
                // Walks from firstPoint over the capped count and writes each point's row, then
                // its column.
                for (int i = this._firstPoint; i < (pointCount + this._firstPoint); i++)
                {
                    SolmetorImageLocation point = this._polygon.GetPoint(i);
                    bw.Write(point.Row);
                    bw.Write(point.Column);
                }
            }
        }

        /// <summary>
        /// The payload is the group id, one type byte, and then the shape's fields. The base length
        /// of 5 covers the id and the type byte. A region adds six fields, a circle three and an
        /// annulus four, each counted as 4 bytes. A polygon adds a marker byte and a 4-byte point
        /// count, and its points follow later in chunk commands.
        /// </summary>
        private class SetTrainRegionCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly SolmetorGraphic _region;
            private readonly int _groupID;

            public SetTrainRegionCmd(int groupID, SolmetorGraphic region)
            {
                this._groupID = -1;
                this._groupID = groupID;
                this._region = region;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return false;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorSetTrainingRegion;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    int length = 5;
                    if (this._region is SolmetorGraphicRegion)
                    {
                        length += 24;
                    }
                    else if (this._region is SolmetorGraphicCircle)
                    {
                        length += 12;
                    }
                    else if (this._region is SolmetorGraphicAnnulus)
                    {
                        length += 16;
                    }
                    else if (this._region is SolmetorGraphicPoint)
                    {
                        length += 8;
                    }
                    else if (this._region is SolmetorGraphicPolygon)
                    {
                        length++;
                        length += 4;
                    }
                    return length;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                // The type tests run in this order, and the first type that matches decides the
                // layout.
                if (this._region is SolmetorGraphicRegion)
                {
                    SolmetorGraphicRegion region = this._region as SolmetorGraphicRegion;
                    bw.Write((byte) 0);
                    bw.Write(region.Location.Row);
                    bw.Write(region.Location.Column);
                    bw.Write(region.Height);
                    bw.Write(region.Width);
                    bw.Write(region.Angle);
                    bw.Write(region.Curve);
                }
                else if (this._region is SolmetorGraphicCircle)
                {
                    SolmetorGraphicCircle circle = this._region as SolmetorGraphicCircle;
                    bw.Write((byte) 3);
                    bw.Write(circle.Center.Row);
                    bw.Write(circle.Center.Column);
                    bw.Write(circle.Radius);
                }
                else if (this._region is SolmetorGraphicAnnulus)
                {
                    SolmetorGraphicAnnulus annulus = this._region as SolmetorGraphicAnnulus;
                    bw.Write((byte) 4);
                    bw.Write(annulus.Center.Row);
                    bw.Write(annulus.Center.Column);
                    bw.Write(annulus.InnerRadius);
                    bw.Write(annulus.OuterRadius);
                }
                else if (this._region is SolmetorGraphicPolygon)
                {
                    SolmetorGraphicPolygon polygon = this._region as SolmetorGraphicPolygon;
                    // This is only the header: type 2, marker 0 and the total point count as an
                    // unsigned 32-bit value. The coordinates follow in separate
                    // SetPolygonTrainRegionPoints commands.
                    bw.Write((byte) 2);
                    bw.Write((byte) 0);
                    bw.Write((uint) polygon.PointCount);
                }
            }
        }

        /// <summary>
        /// The payload is the group id, a count and the ids in the requested order. Five ids give 8
        /// + 5 x 4 = 28 bytes, and a null array sends count 0 in 8 bytes.
        /// </summary>
        private class SortModelListCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int[] _modelIDs;
            private readonly int _groupID;

            public SortModelListCmd(int groupID, int[] modelIDs)
            {
                this._groupID = -1;
                this._groupID = groupID;
                this._modelIDs = modelIDs;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorSortModelList;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    int count = (this._modelIDs != null) ? this._modelIDs.Length : 0;
                    return (8 + (count * 4));
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                if (this._modelIDs == null)
                {
                    bw.Write(0);
                }
                else
                {
                    bw.Write(this._modelIDs.Length);
                    foreach (int modelId in this._modelIDs)
                    {
                        bw.Write(modelId);
                    }
                }
            }
        }

        /// <summary>
        /// The payload is the group id, mode and operation as one byte each, then smoothing and
        /// minimum cluster size as floats.
        /// </summary>
        private class TrainCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly SolmetorTrainExtractColorEditor.SolmetorColorModelOperation _operation;
            private readonly SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode _mode;
            private readonly float _size;
            private readonly float _smoothing;
            private readonly int _groupID;

            public TrainCmd(int groupID, SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode mode, SolmetorTrainExtractColorEditor.SolmetorColorModelOperation operation, float smoothing, float minClusterSize)
            {
                this._groupID = -1;
                this._groupID = groupID;
                this._mode = mode;
                this._operation = operation;
                this._smoothing = smoothing;
                this._size = minClusterSize;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorTrain;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    // 2 bytes for the mode and operation, 4 for the group id and 8 for the two
                    // floats: 14 bytes, matching WriteRequestData.
                    int length = 2;
                    length += 4;
                    return (length + 8);
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                bw.Write((byte) this._mode);
                bw.Write((byte) this._operation);
                bw.Write(this._smoothing);
                bw.Write(this._size);
            }
        }

        /// <summary>
        /// Carries only the 4-byte group id.
        /// </summary>
        private class TrainingSessionBeginCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int _groupID;

            public TrainingSessionBeginCmd(int groupID)
            {
                this._groupID = -1;
                this._groupID = groupID;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return false;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorBeginTrainingSession;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    return 4;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
            }
        }

        /// <summary>
        /// Carries the group id plus one result byte, 5 bytes in total.
        /// </summary>
        private class TrainingSessionEndCmd : SolmetorColorToolCustomProtocolCommand
        {
            private readonly int _groupID;
            private readonly SolmetorTrainExtractColorEditor.SolmetorColorTrainingResult _result;

            public TrainingSessionEndCmd(int groupID, SolmetorTrainExtractColorEditor.SolmetorColorTrainingResult result)
            {
                this._groupID = -1;
                this._result = SolmetorTrainExtractColorEditor.SolmetorColorTrainingResult.Discard;
                this._groupID = groupID;
                this._result = result;
            }

            public override bool WaitForColorDataMsg
            {
                get
                {
                    return true;
                }
            }

            public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
            {
                get
                {
                    return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.ExtractorEndTrainingSession;
                }
            }

            public override int RequestDataLength
            {
                get
                {
                    return 5;
                }
            }

            public override void WriteRequestData(IspWriter bw)
            {
                bw.Write(this._groupID);
                bw.Write((byte) this._result);
            }
        }
    }
}
