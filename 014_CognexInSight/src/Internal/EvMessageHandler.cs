using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Cognex.InSight.Cell;
using System.Runtime.InteropServices;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// The EvMessageHandler class contains the ISP command and responses that pertain to
	/// the InSight vision system's spreadsheet.
	/// </summary>
	[ComVisible(false)]
	public sealed class EvMessageHandler : MarshalByRefObject
	{
		readonly SolmetorIspClient mIsp;

		public EvMessageHandler(SolmetorIspClient ispClient)
		{
			this.mIsp = ispClient;
		}

		private IspWriter mWriter = null;
		private int mLastResponseCode;
		private string mLastResponse;
		private string mTempResponse2;
		private bool mResponse2LastBlock;

		/// <summary>
		/// Must run before any command is sent, since SendEvCommand writes through mWriter.
		/// </summary>
		internal void Initialize(
			IspWriter writer)
		{
			mWriter = writer;
		}

		/// <summary>
		/// Gets any text returned in an EvRsp or EvRsp2 messages.
		/// </summary>
		public string LastResponse
		{
			get { return mLastResponse; }
		}

		/// <summary>
		/// Gets the error code which was returned in the last EvRsp or EvRsp2 message.
		/// </summary>
		public int LastResponseCode
		{
			get { return mLastResponseCode; }
		}

		/// <summary>
		/// Sends an EvCmd message containing the specified spreadsheet command
		/// and waits for a response, or until MsgWaiter.MaxWaitTime milliseconds
		/// have elapsed (which ever comes first).
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public int SendEvCommand(String command)
		{
			return SendEvCommand(command, MsgWaiter.MaxWaitTime);
		}

		/// <summary>
		/// Sends an EvCmd message containing the specified spreadsheet command and
		/// waits for a response.  If no response was received after the
		/// specified maxWaitTime, an exception is thrown.
		/// </summary>
		/// <param name="command"></param>
		/// <param name="maxWaitTime"></param>
		/// <returns></returns>
		public int SendEvCommand(String command, int maxWaitTime)
		{
			// These checks sit outside the try, so their exceptions are not wrapped as network
			// errors.
			mIsp.CheckConnected();
			mIsp.CheckBusy();

			try
			{
				// DEVNOTE: LastResponseCode and LastResponse are initially set to
				// -1 and null, respectively.  Since older hosts do not support the
				// EvCmd message, we must initialize these properties to avoid the
				// possibility that they were previously set to valid values.

				if (mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(2, 60, 0, 0, 0)) >= 0)
				{
					mLastResponseCode = 0;
					mLastResponse = null;
					bool sendEvCmd2 = false;
					// From host 3.40.0.1.289 on, MessageId 4 is sent and the reply awaited is
					// EvRsp2 instead of EvRsp.
					if (mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(3, 40, 0, 1, 289)) >= 0)
					{
						sendEvCmd2 = true;
					}
					int commandSize = mWriter.GetStringSize(command);
					// Declared size 20 + commandSize must match the writes below; change both
					// together.
					mWriter.Compose(IspMsgType.EvCmd, 0, 20 + commandSize);
					mWriter.Write(1);//VersionId
					mWriter.Write(sendEvCmd2 ? 4 : 0); //MessageId
					mWriter.Write(0);//StatusBitfield
					mWriter.Write(commandSize); //CommandLength
					mWriter.Write(command, commandSize + 1);
					Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Sent.TraceMessage("EvCmd:{0}", command);

					MsgWaiter waiter = new MsgWaiter(
						mIsp, mWriter,
						sendEvCmd2 == false ? IspMsgType.EvRsp : IspMsgType.EvRsp2, maxWaitTime);

					// Timeout forces the code to -1 before throwing.
					if (!waiter.MsgReceived)
					{
						mLastResponseCode = -1;
						throw new SolmetorNetworkException(Strings.NoResponse());
					}
				}
				else
				{
					// Hosts before 2.60 are never sent the command; -1 is returned at once.
					mLastResponseCode = -1;
					mLastResponse = null;
				}
			}
			catch (SolmetorException)
			{
				// SolmetorException types pass through unchanged; anything else is wrapped as a network
				// error.
				throw;
			}
			catch (Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}

			return mLastResponseCode;
		}

		/// <summary>
		/// Sends CLEANSENSOR:OutputNameList
		/// The command sent is changed based on firmware version.
		/// </summary>
		/// <returns></returns>
		public int SendOutputNameList()
		{
			// Cleared first, so names absent from the replies drop out of the collection.
			mTagMapCollection.Clear();

			int result = 0;
			if (!mIsp.Settings.AuditMessagesSupported)
			{
				// Counts successes up from -2: both lists read gives 0; one or none gives -1 after
				// the Math.Max.
				result = -2;
				// NOTE: We keep this for legacy reasons
				// For firmware < 7.0.0, we parse the list of emable cell names up to 2 times
				if (SendOutputNameList(OutputNameListMode.OpcNames, false) == 0 &&
					mLastResponse != null)
				{
					// Names from the OPC list are marked exposed, those from the second list not
					// exposed.
					AddSymbolicTags(mLastResponse, true, false);
					++result;
				}

				if (SendOutputNameList(OutputNameListMode.NonOpcNames, false) == 0 &&
					mLastResponse != null)
				{
					AddSymbolicTags(mLastResponse, false, false);
					++result;
				}
				result = Math.Max(-1, result);
			}
			else
			{
				// For firmware >= 7.0.0, we parse the list of enable cell names once
				if (SendOutputNameList(OutputNameListMode.Default, false) == 0 &&
					mLastResponse != null)
				{
					// TagType is read per entry here, so false is only the default.
					AddSymbolicTags(mLastResponse, false, true);
				}
			}
			return result;
		}

		/// <summary>
		/// Sends CLEANSENSOR:OutputNameList(mode)
		/// </summary>
		/// <returns></returns>
		public int SendOutputNameList(OutputNameListMode mode, bool clearCurrent)
		{
			// Without OPC support only NonOpcNames may be requested; other modes return -1 without
			// sending.
			if (mode != OutputNameListMode.NonOpcNames &&
				!mIsp.ProcessorConstants.IsOpcSupported)
				return -1;

			int result = 0;
			// Hosts before 4.1.0.0.110 get the argumentless command, and a NonOpcNames request
			// clears the last response and returns 0 with nothing sent.
			if (mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(4, 1, 0, 0, 110)) < 0)
			{
				if (mode == OutputNameListMode.NonOpcNames)
				{
					mLastResponse = null;
					return 0;
				}
				result = SendEvCommand(Strings.NL("OutputNameList"));
			}
			else
			{
				result = SendEvCommand(Strings.NL("OutputNameList(") + ((int) mode).ToString() + Strings.NL(")"));
			}
			// Runs after the command, so the map is emptied even when the command failed.
			if (clearCurrent)
				mTagMapCollection.Clear();

			return result;
		}

		public int SendSetCellNames(SolmetorSymbolicTagCollection tags)
		{
			if (!mIsp.ProcessorConstants.IsOpcSupported)
				return -1;

			// Names can only change while the sensor is not online.
			if (mIsp.State == SolmetorInSightState.Online)
				throw new SolmetorNotOfflineException();

			int result;
			// Stops at the first nonzero code; earlier tags stay applied and no OPC update runs.
			foreach (SolmetorSymbolicTag tag in tags)
			{
				result = SendSetCellName(tag, false);
				if (result != 0)
					return result;
			}
			// One OPC update for the whole batch, since each tag is sent with triggerUpdate false.
			if (mTagMapCollection.Count > 0)
				mIsp.UpdateOpcTags(true);
			return 0;
		}

		/// <summary>
		/// Assigns a symbolic name to a cell.
		/// </summary>
		/// <param name="cell">The location of the cell within the sheet.</param>
		/// <param name="name">The new name for the cell.</param>
		/// <returns></returns>
		public int SendSetCellName(
			SolmetorCellLocation cell,
			string name)
		{
			return SendSetCellName(cell, name, false);
		}

		public int SendSetCellName(SolmetorCellLocation cell,
			string name,
			bool exposeToOpc)
		{
			bool auditMessage = false;
			SolmetorSymbolicTag tag;
			// With audit support, the existing audit flag is kept, found by cell first, then by
			// name.
			if (mIsp.Settings.AuditMessagesSupported)
			{
				tag = mTagMapCollection[cell];
				if (tag != null)
					auditMessage = tag.AuditMessage;
				else
				{
					tag = mTagMapCollection[name];
					if (tag != null)
						auditMessage = tag.AuditMessage;
				}
			}
			SolmetorSymbolicTag solmetorSymbTag = new SolmetorSymbolicTag(cell, name, exposeToOpc,
				auditMessage, false);
			return SendSetCellName(solmetorSymbTag, true);
		}

		public int SendSetCellName(SolmetorSymbolicTag tag)
		{
			return SendSetCellName(tag, true);
		}

		/// <summary>
		/// Assigns a symbolic name to a cell.
		/// </summary>
		/// <param name="tag">Tag object contains cell location (e.g. "C6") 
		/// and name to assign to the cell</param>
		/// <returns></returns>
		public int SendSetCellName(SolmetorSymbolicTag tag, bool triggerUpdate)
		{
			if (!mIsp.ProcessorConstants.IsOpcSupported)
				return -1;

			if (mIsp.State == SolmetorInSightState.Online)
				throw new SolmetorNotOfflineException();

			int result;
			SolmetorCellLocation cell = tag.Location;
			// Value 2 marks OPC exposure and 8 audit messages; both give 10, the TagType values
			// read in AddSymbolicTags.
			int bitMask = tag.ExposeToOpc == true ? 2 : 0;

			// Only FW >= 7.0.0 supports audit message toggle.
			if (mIsp.Settings.AuditMessagesSupported)
				bitMask += tag.AuditMessage == true ? 8 : 0;

			string name = null;
			// A null or empty name skips validation and is sent as an empty string.
			if (tag.Name != null && tag.Name != "")
			{
				name = tag.Name;
				ValidateCellName(cell, name, mTagMapCollection, mIsp.Sensor);
			}

			String command = String.Empty;
			if (mIsp.Settings.AuditMessagesSupported)
				command = String.Format(Strings.NL("SetCellName({0},\"{1}\",{2})"), cell,
					(name == null ? String.Empty : name), bitMask);
			else
			{
				// Older hosts take no flag argument: an exposed tag omits it, an unexposed one
				// appends ",0".
				string exposedToOpc = (tag.ExposeToOpc == true ? "" : ",0");
				command = String.Format(Strings.NL("SetCellName({0},\"{1}\"{2})"), cell,
					(name == null ? String.Empty : name), exposedToOpc);
			}
			result = SendEvCommand(command);
			if (result == 0)
			{
				// The local map changes only after the device returned 0.
				mTagMapCollection.SetName(cell, name, tag.ExposeToOpc, tag.AuditMessage);
				if (triggerUpdate)
					mIsp.UpdateOpcTags(true);
			}
			return result;
		}


		/// <summary>
		/// Check to see if the cell name is valid for the product being used.
		/// </summary>
		/// throws ArgumentException
		public static void ValidateCellName(
			SolmetorCellLocation cell,
			string name,
			SolmetorSymbolicTagCollection tagMapCollection,
			SolmetorSensor sensor)
		{
			// A null sensor is reported as ArgumentException, before any other check.
			if (sensor == null)
				throw new ArgumentException(Strings.NL("sensor is null"));
			sensor.ValidateCellName(name);
			// Counts tags at other cells that already use this name; any such entry fails.
			if (tagMapCollection != null)
			{
				int nameCount = 0;
				foreach (SolmetorSymbolicTag tag in tagMapCollection)
				{
					if (tag.Name == name && !(tag.Location == cell))
						++nameCount;
				}
				if (nameCount > 0)
					throw new ArgumentException(Strings.NL("Cell name already exists."));
			}

			// IS NEW NAME NOT PRE-DEFINED?
			for (int i = 0; i < sPredefinedTags.Length; ++i)
			{
				// Reserved names are matched case-insensitively, so "online" is rejected like
				// "Online".
				if (name.Equals(sPredefinedTags[i], StringComparison.InvariantCultureIgnoreCase))
				{
					throw new ArgumentException(Strings.NL("Cell name matches a pre-defined tag."));
				}
			}
		}

		/// <summary>
		/// Removes all of the symbolic names in the sheet.
		/// </summary>
		/// <returns></returns>
		public int SendClearAllNames()
		{
			if (!mIsp.ProcessorConstants.IsOpcSupported)
				return -1;

			int result = SendEvCommand(Strings.NL("ClearAllNames"));
			if (result == 0)
			{
				// Local map and OPC tags change only when the device returned 0.
				mTagMapCollection.Clear();
				mIsp.UpdateOpcTags(true);
			}
			return result;
		}

		/// <summary>
		/// Removes the symbolic name from the specified cell.
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public int SendClearName(SolmetorCellLocation cell, string name)
		{
			if (!mIsp.ProcessorConstants.IsOpcSupported)
				return -1;

			// Only the name goes to the device; cell is used just to clear the local entry.
			int result = SendEvCommand(Strings.NL("ClearName(\"") + name + Strings.NL("\")"));
			if (result == 0)
			{
				mTagMapCollection.SetName(cell, null);
				mIsp.UpdateOpcTags(true);
			}
			return result;
		}

		/// <summary>
		/// Sends the specified spreadsheet command and returns the text
		/// enclosed in the XML element of the response, or null if the host
		/// returned no response text.
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		public string SendEvCommandAndGetResponse(String cmd)
		{
			// The returned code is ignored; only LastResponse is parsed.
			mIsp.EvMessageHandler.SendEvCommand(cmd);
			string strResult = mIsp.EvMessageHandler.LastResponse;
			string strRet = null;

			if (strResult != null && strResult.Length > 0)
			{
				try
				{
					// Parsed as an element fragment; ReadString yields the first element's text,
					// e.g. "<r>abc</r>" gives "abc".
					using (XmlTextReader reader =
						new XmlTextReader(strResult, XmlNodeType.Element,
						                  null))
					{
						// No resolver, so external references are never fetched.
						reader.XmlResolver = null;
						reader.MoveToContent();
						strRet = reader.ReadString();
					}
				}
				catch (Exception ex)
				{
					// Any XML error surfaces as a network exception wrapping the parse error.
					throw new SolmetorNetworkException(Strings.InternalError(), ex);
				}
			}

			return strRet;
		}

		public void ParseXMLResponse(string attrName, out Dictionary<string, string> results)
		{
			// Always yields a dictionary, empty when there is no response or the root is not the
			// matching Settings element.
			results = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(LastResponse))
			{
				return;
			}

			string name = null;
			string value = null;
			System.IO.StringReader sr = new System.IO.StringReader(LastResponse);
			XmlTextReader reader = new XmlTextReader(sr);
			reader.XmlResolver = null;
			reader.MoveToContent();
			if (reader.Name.Equals(Strings.NL("Settings")) &&
				reader.GetAttribute(Strings.NL("name")).Equals(attrName))
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{

						// A named element starts a pair and the following text completes it: <Item
						// name="a">5</Item> adds a = 5.
						if (reader.HasAttributes)
						{
							name = reader.GetAttribute(Strings.NL("name"));
							value = null;
						}
						reader.MoveToContent();
					}
					if (reader.NodeType == XmlNodeType.Text)
					{
						value = reader.Value;
					}

					if (!(name == null || value == null))
					{
						// Dictionary.Add throws on a repeated name.
						results.Add(name, value);
						name = null;
						value = null;
					}
				}
			}
		}

		/// <summary>
		/// Processes XML data containing named cells, updating the collection
		/// of symbolic tags.
		/// <remarks>NameList contains attributes conveying name and
		/// cell location for all the exposed cells in the spreadsheet</remarks>
		/// Example: NameList, Id=&quot;A1&quot; Name=&quot;SomethingName&quot;
		/// </summary>
		/// <param name="xml"></param>
		/// <param name="exposeToOpc">True if OPC clients can access the name.</param>
		/// <param name="pullFromTagTypeAttr">True to read the TagType attr from the </param>
		private void AddSymbolicTags(String xml, bool exposeToOpc, bool pullFromTagTypeAttr)
		{
			if (string.IsNullOrEmpty(xml))
				return;

			XmlTextReader reader = new XmlTextReader(xml,
				XmlNodeType.Element, null);
			reader.XmlResolver = null;
			//WHILE LOOP READS EACH ELEMENT FROM XML STRING SEPARATELY
			while (reader.Read())
			{
				//MOVETOELEMENT FUNCTION GOES TO THE FIRST ELEMENT OF THE DOCUMENT.
				reader.MoveToElement();

				// Skips the NameList wrapper; any other element with attributes is a candidate
				// entry.
				if (reader.HasAttributes && !Strings.NL("NameList").Equals(reader.Name))
				{
					//PROCESS ATTRIBUTES
					string tag = null, name = null, tagType = null;
					int neededAttributes = 3;
					if (reader.MoveToFirstAttribute())
					{
						do
						{
							// Attribute names match case-insensitively; the scan stops once all
							// three are seen.
							if (string.Compare(reader.Name, "Name", true) == 0)
							{
								name = reader.Value;
								neededAttributes--;
							}
							else if (string.Compare(reader.Name, "Id", true) == 0)
							{
								tag = reader.Value;
								neededAttributes--;
							}
							else if (string.Compare(reader.Name, "TagType", true) == 0)
							{
								tagType = reader.Value;
								neededAttributes--;
							}
						} while (neededAttributes > 0 && reader.MoveToNextAttribute());
					}

					// Entries lacking Name or Id are skipped; TagType is optional.
					bool addToTagMapCollection = name != null && tag != null;
					if (addToTagMapCollection)
					{
						SolmetorCellLocation cell = new SolmetorCellLocation(tag);
						bool auditMessage = false;

						if (pullFromTagTypeAttr && tagType != null)
						{
							try
							{
								// TagType 2 means exposed, 8 audit, 10 both; other numbers clear
								// both, and a non-numeric value keeps the current exposeToOpc.
								int value = int.Parse(tagType);
								exposeToOpc = (value == 2) || (value == 10);
								auditMessage = (value == 8) || (value == 10);
							}
							catch
							{
							}
						}

						SolmetorSymbolicTag solmetorSymbTag = new SolmetorSymbolicTag(cell, name,
							exposeToOpc, auditMessage, false);
						mTagMapCollection.Add(solmetorSymbTag);
					}
				}
			}
		}

		public SolmetorSymbolicTagCollection TagMapCollection
		{
			get { return mTagMapCollection; }
		}
		readonly private SolmetorSymbolicTagCollection mTagMapCollection = new SolmetorSymbolicTagCollection();


		internal void SendSetStartupLanguage(SolmetorInSightLanguage language, bool writeProcSet)
		{
			// Hosts before 2.70 get no language commands.
			if (mIsp.Settings.Version.CompareTo(new SolmetorHostVersion(2, 70, 0, 0, 0)) < 0)
				return;

			// The one-argument form reads the current language; a null or empty reply sends
			// nothing.
			string argumentedCommand = SendEvCommandAndGetResponse(Strings.NL("SetSystemConfig(\"ProcSetLanguage\")"));
			if (argumentedCommand != null && argumentedCommand.Length > 0)
			{
				string tmpLang = argumentedCommand;
				string curLang = language.ToString();

				// Check if the current system language is the same.
				// If so, the current language does not have to be sent.
				if (string.Compare(tmpLang, curLang, true) != 0)
					SendEvCommand(string.Format(CultureInfo.InvariantCulture,
						Strings.NL("SetSystemConfig(\"ProcSetLanguage\",\"{0}\",{1})"),
						curLang, (writeProcSet ? 1 : 0)));
			}
		}

		/// <summary>
		/// Processes the EvRsp message which is sent in response to the EvCmd
		/// message.
		/// </summary>
		/// <param name="reader"></param>
		internal void HandleEvResponse(IspReader reader)
		{
			// Reads must follow the EvRsp layout in order: Int16, two Int32s, code, length, then
			// text.
			reader.ReadInt16(); // unused
			reader.ReadInt32(); // blockSize
			reader.ReadInt32(); // statusBits
			mLastResponseCode = reader.ReadInt32();
			int responseLength = reader.ReadInt32();
			// With zero length the earlier LastResponse stays, which SendEvCommand cleared before
			// sending.
			if (responseLength > 0)
			{
				mLastResponse = reader.ReadString(responseLength);
			}
		}

		/// <summary>
		/// Processes the EvRsp2 message sent by newer hosts in response to an
		/// EvCmd message sent by a SolmetorIspClient.
		/// </summary>
		/// <param name="reader"></param>
		internal void HandleEvResponse2(IspReader reader)
		{
			reader.ReadInt16(); // unused
			reader.ReadInt32(); // blockSize
			reader.ReadInt32(); // statusBits

			int respCode = reader.ReadInt32();
			int respBlockId = reader.ReadInt32();
			int respLastBlockId = reader.ReadInt32();
			int respLength = reader.ReadInt32();

			// Block 0 starts a new buffer and later blocks append: "ab" then "cd" give "abcd".
			if (respBlockId == 0)
			{
				mTempResponse2 = string.Empty;
			}

			if (respLength > 0)
			{
				string tempSubString = reader.ReadString(respLength);
				mTempResponse2 += tempSubString;
			}

			// A last-block id of 1 ends the reply, and so does any nonzero code.
			mResponse2LastBlock = respLastBlockId == 1 || respCode != 0;

			// Code and text are published only when the reply is complete, never part-way.
			if (mResponse2LastBlock)
			{
				mLastResponseCode = respCode;
				mLastResponse = mTempResponse2;
			}
		}

		internal bool Response2LastBlock
		{
			get { return mResponse2LastBlock; }
		}

		/// <summary>
		/// Names a cell may not take, compared case-insensitively in ValidateCellName.
		/// </summary>
		private static readonly string[] sPredefinedTags = new string[]
			{
				"GuiOnline",
				"NativeOnline",
				"DiscreteOnline",
				"JobName",
				"LiveMode",
				"Online",
				"SaveJobAs",
				"TriggerEvent",
				"AcquisitionCount",
			};
	}
}
