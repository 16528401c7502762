using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This class handles establishing a connection to an InSight sensor as well as sending control commands to and receiving responses from the sensor.
	/// </summary>
	public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
	{
		/// <summary>
		/// sends an image to the sensor
		/// </summary>
		/// <param name="inStream">contains the image</param>
		/// <param name="fileExt">extension of the image type, i.e. bmp or jpg</param>
		/// <param name="wait">waits for the image to be updated</param>
		/// <param name="waitForUpdateComplete">waits for UpdateComplete messge, which is not sent if job validation fails!</param>
		public void SendLoadBuf(Stream inStream, string fileExt, bool wait, bool waitForUpdateComplete)
		{
			CheckConnected();
			CheckBusy();

			if(!fileExt.StartsWith(Strings.NL(".")))
			{
				fileExt = Strings.NL(".") + fileExt;
			}

			// Both calls go through mEventManager, so the block count is raised twice here. The
			// finally releases it twice to match, and BlockEvents() after the loop adds one more
			// block.
			mEventManager.BlockEvents();

			EventManager.BlockEvents();                    
			try
			{
				// A case-insensitive ".job" extension marks this load as a job, which sets the
				// load-expressions-in-progress flag. Every catch below clears that flag again.
				mLastLoadJob = fileExt.ToUpper(CultureInfo.InvariantCulture).Equals(".job".ToUpper(CultureInfo.InvariantCulture));
				if (mLastLoadJob)
				{
					SetLoadExpressionsInProgress(true);
				}

				try
				{
					// The whole stream length is cast to int and chunked into 19800-byte LoadBuf
					// messages. For a 50000-byte image that gives chunks of 19800, 19800 and
					// 10400, with image_no 0, 1 and 2.
					int    amt_remaining = (int)inStream.Length;
					int    this_size;
					int    remain_loop = amt_remaining;
					const int kMaxtoread = 19800;
					byte[] buf=new byte[kMaxtoread];
					MsgWaiter wWaiter=null;
					// Both waiters are created before any chunk is sent, so a reply that arrives
					// during the upload is not missed.
					if (wait)
					{
						wWaiter = new MsgWaiter(this, IspMsgType.LoadBuf);
					}

					MsgWaiter aWaiter=null;
					if (waitForUpdateComplete)
					{
						aWaiter = new MsgWaiter(this, IspMsgType.UpdateComplete);
					}

					int image_no = 0;
					int bytes_total   = 0;

					while (remain_loop > 0)
					{
						this_size = (remain_loop >= kMaxtoread ) ? kMaxtoread : remain_loop;

						mWriter.Compose(IspMsgType.LoadBuf, 0, 4);
						mWriter.Write((short)image_no); 
						mWriter.Write((short)this_size);
						// Set to 1 only on the final chunk; when the remaining size equals
						// kMaxtoread exactly, the first chunk is already the last.
						mWriter.Write((short)((remain_loop > kMaxtoread)? 0 : 1));	// last flag
						mWriter.Write((short)kMaxtoread);
						// Every chunk carries the total length of the whole stream, not the number
						// of bytes still left to send.
						mWriter.Write(amt_remaining);

						mWriter.Write(fileExt, 8);

						int mu= 0;
						int t = 0;
						// Read can return fewer bytes than asked for, so this loops until the
						// chunk is full. A read of 0 at end of stream adds nothing to mu, so a
						// stream shorter than its Length keeps this loop spinning.
						while(mu < this_size && t >= 0)
						{
							t = inStream.Read(buf, 0, this_size-mu);
							mWriter.Write(buf, 0, t);
							if (t > 0)
							{
								mu += t;
							}
						}

						remain_loop -= this_size;

						if (remain_loop == 0) //last batch
						{
							//align on 4s
							int pos = (int)mWriter.Position;
							int nextpos = (pos + 3) & ~3;
							for (int j = 0; j < nextpos - pos; j++)
							{
								mWriter.Write((byte)0);
							}
						}

						SendBuffer(mWriter);
						++image_no;
						bytes_total += this_size;
					}

					BlockEvents();
					if(wait)
					{
						wWaiter.WaitOne();
					}
					if (waitForUpdateComplete)
					{
						SendGUIReady();
						aWaiter.WaitOne(); 
					}
				}
				catch(IOException ex)
				{
					SetLoadExpressionsInProgress(false);
					TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendLoadBuf: {0}"), ex.Message);
					throw;
				}
				catch(SolmetorException ex)
				{
					SetLoadExpressionsInProgress(false);
					TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendLoadBuf: {0}"), ex.Message);
					throw;
				}
				catch(Exception ex)
				{
					SetLoadExpressionsInProgress(false);
					TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendLoadBuf: {0}"), ex.Message);
					throw new SolmetorNetworkException(ex);
				}
			}
			finally
			{
				mEventManager.UnblockEvents();
				EventManager.UnblockEvents();
			}
		}

		/// <summary>
		/// Sends a backup of dialog cells and then refreshes expressions, tags and the result. Null
		/// or empty data sends nothing.
		/// </summary>
		public void SendRestoreDlgCells(byte[] backupData)
		{
			CheckConnected();
			CheckBusy();

			if (backupData != null && backupData.Length > 0)
			{
				try
				{
					mWriter.Compose(IspMsgType.RestoreDlgData, 0, 4 + backupData.Length);
					mWriter.Write(backupData);			
					// The waiter's constructor sends the message itself and waits up to
					// MaxWaitTime for an EmptyRange reply.
					new MsgWaiter(this, mWriter, IspMsgType.EmptyRange, MsgWaiter.MaxWaitTime);
					GrabExpressionsAndTags(true);
					MakeNewResult(true);
				}
				catch(SolmetorException)
				{
					throw;
				}
				catch(Exception ex)
				{
					throw new SolmetorNetworkException(ex);
				}
			}
		}


		/// <summary>
		/// Only hosts at version 4.6.0.1.0 or later are sent the request. This method returns null
		/// in every case, including after a reply has arrived.
		/// </summary>
		internal SolmetorIPsecRuleCollection SendGetIPsecRuleList()
		{
			CheckConnected();
			if (Settings.Version.CompareTo(new SolmetorHostVersion(4, 6, 0, 1, 0)) >= 0)
			{
				try
				{
					mWriter.Compose(IspMsgType.RequestIPsecRuleList, 2);
					MsgWaiter wWaiter = new MsgWaiter(this, mWriter, IspMsgType.IPsecRuleList);
					// A timeout counts as a failure only when no message box opened during the
					// wait.
					if(!wWaiter.MsgReceived && !wWaiter.MessageBoxOpened)
					{
						throw new SolmetorNetworkException(Strings.NoResponse());
					}
				}
				catch(SolmetorException)
				{
					throw;
				}
				catch(Exception ex)
				{
					throw new SolmetorNetworkException(ex);
				}
				return null;
			}
			return null;
		}	

		/// <summary>
		/// initializes the editing of an expression
		/// </summary>
		/// <param name="location">location of the cell being edited</param>
		/// <param name="expr">current value of the expression</param>
		public void SendRunSingleInit(SolmetorCellLocation location, string expr)
		{
			CheckConnected();
			// With no expression given, the current one is fetched from the sensor. Any failure
			// here is only traced, and the method returns without starting an edit.
			if(string.IsNullOrEmpty(expr))
			{
				try
				{
					GrabExpressionsAndTags(new SolmetorCellRange(location));
					expr = mExpressions[location].Expression;
				}
				catch(Exception ex)
				{
					TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendRunSingleInit: Exception while getting expression: {0}"), ex.Message);
					return;
				}

				if(string.IsNullOrEmpty(expr))
				{
					TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("SendRunSingleInit: No expression available"));
					return;
				}
			}

			SetEditInProgress(true);

			int j = mWriter.GetStringSize(expr) + 1;
			// j counts the string plus its terminator, and this rounds it up to the next multiple
			// of 4 while always leaving at least one pad byte. For example, j = 8 gives 12, and j
			// = 9 also gives 12.
			int j_rounded = (j + 4) & ~3;

			try
			{
				mWriter.Compose(IspMsgType.RunSingleInit, 0, location, 12 + j_rounded);
				mWriter.Write(j);
				mWriter.Write(expr, j_rounded);

				// This waits up to 90 seconds for LastInGroup or UpdateComplete. With no reply and
				// no message box, the whole connection is dropped before the exception is thrown.
				MsgWaiter loadBufWaiter = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, 90000);
				if(!loadBufWaiter.MsgReceived && !loadBufWaiter.MessageBoxOpened)
				{
                    DisconnectIspClient();
					throw new SolmetorNetworkException(Strings.NoResponse());
				}
			}
			catch(SolmetorException)
			{
				SetEditInProgress(false);
				throw;
			}
			catch(Exception ex)
			{
				SetEditInProgress(false);
				// On a non-Solmetor failure the edit is also cancelled on the sensor, so the sensor
				// does not stay in single-run edit mode.
				SendRunSingleCancel();
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// cancels the editing of an expression
		/// </summary>
		public void SendRunSingleCancel()
		{
			// Local edit state is cleared before the connection check, so it is reset even when
			// this throws SolmetorNotConnectedException.
			SetEditInProgress(false);
			mLastPropertySheetCell = null;
			
			CheckConnected();

			try
			{
				mWriter.Compose(IspMsgType.RunSingleCancel, 0, 4);
				SendBuffer(mWriter);
			}
			catch(SolmetorException)
			{
				throw;
			}
			catch(Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// changes the expression as specified by the property sheet
		/// </summary>
		/// <param name="location">the location of the cell being edited</param>
		/// <param name="expr">the current value of the expression</param>
		public void SendRunSingleOK(SolmetorCellLocation location, string expr)
		{
			SetEditInProgress(false);
			mLastPropertySheetCell = null;

			CheckConnected();

			// 44 bytes come before the expression: eight floats (32 bytes), the length int and the
			// rest of the header counted by Compose.
			const int kExprOffset = 11 * 4;

			int j=mWriter.GetStringSize(expr)+1;
			int j_rounded = (j + 4) & ~3;

			try
			{
				mWriter.Compose(IspMsgType.RunSingleOK, 0, location, kExprOffset + j_rounded);

				// These eight zero floats fill the value slots that come before the expression.
				for (int k=0; k < 8; k++)
				{
					mWriter.Write(0.0f);
				}

				mWriter.Write(j);
				mWriter.Write(expr, j_rounded);

				SendBuffer(mWriter);

				// This flags the expressions to be checked again, because the sensor reply is not
				// awaited here.
				mForceCheckExpressions = true;
			}
			catch(SolmetorException)
			{
				throw;
			}
			catch(Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// runs the specified expression
		/// </summary>
		/// <param name="expr">expression to run</param>
		/// <param name="trigger">when true a trigger message is also sent.</param>
		/// <param name="wait">when true, the function doesn't return until UpdateComplete or LastInGroup message is received</param>
		public void SendRunSingleRun(string expr, bool trigger, bool wait)
		{
			const int kExprOffset = 11 * 4;

			CheckConnected();

			// Unlike SendRunSingleOK, this length is not rounded to 4, so the expression is
			// written with exactly j bytes.
			int j=mWriter.GetStringSize(expr)+1;

			try
			{
				// Header field 1 asks the sensor to trigger an acquisition after running the
				// expression.
				mWriter.Compose(IspMsgType.RunSingleRun, trigger ? (short)1 : (short)0, kExprOffset + j);
				for (int k=0; k < 8; k++)
				{
					mWriter.Write(0.0f);
				}

				mWriter.Write(j);
				mWriter.Write(expr, j);

				if(wait)
				{
					MsgWaiter loadWaiter = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
					if(!loadWaiter.MsgReceived && !loadWaiter.MessageBoxOpened)
					{
						throw new SolmetorNetworkException(Strings.NoResponse());
					}
				}
				else
				{
					SendBuffer(mWriter);
				}
			}
			catch(SolmetorException)
			{
				throw;
			}
			catch(Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

        /// <summary>
        /// Sends a float for a RunSingleChange
        /// </summary>
        /// <param name="expr"></param>
        /// <param name="argIndex"></param>
        /// <param name="val"></param>
        public void SendFloatRunSingleChange(string expr, int argIndex, float val)
        {
            // The single value goes into slot argIndex. first equals last, so only newVal[0] is
            // sent; fixtured is 1 and refType is 0.
            float[] newStuff = {val};
            SendRunSingleChange(expr, 1, 0, (short)argIndex, (short)argIndex, newStuff, null, 0);
        }

		/// <summary>
		/// changes the value of an expression
		/// </summary>
		/// <param name="expr">the value of the expression</param>
		/// <param name="fixtured">true if application is fixtured</param>
		/// <param name="refType">the type of reference region used</param>
		/// <param name="first">first sub-reference value the values apply to</param>
		/// <param name="last">last sub-reference value the values apply to or -1 for exprs that can't be arrayied</param>
		/// <param name="newVal">8 new values;  unspecified values should be 0</param>
		/// <param name="internalData">8 new values;  unspecified values should be 0 (this sends an 8x8 grid). Use this for the extra cells or general flags for certain sensors.</param>
		/// <param name="done">1 for last message.</param>
		public void SendRunSingleChange(string expr, short fixtured, short refType, short first, short last, float[] newVal, float[] internalData, short done)
		{
			// 84 bytes come before the expression: the internalData count, 8 floats, fixtured and
			// refType, first and last, and 8 more floats.
			const int kExprOffset = 84;

			CheckConnected();

			int j=mWriter.GetStringSize(expr)+1;

			try
			{
				mWriter.Compose(IspMsgType.RunSingleChange, done, kExprOffset + j);
				if (internalData != null)
				{
					// The real array length is sent, but only the first 8 entries are written.
					// Shorter arrays are padded with zeros.
					mWriter.Write(internalData.Length);
					for (int i=0; i < 8; i++)
					{
						if (i < internalData.Length)
						{
							mWriter.Write((float)internalData[i]);
						}
						else
						{
							mWriter.Write(0.0f);
						}
					}
				}
				else
				{
					mWriter.Write(0);
					for (int i=0; i < 8; i++)
					{
						mWriter.Write(0.0f);
					}
				}

				mWriter.Write(fixtured);
				mWriter.Write(refType);
				
				// A range of up to 8 values is sent as first..last, and newVal must then hold at
				// least last-first+1 entries. A wider range is sent as first..first-1 with all
				// values zero, which marks an empty range.
				if (last-first < 8)
				{
					mWriter.Write(first);
					mWriter.Write(last);

					for (int i=0; i < 8; i++)
					{
						if (i <= last-first)
						{
							mWriter.Write((float)newVal[i]);
						}
						else
						{
							mWriter.Write(0.0f);
						}
					}
				}
				else
				{
					mWriter.Write(first);
					mWriter.Write((short)(first-1));

					for (int i=0; i < 8; i++)
					{
						mWriter.Write(0.0f);
					}
				}

				mWriter.Write(j);
				mWriter.Write(expr, j);

				MsgWaiter runSingChgWaiter;
				// A final change (done != 0) waits only for UpdateComplete; intermediate changes
				// also accept LastInGroup.
				if (done != 0)
				{
					runSingChgWaiter = new MsgWaiter(this, mWriter, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				}
				else
				{
					runSingChgWaiter = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				}
				if(!runSingChgWaiter.MsgReceived && !runSingChgWaiter.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Strings.NoResponse());
				}
			}
			catch(SolmetorException)
			{
				throw;
			}
			catch(Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// changes the location of an expression that describes a region with a grid of references
		/// </summary>
		/// <param name="expr">the value of the expression</param>
		/// <param name="fixtured">true if application is fixtured</param>
		/// <param name="refType">the type of reference region used</param>
		/// <param name="first">first sub-reference value the values apply to</param>
		/// <param name="last">last sub-reference value the values apply to or -1 for exprs that can't be arrayied</param>
		/// <param name="newRow">8 new row values;  unspecified values should be 0</param>
		/// <param name="newCol">8 new col values;  unspecified values should be 0</param>
		/// <param name="internalData">8 new values;  unspecified values should be 0 (this send an 8x8 grid). Use this for the extra cells or general flags for certain sensors.</param>
		/// <param name="done">1 for last message.</param>
		public void SendRunSingleChange(string expr, short fixtured, short refType, short first, short last, short[] newRow, short[] newCol, float[] internalData, short done)
		{
			// 44 is the value this overload passes as the size before the expression, even though
			// it writes the same internalData, fixtured, refType and range fields as the float
			// overload.
			const int kExprOffset = 44;

			CheckConnected();

			int j=mWriter.GetStringSize(expr)+1;

			try
			{
				mWriter.Compose(IspMsgType.RunSingleChange, done, kExprOffset + j);

				if (internalData != null)
				{
					mWriter.Write(internalData.Length);
					for (int i=0; i < 8; i++)
					{
						if (i < internalData.Length)
						{
							mWriter.Write((float)internalData[i]);
						}
						else
						{
							mWriter.Write(0.0f);
						}
					}
				}
				else
				{
					mWriter.Write(0);
					for (int i=0; i < 8; i++)
					{
						mWriter.Write(0.0f);
					}
				}

				mWriter.Write(fixtured);
				mWriter.Write(refType);
				
				if (last-first < 8)
				{
					mWriter.Write(first);
					mWriter.Write(last);

					for (int i=0; i < 8; i++)
					{
						// Each used slot writes two shorts (4 bytes), the same width as the float
						// 0.0f written for an unused slot, so the slot layout is kept.
						if (i <= last-first)
						{
							mWriter.Write((short)newRow[i]);
							mWriter.Write((short)newCol[i]);
						}
						else
						{
							mWriter.Write(0.0f);
						}
					}
				}
				else
				{
					mWriter.Write(first);
					mWriter.Write((short)(first-1));

					for (int i=0; i < 8; i++)
					{
						mWriter.Write(0.0f);
					}
				}
				mWriter.Write(j);
				mWriter.Write(expr, j);

				MsgWaiter loadWaiter = new MsgWaiter(this, mWriter, IspMsgType.LastInGroup, IspMsgType.UpdateComplete, MsgWaiter.MaxWaitTime);
				if(!loadWaiter.MsgReceived && !loadWaiter.MessageBoxOpened)
				{
					throw new SolmetorNetworkException(Strings.NoResponse());
				}
			}
			catch(SolmetorException)
			{
				throw;
			}
			catch(Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// changes the expression to that of a graphic object
		/// </summary>
		/// <param name="expr">the value of the expression</param>
		/// <param name="editGraphic">a graphic object</param>
		/// <param name="editGraphicDesc">a graphic revision object</param>
		/// <param name="done">if true then SendRunSingleSochange will cause a blocking wait for work complete, otherwise it will be non-blocking.</param>
		public void SendRunSingleChange(string expr, SolmetorGraphic editGraphic, SolmetorFunctionGraphic editGraphicDesc, bool done)
		{
			// Blob properties are not sent as a region change. Fixed argument positions in the
			// expression text are rewritten and the expression is run instead.
			if (editGraphic is SolmetorGraphicBlobProperties)
			{
				SolmetorGraphicBlobProperties graphic = (SolmetorGraphicBlobProperties)editGraphic;

				string kFloatFmt = Strings.NL("{0:f3}");
				string kFloatFmt2 = Strings.NL("{0:f1}");
				string kIntFmt = Strings.NL("{0:f0}");
				// The invariant culture keeps the decimal separator a dot whatever the device
				// locale is.
				IFormatProvider kFmt = CultureInfo.InvariantCulture;

				expr = SolmetorParse.ReplaceArg(expr,  3, string.Format(kFmt, kFloatFmt, graphic.Angle));
				expr = SolmetorParse.ReplaceArg(expr,  4, string.Format(kFmt, kFloatFmt2, 20.0));    // angle tolerance
				expr = SolmetorParse.ReplaceArg(expr,  6, string.Format(kFmt, kFloatFmt, graphic.Area));
				// The area tolerance is 20% of the measured area. For example, an area of 150
				// gives "30.0"; the same rule applies to the perimeter at argument 16.
				expr = SolmetorParse.ReplaceArg(expr,  7, string.Format(kFmt, kFloatFmt2, .2 * graphic.Area));		// area tolerance
				expr = SolmetorParse.ReplaceArg(expr,  9, string.Format(kFmt, kFloatFmt, graphic.Elongation));
				expr = SolmetorParse.ReplaceArg(expr, 10, string.Format(kFmt, kFloatFmt2, 1.0));
				expr = SolmetorParse.ReplaceArg(expr, 12, string.Format(kFmt, kIntFmt, graphic.Hole));
				expr = SolmetorParse.ReplaceArg(expr, 13, string.Format(kFmt, kIntFmt, 1));
				expr = SolmetorParse.ReplaceArg(expr, 15, string.Format(kFmt, kIntFmt, graphic.Perimeter));
				expr = SolmetorParse.ReplaceArg(expr, 16, string.Format(kFmt, kFloatFmt2, .2 * graphic.Perimeter));
				expr = SolmetorParse.ReplaceArg(expr, 18, string.Format(kFmt, kFloatFmt, graphic.Spread));
				expr = SolmetorParse.ReplaceArg(expr, 19, string.Format(kFmt, kFloatFmt, 1.0));	// spread tolerance

				SendRunSingleRun(expr, false, true);
				return;
			}
			else if (editGraphic is SolmetorGraphicPolygon)
			{
				SolmetorGraphicPolygon graphic = (SolmetorGraphicPolygon)editGraphic;
				// Polygon and composite shapes are sent to the (-1,-1) cell location first, then
				// the expression is run against them.
				SendSetPolygon(new SolmetorCellLocation(-1,-1), graphic.Points, true);
				SendRunSingleRun(expr, false, true);
				return;
			}
			else if (editGraphic is SolmetorGraphicCompositeBase)
			{
				SolmetorGraphicCompositeBase graphic = (SolmetorGraphicCompositeBase)editGraphic;
				SendSetCompositeRegion(new SolmetorCellLocation(-1,-1), graphic.Subregions, true);
				SendRunSingleRun(expr, false, true);
				return;
			}

			float[] newVal = editGraphic.InternalData;
			float[] internalData = newVal;

			// A plain region with no internal data is sent as row, column, height, width, angle
			// and curve, and the same array is also passed as the internal data.
			if (editGraphic is SolmetorGraphicRegion && editGraphic.InternalData == null)
			{
				SolmetorGraphicRegion region = (SolmetorGraphicRegion)editGraphic;

				float[] locTmp = {(float)region.Location.Row, (float)region.Location.Column, (float)region.Height, (float)region.Width, (float)region.Angle, (float)region.Curve};
				newVal = internalData = locTmp;
			}

			// 4 is passed as the fixtured value, and the edit range comes from the graphic
			// description.
			SendRunSingleChange(expr, 4, 0, (short)editGraphicDesc.EditStart, (short)editGraphicDesc.EditEnd, newVal, internalData, (short)(done?1:0));
		}

		/// <summary>
		/// causes an exception to be thrown if the mMessageBoxOpen member is true or if mbusy is true and called from the main thread.
		/// </summary>
		public void CheckBusy()
		{
			//if the main isp thread is wanting to send something there might be a message box open,
			//do not want to send something while that message box is still open.

			if (mMessageBoxOpen)
			{
				throw new SolmetorInSightLockedException(Strings.BusyMessageBoxMsg());
			}

			// The busy flag is ignored only on the async thread that is set. When none is set,
			// every caller is checked.
			if(mAsyncThread == null || Thread.CurrentThread != mAsyncThread)
			{
				if(mBusy)
				{
					throw new SolmetorInSightLockedException(Strings.BusyInSightMsg());
				}
			}
		}

		/// <summary>
		/// determines if there is a connection to an InSight.  It will throw a SolmetorNotConnectedException if not connected.
		/// </summary>
		public void CheckConnected()
		{
			if(mWriter==null)
			{
				throw new SolmetorNotConnectedException();
			}

			if(State==SolmetorInSightState.NotConnected)
			{
				throw new SolmetorNotConnectedException();
			}
		}

		#region Properties

		internal IspWriter Writer
		{
			get
			{
				return mWriter;
			}
		}

		//returns the current async thread.  This should be null is commands are to run in the main connect thread
		internal Thread AsyncThread
		{
			get {return mAsyncThread;}
			set {mAsyncThread = value;}
		}


        internal string CachedFileName
        {
            get;
            set;
        }


		/// <summary>
		/// Used during DisconnectIspClient to close a message box that might be blocking the abort procedure.
		/// </summary>
		internal void CancelMessageBox()
		{
			if (mMessageBoxOpen)
			{
				TelvarenTrace.Comm.Isp.Error.TraceMessage(Strings.NL("Closing ISP connection when a messagebox is open!"));
				try
				{
					if (mSocket !=null)
					{
						SendMessageBoxSelect(MessageBoxFlags.Cancel);
					}
				}
				catch(Exception)
				{
				}
			}
		}

		internal SolmetorInSightLanguage Language
		{
			get
			{
				return mLanguage;
			}
		}
		
		/// <summary>
		/// Set during DisconnectIspClient to abort a blocking connect when we cancel building a connection.
		/// Thread safe on read/write
		/// </summary>
		internal bool AbortConnection
		{
			get 
			{
				// Monitor.Enter with lockTaken makes sure Exit runs only if the lock was actually
				// taken.
				bool lockTaken = false;
				bool abortID;
				try 
				{
					Monitor.Enter(this, ref lockTaken);
					abortID = mAbortConnection;
				}
				finally 
				{
					if (lockTaken)
						Monitor.Exit(this);
				}
				return abortID;
			}
			set 
			{
				bool lockTaken = false;
				try 
				{
					Monitor.Enter(this, ref lockTaken);
					mAbortConnection=value;
				}
				finally 
				{
					if (lockTaken)
						Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// determines if the IspSocket is ok for sending
		/// </summary>
		internal bool SocketConnected
		{
			get
			{
				return (mSocket!=null && mSocket.Connected);
			}
		}

		/// <summary>
		/// event that is fired when a MessageBox command is received
		/// </summary>
		public event MessageReceivedHandler MessageReceived
		{
			// Synchronized add and remove serialize subscribers against each other on this
			// instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				cs += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				cs -= value;
			}
		}

		/// <summary>
		/// holds the <see cref="SolmetorProcessorConstants"/> of the current job
		/// </summary>
		internal SolmetorProcessorConstants ProcessorConstants
		{
			get
			{
				return mJobInfo.ProcessorConstants;
			}
		}

		/// <summary>
		/// returns the settings InSight contains
		/// </summary>
		internal SolmetorSettings Settings
		{
			get
			{
				return mSettings;
			}
		}

		/// <summary>
		/// output security level of the current connection
		/// </summary>
		internal SolmetorInSightSecurityAccess Access
		{
			get
			{
				if(State==SolmetorInSightState.NotConnected || mSocket==null)
				{
					return SolmetorInSightSecurityAccess.None;
				}

				// An entry for the connected user in the sensor's user list takes precedence. The
				// socket's port-level access is used only when there is no such entry.
				SolmetorUser user = mSettings.NetworkSettings.UserList[mInSight.Username];

				if(user!=null)
				{
					return user.Access;
				}

				return (SolmetorInSightSecurityAccess)mSocket.Access;
			}
		}

		/// <summary>
		/// output whether the sensor is starting to resolve ip protection by degrading the connection type.
		/// </summary>
		internal bool AccessDowngraded
		{
			get
			{
				return mSocket.AccessDowngraded;
			}
		}

		/// <summary>
		/// the access to be logged. It can be the same as access, but once the socket is downgraded, the log will still represent the connection port used.
		/// </summary>
		public SolmetorInSightSecurityAccess InternalAccess
		{
			get
			{
				if(State==SolmetorInSightState.NotConnected || mSocket==null)
				{
					return SolmetorInSightSecurityAccess.None;
				}
				return (SolmetorInSightSecurityAccess)mSocket.Access;
			}
		}

		public bool IsNodeLocked
		{
			get
			{
				bool bRet = false;

				// The node is treated as locked when the "admin" user has Protected access.
				SolmetorUser user = mSettings.NetworkSettings.UserList[Strings.NL("admin")];
				if(user != null)
				{
					if(user.Access == SolmetorInSightSecurityAccess.Protected)
					{
						bRet = true;
					}
				}
				return bRet;
			}
		}

		public bool IsFtpWriteable
		{
			get
			{
				// This assumes the connected user is in the user list; a missing entry is not
				// checked for here, unlike in Access.
				return (mSettings.NetworkSettings.UserList[mInSight.Username].FtpWriteEnabled);
			}
		}

		public bool IsFtpReadable
		{
			get
			{
				return (mSettings.NetworkSettings.UserList[mInSight.Username].FtpReadEnabled);
			}
		}

		public bool CanSaveJobsWhileOnline
		{
			get
			{
				return (mSettings.NetworkSettings.UserList[mInSight.Username].OnlineJobSaveEnabled);
			}
		}

		/// <summary>
		/// reference to the sensor that is currently connected
		/// </summary>
		internal SolmetorSensor Sensor
		{
			get
			{
				return mInSight.Sensor;
			}
		}

		/// <summary>
		/// <see cref="SolmetorJobInfo"/> contents of the current job
		/// </summary>
		internal SolmetorJobInfo JobInfo
		{
			get
			{
				CheckConnected();
				return mJobInfo;
			}
		}

		/// <summary>
		/// returns a <see cref="ISolmetorResultsQueue"/> that holds results.
		/// </summary>
		public ISolmetorResultsQueue ResultsQueue
		{
			get
			{
				return mResultsQueue;
			}
		}

		internal SolmetorTimeZones TimeZones
		{
			get
			{
				return mTimeZones;
			}
		}
		internal SolmetorInSightState State
		{
			get
			{
				return mState;
			}
		}

		internal bool SoftOnline
		{
			get
			{
				if(State==SolmetorInSightState.NotConnected)
				{
					return false;
				}
				return mSoftOnline;
			}
			set
			{
				if(mSoftOnline == value)
				{
					return;
				}
				// Switching off while disconnected is allowed. Switching on requires a connection.
				if(State==SolmetorInSightState.NotConnected && value)
				{
					throw new SolmetorNotConnectedException();
				}
				CheckBusy();

				SendOnline(value);
			}
		}

		internal bool NativeOnline
		{
			get
			{
				if(State==SolmetorInSightState.NotConnected)
				{
					return false;
				}
				return mNativeOnline;
			}
		}

		internal bool DiscreteOnline
		{
			get
			{
				if(State==SolmetorInSightState.NotConnected)
				{
					return false;
				}
				return mDiscreteOnline;
			}
		}

		/// <summary>
		/// Gets a Bitmask of input signals that represent a particular state
		/// </summary>
		public int IState
		{
			get
			{
				return mIState;
			}
		}

		/// <summary>
		/// Gets a Bitmask of output signals that represent a particular state
		/// </summary>
		public int OState
		{
			get
			{
				return mOState;
			}
		}

		/// <summary>
		/// there was a bug in previous IspClients where the reference count would not build to the correct value and would slowly disappear.  Use this property to change the aggressive reference counting behavior of the class to help prevent it from prematurely wiping out the deeper <see cref="SolmetorResultSet"/> data.
		/// </summary>
		public bool UseAggressiveReferenceCounting
		{
			get { return mUseAggressiveReferenceCounting; }
			set { mUseAggressiveReferenceCounting = value; }
		}

		internal SolmetorResultSet Results
		{
			get
			{
				if(State == SolmetorInSightState.NotConnected)
				{
					return new SolmetorResultSet();
				}
				return mResult.Get();
			}
		}

		public SolmetorResultSet PendingResults
		{
			get
			{
				return mPendingResult.Get();
			}
		}

		public SolmetorResultSet PendingQueuedResults
		{
			get
			{
				return mPendingQueuedResult.Get();
			}
		}

		internal SolmetorSntpCurrentData sntpCurrentData
		{
			get
			{
				return mSntpCurrentData;
			}
		}

		/// <summary>
		/// reflects whether the sensor is in <see cref="SolmetorInSightState.Live"/>
		/// </summary>
		internal bool LiveAcquisition
		{
			get
			{
				if(State==SolmetorInSightState.NotConnected)
				{
					return false;
				}
				// Online always reports not live, whatever mLiveAcq holds.
				if(State == SolmetorInSightState.Online)
				{
					return false;
				}
				return mLiveAcq;
			}
			set
			{
				if(mLiveAcq == value)
				{
					return;
				}
				if(State==SolmetorInSightState.NotConnected && value)
				{
					throw new SolmetorNotConnectedException();
				}
				if(State!=SolmetorInSightState.Offline && value)
				{
					throw new SolmetorNotOfflineException();
				}

				CheckBusy();
    
				SendLive(value, false);

				// For a 9000-NDR, the camera will clear its "frozen" bit after going live,
				// so tell the queue to match that behavior.
				if(!value && mResultsQueueServiceProvider!=null && mResultsQueueServiceProvider.IsFrozen)
				{
					mResultsQueueServiceProvider.RequestQueuedImage();
					AddResultsChangedEvent();
				}
				EventManager.LiveAcquisitionChanged.AddEvent();
			}
		}

		/// <summary>
		/// Has information that describes the result code (if any) and states of the
		/// primary and alternate I/O ports.
		/// </summary>
		public SolmetorIOStatus IOStatus
		{
			get
			{
				return mIoStatus;
			}
		}

		/// <summary>
		/// Property accessors for the specialized version of Queue for SolmetorInSight messsages
		/// </summary>
		internal EventManager EventManager
		{
			get
			{
				return mEventManager;
			}
			set
			{
				mEventManager = value;
			}
		}

		#endregion

		#region IspMessage Helpers
		/// <summary>
		/// get processing status
		/// </summary>
		/// <param name="wait">block until status is returned</param>
		public void SendGetProcStatus(bool wait)
		{
			using (TelvarenTrace.Comm.Isp.Sent.TraceBlock("GetProcStatus"))
			{
				CheckConnected();
				CheckBusy();

				MsgWaiter procStatus;

				try
				{
					mWriter.Compose(IspMsgType.GetProcStatus, 2);
					if(wait)
					{
						// The first wait is 3 seconds. After a timeout the status request is sent
						// again with the default wait, and only a second timeout throws.
						procStatus = new MsgWaiter(this, mWriter, IspMsgType.Status, 3000);
						if (!procStatus.MsgReceived && !procStatus.MessageBoxOpened)
						{
							TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - Waiting again!");
							procStatus = new MsgWaiter(this, mWriter, IspMsgType.Status);
						}
						if(!procStatus.MsgReceived && !procStatus.MessageBoxOpened)
						{
							TelvarenTrace.Comm.Isp.Sent.TraceMessage("GetProcStatus - timeout");
							throw new SolmetorNetworkException(Strings.NoResponse());
						}
					}
					else
					{
						SendBuffer(mWriter);
					}
				}
				catch(SolmetorException)
				{
					throw;
				}
				catch(Exception ex)
				{
					throw new SolmetorNetworkException(ex);
				}
			}
		}

		internal void SendFileDelete(string fileName, string username, string password)
		{
			CheckConnected();
			CheckBusy();

			try
			{
				// The 136-byte fixed part holds the header plus 32-byte username and 32-byte
				// password fields. The name is padded to a multiple of 4 with at least one zero
				// byte.
				mWriter.Compose(IspMsgType.Save, 1, 136+((fileName.Length+4)& ~3));
				mWriter.Write(username,32);
				mWriter.Write(password, 32);
				mWriter.Write(fileName, (mWriter.GetStringSize(fileName) + 4) & ~3);
				SendBuffer(mWriter);
			}
			catch(SolmetorException)
			{
				throw;
			}
			catch(Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// tells the provided <see cref="SolmetorCellRange"/> to paste from the clipboard
		/// </summary>
		/// <param name="selected">the <see cref="SolmetorCellRange"/> to paste to.</param>
		/// <param name="clipboard">the byte[] representation of a clipboard</param>
		public void SendPaste(SolmetorCellRange selected, byte[] clipboard)
		{
            const int kPasteClipboard = 0;
			SendPaste(selected, clipboard, kPasteClipboard);
		}

        /// <summary>
        /// Sends a request to the sensor to restore a cell range.
        /// </summary>
        /// <param name="selected">cells selected in the file being pasted</param>
        /// <param name="clipboard">byte formatted information that represents the cells to be pasted</param>
		public void SendRestorePaste(SolmetorCellRange selected, byte[] clipboard)
		{
            const int kPasteClipboard = 4096;
			// The extended receive heartbeat is turned on only for this paste and then restored,
			// also when SendPaste throws.
			bool useExtendedHB = mSocket.UseExtendedReceiveHeartBeat;
			mSocket.UseExtendedReceiveHeartBeat = true;
			try
			{
				SendPaste(selected, clipboard, kPasteClipboard);
			}
			finally
			{
				mSocket.UseExtendedReceiveHeartBeat = useExtendedHB;
			}
		}

		/// <summary>
		/// provides access to the low-level socket used by this object
		/// </summary>
		/// <returns>the socket</returns>
		public IspSocket GetSocket()
		{
			return mSocket;
		}

		/// <summary>
		/// gets or sets whether the socket uses the extended receive heartbeat
		/// </summary>
		public bool UseExtendedReceiveHeartBeat
		{
			get
			{
				return mSocket.UseExtendedReceiveHeartBeat;
			}
			set
			{
				mSocket.UseExtendedReceiveHeartBeat = value;
			}
		}

		#endregion

		#region Publicly Available Methods

		internal void BlockEvents()
		{
			if(mEventManager!=null)
			{
				mEventManager.BlockEvents();
			}
		}

		internal void UnblockEvents()
		{
			if(mEventManager!=null)
			{
				mEventManager.UnblockEvents();
			}
		}

		/// <summary>
		/// when true forces the throttling behavior of the internal <see cref="EventManager"/> to occur
		/// </summary>
		public bool ForceThrottling
		{
			get
			{
				return mEventManager.ForceThrottling;
			}
			set
			{
				mEventManager.ForceThrottling = value;
			}
		}

		/// <summary>
		/// instructs the internal <see cref="EventManager"/> to stop sending updates
		/// after the GUI has acknowledged receiving one and to start receiving updates
		/// again after the message queue (of received updates) has emptied out
		/// </summary>
		public void AcceptUpdate()
		{
			mEventManager.ExternalThrottling = true;
			if(!UsingConnect2)
			{
				//Connect2Clients to do not need the internal MessageQueue of the IspClient, so skip releasing it.
				mEventManager.ExternalSetMsgQueueEmpty();
			}
			SendGUIReady();
		}

		/// <summary>
		/// This method is used to fire an UpdateReceived event from cell
		/// code. On the id sensor, the event does not get fired during processing
		/// due to cell activity. The only event on the id sensor that gets fired
		/// during processing as a result of cell activity is the updatecounter.
		/// The updatecounter and OnUpdateReceived events have effectively
		/// become synonymous. The cells know about updates due to cell activity
		/// through this method. This method should *never* be called from the
		/// cell code on a host sensor. On the host sensor, updates are received
		/// through ISP. When an update is received through ISP, UpdateReceived
		/// is fired by IspClient directly.
		/// </summary>
		internal void FireUpdateReceived()
		{
			if (mTelvarenImageConfigureProvider != null)
			{
				mTelvarenImageConfigureProvider.UpdateNativeValidBounds();

				TelvarenCoordinateOrientation startingOrientation = TelvarenCoordinateOrientation.Normal;
				try
				{
					// The IMGO job tag maps 90, 180 and 270 to orientations. Any other value, or a
					// sensor without job tags, keeps Normal.
					object value = mTagHandler.JobTag["IMGO"];
					if (value != null && value is int)
					{
						switch ((int)value)
						{
							case 90:
								startingOrientation = TelvarenCoordinateOrientation.ResultsMapped;
								break;
							case 180:
								startingOrientation = TelvarenCoordinateOrientation.IplImage;
								break;
							case 270:
								startingOrientation = TelvarenCoordinateOrientation.ResultsMappedFlipped;
								break;
						}
					}
				}
				catch (NotSupportedException)
				{
					// on sensors that do not support Job tags the IMGO tag is not supported
					// we can log this but it not worth the overhead
				}

				mTelvarenImageConfigureProvider.StartingImageOrientation = startingOrientation;
			}
			if(cr!=null)
			{
				cr(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// calls GrabAllTags() on the internal <see cref="TagHandler"/>, calls <see cref="CacheJobInfo"/>,
		/// and <see cref="MakeNewPendingResult"/> to initialize a new result from data
		/// read from the sensor.
		/// </summary>
		internal void GrabAllTagsAndFireEvent()
		{
			mTagHandler.GrabAllTags();
			CacheJobInfo();
			MakeNewPendingResult();
		}
		#endregion

		#region ISP Message Sent handling

		internal void SendBuffer(IspWriter writer)
		{
			// With no socket, the message is dropped without an error.
			if (null == mSocket)
			{
				return;
			}

			if (TelvarenTrace.Comm.Isp.Sent.Enabled)
			{
				// These frequent message types are left out of the send trace.
				if ((writer.MessageType != IspMsgType.EvCmd) && 
					(writer.MessageType != IspMsgType.ResultSetOptions) &&
					(writer.MessageType != IspMsgType.SetTag))
				{
					TelvarenTrace.Comm.Isp.Sent.TraceMessage(writer.MessageType.ToString());
				}
			}

			mSocket.SendBuffer(writer);

			if (cn != null)
			{
				cn(this, writer.GetMessageSentEventArgs());
			}
		}
		#endregion

		#region Buttons
		/// <summary>
		/// Simulate Pushing of a button with out user interface activity
		/// </summary>
		/// <param name="location">the location of the button on the spreadsheet</param>
		internal void ClickButton(SolmetorCellLocation location)
		{
			ClickButton(location, true);
		}

		/// <summary>
		/// Simulate Pushing of a button with out user interface activity
		/// </summary>
		/// <param name="location">the location of the button on the spreadsheet</param>
		internal void ClickButton(SolmetorCellLocation location, bool wait)
		{
			CheckConnected();
			const int kLongPressDuration = 1;
			const int kShortPressDuration = 0;

			SolmetorCell cell = mPendingResult.Get().Cells[location];

			if(cell is SolmetorCellButton == false)
			{
				throw new ArgumentException(Strings.InvalidCell());
			}

			if(cell.ProtectionState == SolmetorCellIPProtection.Unlicensed)
			{
				throw new SolmetorCellProtectionException(Strings.UnlicensedCell(), location);
			}

			CheckBusy();

			// Hosts older than 4.7.1.1.51 get two button events, a long press (1) then a short
			// press (0). Newer hosts get a single long press with flag 1.
			if (mSettings.Version.CompareTo(new SolmetorHostVersion(4, 7, 1, 1, 51)) < 0)
			{
				// For backward compatibility, always send two events:  a long press followed by a short press
				for (int i = kLongPressDuration; i >= kShortPressDuration; --i)
				{
					const short bonlyOrFlags = 0;
					mWriter.Compose(IspMsgType.ButtonEvent,
						bonlyOrFlags,
						location,
						12);
					mWriter.Write(i);
					SendBuffer(mWriter);
				}
			}
			else
			{
				const short bonlyOrFlags = 1; // ISPs support 9600-NDBs with more than one button
				mWriter.Compose(IspMsgType.ButtonEvent,
					bonlyOrFlags,
					location,
					12);
				mWriter.Write(kLongPressDuration);
				SendBuffer(mWriter);
			}
			if(wait)
			{
				SendGetProcStatus(true);
			}
		}
		#endregion
	}
}
