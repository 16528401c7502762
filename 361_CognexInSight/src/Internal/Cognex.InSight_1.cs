/*
 * Keeps a cached list of the color models of one cell's match tool and fetches that list from the
 * sensor only when it is marked stale. Reading ColorModels while the list is stale sends a request
 * with no payload through the base class, which waits for a ColorToolData reply and passes it to
 * HandleColorToolDataMessage. HandleModelList then parses the reply, rebuilds the array and clears
 * the stale flag. Model objects are reused by id across refreshes, so references a client holds
 * get the new name, color and state. Setting Enabled on a model sends a command string back to the
 * sensor through the owning editor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Editor class that gives clients the current color models of the COLOR MATCH tool.
	/// 
	/// Usage:
	/// 1. Call the Init() method to initialize the editor object.
	/// 2. Get information from the ColorModels property.
	/// </summary>
	[Guid("74B39007-6E88-46C9-9ED0-B0029B3B6C3A")]
	public sealed class SolmetorColorMatchEditor : SolmetorColorToolEditorBase
	{
		public const int INVALID_ID = -1;

		/// <summary>
		/// Starts stale so that the first read of ColorModels sends a request.
		/// </summary>
		private bool mModelListDirty = true;

		/// <summary>
		/// An empty array rather than null, so callers can iterate before any reply has arrived.
		/// </summary>
		private SolmetorColorMatchEditor.SolmetorColorModel[] mModels = new SolmetorColorMatchEditor.SolmetorColorModel[0];

		public SolmetorColorMatchEditor()
		{
		}

		public SolmetorColorMatchEditor.SolmetorColorModel[] ColorModels
		{
			get {
				// If no model-list reply is parsed, the flag stays set, the previous array is
				// returned, and every later read sends the request again.
				if (this.ModelListDirty)
				{
					this.SendModelListRequest();
				}
				return this.mModels;
			}
		}

		/// <summary>
		/// Only marks the cache stale; nothing is sent until ColorModels is next read. The base
		/// class calls this from Init and whenever the cell expression changes.
		/// </summary>
		public override void InvalidateData()
		{
			this.mModelListDirty = true;
		}

		protected internal override void HandleColorToolDataMessage(SolmetorColorToolEditorBase.CustomProtocolResponse responseID, IspReader br, int MessageVersion)
		{
			// Only the version 1 layout is parsed. Any other version is traced and dropped, which
			// leaves the cache stale.
			if (MessageVersion != 1)
			{
				Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got unexpected version of ColorToolData!!");
				return;
			}
			switch (responseID)
			{
				case SolmetorColorToolEditorBase.CustomProtocolResponse.MatchEnabledModelList:
					{
						this.HandleModelList(br);
						break;
					}
				default:
					{
						Trace.WriteLineIf(SolmetorColorToolEditorBase.mSwitch.TraceInfo, "Got unexpected ColorToolData data!!");
						break;
					}
			}
		}

		/// <summary>
		/// Reply layout: an int32 count, then for each model an int32 id, one enabled byte (nonzero
		/// means enabled), three color bytes, an int32 length and a name read with that length. For
		/// example, a count of 2 gives a two-element array.
		/// </summary>
		private void HandleModelList(IspReader br)
		{
			int num = br.ReadInt32();
			List<SolmetorColorMatchEditor.SolmetorColorModel> solmetorColorModel = new List<SolmetorColorMatchEditor.SolmetorColorModel>();
			for (int i = 0; i < num; i++)
			{
				int num1 = br.ReadInt32();
				byte num2 = br.ReadByte();
				byte num3 = br.ReadByte();
				byte num4 = br.ReadByte();
				byte num5 = br.ReadByte();
				int num6 = br.ReadInt32();
				string str = br.ReadString(num6);
				// The three bytes are taken as red, green and blue, and the three-argument
				// FromArgb gives them full alpha (255).
				Color color = Color.FromArgb(num3, num4, num5);
				// The lookup searches the previous array, so an id already known keeps its object.
				// Ids missing from the reply drop out of the list.
				SolmetorColorMatchEditor.SolmetorColorModel item = this.FindModel(num1);
				if (item == null)
				{
					item = new SolmetorColorMatchEditor.SolmetorColorModel(this, num1, (num2 == 0 ? false : true), color, str);
				}
				else
				{
					item.Update(str, (num2 == 0 ? false : true), color);
				}
				solmetorColorModel.Add(item);
			}
			// The whole array is replaced, never edited in place, so an array a caller obtained
			// earlier keeps its old contents.
			this.mModels = solmetorColorModel.ToArray();
			this.mModelListDirty = false;
		}

		private bool ModelListDirty
		{
			get {
				return this.mModelListDirty;
			}
		}

		/// <summary>
		/// Linear search of the current cached array by id; returns null when no model has that id.
		/// </summary>
		private SolmetorColorMatchEditor.SolmetorColorModel FindModel(int id)
		{
			SolmetorColorMatchEditor.SolmetorColorModel[] solmetorColorModelArray = this.mModels;
			for (int i = 0; i < solmetorColorModelArray.Length; i++)
			{
				SolmetorColorMatchEditor.SolmetorColorModel solmetorColorModel = solmetorColorModelArray[i];
				if (solmetorColorModel.Id == id)
				{
					return solmetorColorModel;
				}
			}
			return null;
		}

		private void SendModelListRequest()
		{
			base.SendCommand(new SolmetorColorMatchEditor.RequestModelListCmd());
		}

		/// <summary>
		/// Picks one of three command forms. In a dialog, a cell-0 command is run once through the
		/// ISP client. Otherwise an EV command names the model or its id, depending on the sensor
		/// version.
		/// </summary>
		private void SendEnableModel(SolmetorColorMatchEditor.SolmetorColorModel model, bool enable)
		{
			string str;
			if (base.InDialog)
			{
				string invariantCulture = string.Format(CultureInfo.InvariantCulture, "MatchColorEnableModel(0,{0},{1})", new object[] { model.Id, (enable ? 1 : 0) });
				base.InSight.GetInternalIsp().SendRunSingleRun(invariantCulture, false, false);
				return;
			}
			// CompareTo returning zero or more means the sensor version is at least 4.4.0. Such
			// sensors get the model's name in quotes; older ones get its numeric id.
			if (0 <= base.InSight.Sensor.Version.CompareTo(4, 4, 0))
			{
				str = string.Format(CultureInfo.InvariantCulture, "SetMatchClrColorState({0},{1},\"{2}\")", new object[] { base.CellLocation.ToString(), (enable ? 1 : 0), model.Name });
			}
			else
			{
				str = string.Format(CultureInfo.InvariantCulture, "MatchColorEnableModel({0},{1},{2})", new object[] { base.CellLocation.ToString(), model.Id, (enable ? 1 : 0) });
			}
			base.InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(str);
		}

		/// <summary>
		/// Data class for each color model in the current Color Match.
		/// </summary>
		[Guid("CC44A4F3-07CC-42D4-9AAE-621A2A1A7F4F")]
		public class SolmetorColorModel
		{
			private string mName;

			private Color mColor;

			private bool mEnabled;

			private readonly int mID;

			/// <summary>
			/// Back reference used by the Enabled setter to send the change to the sensor.
			/// </summary>
			private readonly SolmetorColorMatchEditor mEditor;

			public SolmetorColorModel(SolmetorColorMatchEditor editor, int id, bool enabled, Color color, string name)
			{
				this.mEditor = editor;
				this.mID = id;
				this.mEnabled = enabled;
				this.mName = name;
				this.mColor = color;
			}

			public Color ModelColor
			{
				get {
					return this.mColor;
				}
			}

			public bool Enabled
			{
				get {
					return this.mEnabled;
				}
				set {
					// Assigning the current value sends nothing. Otherwise the local value changes
					// only after the send call returns, so an exception from it leaves the old
					// value.
					if (this.mEnabled == value)
					{
						return;
					}
					this.mEditor.SendEnableModel(this, value);
					this.mEnabled = value;
				}
			}

			public int Id
			{
				get {
					return this.mID;
				}
			}

			public string Name
			{
				get {
					return this.mName;
				}
			}

			/// <summary>
			/// Changes only the local copy and sends nothing; it is used when a refreshed list
			/// arrives from the sensor.
			/// </summary>
			internal void Update(string name, bool enabled, Color color)
			{
				this.mName = name;
				this.mEnabled = enabled;
				this.mColor = color;
			}
		}

		/// <summary>
		/// Request for the enabled-model list. It carries no payload and makes the sender wait for
		/// a ColorToolData reply.
		/// </summary>
		private class RequestModelListCmd : SolmetorColorToolCustomProtocolCommand
		{
			public override bool WaitForColorDataMsg
			{
				get {
					return true;
				}
			}

			public override SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
			{
				get {
					return SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest.MatchGetEnabledModelList;
				}
			}

			public override int RequestDataLength
			{
				get {
					// Zero matches WriteRequestData, which writes nothing.
					return 0;
				}
			}

			public override void WriteRequestData(IspWriter bw)
			{
			}
		}
	}
}
