using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Security.Cryptography;
using Cognex.Telvaren.Communication;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Runtime;
using Cognex.InSight.Cell;
using Cognex.InSight.Routines;
using Cognex.InSight.Sensor;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
	{
		#region Internal

        #region Expressions

		internal SolmetorExpressionCollection SendGetExpressions(SolmetorCellRange range, bool wait)
		{
            if (mMessageBoxOpen)
                return null;

			CheckConnected();
			CheckBusy();

			using (SolmetorCommunicationCounters.TimeRxExpressions.Timing())
			{
				// Add a "GetExpressions" message to the send buffer.
				Writer.Compose(IspMsgType.GetExpr, 0, range.Location, 12);
				Writer.Write((short) (range.Rows - 1));
				Writer.Write((short) (range.Columns - 1));
				SendBuffer(Writer);

				// Wait now if the caller specify to do so.
				if (wait == true)
				{
					// The GetProcstatus message will wait until the online message gets processed
					// on the vi system. This will serve as an acknowledgement and well as a confirmation
					// that the image has been acquired.
					Writer.Compose(IspMsgType.GetProcStatus, 2);
					MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.Status, 60000);

					if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
						throw new SolmetorNetworkException(Strings.NoResponse());
				}
			}//using

			return mExpressions;
		}

		private void HandleLinkEvent(SolmetorCellFlags flags, SolmetorCellLocation location, int eventId)
		{
			if (mLinkEvent != null)
			{
				LinkEventArgs e = new LinkEventArgs(flags, location, eventId);
				foreach (LinkEventHandler handler in mLinkEvent.GetInvocationList())
				{
					handler(this, e);
				}
			}
		}

		private void HandleArgInteger(SolmetorCellInt cellData)
		{
			if (mArgIntegerEvent != null)
			{
				ArgIntegerEventArgs e = new ArgIntegerEventArgs(cellData);
				foreach (ArgIntegerEventHandler handler in mArgIntegerEvent.GetInvocationList())
				{
					handler(this, e);
				}
			}
		}

		private void HandleArgFloat(SolmetorCellFloat cellData)
		{
			if (mArgFloatEvent != null)
			{
                ArgFloatEventArgs e = new ArgFloatEventArgs(cellData);
                foreach (ArgFloatEventHandler handler in mArgFloatEvent.GetInvocationList())
				{
					handler(this, e);
				}
			}
		}

		private void HandleArgString(SolmetorCellString cellData)  
		{
			if (mArgStringEvent != null)
			{
				ArgStringEventArgs e = new ArgStringEventArgs(cellData);
				foreach (ArgStringEventHandler handler in mArgStringEvent.GetInvocationList())
				{
					handler(this, e);
				}
			}
		}

		private void HandleExpression(SolmetorExpression expression)
		{
			if (mExpressionEvent != null)
			{
				ExpressionEventArgs e = new ExpressionEventArgs(expression);
				foreach (ExpressionEventHandler handler in mExpressionEvent.GetInvocationList())
				{
					handler(this, e);
				}
			}
		}
        #endregion

        #region Spreadsheet

		// Send a command to update the spreadsheet display.
		// Call this method when a change has occured in the automation dataset.
		public bool SendGetGraphics(SolmetorCellRange range, bool justRemove)
		{
			// Called from the cell to grab results after a change is made in the spreadsheet
			CheckConnected();
			CheckBusy();
			int r;
            int c;

            lock (this)
            {
                // Remove all graphics from flat graphics collection
                for (r = 0; r < range.Rows; r++)
                {
                    for (c = 0; c < range.Columns; c++)
                    {
                        this.mGraphicsBuild.RemoveAll(new SolmetorCellLocation(range.Location.Row + r, range.Location.Column + c));
                    }
                }
            }

            if (mSettings.Version.CompareTo(new SolmetorHostVersion(3, 20, 0, 1, 203)) < 0)
			{
				return false;
			}

            if (!justRemove)
            {
                Writer.Compose(IspMsgType.GetGraphics, 0, range.Location, 12);
                Writer.Write((short)(range.Rows - 1));
                Writer.Write((short)(range.Columns - 1));
                SendBuffer(Writer);
            }

			Writer.Compose(IspMsgType.GetProcStatus, 2);
			MsgWaiter waiterProc = new MsgWaiter(this, Writer, IspMsgType.Status, 60000);

			if (!waiterProc.MsgReceived && !waiterProc.MessageBoxOpened)
				throw new SolmetorNetworkException(Strings.NoResponse());

			HandleUpdateComplete(false);

			// Fire results changed event
			mInSight.HandleResultsChanged(mInSight, new SolmetorInternalEventArgs(mConnectionCookie));

			return true;
		}

        // SendCmd('GetListKernelData')
        // Fetch the 'list container' of kernels from a cell, and return all datafields through
        // the kernel property of this object.
        public SolmetorKernel SendGetKernel(SolmetorCellLocation location)
		{
			CheckConnected();
			CheckBusy();

			Writer.Compose(IspMsgType.GetCellData, 0, location, 12);

            MsgWaiter waitProcess = new MsgWaiter(this, Writer, IspMsgType.InitKernelData);

			if (!waitProcess.MsgReceived && !waitProcess.MessageBoxOpened)
				throw new SolmetorNetworkException(Strings.NoResponse());

			// Props is expected to be set now.
			return mKernel;
        }

        // SendCmd('UpdateListKernelData')
        // Send kernel to appropriate kernel cell fields and run it
        public void SendUpdateKernelData(SolmetorKernel kernel)
		{
			CheckConnected();
			CheckBusy();

			Writer.Compose(IspMsgType.UpdateKernelData, 0, kernel.CellLocation, 12 + 416);

            Writer.Write(kernel.CellType);
			Writer.Write((Byte)0); // unused long word alignment 
			Writer.Write((Byte)0);
			Writer.Write((Byte)0);
            Writer.Write(kernel.NumberOfRows);
            Writer.Write(kernel.NumberOfColumns);
            Writer.Write(kernel.VerticalOffset);
            Writer.Write(kernel.HorizontalOffset);
            Writer.Write(kernel.Divider);
            Writer.Write(kernel.PixelOffset);
            Writer.Write(kernel.AbsToggle);

            int[] arrayOfCoefficients = kernel.Coefficients;
            for (int i = 0; i < arrayOfCoefficients.Length; i++)
			{
                Writer.Write(arrayOfCoefficients[i]);
			}

			SendBuffer(Writer);
		}

		private void SendOnline(bool online)
		{
			CheckConnected();
			CheckBusy();

			try
			{
				BlockEvents();
				if (this.LiveAcquisition == true)
					SendLive(false, false);

				// Android has an issue where the online command was taking a few tries to
				// be the last command sent to the sensor.  I'm not sure why the operation
				// was getting interspersed, but when it did, the first online will appear
				// as start online, and then this loop appears to stop.  In Android, it was
				// clear that the job was online, but the loop would stop because it never
				// hit that last sent online sequence.  Limiting to 10 times to prevent
				// the stop online from never returning.
				for (int onlineSendCount = 0; SoftOnline != online && onlineSendCount < 10; onlineSendCount++)
				{
					this.Writer.Compose(IspMsgType.Online, (online == true ? (short) 1 : (short) 0), 4);
					this.SendBuffer(this.Writer);

					// The GetProcstatus message will wait until the online message gets processed
					// on the vi system. This will serve as an acknowledgment and well as a confirmation
					// that the spreadsheet has went online or offline.
					try
					{
						SendGetProcStatus(true);
					}
					catch (Exception ex)
					{
						// Don't want to loop forever in case of serious error.
						onlineSendCount = 10;

						TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendOnline GetProcStatus: {0}"), ex.Message);
					}
				}

				// If we went online, I know the Results State Queue will be disabled, and
				// if clear on online is true, update it.  Should doing this for both online
				// and offline help with scenario to clear online where someone places a card
				// in hold mode offline, then goes online and saves job?  If someone cancels
				// after moving offline, then this will take care of that, too.
				if (SoftOnline && mResultsQueueServiceProvider != null && mResultsQueueServiceProvider.IsFrozen &&
					mResultsQueue.GetStatus().Settings.ClearOnline)
				{
					// Right now we are just clearing the queue.  We might consider
					// fetching the tops results and proccessing.
					mResultsQueueServiceProvider.UnfreezeQueue();
				}
			}
			finally
			{
				UnblockEvents();
			}
		}

		private void SendGuiCaps()
		{
			CheckConnected();
			CheckBusy();

			mWriter.Compose(IspMsgType.GuiCaps, (short) mGuiCaps, 4);
			SendBuffer(mWriter);
		}

		/// <summary>
		/// Turns live acquisition on or off.
		/// </summary>
		/// <param name="live">true if live acquisition should be turned on; false, otherwise.</param>
		/// <param name="focus">true if focus mode should be processed; false, otherwise</param>
		public void SendLive(bool live, bool focus)
		{
			CheckConnected();
			CheckBusy();

			try
			{
				Writer.Compose(IspMsgType.SetLive, (short) ((live == true ? 1 : 0) 
					| (focus == true ? 16 : 0)),
					4);
				SendBuffer(Writer);
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}

			mLiveAcq = live;
		}

		#endregion

		#region Acquire
		/// <summary>
		/// Do a manual image acquisition.  Existing Live Acquisition must be turned off before calling this function
		/// </summary>
		/// <param name="wait">true to enable blocking until image is acquired; false, otherwise</param>
		internal void ManualAcquire(bool wait)
		{
			CheckConnected();
			if (LiveAcquisition)
				throw new SolmetorLiveAcquisitionException();

			CheckBusy();

			try
			{
				if (LiveAcquisition == true)
					SendLive(false, false);

				// manual takes on client's current spreadsheet + changes and sets camera
				// to produce one acquisition.
				Writer.Compose(IspMsgType.Manual, 0, 4);
				if (mJobInfo.CustomViewWithNoResults == true)
				{
					// Bit of a kludge.  This is how EDT doesn't block forever waiting for a result
					// to be returned for the results state queue, since this never sends a results state.
					// This one will be especially kludgy with the idea of the final TDC slapping the results
					// state and pushing it out subject to the new conditions.
					wait = false;
				}
				else
				{
					mIgnoreResult = true;
				}

				if (wait == true)
				{
					int intialId = this.mID;
					MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.UpdateComplete, 
						new SolmetorAcceptMessageHandler(() =>
							{
								bool stop = false;
								try
								{
									this.SendGUIReady();

									// Don't bother going any further if we are
                                    // not online.  There is a race condition when
                                    // conditional refresh is on where we are getting
                                    // up to two results after we get our image 
                                    // acknowledgement before UR comes in.  This
                                    // check will prevent us from waiting around
                                    // for two identical results that are never going
                                    // to be generated.
                                    if ((this.mState == SolmetorInSightState.Offline) ||
                                        (mJobInfo.IsCustomView && mJobInfo.CustomViewConditionalRefresh))
									{
										stop = true;
									}
									else
									{
										stop = mID - intialId >= 2 || !mOnlyA0Changed;
									}
								}
								catch (Exception ex)
								{
									TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("Manual Acquire: {0}"), ex.Message);
									stop = true;
								}

								return stop;
							})
								, MsgWaiter.MaxWaitTime);
					MakeNewResult(true);
				}
				else
				{
					SendBuffer(Writer);
				}
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new SolmetorNetworkException(e);
			}
		}
		#endregion

        #region IO

        /// <summary>
		/// Send IO parameters to an InSight sensor, and optionally receives the IO parameters
		/// from an InSight sensor.
		/// </summary>
		/// <param name="settings">SolmetorSettings object containing all the IO parameter data</param>
		/// <param name="doGet">true to do a read; false for a write</param>
        internal void SendOrGetIOParams(SolmetorSettings settings, bool doGet)
		{
			CheckConnected();
			CheckBusy();

			// Get toggles to go offline when cancel offline
			int toggles = (doGet ? 1 : 0);
			toggles = toggles | (settings.DeEnergizeOutputsWhileOffline ? 2 : 0);

			Writer.Compose(IspMsgType.CmdToProc, 0, 20);
			if (settings.UniversalIOSupported || settings.EthernetIOSupported)
			{
				// 0x0300 tells vision to use the new IO SORT.
                Writer.Write((int)768);
            }
			else
			{
				// and this tells vision to use the original SORT.
                Writer.Write((int)4);
            }
            Writer.Write((int)0);
            Writer.Write((int)0);
            Writer.Write(toggles);

			settings.WriteBinaryIOSet(Writer, doGet);

			MsgWaiter waiterProcess = new MsgWaiter(this, Writer, IspMsgType.RespFromProc);

			if (!waiterProcess.MsgReceived && !waiterProcess.MessageBoxOpened)
				throw new SolmetorNetworkException(Strings.NoResponse());

		}
		#endregion

		#region Tag
		internal void SendTagData(SolmetorCellRange range, byte[] data, int totalLen)
		{
			CheckConnected();

			if (ProcessorConstants.IsJobTagSupported == false)
			{
				throw new System.NotSupportedException(Strings.TagHandlerTagsNotSupportedException());
			}

			CheckBusy();

			int maxDataLen = 40000;
			int maxAlloc = maxDataLen / 8;
			int curlen = 0;
			int dataWritten = 0;
			int dataLen = 0;
			int sizeToWrite = totalLen;

			do
			{
				curlen = Math.Min(sizeToWrite, maxAlloc);
				sizeToWrite -= curlen;

				mWriter.Compose(IspMsgType.SetTag, 0, range.Location, 12);
				mWriter.Write((short) range.Rows);
				mWriter.Write((short) range.Columns);
				mWriter.Write((short) dataWritten);
				mWriter.Write((short) curlen);

				mWriter.Write((short) (sizeToWrite == 0 ? 1 : 0));
				mWriter.Write((short) maxAlloc);
				mWriter.Write(totalLen);

				if (curlen > 0)
					mWriter.Write(data, dataLen, curlen);

				if (TelvarenTrace.Comm.Isp.Sent.Enabled)
					TelvarenTrace.Comm.Isp.Sent.TraceMessage("SetTag:row={0},col={1})", range.Row, range.Column);

				if (sizeToWrite == 0)
				{
					// Wait for the vision system to reply that the job is now loaded.
					MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.Response);
					if (waiter.MsgReceived == false)
						break;
				}
				else
				{
					SendBuffer(Writer);
					dataWritten++;
					dataLen += curlen;
				}
			} while (sizeToWrite > 0);
		}
        #endregion

        #region IP Protect

        /// <summary>
        /// The user's password key will be set and all other existing ip protect keys will be erased.
        /// This is the kind of message sent when the user pushes the "protect" or "set password" tool button in the gui. 
        /// </summary>
        /// <param name="range">the spreadsheet region to protect</param>
        /// <param name="password">The password C# string to set as the new key, converted to UTF-8 to send as bytes</param>
        public void SetIPProtect(SolmetorCellRange range, string password)
        {
            SendSetIPProtect(range, password, SolmetorIPProtectAction.Set);
        }

        /// <summary>
        /// No password key required to remove existing ip protect regions.
        /// This is the kind of message sent when the user pushes the "unprotect" or "erase password" tool button in the gui. 
        /// </summary>
        /// <param name="range">the spreadsheet region to unprotect</param>
        public void ClearIPProtect(SolmetorCellRange range)
        {
            SendSetIPProtect(range, null, SolmetorIPProtectAction.Clear);
        }

        /// <summary>
        /// Start a section of unprotected spreadsheet editing.
        /// </summary>
        /// <param name="password">The password key to unprotect a protected region</param>
        public void BeginTemporaryEdit(string password)
        {
            SendSetIPProtect(SolmetorCellRange.Empty, password, SolmetorIPProtectAction.TempEditStart);
        }

        /// <summary>
        /// End a section of unprotected spreadsheet editing.
        /// </summary>
        /// <param name="password">The password key to unprotect a protected region</param>
        public void EndTemporaryEdit(string password)
        {
            SendSetIPProtect(SolmetorCellRange.Empty, password, SolmetorIPProtectAction.TempEditEnd);
        }

        /// <summary>
        /// Set or clear IP protection regions, temporarily allow password-protected edits, or terminate such an edit.
        /// </summary>
        /// <param name="range">the range of cells to act on (ignored for temporarily edit actionss)</param>
        /// <param name="password">Password required to clear or edit.</param>
        /// <param name="action">The action (Set, Clear, TempEditStart,TempEditEnd) to perform</param>
        private void SendSetIPProtect(SolmetorCellRange range, string password, SolmetorIPProtectAction action)
        {
            CheckConnected();
            if (!mSettings.LicensingSupported)
                throw new NotSupportedException("Licensing is not supported");

            CheckBusy();

            try
            {
                SolmetorCellLocation location = range.Location;
                short numRows = (short)range.Rows;
                short numCols = (short)range.Columns;

                byte[] md5sum = new byte[16];

                switch (action)
                {
                    case SolmetorIPProtectAction.Set:
                        {
                            byte[] pwData = Encoding.UTF8.GetBytes(password);
                            using (MD5 md5 = new MD5CryptoServiceProvider())
                                md5sum = md5.ComputeHash(pwData);
                        }
                        break;

                    case SolmetorIPProtectAction.TempEditStart:
                        {
                            byte[] pwData = Encoding.UTF8.GetBytes(password);
                            using (MD5 md5 = new MD5CryptoServiceProvider())
                                md5sum = md5.ComputeHash(pwData);

                            // we can do whatever we want in the location because it gets reset to -1,-1 by Sensor well before reaching vision
                            location = new SolmetorCellLocation(-1, -1);
                        }
                        break;

                    case SolmetorIPProtectAction.TempEditEnd:
                        {
                            byte[] pwData = Encoding.UTF8.GetBytes(password);
                            using (MD5 md5 = new MD5CryptoServiceProvider())
                                md5sum = md5.ComputeHash(pwData);

                            // we can do whatever we want in the location because it gets reset to -1,-1 by Sensor well before reaching vision
                            location = new SolmetorCellLocation(-1, -1);
                        }
                        break;
                }

                mWriter.Compose(IspMsgType.SetIPProtect, 0, location, 12);
                mWriter.Write(numRows);
                mWriter.Write(numCols);
                mWriter.Write(md5sum, 0, md5sum.Length);
                mWriter.Write((short)(int)action);

                MsgWaiter waiter = new MsgWaiter(this, mWriter, IspMsgType.Response);
                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        #endregion
        #region Cell State

        /// <summary>
        /// Get the common cell state of the selected cells, or "?" if the states differ.
        /// </summary>
        /// <param name="selected">the range of cells to inspect</param>
        internal string SendGetCellState(SolmetorCellRange selected)
        {
            string state = null;
            bool mixed = false;

            for (int row = selected.Row; row <= selected.LastRow && !mixed; row++)
            {
                for (int column = selected.Column; column <= selected.LastColumn; column++)
                {
                    SolmetorCell cell = Results.Cells.GetCell(row, column);
                    if (cell != null)
                    {
                        if (state == null)
                        {
                            state = cell.CellState;
                        }
                        else if (!state.Equals(cell.CellState))
                        {
                            state = Strings.NL("?");
                            mixed = true;
                            break;
                        }
                    }
                }
            }

            if (state == null)
                state = "";

            return state;
        }

        #endregion
        #region OCV Font

        /// <summary>
        /// Get the current working OCV font.
        /// </summary>
        /// <param name="getCharacters"><c>true</c> to get character images; <c>false</c>, otherwise.</param>
        /// <param name="getSegments"><c>true</c> to get character segmentation regions.</param>
        /// <param name="getImages"><c>true</c> to get character images as a part of OcvFont data</param>
        /// <param name="getData"><c>true</c> to get character data as a part of OcvFont data</param>
        /// <param name="label">Label ID</param>
        /// <param name="instance">Label Instance</param>
        /// <param name="wait"><c>true</c> to block until the operation is completed; <c>false</c>, otherwise.</param>
        internal void SendGetOCVFont(bool getCharacters, bool getSegments, bool getImages, bool getData, int label, int instance, bool wait, short flags)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                Writer.Compose(IspMsgType.GetOcvFont, flags, 28);
                Writer.Write((Boolean)getCharacters ? 1 : 0);
                Writer.Write((Boolean)getSegments ? 1 : 0);
                Writer.Write((Boolean)getImages ? 1 : 0);
                Writer.Write((Boolean)getData ? 1 : 0);
                Writer.Write((int)label);
                Writer.Write((int)instance);
                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.OcvFont, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Edit font model of the ocv.
        /// </summary>
        /// <param name="imageFlags">Image flags</param>
        /// <param name="id"> new Id of the image and segment masks</param>
        /// <param name="height"> image height</param>
        /// <param name="width"> image width</param>
        /// <param name="imageDataInBytes">number of bytes in the image array being sent to the sensor</param>
        /// <param name="imageData">Array of image of bytes</param>
        /// <param name="wait"> <c>true</c> to block execution until the model is edited; </param>
        internal void SendOcvEditedFontModel(short imageFlags, int id, int height, int width, int imageDataInBytes, byte[] imageData, bool wait)
        {
            CheckConnected();
            CheckBusy();

            byte[] unused = new byte[18];
            byte[] unused2 = new byte[24];

            try
            {
                Writer.Compose(IspMsgType.EditFontModel, imageFlags, 86 + imageDataInBytes);

                Writer.Write((ushort)id);
                Writer.Write(unused);            // 18 bytes of unused parameters
                Writer.Write(height);
                Writer.Write(width);
                Writer.Write(unused2);
                Writer.Write(imageDataInBytes); // Size of the image data
                Writer.Write(unused2);
                Writer.Write(imageData);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.OcvFont, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        #endregion

        #region OCR Max
        internal void SendGetOcrMaxFontData(SolmetorCellLocation loc, bool getFont, bool getCharacterImages, bool getOcrMaxSettings, bool getResults, bool getResultImages)
        {
            CheckConnected();
            CheckBusy();

            if (getResultImages == true)
                getResults = true;

            try
            {
                Writer.Compose(IspMsgType.GetOcrMaxFontData, 0, 28);
                Writer.Write((Boolean)getFont ? 1 : 0);
                Writer.Write((Boolean)getCharacterImages ? 1 : 0);
                Writer.Write((Boolean)getOcrMaxSettings ? 1 : 0);
                Writer.Write((Boolean)getResults ? 1 : 0);
                Writer.Write((Boolean)getResultImages ? 1 : 0);
                Writer.Write((short)loc.Row);
                Writer.Write((short)loc.Column);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.OcrMaxFontData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendGetOcrMaxSegmentedInspectionRegion(SolmetorCellLocation loc)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 12);
                Writer.Write((short)loc.Row);
                Writer.Write((short)loc.Column);
                Writer.Write((int)18);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);

                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendExportOcrMaxFont(SolmetorCellLocation loc)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                Writer.Compose(IspMsgType.OcrMaxExport, 0, 8);
                Writer.Write((short)loc.Row);
                Writer.Write((short)loc.Column);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.OcrMaxExportData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendImportOcrMaxFont(SolmetorCellLocation loc, byte[] data)
        {
            CheckConnected();
            CheckBusy();

            const int maxDataLen = 40000;
            const int maxAlloc = maxDataLen / 8;

            int curlen = 0;
            int dataWritten = 0;
            int dataLen = 0;
            int sizeToWrite = data.Length;

            do
            {
                curlen = Math.Min(sizeToWrite, maxAlloc);
                sizeToWrite -= curlen;

                Writer.Compose(IspMsgType.OcrMaxImport, 0, 24 + curlen);
                Writer.Write((short)loc.Row);
                Writer.Write((short)loc.Column);
                Writer.Write((short)1);  // number of rows in table
                Writer.Write((short)1);  // number of columns in table
                Writer.Write((short)dataWritten);
                Writer.Write((short)curlen);
                Writer.Write((short)(sizeToWrite == 0 ? 1 : 0));  // 'last packet' flag
                Writer.Write((short)maxAlloc);
                Writer.Write(data.Length); // total len

                if (curlen > 0)
                    Writer.Write(data, dataLen, curlen);

                if (sizeToWrite == 0)
                {
                    // Wait for the vision system to reply that the job is now loaded.
                    MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.Response);
                    if (waiter.MsgReceived == false)
                        break;
                }
                else
                {
                    SendBuffer(Writer);
                    dataWritten++;
                    dataLen += curlen;
                }
            } while (sizeToWrite > 0);
        }

        internal void SendOcrMaxAutoTuneClickEvent(SolmetorCellLocation loc)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 12);
                Writer.Write((short)loc.Row);
                Writer.Write((short)loc.Column);
                Writer.Write((int)19);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);

                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendSetOcrMaxAutoTuneDialogState(SolmetorCellLocation loc, int state)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                Writer.Compose(IspMsgType.OcrMaxAutoTuneCmd, 0, 16);
                Writer.Write((short)loc.Row);
                Writer.Write((short)loc.Column);
                Writer.Write((int)20);
                Writer.Write((int)state);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.OcrMaxAutoTuneResponse, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);

                if (!waiter.MsgReceived && !waiter.MessageBoxOpened)
                    throw new SolmetorNetworkException(Strings.NoResponse());
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }
        #endregion

        #region Polygon
        internal void SendGetPolygon(SolmetorCellLocation loc, bool wait)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                Writer.Compose(IspMsgType.GetPolygon, 0, loc, 12);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.PolygonData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendSetPolygon(SolmetorCellLocation loc, SolmetorImageLocation[] points, bool wait)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                short flags = 0;
                int len = 20 + 2 * points.Length * 4;
                if (points.Length < 3)
                    throw new ArgumentException(Strings.PolygonMinimumPoints(3));
                if (points.Length > 100)
                    throw new ArgumentException(Strings.PolygonMaximumPoints(100));

                Writer.Compose(IspMsgType.SetPolygon, flags, loc, len);
                Writer.Write((UInt32)1); // always type 1
                Writer.Write((UInt32)points.Length);
                foreach (SolmetorImageLocation p in points)
                {
                    Writer.Write((float)p.Row);
                    Writer.Write((float)p.Column);
                }

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.PolygonData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);

            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }
        #endregion
        #region Composite Region
        internal void SendGetCompositeRegion(SolmetorCellLocation loc, bool wait)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                Writer.Compose(IspMsgType.GetComposite, 0, loc, 12);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.CompositeRegionData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendCompositeRegionCommands(SolmetorCellLocation loc, SolmetorCompositeRegionEditor.Command[] commands, bool wait)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                short flags = 0;
                int len = 17; // fixed size of command
                for (int i = 0; i < commands.Length; i++)
                {
                    len += commands[i].CommandLength;
                }

                Writer.Compose(IspMsgType.CompositeRegionCmd, flags, loc, len);

                Writer.Write((UInt32)1); // always type 1
                Writer.Write((byte)commands.Length);
                for (int i = 0; i < commands.Length; i++)
                {
                    commands[i].Write(Writer);
                }

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.CompositeRegionData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        internal void SendSetCompositeRegion(SolmetorCellLocation loc, SolmetorCompositeSubregion[] subregions, bool wait)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                short flags = 0;
                int len = 17; // fixed size of command
                len += 2; // ref point index field
                len += SolmetorCompositeRegionEditor.SubRegionListBufferSize(subregions);

                Writer.Compose(IspMsgType.CompositeRegionCmd, flags, loc, len);

                Writer.Write((UInt32)1); // always type 1
                Writer.Write((byte)1); // always set
                Writer.Write((byte)0); // in gui this gets filled in with points max before sending, but vi doesn't care
                Writer.Write((byte)0); // ditto
                SolmetorCompositeRegionEditor.WriteSubRegionList(subregions, Writer);

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.CompositeRegionData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }
        #endregion
        #region Defect Data

        public void SendGetDefectList(SolmetorCellLocation loc)
        {
            CheckConnected();
            CheckBusy();

            try
            {
                short flags = 0;
                int len = 8; // ack byte, cellrow, cellcol
                len += 4; // mem0signature

                Writer.Compose(IspMsgType.GetDefectData, flags, loc, len);
                Writer.Write((UInt32)'I'); // mem0signature

                MsgWaiter waiter = new MsgWaiter(this, Writer, IspMsgType.DefectData, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
            }
            catch (SolmetorException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        #endregion
        #region Undo/Redo

		internal void HandleUndoChanged(UndoEventType type)
		{
			if (mUndoChanged != null)
			{
				UndoEventArgs e = new UndoEventArgs(type);
				foreach (UndoEventHandler handler in mUndoChanged.GetInvocationList())
				{
					handler(this, e);
				}
			}
		}

		internal void HandlePreUndoChanged(UndoEventType type)
		{
			if (mPreUndoChanged != null)
			{
				UndoEventArgs e = new UndoEventArgs(type);
				foreach (UndoEventHandler handler in mPreUndoChanged.GetInvocationList())
				{
					handler(this, e);
				}
			}
		}
		#endregion
        #region ISP MessageBox

		internal bool IsIspMessageSubscribed
		{
            get { return mIspMessage != null || this.IsMessageBoxPreventedData; }
		}

		/// <summary>
		/// This function is to be used in order to pass the data structure recieved from ISPMonitorThread.
		/// The handling object can then set args.Handled to true so that client can continue from NetworkThread.
		/// </summary>
		/// <param name="args"></param>
		internal void HandleIspMessage(object sender, IspMessageEventArgs args)
		{
            bool handled = false;

            // If we are busy, that indicates some type of a wait is in progress.  Allow
            // the wait method to deal with this MessageBox event.
            if (this.IsMessageBoxPreventedData == true && Busy == false &&
                args.Type != IspMsgType.Disconnected)
            {
                GrabMessageBoxPreventedData();
            }

			if (mIspMessage != null)
			{
				if (args.Type != IspMsgType.MessageBox || mBlockMessageBox == false)
				{
					foreach (IspMessageEventHandler handler in mIspMessage.GetInvocationList())
					{
						handler(sender, args);
					}

                    handled = args.Handled;
				}
			}

            // This is the one place where we send the "Defualt" selection to a vi system message box.
            if (handled == false && args.Type == IspMsgType.MessageBox)
			{
                mTrappedMessageId = SolmetorInSightMessageId.None;
                SendMessageBoxSelect(mDefaultMessageBoxAction);
            }
		}

		internal bool IsResultsQueueStatusChangedSubscribed
		{
			get
			{
				return mResultsQueueStatusChanged != null;
			}
		}

		/// <summary>
		/// This function is called to notifythat the results state queue has been filled.  It can be
		/// a convenient mechanism for knowing that a new ID is waiting in the queue.
		/// </summary>
		/// <param name="args"></param>
		internal void HandleResultsQueueStatusChanged(object sender, IspMessageEventArgs args)
		{
			if(mResultsQueueStatusChanged != null)
			{
				foreach (IspMessageEventHandler handler in mResultsQueueStatusChanged.GetInvocationList())
				{
					handler(sender, args);
				}
			}
		}
        #endregion

        internal void HandleArgProperties(IspMessageEventArgs args)
        {
            if (mArgProperties != null)
            {
                foreach (IspMessageEventHandler handler in mArgProperties.GetInvocationList())
                {
                    handler(this, args);
                }
            }
        }

        #endregion
        #region Connect
        /// <summary>
        /// Initialize the connection variables to their startup values.
        /// </summary>
        private void InitConnectionVariables()
        {
            // This method is called either at the start of an IspClient object's Connect
            // method, or the object's ctor.  But during tool edit interactions, Connect does
            // not necessarily get called, so stale pumped results can linger around after
            // such an interaction and break the running application.  To prevent, just
            // blank out the results.
            mResult.Set(null);


            mLoadExpressionsInProgress = false;
            mForceCheckExpressions = false;
            mBlockMessageBox = false;
            mState = SolmetorInSightState.NotConnected;
            mSoftOnline = false;  // vi system internal state about disable/enabled acq
            mDiscreteOnline = true; // What the gui user sees
            mNativeOnline = true; // One of two flags required to find actual online state of job.
            mLiveAcq = false;  // istrue only after we have received a message from the vi system that SetLiveImage has completed
            mID = 0;
            mFocusMetric = 0.0f;
            mGuiCaps = 20592;
            mNewImage = false;
            mUndoHandler.Reset();
            mResourceText = null;
            mFunctionTable = null;
            mJobInfo.Initialize();
            CacheJobInfo();

            mTelvarenImageConfigureProvider = null;
            if (mResultsQueueServiceProvider != null)
            {
                mResultsQueueServiceProvider.Dispose();
                mResultsQueueServiceProvider = null;
            }
            mVisionValidationProvider = null;

            // We only want to press a given button once when there are message boxes.
            mTrappedMessageId = SolmetorInSightMessageId.None;
        }
        #endregion
        #region Socket Communications
        /// <summary>
        /// Called by the serial server/client to signal ISP that a read timedout or something
        /// terrible happend in the monitor thread, and the port should be reopened.
        /// </summary>
        private void SocketTimeout()
        {
            lock (this)
            {
                if (timeoutInProgress == true)
                    return;
                this.timeoutInProgress = true;
            }

            try
            {
                lock (this)
                {
                    this.timeoutInProgress = true;
                }

                TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SOCKET RECEIVE TIMEOUT"));

                // If the monitor thread is part of the ISP client, disconnect it.
                // This will eventually fire the disconnected event to the client app
                // when the monitor thread finishes.

                // InitConnectionVariables will trip a state changed on a queue that is frozen to clear
                // the condition.  During start up and shutdown on the main thread, this call blocks
                // because it can't send the new state.  EventsManager.SendControlEvent in its current
                // implementation waits for this event handler to complete.  We need to send this call
                // on a different thread.  This timeout event handler is being sent on the network thread.
                if (mEventManager != null)
                {
                    mEventManager.FireImmediateStateChanged(new SolmetorStateChangedEventArgs(SolmetorInSightState.NotConnected, SolmetorInSightStateChangedReason.Timeout, mConnectionCookie));
                }
                else
                {
                    DisconnectIspClient();
                }
            }
            finally
            {
                lock (this)
                {
                    this.timeoutInProgress = false;
                }
            }
        }

		private void Socket_ReceiveThreadExit(object sender, EventArgs e)
		{
			// DIsposing the temporary images creates a problem because they are sent from vi
			// on a different thread, so moved disposing to receive thread exit and this
			// client's disconnect method.
			DisposeTemporaryImages();
		}
        #endregion
	}
}
