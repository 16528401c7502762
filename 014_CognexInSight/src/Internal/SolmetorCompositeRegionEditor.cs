/*
 * Keeps a cached list of composite subregions for one spreadsheet cell and keeps it in step with a
 * connected InSight. Init stores the InSight, the cell and a property-sheet flag, then requests
 * the list. Each edit method wraps its change in a Command and sends it. Requests and commands
 * both run inside a message store that routes composite, polyline and masked region replies to
 * HandleIspMessage. HandleData replaces mSubRegions only when a reply names the editor's own cell.
 * The static read, write and size helpers define the list's binary layout, and Command uses them
 * to serialize itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using Cognex.InSight.Graphic;
using Cognex.InSight;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Object that the UI will use to manipulate composite and path regions.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorCompositeRegionEditor :
            MarshalByRefObject
    {
        /// <summary>
        /// Used only to trace an unknown format version in ReadSubRegionList.
        /// </summary>
        private static readonly System.Diagnostics.TraceSwitch mSwitch =
            new System.Diagnostics.TraceSwitch("CompositeRegion", "Trace Level");

        /// <summary>
        /// When true, requests and commands are addressed to location (-1, -1) instead of
        /// mCellLocation.
        /// </summary>
        private bool mPropertySheetOpen;
        /// <summary>
        /// Not serialized, so a deserialized editor has no InSight and every send returns early
        /// until Init or the setter supplies one.
        /// </summary>
        [NonSerialized()]
        private SolmetorInSight mInSight;
        /// <summary>
        /// Starts empty rather than null. The edit methods never change it locally; only HandleData
        /// replaces it, with a whole array read from a reply.
        /// </summary>
        private SolmetorCompositeSubregion[] mSubRegions = new SolmetorCompositeSubregion[0];

        /// <summary>
        /// Invalid until Init runs. HandleData compares each reply's cell against this value.
        /// </summary>
        private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Intialize an empty composite region editor.
        /// </summary>
        public SolmetorCompositeRegionEditor()
        {
        }

        /// <summary>
        /// Active InSight object inside this editor.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            // Unlike Init, setting the InSight here does not request the subregion list.
            set { mInSight = value; }
        }

        /// <summary>
        /// Indicated cell used to populate this editor.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get { return mCellLocation; }
        }

        /// <summary>
        /// All composite subregions in this editor.
        /// </summary>
        public SolmetorCompositeSubregion[] SubRegions
        {
            // Returns the cached array itself, so the list seen after an edit depends on the reply
            // handled during that send.
            get { return mSubRegions; }
        }

        /// <summary>
        /// Only format version 1 is understood; any other version logs a trace and yields an empty
        /// array rather than throwing. The count is one byte, so at most 255 subregions are read,
        /// each parsed in order from the same reader.
        /// </summary>
        internal static SolmetorCompositeSubregion[] ReadSubRegionList(IspReader br, uint FormatVersion)
        {
            if (FormatVersion != 1)
            {
                Debug.WriteLineIf(mSwitch.TraceError, "Unknown Version");
                return new SolmetorCompositeSubregion[0];
            }

            // Example: a count byte of 3 allocates three slots and reads three subregion records
            // back to back.
            int count = br.ReadByte();
            SolmetorCompositeSubregion[] subregions =
                    new SolmetorCompositeSubregion[count];

            for (byte i = 0; i < count; ++i)
            {
                subregions[i] = new SolmetorCompositeSubregion(br);
            }

            return subregions;
        }

        /// <summary>
        /// Reads the 32-bit version prefix that precedes the list in reply data, then parses the
        /// rest. HandleData uses this overload.
        /// </summary>
        internal static SolmetorCompositeSubregion[] ReadSubRegionList(IspReader br)
        {
            uint FormatVersion = br.ReadUInt32();
            return ReadSubRegionList(br, FormatVersion);
        }

        /// <summary>
        /// Writes no version word, unlike the reader. The layout is a count byte followed by each
        /// subregion's binary form.
        /// </summary>
        internal static void WriteSubRegionList(
                SolmetorCompositeSubregion[] subregions, IspWriter bw)
        {            
            bw.Write((byte)subregions.Length);

            for (int i = 0; i < subregions.Length; ++i)
            {
                SolmetorCompositeSubregion.WriteBinary(bw, subregions[i]);
            }
        }

        /// <summary>
        /// Must match what WriteSubRegionList emits, because Command.CommandLength relies on it.
        /// The result is 1 count byte plus each subregion's size; for example, subregions needing
        /// 20 and 12 bytes give 33.
        /// </summary>
        internal static int SubRegionListBufferSize(
                SolmetorCompositeSubregion[] subregions)
        {
            int size = 1;

            for (int i = 0; i < subregions.Length; ++i)
            {
                size += (int)SolmetorCompositeSubregion.WriteBufferSizeRequired(
                        subregions[i]);
            }

            return size;
        }

        /// <summary>
        /// Attach editor to an active InSight.
        /// </summary>
        /// <param name="insight">Active InSight.</param>
        /// <param name="celllocation">Location of composite region cell to manipulate.</param>
        /// <param name="propertySheetOpen">Property Edit Dialog is opened</param>
        public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation, bool propertySheetOpen)
        {
            InSight = insight;
            mCellLocation = celllocation;
            mPropertySheetOpen = propertySheetOpen;

            // Detach passes null and Invalid, so no request is sent. mSubRegions still holds the
            // last list that was received.
            if (mInSight != null && celllocation.IsValid)
            {
                SendGetCompositeSubRegionListToInSight();
            }
        }

        public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation)
        {
            // Without the flag, requests and commands address the stored cell.
            Init(insight, celllocation, false);
        }

        /// <summary>
        /// Detach editor from the InSight object.  This is useful
        /// during cleanup so any operations outside of the editor will
        /// not have a side-effect inside the editor.
        /// </summary>
        public void Detach()
        {
            // Also clears the property-sheet flag, because this overload passes false.
            Init(null, SolmetorCellLocation.Invalid);
        }

        /// <summary>
        /// Re-read the entire subregion list.
        /// </summary>
        public void UpdateSubRegionList()
        {
            // Does nothing when no InSight is attached.
            SendGetCompositeSubRegionListToInSight();
        }

        /// <summary>
        /// Completely replace the subregion list.
        /// </summary>
        /// <param name="subregions">All subregions.</param>
        public void SetSubRegionList(params SolmetorCompositeSubregion[] subregions)
        {
            // With no arguments, params passes an empty array, which sends a list with a count of
            // zero.
            SendCommand(Command.CreateSetListCommand(subregions));
        }

        /// <summary>
        /// Replace a subregion list item with another.
        /// </summary>
        /// <param name="index">Index of subregion.</param>
        /// <param name="subregion">Subregion to replace at this index.</param>
        public void SetSubRegion(int index, SolmetorCompositeSubregion subregion)
        {
            // The index travels as a single byte inside Command.
            SendCommand(Command.CreateSetCommand(index, subregion));
        }

        /// <summary>
        /// Insert a subregion into the subregion list.
        /// </summary>
        /// <param name="index">Index of subregion.</param>
        /// <param name="subregion">Subregion to insert at this index.</param>
        public void InsertSubRegion(int index, SolmetorCompositeSubregion subregion)
        {
            SendCommand(Command.CreateInsertCommand(index, subregion));
        }

        /// <summary>
        /// Insert a new subregion into the subregion list.
        /// </summary>
        /// <param name="index">Index of subregion.</param>
        /// <param name="shapeType">Shape of the new subregion.</param>
        /// <param name="operation">Operation of the new subregion.</param>
        public void InsertSubRegion(int index,
                SolmetorCompositeShapeType shapeType, SolmetorCompositeOperation operation)
        {
            SendCommand(Command.CreateInsertCommand(index, shapeType, operation));
        }

        /// <summary>
        /// Remove a subregion from the subregion list.
        /// </summary>
        /// <param name="index">Index of subregion to delete.</param>
        public void RemoveSubRegion(int index)
        {
            SendCommand(Command.CreateDeleteCommand(index));
        }

        /// <summary>
        /// Change operation of one subregion in list.
        /// </summary>
        /// <param name="index">Index of the subregion in the route.</param>
        /// <param name="operation">New operation for the subregion.</param>
        public void SetSubRegionOperation(int index, SolmetorCompositeOperation operation)
        {
            SendCommand(Command.CreateSetOperationCommand(index, operation));
        }

        /// <summary>
        /// Asks the InSight for the cell's region data. Any matching reply handled while the store
        /// exists refreshes mSubRegions through HandleData.
        /// </summary>
        private void SendGetCompositeSubRegionListToInSight()
        {
            if (mInSight == null)
            {
                return;
            }

            // Register for responses that we are interested in.
            IspMsgType[] MsgTypes = new IspMsgType[]
            {
                IspMsgType.CompositeRegionData,
                IspMsgType.PolylinePathData,
                IspMsgType.MaskedRegionData
            };
            // The store is created before the send and disposed after it, so replies can reach
            // HandleIspMessage only inside this block.
            using (SolmetorIspMessageStore msg_store = new SolmetorIspMessageStore(
                   InSight, MsgTypes,
                   new IspMessageEventHandler(HandleIspMessage)))
            {
                SolmetorCellLocation location = mPropertySheetOpen ? new SolmetorCellLocation(-1, -1) : mCellLocation;
                mInSight.GetInternalIsp().SendGetCompositeRegion(location, true);
            }
        }

        /// <summary>
        /// Returns silently when there is no InSight or no command array. Otherwise it sends every
        /// command in one call and handles replies the same way as the list request.
        /// </summary>
        private void SendCommands(params Command[] cmdList)
        {
            if (mInSight == null)
            {
                return;
            }

            if (cmdList == null)
            {
                return;
            }

            // Register for responses that we are interested in.
            IspMsgType[] MsgTypes = new IspMsgType[]
            {
                IspMsgType.CompositeRegionData,
                IspMsgType.PolylinePathData,
                IspMsgType.MaskedRegionData
            };
            using (SolmetorIspMessageStore msg_store = new SolmetorIspMessageStore(
                   InSight, MsgTypes,
                   new IspMessageEventHandler(HandleIspMessage)))
            {
                SolmetorCellLocation location = mPropertySheetOpen ? new SolmetorCellLocation(-1, -1) : mCellLocation;
                mInSight.GetInternalIsp().SendCompositeRegionCommands(location, cmdList, true);
            }
        }

        private void SendCommand(Command cmd)
        {
            SendCommands(cmd);
        }

        /// <summary>
        /// The first 16-bit field is skipped. Row and column follow as 16-bit values. A reply for
        /// any other cell is ignored, so the cache changes only for this editor's cell.
        /// </summary>
        private void HandleData(IspReader br)
        {
            br.ReadUInt16();
            SolmetorCellLocation celloc = new SolmetorCellLocation();
            celloc.Row = br.ReadInt16();
            celloc.Column = br.ReadInt16();
            if (celloc != mCellLocation)
                return;

            // The rest of the reply is a version word followed by the list, so this overload is
            // the one that applies.
            mSubRegions = ReadSubRegionList(br);
        }

        /// <summary>
        /// Ignores null payloads and any message type other than the three region replies. The
        /// reader decodes text with the attached InSight's language, so mInSight is dereferenced
        /// here.
        /// </summary>
        public void HandleIspMessage(Object sender, IspMessageEventArgs e)
        {
            if (e.MessageBytes == null)
            {
                return;
            }
            // Wraps the payload as a read-only stream over the whole array.
            MemoryStream ms = new MemoryStream(e.MessageBytes,
                                               0, e.MessageBytes.Length,
                                               false, true);
            using (IspReader br = new IspReader(ms, mInSight.Language))
            {
                switch (e.Type)
                {
                    case IspMsgType.CompositeRegionData:
                    case IspMsgType.MaskedRegionData:
                    case IspMsgType.PolylinePathData:
                        HandleData(br);
                        break;
                }
            }
        }

        /// <summary>
        /// One edit operation. On the wire it is an id byte and an index byte, followed by a
        /// payload that depends on the id.
        /// </summary>
        internal class Command
        {
            /// <summary>
            /// Invalid is -1, so SetList is 0 and the rest count up from there. Write emits these
            /// numeric values as the id byte, so the order of members fixes the wire ids.
            /// </summary>
            private enum CommandId { Invalid = -1, SetList,
                             SetItem, DeleteItem, InsertItem,
                             SetItemOperation, InsertNewItem };

            private CommandId mCommand = CommandId.Invalid;
            /// <summary>
            /// Held in one byte to match the single index byte written. SetList leaves it at 0, and
            /// 0 is still sent.
            /// </summary>
            private byte mIndex = 0;
            /// <summary>
            /// The default matters only for kinds that write an operation, and both of those
            /// factory methods overwrite it.
            /// </summary>
            private SolmetorCompositeOperation mOperation =
                    SolmetorCompositeOperation.Add;
            private SolmetorCompositeShapeType mShapeType;
            private SolmetorCompositeSubregion mSubRegion =
                    null;
            private SolmetorCompositeSubregion[] mSubRegionList =
                    null;

            public static Command CreateInsertCommand(int index,
                                                      SolmetorCompositeSubregion subRegion)
            {
                Command c = new Command();
                c.mCommand = CommandId.InsertItem;
                c.mIndex = (byte)index;
                c.mSubRegion = subRegion;
                return c;
            }

            public static Command CreateInsertCommand(int index,
                    SolmetorCompositeShapeType type,
                    SolmetorCompositeOperation op)
            {
                Command c = new Command();
                c.mCommand = CommandId.InsertNewItem;
                c.mIndex = (byte)index;
                c.mShapeType = type;
                c.mOperation = op;
                return c;
            }

            public static Command CreateSetCommand(int index, SolmetorCompositeSubregion subRegion)
            {
                Command c = new Command();
                c.mCommand = CommandId.SetItem;
                c.mIndex = (byte)index;
                c.mSubRegion = subRegion;
                return c;
            }

            public static Command CreateSetListCommand(SolmetorCompositeSubregion[] subRegionList)
            {
                Command c = new Command();
                c.mCommand = CommandId.SetList;
                c.mSubRegionList = subRegionList;
                return c;
            }

            public static Command CreateDeleteCommand(int index)
            {
                Command c = new Command();
                c.mCommand = CommandId.DeleteItem;
                c.mIndex = (byte)index;
                return c;
            }

            public static Command CreateSetOperationCommand(int index,
                                             SolmetorCompositeOperation op)
            {
                Command c = new Command();
                c.mCommand = CommandId.SetItemOperation;
                c.mIndex = (byte)index;
                c.mOperation = op;
                return c;
            }

            /// <summary>
            /// Must equal the byte count Write produces for the same command. For example,
            /// DeleteItem is 2 bytes, SetItemOperation is 3 and InsertNewItem is 4; SetList is 2
            /// plus the list's buffer size.
            /// </summary>
            public int CommandLength
            {
                get
                {
                    int len = 0;
                    len += 2; // mCommandId & mIndex
                    switch (mCommand)
                    {
                        case CommandId.SetList:
                            len += SolmetorCompositeRegionEditor.SubRegionListBufferSize(mSubRegionList);
                            break;
                        case CommandId.SetItem:
                        case CommandId.InsertItem:
                            len += (int)SolmetorCompositeSubregion.WriteBufferSizeRequired(mSubRegion);
                            break;
                        case CommandId.SetItemOperation:
                            len++; // mOperation
                            break;
                        case CommandId.InsertNewItem:
                            len += 2; // mShapeType & mOperation
                            break;
                        case CommandId.DeleteItem:
                        default:
                            break;
                    }

                    return len;
                }
            }

            /// <summary>
            /// Writes in the same order CommandLength counts: id, index, then the payload for this
            /// kind. DeleteItem and any unrecognized id write only the two header bytes.
            /// </summary>
            public void Write(IspWriter bw)
            {
                bw.Write((byte)mCommand);
                bw.Write(mIndex);
                switch (mCommand)
                {
                    case CommandId.SetList:
                        SolmetorCompositeRegionEditor.WriteSubRegionList(mSubRegionList, bw);
                        break;
                    case CommandId.SetItem:
                    case CommandId.InsertItem:
                        SolmetorCompositeSubregion.WriteBinary(bw, mSubRegion);
                        break;
                    case CommandId.SetItemOperation:
                        {
                            bw.Write((byte)mOperation);
                        }
                        break;
                    case CommandId.InsertNewItem:
                        {
                            // The shape and the operation are each narrowed to one byte, which
                            // accounts for the 2 bytes that CommandLength adds for InsertNewItem.
                            bw.Write((byte)mShapeType);
                            bw.Write((byte)mOperation);
                        }
                        break;
                    case CommandId.DeleteItem:
                    default:
                        break;
                }
            }
        };
    }
}
