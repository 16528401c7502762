/*
 * Base for color tool editors. It ties an editor to a sensor connection and a cell, sends
 * custom-protocol commands, and decodes incoming ColorToolData messages. Init moves the
 * expression-changed subscription to the new connection and marks the derived class's data stale;
 * a later change of the cell expression marks it stale again. SendCommand addresses either the
 * property sheet or the bound cell and writes a ColorToolCmd message. When the command expects
 * data, HandleIspMessage is attached only for the length of the wait, parses the reply header and
 * hands the rest of the reader to the derived class. The nested samples class decodes color sample
 * arrays from those replies.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Base class for the color tool editors.
	/// </summary>
	[ComVisible(false)]
	public abstract class SolmetorColorToolEditorBase
	{
		private SolmetorInSight mInSight;

		/// <summary>
		/// Stays Invalid until Init gives a cell.
		/// </summary>
		private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;

		private bool mInDialog;

		private bool mInitialized;

		private string mExpression;

		/// <summary>
		/// One static switch shared by every editor; derived classes use it for their own trace
		/// output.
		/// </summary>
		protected static TraceSwitch mSwitch;

		static SolmetorColorToolEditorBase()
		{
			SolmetorColorToolEditorBase.mSwitch = new TraceSwitch("ColorTools", "Trace Level");
		}

		public SolmetorColorToolEditorBase()
		{
		}

		/// <summary>
		/// Unsubscribes before mInSight is overwritten, so the handler is removed from the old
		/// connection and a second Init does not leave it attached twice. InvalidateData runs last
		/// so the derived cache refetches against the new binding.
		/// </summary>
		public void Init(SolmetorInSight insight, SolmetorCellLocation cellLocation, bool inDialog)
		{
			this.UnsubscribeFromEvents();
			this.mInSight = insight;
			this.mCellLocation = cellLocation;
			this.mInDialog = inDialog;
			this.SubscribeToEvents();
			this.InvalidateData();
			this.mInitialized = true;
		}

		/// <summary>
		/// Init with null unsubscribes and then subscribes to nothing. The flag is reset afterwards
		/// because Init always sets it to true.
		/// </summary>
		public void Detach()
		{
			this.Init(null, SolmetorCellLocation.Invalid, false);
			this.mInitialized = false;
		}

		public SolmetorInSight InSight
		{
			get {
				return this.mInSight;
			}
			// Once initialized, a new connection goes through Init, which moves the subscription
			// and invalidates the data. Before Init the value is only stored.
			set {
				if (this.mInitialized)
				{
					this.Init(value, this.mCellLocation, this.mInDialog);
					return;
				}
				this.mInSight = value;
			}
		}

		public SolmetorCellLocation CellLocation
		{
			get {
				return this.mCellLocation;
			}
		}

		public abstract void InvalidateData();

		/// <summary>
		/// Message layout: uint16 version, int16 row, int16 column, int32 response id, then the
		/// payload read by the derived class. Messages with no bytes or of another type are
		/// ignored.
		/// </summary>
		private void HandleIspMessage(object sender, IspMessageEventArgs e)
		{
			if (e.MessageBytes == null)
			{
				return;
			}
			if (e.Type != IspMsgType.ColorToolData)
			{
				return;
			}
			// A read-only stream over the whole buffer, with its buffer publicly visible.
			MemoryStream memoryStream = new MemoryStream(e.MessageBytes, 0, (int)e.MessageBytes.Length, false, true);
			using (IspReader ispReader = new IspReader(memoryStream, this.mInSight.Language))
			{
				ushort num = ispReader.ReadUInt16();
				SolmetorCellLocation solmetorCellLocation = new SolmetorCellLocation()
				{
					Row = ispReader.ReadInt16(),
					Column = ispReader.ReadInt16()
				};
				this.HandleColorToolDataMessage((SolmetorColorToolEditorBase.CustomProtocolResponse)ispReader.ReadInt32(), ispReader, (int)num);
			}
		}

		protected internal abstract void HandleColorToolDataMessage(SolmetorColorToolEditorBase.CustomProtocolResponse responseID, IspReader br, int MessageVersion);

		private void Isp_ExpressionChanged(object sender, ExpressionEventArgs e)
		{
			// mExpression starts null, so the first event with a non-null expression always
			// invalidates.
			if (this.mExpression != e.Expression.Expression)
			{
				this.mExpression = e.Expression.Expression;
				this.InvalidateData();
			}
		}

		private void SubscribeToEvents()
		{
			if (this.mInSight != null)
			{
				this.mInSight.GetInternalIsp().Expression += new ExpressionEventHandler(this.Isp_ExpressionChanged);
			}
		}

		private void UnsubscribeFromEvents()
		{
			if (this.mInSight != null)
			{
				this.mInSight.GetInternalIsp().Expression -= new ExpressionEventHandler(this.Isp_ExpressionChanged);
			}
		}

		/// <summary>
		/// A communication exception is swallowed here, so callers such as a lazy property getter
		/// just keep their stale data. Other exceptions propagate, and with no connection nothing
		/// is sent.
		/// </summary>
		internal void SendCommand(SolmetorColorToolCustomProtocolCommand cmd)
		{
			try
			{
				if (this.mInSight == null)
				{
					return;
				}
				SolmetorCellLocation propertySheet = SolmetorCellLocation.Invalid;
				// In a dialog the property sheet is addressed instead of the bound cell.
				propertySheet = (this.mInDialog ? SolmetorCellLocation.PropertySheet : this.mCellLocation);
				this.SendColorToolCommand(propertySheet, cmd);
			}
			catch (SolmetorCommunicationException)
			{
			}
		}

		/// <summary>
		/// Checks that the connection is up and not busy before writing. The size passed to Compose
		/// is 8, plus 4 for the uint request id, plus the command's payload length; for example, a
		/// command with no payload gives 12.
		/// </summary>
		internal void SendColorToolCommand(SolmetorCellLocation loc, SolmetorColorToolCustomProtocolCommand cmd)
		{
			SolmetorIspClient internalIsp = this.mInSight.GetInternalIsp();
			internalIsp.CheckConnected();
			internalIsp.CheckBusy();
			try
			{
				short num = 0;
				int requestDataLength = 8;
				requestDataLength = requestDataLength + 4;
				requestDataLength = requestDataLength + cmd.RequestDataLength;
				internalIsp.Writer.Compose(IspMsgType.ColorToolCmd, num, loc, requestDataLength);
				internalIsp.Writer.Write((uint)cmd.RequestID);
				cmd.WriteRequestData(internalIsp.Writer);
				// The message store attaches HandleIspMessage only while the waiter runs. The
				// waiter expects ColorToolData and UpdateComplete; a timeout is traced when error
				// tracing is on, not thrown.
				if (cmd.WaitForColorDataMsg)
				{
					using (new SolmetorIspMessageStore(this.mInSight, IspMsgType.ColorToolData, new IspMessageEventHandler(this.HandleIspMessage)))
					{
						MsgWaiter msgWaiter = new MsgWaiter(internalIsp, internalIsp.Writer, IspMsgType.ColorToolData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
						if (!msgWaiter.MsgReceived && SolmetorColorToolEditorBase.mSwitch.TraceError)
						{
							Trace.WriteLineIf(true, "Waiter: Failed to get ColorToolData and UpdateComplete!");
						}
					}
				}
				else
				{
					MsgWaiter msgWaiter1 = new MsgWaiter(internalIsp, internalIsp.Writer, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
					if (!msgWaiter1.MsgReceived && SolmetorColorToolEditorBase.mSwitch.TraceError)
					{
						Trace.WriteLineIf(true, "Waiter: Failed to get UpdateComplete!");
					}
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception exception)
			{
				throw new SolmetorNetworkException(exception);
			}
		}

		protected bool InDialog
		{
			get {
				return this.mInDialog;
			}
		}

		/// <summary>
		/// Holds the color samples decoded by HandleSampleData. Every array starts empty and both
		/// limits start at 10.
		/// </summary>
		[ComVisible(false)]
		public class SolmetorColorModelSamples
		{
			private float _upperMatteLimit;

			private float _upperHighlightLimit;

			private Color[] _sigmaLow;

			private Color[] _sigmaHigh;

			private Color[] _matteLow;

			private Color[] _matteHigh;

			private Color[] _highlight;

			public Color[] HighlightLineColors
			{
				get {
					return this._highlight;
				}
			}

			public float HighlightUpperLimit
			{
				get {
					return this._upperHighlightLimit;
				}
			}

			public Color[] LowerMatteLineColors
			{
				get {
					return this._matteLow;
				}
			}

			/// <summary>
			/// For each low/high pair it builds 13 colors around the RGB box between them, using
			/// corners and averaged midpoints (integer division). Example: low (0,0,0) and high
			/// (200,100,50) give (0,0,0), (100,0,0), (200,0,0), (200,50,0), (200,100,0),
			/// (100,100,0), (0,100,0), (0,50,25), (0,0,50), (100,0,50), (200,0,50), (200,50,50),
			/// (200,100,50). _sigmaHigh must be at least as long as _sigmaLow.
			/// </summary>
			public Color[,] SigmaColors
			{
				get {
					int length = (int)this._sigmaLow.Length;
					Color[,] colorArray = new Color[length, 13];
					for (int i = 0; i < length; i++)
					{
						Color color = this._sigmaLow[i];
						Color color1 = this._sigmaHigh[i];
						int num = 0;
						colorArray[i, num++] = Color.FromArgb(color.R, color.G, color.B);
						colorArray[i, num++] = Color.FromArgb((color.R + color1.R) / 2, color.G, color.B);
						colorArray[i, num++] = Color.FromArgb(color1.R, color.G, color.B);
						colorArray[i, num++] = Color.FromArgb(color1.R, (color.G + color1.G) / 2, color.B);
						colorArray[i, num++] = Color.FromArgb(color1.R, color1.G, color.B);
						colorArray[i, num++] = Color.FromArgb((color.R + color1.R) / 2, color1.G, color.B);
						colorArray[i, num++] = Color.FromArgb(color.R, color1.G, color.B);
						colorArray[i, num++] = Color.FromArgb(color.R, (color.G + color1.G) / 2, (color.B + color1.B) / 2);
						colorArray[i, num++] = Color.FromArgb(color.R, color.G, color1.B);
						colorArray[i, num++] = Color.FromArgb((color.R + color1.R) / 2, color.G, color1.B);
						colorArray[i, num++] = Color.FromArgb(color1.R, color.G, color1.B);
						colorArray[i, num++] = Color.FromArgb(color1.R, (color.G + color1.G) / 2, color1.B);
						colorArray[i, num++] = Color.FromArgb(color1.R, color1.G, color1.B);
					}
					return colorArray;
				}
			}

			public Color[] UpperMatteLineColors
			{
				get {
					return this._matteHigh;
				}
			}

			public float UpperMatteLineLimit
			{
				get {
					return this._upperMatteLimit;
				}
			}

			public SolmetorColorModelSamples()
			{
				this._sigmaLow = new Color[0];
				this._sigmaHigh = new Color[0];
				this._matteLow = new Color[0];
				this._matteHigh = new Color[0];
				this._highlight = new Color[0];
				this._upperMatteLimit = 10f;
				this._upperHighlightLimit = 10f;
			}

			/// <summary>
			/// Each response kind overwrites only its own fields, and unknown kinds are ignored.
			/// The order of the reads is the wire order: for matte lines, the float limit, then the
			/// high array, then the low array.
			/// </summary>
			internal void HandleSampleData(SolmetorColorToolEditorBase.CustomProtocolResponse responseID, IspReader br)
			{
				switch (responseID)
				{
					case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorSigmaColorSamples:
						{
							this._sigmaLow = this.ReadColorArray(br);
							this._sigmaHigh = this.ReadColorArray(br);
							return;
						}
					case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorMatteLineColorSamples:
					// The Match matte reply shares the Extractor matte layout.
					case SolmetorColorToolEditorBase.CustomProtocolResponse.MatchMatteLineColorSamples:
						{
							this._upperMatteLimit = br.ReadSingle();
							this._matteHigh = this.ReadColorArray(br);
							this._matteLow = this.ReadColorArray(br);
							return;
						}
					case SolmetorColorToolEditorBase.CustomProtocolResponse.ExtractorHighlightLineColorSamples:
						{
							this._upperHighlightLimit = br.ReadSingle();
							this._highlight = this.ReadColorArray(br);
							return;
						}
					default:
					{
							return;
						}
				}
			}

			/// <summary>
			/// Layout: a uint32 count, then that many red, green and blue byte triplets. Colors get
			/// full alpha, and a count of zero gives an empty array.
			/// </summary>
			private Color[] ReadColorArray(IspReader br)
			{
				byte num;
				byte num1;
				byte num2;
				uint num3 = br.ReadUInt32();
				List<Color> colorArray = new List<Color>();
				for (uint num4 = 0; num4 < num3; num4++)
				{
					num = br.ReadByte();
					num1 = br.ReadByte();
					num2 = br.ReadByte();
					colorArray.Add(Color.FromArgb(num, num1, num2));
				}
				return colorArray.ToArray();
			}
		}

		/// <summary>
		/// Response codes read as int32 from the reply header; the Match codes start at 100.
		/// </summary>
		protected internal enum CustomProtocolResponse
		{
			ExtractorGroupList,
			ExtractorGroupData,
			ExtractorModelData,
			ExtractorEnabledGroupList,
			ExtractorSigmaColorSamples,
			ExtractorMatteLineColorSamples,
			ExtractorHighlightLineColorSamples,
			ExtractorLibraryName,
			MatchModelList=100,
			MatchModelData,
			MatchEnabledModelList,
			MatchMatteLineColorSamples,
			MatchLibraryName
		}
	}
}
