/*
 * Keeps a local copy of one cell's composite-region subregion list and sends edit commands for it
 * to the sensor. Init with a connection and a valid cell fetches the list. Each edit method wraps
 * a single Command, and SendCommands sends it while a message store routes CompositeRegionData,
 * PolylinePathData and MaskedRegionData replies to HandleIspMessage. That handler replaces
 * SubRegions only when the reply's cell equals the bound cell. The static helpers read and write
 * the list's wire form (a count byte followed by the subregions) and compute its size. A Command
 * encodes an id byte, an index byte and an operation-specific payload, and CommandLength must
 * agree with what Write emits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	[Serializable]
	[ComVisible(false)]
	public sealed class SolmetorCompositeRegionEditor : MarshalByRefObject
	{
		/// <summary>
		/// The connection is not carried over when the editor is serialized.
		/// </summary>
		[NonSerialized]
		private SolmetorInSight mInSight;

		/// <summary>
		/// Empty until a matching reply is parsed; Init with no connection or Detach does not clear
		/// it.
		/// </summary>
		private Cognex.InSight.Graphic.SolmetorCompositeSubregion[] mSubRegions = new Cognex.InSight.Graphic.SolmetorCompositeSubregion[0];

		private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;

		/// <summary>
		/// When true, fetches and edits address the property sheet instead of the bound cell.
		/// </summary>
		private bool mPropertySheetOpen;

		private static readonly TraceSwitch mSwitch;

		public SolmetorInSight InSight
		{
			get {
				return this.mInSight;
			}
			set {
				this.mInSight = value;
			}
		}

		public SolmetorCellLocation CellLocation
		{
			get {
				return this.mCellLocation;
			}
		}

		static SolmetorCompositeRegionEditor()
		{
			SolmetorCompositeRegionEditor.mSwitch = new TraceSwitch("CompositeRegion", "Trace Level");
		}

		public SolmetorCompositeRegionEditor()
		{
		}

		public Cognex.InSight.Graphic.SolmetorCompositeSubregion[] SubRegions
		{
			get {
				return this.mSubRegions;
			}
		}

		/// <summary>
		/// Only format 1 is parsed. Any other format yields an empty array without reading further.
		/// The count is one byte, so a list holds at most 255 subregions.
		/// </summary>
		internal static Cognex.InSight.Graphic.SolmetorCompositeSubregion[] ReadSubRegionList(IspReader br, uint FormatVersion)
		{
			if (FormatVersion != 1)
			{
				return new Cognex.InSight.Graphic.SolmetorCompositeSubregion[0];
			}
			byte num = br.ReadByte();
			Cognex.InSight.Graphic.SolmetorCompositeSubregion[] solmetorCompositeSubregion = new Cognex.InSight.Graphic.SolmetorCompositeSubregion[(int)num];
			for (byte i = 0; i < num; i++)
			{
				solmetorCompositeSubregion[i] = new Cognex.InSight.Graphic.SolmetorCompositeSubregion(br);
			}
			return solmetorCompositeSubregion;
		}

		/// <summary>
		/// A uint32 format version precedes the list in replies.
		/// </summary>
		internal static Cognex.InSight.Graphic.SolmetorCompositeSubregion[] ReadSubRegionList(IspReader br)
		{
			uint num = br.ReadUInt32();
			return SolmetorCompositeRegionEditor.ReadSubRegionList(br, num);
		}

		/// <summary>
		/// The count goes out as one byte, matching the byte the reader expects; each subregion's
		/// encoding comes from its own WriteBinary.
		/// </summary>
		internal static void WriteSubRegionList(Cognex.InSight.Graphic.SolmetorCompositeSubregion[] subregions, IspWriter bw)
		{
			bw.Write((byte)subregions.Length);
			for (int i = 0; i < subregions.Length; i++)
			{
				Cognex.InSight.Graphic.SolmetorCompositeSubregion.WriteBinary(bw, subregions[i]);
			}
		}

		/// <summary>
		/// One byte for the count plus each subregion's required size, mirroring
		/// WriteSubRegionList. For example, subregions needing 20 and 30 bytes give 51.
		/// </summary>
		internal static int SubRegionListBufferSize(Cognex.InSight.Graphic.SolmetorCompositeSubregion[] subregions)
		{
			int num = 1;
			for (int i = 0; i < subregions.Length; i++)
			{
				num = num + (int)Cognex.InSight.Graphic.SolmetorCompositeSubregion.WriteBufferSizeRequired(subregions[i]);
			}
			return num;
		}

		/// <summary>
		/// The fields are set before the fetch, so the reply filter in HandleData compares against
		/// the new cell. Nothing is fetched without a connection or with an invalid cell.
		/// </summary>
		public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation, bool propertySheetOpen)
		{
			this.InSight = insight;
			this.mCellLocation = celllocation;
			this.mPropertySheetOpen = propertySheetOpen;
			if (this.mInSight != null && celllocation.IsValid)
			{
				this.SendGetCompositeSubRegionListToInSight();
			}
		}

		public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation)
		{
			this.Init(insight, celllocation, false);
		}

		public void Detach()
		{
			this.Init(null, SolmetorCellLocation.Invalid);
		}

		/// <summary>
		/// Fetches the list again. The result arrives through HandleIspMessage while the request is
		/// sent, not through a return value.
		/// </summary>
		public void UpdateSubRegionList()
		{
			this.SendGetCompositeSubRegionListToInSight();
		}

		/// <summary>
		/// Replaces the whole list on the sensor; SubRegions changes only if the sensor answers
		/// with region data.
		/// </summary>
		public void SetSubRegionList(Cognex.InSight.Graphic.SolmetorCompositeSubregion[] subregions)
		{
			this.SendCommand(SolmetorCompositeRegionEditor.Command.CreateSetListCommand(subregions));
		}

		public void SetSubRegion(int index, Cognex.InSight.Graphic.SolmetorCompositeSubregion subregion)
		{
			this.SendCommand(SolmetorCompositeRegionEditor.Command.CreateSetCommand(index, subregion));
		}

		public void InsertSubRegion(int index, Cognex.InSight.Graphic.SolmetorCompositeSubregion subregion)
		{
			this.SendCommand(SolmetorCompositeRegionEditor.Command.CreateInsertCommand(index, subregion));
		}

		public void InsertSubRegion(int index, Cognex.InSight.Graphic.SolmetorCompositeShapeType shapeType, Cognex.InSight.Graphic.SolmetorCompositeOperation operation)
		{
			this.SendCommand(SolmetorCompositeRegionEditor.Command.CreateInsertCommand(index, shapeType, operation));
		}

		public void RemoveSubRegion(int index)
		{
			this.SendCommand(SolmetorCompositeRegionEditor.Command.CreateDeleteCommand(index));
		}

		public void SetSubRegionOperation(int index, Cognex.InSight.Graphic.SolmetorCompositeOperation operation)
		{
			this.SendCommand(SolmetorCompositeRegionEditor.Command.CreateSetOperationCommand(index, operation));
		}

		/// <summary>
		/// The store routes the three region message types to HandleIspMessage only for the
		/// duration of the send.
		/// </summary>
		private void SendGetCompositeSubRegionListToInSight()
		{
			if (this.mInSight == null)
			{
				return;
			}
			IspMsgType[] compositeRegionData = new IspMsgType[] { IspMsgType.CompositeRegionData, IspMsgType.PolylinePathData, IspMsgType.MaskedRegionData };
			using (new SolmetorIspMessageStore(this.InSight, compositeRegionData, new IspMessageEventHandler(this.HandleIspMessage)))
			{
				SolmetorCellLocation propertySheet = SolmetorCellLocation.Invalid;
				propertySheet = (this.mPropertySheetOpen ? SolmetorCellLocation.PropertySheet : this.mCellLocation);
				this.mInSight.GetInternalIsp().SendGetCompositeRegion(propertySheet, true);
			}
		}

		/// <summary>
		/// Returns silently with no connection or no list. Otherwise it sends every command in one
		/// call while the reply store is attached.
		/// </summary>
		private void SendCommands(SolmetorCompositeRegionEditor.Command[] cmdList)
		{
			if (this.mInSight == null)
			{
				return;
			}
			if (cmdList == null)
			{
				return;
			}
			IspMsgType[] compositeRegionData = new IspMsgType[] { IspMsgType.CompositeRegionData, IspMsgType.PolylinePathData, IspMsgType.MaskedRegionData };
			using (new SolmetorIspMessageStore(this.InSight, compositeRegionData, new IspMessageEventHandler(this.HandleIspMessage)))
			{
				SolmetorCellLocation propertySheet = SolmetorCellLocation.Invalid;
				propertySheet = (this.mPropertySheetOpen ? SolmetorCellLocation.PropertySheet : this.mCellLocation);
				this.mInSight.GetInternalIsp().SendCompositeRegionCommands(propertySheet, cmdList, true);
			}
		}

		private void SendCommand(SolmetorCompositeRegionEditor.Command cmd)
		{
			this.SendCommands(new SolmetorCompositeRegionEditor.Command[] { cmd });
		}

		/// <summary>
		/// Reply layout: uint16 flags, int16 row, int16 column, then a uint32 format version and
		/// the list. Replies for other cells are ignored, so they cannot overwrite this editor's
		/// list.
		/// </summary>
		private void HandleData(IspReader br)
		{
			if (SolmetorCompositeRegionEditor.mSwitch.TraceInfo)
			{
				Trace.WriteLine("CompositeRegion.HandleData");
			}
			ushort num = br.ReadUInt16();
			if (SolmetorCompositeRegionEditor.mSwitch.TraceInfo)
			{
				Trace.WriteLine(string.Concat("CompositeRegion.HandleData, Flags = ", num));
			}
			SolmetorCellLocation solmetorCellLocation = new SolmetorCellLocation()
			{
				Row = br.ReadInt16(),
				Column = br.ReadInt16()
			};
			if (SolmetorCompositeRegionEditor.mSwitch.TraceInfo)
			{
				Trace.WriteLine(string.Concat("CompositeRegion.HandleData, Cell = ", solmetorCellLocation));
			}
			if (solmetorCellLocation != this.mCellLocation)
			{
				return;
			}
			this.mSubRegions = SolmetorCompositeRegionEditor.ReadSubRegionList(br);
		}

		/// <summary>
		/// All three region message types are decoded the same way; messages with no bytes or of
		/// other types are ignored.
		/// </summary>
		public void HandleIspMessage(object sender, IspMessageEventArgs e)
		{
			if (e.MessageBytes == null)
			{
				return;
			}
			MemoryStream memoryStream = new MemoryStream(e.MessageBytes, 0, (int)e.MessageBytes.Length, false, true);
			using (IspReader ispReader = new IspReader(memoryStream, this.mInSight.Language))
			{
				switch (e.Type)
				{
					case IspMsgType.CompositeRegionData:
					case IspMsgType.MaskedRegionData:
					case IspMsgType.PolylinePathData:
						{
							this.HandleData(ispReader);
							if (SolmetorCompositeRegionEditor.mSwitch.TraceInfo)
							{
								Trace.WriteLine("Got CompositeRegion Data");
								return;
							}
							return;
						}
					default:
					{
							return;
						}
				}
			}
		}

		internal class Command
		{
			/// <summary>
			/// Each factory sets the id. Fields a command does not use keep these defaults.
			/// </summary>
			private SolmetorCompositeRegionEditor.Command.CommandId mCommand = SolmetorCompositeRegionEditor.Command.CommandId.Invalid;

			private byte mIndex;

			private Cognex.InSight.Graphic.SolmetorCompositeShapeType mShapeType;

			private Cognex.InSight.Graphic.SolmetorCompositeOperation mOperation = Cognex.InSight.Graphic.SolmetorCompositeOperation.Add;

			private Cognex.InSight.Graphic.SolmetorCompositeSubregion mSubRegion;

			private Cognex.InSight.Graphic.SolmetorCompositeSubregion[] mSubRegionList;

			/// <summary>
			/// Always 2 bytes for the id and the index. InsertItem and SetItem add the subregion's
			/// size, InsertNewItem adds 2 (shape and operation), SetItemOperation adds 1, SetList
			/// adds the list size, and DeleteItem adds nothing. For example, SetItemOperation gives
			/// 3.
			/// </summary>
			public int CommandLength
			{
				get {
					int num = 2;
					switch (this.mCommand)
					{
						case SolmetorCompositeRegionEditor.Command.CommandId.InsertItem:
						case SolmetorCompositeRegionEditor.Command.CommandId.SetItem:
						{
							num = num + (int)Cognex.InSight.Graphic.SolmetorCompositeSubregion.WriteBufferSizeRequired(this.mSubRegion);
							break;
						}
						case SolmetorCompositeRegionEditor.Command.CommandId.InsertNewItem:
						{
							num = num + 2;
							break;
						}
						case SolmetorCompositeRegionEditor.Command.CommandId.SetItemOperation:
						{
							num = num + 1;
							break;
						}
						case SolmetorCompositeRegionEditor.Command.CommandId.SetList:
						{
							num = num + SolmetorCompositeRegionEditor.SubRegionListBufferSize(this.mSubRegionList);
							break;
						}
					}
					return num;
				}
			}

			public Command()
			{
			}

			public static SolmetorCompositeRegionEditor.Command CreateDeleteCommand(int index)
			{
				SolmetorCompositeRegionEditor.Command command = new SolmetorCompositeRegionEditor.Command()
				{
					mCommand = SolmetorCompositeRegionEditor.Command.CommandId.DeleteItem
				};
				// The cast keeps the low 8 bits, so only indexes 0 to 255 are carried as given.
				command.mIndex = (byte)index;
				return command;
			}

			public static SolmetorCompositeRegionEditor.Command CreateInsertCommand(int index, Cognex.InSight.Graphic.SolmetorCompositeShapeType type, Cognex.InSight.Graphic.SolmetorCompositeOperation op)
			{
				SolmetorCompositeRegionEditor.Command command = new SolmetorCompositeRegionEditor.Command()
				{
					mCommand = SolmetorCompositeRegionEditor.Command.CommandId.InsertNewItem
				};
				command.mIndex = (byte)index;
				command.mShapeType = type;
				command.mOperation = op;
				return command;
			}

			public static SolmetorCompositeRegionEditor.Command CreateInsertCommand(int index, Cognex.InSight.Graphic.SolmetorCompositeSubregion subRegion)
			{
				SolmetorCompositeRegionEditor.Command command = new SolmetorCompositeRegionEditor.Command()
				{
					mCommand = SolmetorCompositeRegionEditor.Command.CommandId.InsertItem
				};
				command.mIndex = (byte)index;
				command.mSubRegion = subRegion;
				return command;
			}

			public static SolmetorCompositeRegionEditor.Command CreateSetCommand(int index, Cognex.InSight.Graphic.SolmetorCompositeSubregion subRegion)
			{
				SolmetorCompositeRegionEditor.Command command = new SolmetorCompositeRegionEditor.Command()
				{
					mCommand = SolmetorCompositeRegionEditor.Command.CommandId.SetItem
				};
				command.mIndex = (byte)index;
				command.mSubRegion = subRegion;
				return command;
			}

			/// <summary>
			/// No index is set, so Write sends 0 in the index byte.
			/// </summary>
			public static SolmetorCompositeRegionEditor.Command CreateSetListCommand(Cognex.InSight.Graphic.SolmetorCompositeSubregion[] subRegionList)
			{
				return new SolmetorCompositeRegionEditor.Command()
				{
					mCommand = SolmetorCompositeRegionEditor.Command.CommandId.SetList,
					mSubRegionList = subRegionList
				};
			}

			public static SolmetorCompositeRegionEditor.Command CreateSetOperationCommand(int index, Cognex.InSight.Graphic.SolmetorCompositeOperation op)
			{
				SolmetorCompositeRegionEditor.Command command = new SolmetorCompositeRegionEditor.Command()
				{
					mCommand = SolmetorCompositeRegionEditor.Command.CommandId.SetItemOperation
				};
				command.mIndex = (byte)index;
				command.mOperation = op;
				return command;
			}

			/// <summary>
			/// The id byte and index byte are always written, then the payload that CommandLength
			/// counts; DeleteItem has no payload.
			/// </summary>
			public void Write(IspWriter bw)
			{
				bw.Write((byte)this.mCommand);
				bw.Write(this.mIndex);
				switch (this.mCommand)
				{
					case SolmetorCompositeRegionEditor.Command.CommandId.SetList:
						{
							SolmetorCompositeRegionEditor.WriteSubRegionList(this.mSubRegionList, bw);
							return;
						}
					case SolmetorCompositeRegionEditor.Command.CommandId.SetItem:
					case SolmetorCompositeRegionEditor.Command.CommandId.InsertItem:
						{
							Cognex.InSight.Graphic.SolmetorCompositeSubregion.WriteBinary(bw, this.mSubRegion);
							return;
						}
					case SolmetorCompositeRegionEditor.Command.CommandId.SetItemOperation:
						{
							bw.Write((byte)this.mOperation);
							return;
						}
					case SolmetorCompositeRegionEditor.Command.CommandId.InsertNewItem:
						{
							bw.Write((byte)this.mShapeType);
							bw.Write((byte)this.mOperation);
							return;
						}
					default:
						{
							return;
						}
				}
			}

			/// <summary>
			/// These values are the wire codes, written as a single byte.
			/// </summary>
			private enum CommandId
			{
				Invalid = -1,
				SetList = 0,
				SetItem = 1,
				DeleteItem = 2,
				InsertItem = 3,
				SetItemOperation = 4,
				InsertNewItem = 5
			}
		}
	}
}
