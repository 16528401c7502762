/*
 * Keeps a copy of the subregion list of one composite region cell and sends edits for that region
 * to the connected InSight. Each public edit method wraps one Command and passes it to
 * SendCommands. SendCommands sends over the internal ISP channel while a message store routes
 * composite, polyline and masked-region replies to HandleIspMessage. HandleData parses those
 * replies and replaces SubRegions only when the reply's cell matches the stored location. Init
 * must supply a non-null InSight before refreshes or edits do anything, and Detach clears it
 * again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This class acts as a proxy between a SolmetorInSight object and
	/// the composite region user control.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public sealed class SolmetorCompositeRegionEditor : MarshalByRefObject
	{
		/// <summary>
		/// Gates the info-level trace lines written by HandleData and HandleIspMessage.
		/// </summary>
		private static readonly TraceSwitch mSwitch = new TraceSwitch("CompositeRegion","Trace Level");
		
		/// <summary>
		/// When true, requests and commands target SolmetorCellLocation.PropertySheet instead of
		/// mCellLocation.
		/// </summary>
		private bool mPropertySheetOpen = false;
		/// <summary>
		/// Not serialized, so a deserialized copy holds a null InSight and every send returns
		/// without doing anything until Init runs again.
		/// </summary>
		[NonSerialized]
		private SolmetorInSight mInSight;
		
		/// <summary>
		/// Starts empty and is replaced as a whole, never edited in place, each time HandleData
		/// accepts a reply.
		/// </summary>
		private SolmetorCompositeSubregion[] mSubRegions = new SolmetorCompositeSubregion[0];
		/// <summary>
		/// Stays Invalid until Init; HandleData drops replies whose cell differs from this value.
		/// </summary>
		private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;

		public SolmetorCompositeRegionEditor()
		{
		}
		
		/// <summary>
		/// We can't serialize the insight pointer: detached it before serializating.
		/// </summary>
		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set { mInSight = value; }
		}
		
		public SolmetorCellLocation CellLocation
		{
			get { return mCellLocation; }
		}
		
		public SolmetorCompositeSubregion[] SubRegions
		{
			get { return mSubRegions; }
		}
		
		////////////////////////////////////////////////////////////////////


		internal static SolmetorCompositeSubregion[] ReadSubRegionList(IspReader br, uint FormatVersion)
		{
			// Any version other than 1 yields an empty list without reading further from the
			// stream.
			if (FormatVersion != 1) return new SolmetorCompositeSubregion[0];
			// The count is a single byte, so a list holds at most 255 entries.
			byte count = br.ReadByte();
			SolmetorCompositeSubregion[] subregions = new SolmetorCompositeSubregion[count];
			for (byte n = 0; n < count; ++n)
				subregions[n] = new SolmetorCompositeSubregion(br);
			return subregions;
		}
		
		internal static SolmetorCompositeSubregion[] ReadSubRegionList(IspReader br)
		{
			uint FormatVersion = br.ReadUInt32();
			return ReadSubRegionList(br,FormatVersion);
		}

		internal static void WriteSubRegionList(SolmetorCompositeSubregion[] subregions, IspWriter bw)
		{
			// The count goes out as one byte, matching the one byte that ReadSubRegionList reads
			// back.
			bw.Write((Byte)subregions.Length);
			for (int n = 0; n < subregions.Length; ++n)
				SolmetorCompositeSubregion.WriteBinary(bw,subregions[n]);
		}
		
		internal static int SubRegionListBufferSize(SolmetorCompositeSubregion[] subregions)
		{
			// Starts at 1 for the count byte. For example, two subregions that each need 10 bytes
			// give 21.
			int size = 1;
			for(int n = 0; n < subregions.Length; ++n)
				size += (int)(SolmetorCompositeSubregion.WriteBufferSizeRequired(subregions[n]));
			return size;
		}
		
		
		///////////////////////////////////////////////////////////////////
		internal class Command
		{
			/// <summary>
			/// The first byte of each command on the wire. With implicit numbering, DeleteItem is
			/// 2, InsertItem 3, SetItemOperation 4 and InsertNewItem 5.
			/// </summary>
			private enum CommandId
			{
				Invalid = -1,
				SetList = 0,
				SetItem = 1,
				DeleteItem,
				InsertItem,
				SetItemOperation,
				InsertNewItem
			}
			
			public static Command CreateInsertCommand(int index, SolmetorCompositeSubregion subRegion)
			{
				Command cmd = new Command();
				cmd.mCommand = CommandId.InsertItem;
				// The wire format holds the index in one byte, so the int is cast down here and in
				// the other factories.
				cmd.mIndex = (byte)index;
				cmd.mSubRegion = subRegion;
				return cmd;
			}

			public static Command CreateInsertCommand(int index, SolmetorCompositeShapeType type, SolmetorCompositeOperation op)
			{
				Command cmd = new Command();
				cmd.mCommand = CommandId.InsertNewItem;
				cmd.mIndex = (byte)index;
				cmd.mShapeType = type;
				cmd.mOperation = op;
				return cmd;
			}

			public static Command CreateSetCommand(int index, SolmetorCompositeSubregion subRegion)
			{
				Command cmd = new Command();
				cmd.mCommand = CommandId.SetItem;
				cmd.mIndex = (byte)index;
				cmd.mSubRegion = subRegion;
				return cmd;
			}
			
			/// <summary>
			/// SetList leaves mIndex at 0, but Write still sends that index byte.
			/// </summary>
			public static Command CreateSetListCommand(SolmetorCompositeSubregion[] subRegionList)
			{
				Command cmd = new Command();
				cmd.mCommand = CommandId.SetList;
				cmd.mSubRegionList = subRegionList;
				return cmd;
			}
			
			public static Command CreateDeleteCommand(int index)
			{
				Command cmd = new Command();
				cmd.mCommand = CommandId.DeleteItem;
				cmd.mIndex = (byte)index;
				return cmd;
			}
			
			public static Command CreateSetOperationCommand(int index, SolmetorCompositeOperation op)
			{
				Command cmd = new Command();
				cmd.mCommand = CommandId.SetItemOperation;
				cmd.mIndex = (byte)index;
				cmd.mOperation = op;
				return cmd;
			}

			public int CommandLength
			{
				get 
				{
					// Two header bytes, for the command id and the index. For example, DeleteItem
					// totals 2, SetItemOperation 3 and InsertNewItem 4.
					int ret = 2;
					switch(mCommand)
					{
						case CommandId.SetList:
							ret += SubRegionListBufferSize(mSubRegionList);
							break;
						case CommandId.SetItem:
						case CommandId.InsertItem:
							ret += (int)SolmetorCompositeSubregion.WriteBufferSizeRequired(mSubRegion);
							break;
						case CommandId.SetItemOperation:
							++ret;
							break;
						case CommandId.InsertNewItem:
							++ret;
							++ret;
							break;
					}
					return ret;
				}
			}

			public void Write(IspWriter bw)
			{
				// Must write exactly the number of bytes CommandLength reports for each command
				// kind. DeleteItem writes only these two header bytes.
				bw.Write((Byte)mCommand);
				bw.Write((Byte)mIndex);
				switch(mCommand)
				{
					case CommandId.SetList:
						SolmetorCompositeRegionEditor.WriteSubRegionList(mSubRegionList,bw);
						break;
					case CommandId.SetItem:
					case CommandId.InsertItem:
						SolmetorCompositeSubregion.WriteBinary(bw, mSubRegion);
						break;
					case CommandId.SetItemOperation:
						bw.Write((Byte)mOperation);
						break;
					case CommandId.InsertNewItem:
						bw.Write((Byte)mShapeType);
						bw.Write((Byte)mOperation);
						break;
				}
			}
			
			private CommandId mCommand = CommandId.Invalid;
			private byte mIndex;
			private SolmetorCompositeShapeType mShapeType;
			private SolmetorCompositeSubregion mSubRegion;
			private SolmetorCompositeOperation mOperation = SolmetorCompositeOperation.Add;
			private SolmetorCompositeSubregion[] mSubRegionList;

		}
				
		public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation, bool propertySheetOpen)
		{
			InSight = insight;
			mCellLocation = celllocation;
			mPropertySheetOpen = propertySheetOpen;
			
			// Both Detach and a null insight end here, so no request is sent.
			if (mInSight == null)
				return;

			// A valid cell triggers an immediate fetch, which fills SubRegions through HandleData.
			if (celllocation.IsValid)
			{
				SendGetCompositeSubRegionListToInSight();
			}
		}

		public void Init(SolmetorInSight insight, SolmetorCellLocation celllocation)
		{
			Init(insight,celllocation,false);
		}

		public void Detach()
		{
			// Also resets mPropertySheetOpen to false through the two-argument Init.
			Init(null,SolmetorCellLocation.Invalid);
		}
	
		public void UpdateSubRegionList()
		{
			SendGetCompositeSubRegionListToInSight();
		}
		
		public void SetSubRegionList(SolmetorCompositeSubregion[] subregions)
		{
			SendCommand(Command.CreateSetListCommand(subregions));
		}
		
		public void SetSubRegion(int index, SolmetorCompositeSubregion subregion)
		{
			SendCommand(Command.CreateSetCommand(index,subregion));
		}

		public void InsertSubRegion(int index, SolmetorCompositeSubregion subregion)
		{
			SendCommand(Command.CreateInsertCommand(index,subregion));
		}

		public void InsertSubRegion(int index, SolmetorCompositeShapeType shapeType, SolmetorCompositeOperation operation)
		{
			SendCommand(Command.CreateInsertCommand(index, shapeType, operation));
		}

		public void RemoveSubRegion(int index)
		{
			SendCommand(Command.CreateDeleteCommand(index));
		}
		
		public void SetSubRegionOperation(int index, SolmetorCompositeOperation operation)
		{
			SendCommand(Command.CreateSetOperationCommand(index,operation));
		}

		private void SendGetCompositeSubRegionListToInSight()
		{
			if (mInSight == null) return;
			IspMsgType[] msgs = new IspMsgType[3];
			msgs[0] = IspMsgType.CompositeRegionData;
			msgs[1] = IspMsgType.PolylinePathData;
			msgs[2] = IspMsgType.MaskedRegionData;

			// The store exists only while the send call runs and is disposed as soon as it
			// returns.
			using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,msgs, HandleIspMessage))
			{
				// Same target choice as SendCommands, so requests and edits address the same
				// location.
				SolmetorCellLocation cell = mPropertySheetOpen ? SolmetorCellLocation.PropertySheet : mCellLocation;
				mInSight.GetInternalIsp().SendGetCompositeRegion(cell,true);
			}
		}

		private void SendCommands(Command[] cmdList)
		{
			if (mInSight == null) return;
			if (cmdList == null) return;
			
			IspMsgType[] msgs = new IspMsgType[3];
			msgs[0] = IspMsgType.CompositeRegionData;
			msgs[1] = IspMsgType.PolylinePathData;
			msgs[2] = IspMsgType.MaskedRegionData;

			using (SolmetorIspMessageStore store = new SolmetorIspMessageStore(InSight,msgs, HandleIspMessage))
			{
				SolmetorCellLocation cell = mPropertySheetOpen ? SolmetorCellLocation.PropertySheet : mCellLocation;
				IspInternal isp = mInSight.GetInternalIsp();
				isp.SendCompositeRegionCommands(cell,cmdList,true);
			}
		}

		private void SendCommand(Command cmd)
		{
			SendCommands(new Command[] { cmd });
		}

		/// <summary>
		/// The reply layout is a 16-bit flags word, then 16-bit row and column, then a format
		/// version and the subregion list. The flags are traced but otherwise not used.
		/// </summary>
		private void HandleData(IspReader br)
		{
			Trace.WriteLineIf(mSwitch.TraceInfo,"CompositeRegion.HandleData");
			UInt16 flags = br.ReadUInt16();
			Trace.WriteLineIf(mSwitch.TraceInfo,"CompositeRegion.HandleData, Flags = " + flags);

			SolmetorCellLocation cell = default(SolmetorCellLocation);
			cell.Row = br.ReadInt16();
			cell.Column = br.ReadInt16();
			Trace.WriteLineIf(mSwitch.TraceInfo,"CompositeRegion.HandleData, Cell = " + cell);
			// Replies for other cells are ignored and leave the current list unchanged.
			if (cell != mCellLocation)
				return;

			mSubRegions = ReadSubRegionList(br);
		}

		public void HandleIspMessage(object sender, IspMessageEventArgs e)
		{
			// Messages without bytes are skipped before a reader is built.
			if (e.MessageBytes == null) return;
			using (IspReader br = new IspReader(new MemoryStream(e.MessageBytes, 0, e.MessageBytes.Length, false, true), mInSight.Language))
			{
				// All three registered message types share one parser.
				switch (e.Type)
				{
					case IspMsgType.CompositeRegionData:
					case IspMsgType.MaskedRegionData:
					case IspMsgType.PolylinePathData:
						HandleData(br);
						Trace.WriteLineIf(mSwitch.TraceInfo,"Got CompositeRegion Data");
						break;
				}
			}
		}
	}	
}
