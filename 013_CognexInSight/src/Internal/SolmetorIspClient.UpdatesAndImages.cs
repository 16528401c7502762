#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;

#endregion Using Directives

namespace Cognex.InSight.Internal
{
	//==============================================================================
	// SolmetorISPClient class
	public sealed partial class SolmetorIspClient : MarshalByRefObject, IServiceProvider
	{
		#region Methods

		#region Internal

		internal void PatchUpExpressions()
		{
			if (!mTrimForUI)
			{
				if (mState == SolmetorInSightState.NotConnected)
				{
					return;
				}
				try
				{
					using (TelvarenTrace.Comm.Isp.Info.TraceFunction("SolmetorIspClient.PatchUpExpressions"))
					{
						ArrayList missingCellsList =
							GetMissingExpressionsList();
						if ((missingCellsList != null) &&
							(missingCellsList.Count > 0))
						{
							// Missing expressions are requested only when no load is in progress
							// and no message box is holding them back, unless a check is forced. A
							// forced check is consumed here.
							if ((!mLoadExpressionsInProgress &&
								 mNeedExpressionsAfterMsgBox <= 0) ||
								mForceCheckExpressions)
							{
								mForceCheckExpressions = false;
								// get the range of cells from each sheet that contains all of the missing cells
								// on each sheet.

								// create a temporary array of cell ranges that we will union the missing
								// cells into in order to mimimize the number of requests that we'll send later.
								// we'll only choose a range that includes at least one missing cell on the sheet.

								// if we don't have any job info or there is only one sheet in the job list, then
								// we know only sheet 0 exists, so we'll only need the union of missing cell locations
								// on sheet0.
								int numSheets =
									Math.Max(1,
											 mJobInfo == null
												 ? 1
												 : mJobInfo.SheetInfo.Length);
								// The missing cells are merged into one range per sheet, so at
								// most one request is sent per sheet. A missing cell whose sheet
								// index is at or beyond the sheet count throws, and the exception
								// is traced below.
								List<SolmetorCellRange> tempCellRanges = new List<SolmetorCellRange>();
								for (int i = 0; i < numSheets; i++)
								{
									tempCellRanges.Add(SolmetorCellRange.Empty);
								}

								// now loop thru all of the results cells and find only those that do not have
								// an expression.

								foreach (SolmetorCellLocation missingCell in missingCellsList)
								{
									// union the missing cell into the correct temp cell range.
									tempCellRanges[missingCell.Sheet.Index] =
										SolmetorCellRange.Union(tempCellRanges[missingCell.Sheet.Index],
														   missingCell);
								}

								// loop through the temporary cell ranges and only send a request if the
								// cell range is not empty.

								foreach (SolmetorCellRange cellRange in tempCellRanges)
								{
									if (!cellRange.IsEmpty)
									{
										SendGetExpressions(cellRange, true);
									}
								}

								MakeNewResult(false);
							}
						}
					}
				}
				catch (Exception e)
				{
					// Failures are traced and not rethrown, so the caller continues.
					TelvarenTrace.Comm.Isp.Error.TraceMessage("PatchUpExpressions: {0}",
														 e.Message);
				}
			}
		}

		private void HandleJobExecutionInfo(int msgLen)
		{
			// Read the job execution fixed header stuff
			short newMessageFormat = mReader.ReadInt16();
			float onTime = 0.0f;
			float eventTime = 0.0f;
			int sheetEventType = 0;
			int cellCoordinates = 0;
			// -1 means no failed cell or sheet was reported, which is the case for messages
			// shorter than 26 or 30 bytes.
			int failedCell = -1;
			int failedSheet = -1;
			float lastJobDuration = 0.0f;

			// The fields arrive in a fixed order, and each one is present only when the message is
			// long enough. That gives 2 bytes of format plus 16 bytes of timing (18), then
			// available cells (22), failed cell (26), failed sheet (30), an unused value (34) and
			// the last job duration (38).
			if (msgLen >= 18)
			{
				if (newMessageFormat != -1)
				{
					// Now read in the job execution timing info
					onTime = mReader.ReadSingle();
					eventTime = mReader.ReadSingle();
					sheetEventType = mReader.ReadInt32();
					cellCoordinates = mReader.ReadInt32();
				}
				else
				{
					// With format -1 the timing fields are still consumed to keep the later reads
					// aligned. The previous timing values are carried over instead of being
					// overwritten.
					mReader.ReadSingle();
					mReader.ReadSingle();
					mReader.ReadInt32();
					mReader.ReadInt32();
					// preserve the execution time data if we have an old unit
					if (mJobExecutionInfo != null)
					{
						onTime = mJobExecutionInfo.JobTime;
						eventTime = mJobExecutionInfo.EventTime;
						sheetEventType = mJobExecutionInfo.SheetEventType;
						cellCoordinates = mJobExecutionInfo.CellCoordinates;
					}
				}
			}

			// We can't reuse the values we might already have an instance
			// because these events are frequently sent out.
			mJobExecutionInfo = null;
			if (msgLen >= 22)
			{
				// A negative count is clamped to 0. The info is replaced only for format 1, so
				// other formats keep the previous available-cells info.
				int availableCellsCount = Math.Max(mReader.ReadInt32(), 0);
				if (newMessageFormat == 1)
				{
					mJobAvailableCellsInfo = new SolmetorJobAvailableCellsInfo(availableCellsCount);
				}
			}

			// KAPTURE-2678 Auto-retry of failed cell after completing tool chain from tool override
			if (msgLen >= 26)
			{
				failedCell = mReader.ReadInt32(); // new Job Info V4, KAP-2678, KAPTURE-2760                    
			}
			if (msgLen >= 30)
			{
				failedSheet = mReader.ReadInt32(); // new Job Info V5
			}
			if (msgLen >= 34)
			{
				mReader.ReadInt32(); // new Job Info V6
			}

			if (msgLen >= 38)
			{
				lastJobDuration = mReader.ReadSingle();
			}

			if (msgLen >= 18)
			{
				mJobExecutionInfo = new SolmetorJobExecutionInfo(onTime,
															eventTime,
															sheetEventType,
															cellCoordinates,
															failedCell,
															failedSheet,
															lastJobDuration);
			}
		}

		private bool AreNewlyAcquisitionImages(IList<SolmetorImage> newImages)
		{
			bool newResults = false;
			lock (this)
			{
				SolmetorResultSet existingResult = mPendingResult.Get();
				// If we have an existing result and the new results are not from the queue then
				// we want to compare acquisition sequence numbers to determine
				// if these are new results.
				if (existingResult != null)
				{
					if (!existingResult.ResultsFromQueue && !mResultsQueue.AwaitingQueuedResult)
					{
						// The acquisition sequence numbers are compared in order. The same numbers
						// in the same order mean the images are not new. Results from the queue,
						// or results built while a queued result is awaited, are never reported as
						// new.
						var existingImagesACSN = existingResult.Images.Select(i => i.AcqSeqNum);
						var newImagesACSN = newImages.Select(i => i.AcqSeqNum);
						newResults = !existingImagesACSN.SequenceEqual(newImagesACSN);
					}
				}
				else
				{
					// With no existing result, the images are new only if there is at least one.
					newResults = newImages.Any();
				}
			}

			return newResults;
		}

		// HandleUpdateComplete
		//
		// Description
		//    This function is called when all the cells (and graphics) have been
		//    transferred from the sensor.  
		//   
		//    This function must be called even if there are no cells in the
		//    dataBuild.  This is required since we must fire the UpdateCompleted
		//    event so the user knows he can access the new data.
		//    Note that we used to fire the event at the end of every message.  If
		//    the data for a message spanned multiple packets we would get multiple
		//    UpdateCompleted events even though we did not have a complete forms.
		//
		//    One side effect of this is that if the user calls EXECUTE the forms
		//    will be executed twice.  The second time will not have an image if
		//    the trigger was setup as IMAGE, but will have an image for other
		//    trigger modes.
		//
		private void HandleUpdateComplete(bool fireResultsChanged)
		{
			// Returning here keeps mNewImage and mIgnoreResult as they are for the next complete
			// update.
			if (mDataBuild.Count == 0)
			{
				TelvarenTrace.Comm.Isp.Info.TraceMessage("HandleUpdateComplete: no cells");
				return;
			}

			// If there are no expressions, then CREATEINSIGHT / CREATEUPDATE was in the message we just
			// received, so assume we're lacking all expressions.
			mNeedMissingExpressions = false;
			if (!mTrimForUI)
			{
				if (mResultsQueueServiceProvider == null || !mResultsQueueServiceProvider.IsFrozen)
				{
					foreach (SolmetorCell cell in mDataBuild)
					{
						if (cell.GetExpression().Length == 0 && !(cell is SolmetorCellEmpty))
						{
							mNeedMissingExpressions = true;
							break;
						}
					}
					if (mNeedMissingExpressions)
					{
						TelvarenTrace.Comm.Isp.Info.TraceMessage(
							"HandleUpdateComplete: need missing expressions");
					}
				}
			}

			CheckEasyViewItems();

			// Reset flag to be false before assigning to a local variable to be used later
			bool newImage = mNewImage;
			mNewImage = false;

			// This should never happen anymore
			if (TelvarenTrace.Comm.Isp.Info.Enabled)
			{
				if (!newImage)
				{
					TelvarenTrace.Comm.Isp.Error.TraceMessage("UPDATE WITHOUT A NEW IMAGE");
				}
				if (mImgBuild.Get().ReceivingData)
				{
					TelvarenTrace.Comm.Isp.Error.TraceMessage("UPDATE WITH INCOMPLETE IMAGE");
				}
			}
			// to handle the sometimes recurring graphics update,
			// don't signal we have a result if we don't have a new image and
			// we have no business updating the graphics.
			//
			if (newImage == false && mIgnoreResult)
			{
				fireResultsChanged = false;
				TelvarenTrace.Comm.Isp.Info.TraceMessage("HandleUpdateComplete: ignored result");
			}

			// This is cleared on every call that has cells, so one ignore request suppresses at
			// most one update.
			mIgnoreResult = false;

			List<SolmetorImage> acquiredImages = new List<SolmetorImage>();
			foreach (TelvarenReferenceHandle<SolmetorImage> telvarenReferenceHandle in mLastImages)
			{
				acquiredImages.Add(telvarenReferenceHandle.Get());
			}

			var newAcquisitionImages = AreNewlyAcquisitionImages(acquiredImages);
			TelvarenTrace.Comm.Isp.Info.TraceMessage("New images = {0}", newAcquisitionImages);

			// During live acquisition the result gets an empty graphics collection and no property
			// sheet cell.
			SolmetorResultSet result;
			if (AnyLiveAcquisition)
			{
				result = new SolmetorResultSet(
					mID,
					mDataBuild,
					acquiredImages.ToArray(),
					new SolmetorGraphicCollection(),
					mJobInfo.ProcessorConstants,
					mCachedJobInfo,
					null,
					mTagHandler,
					mJobExecutionInfo,
					GetStatusLevel(mDataBuild),
					newAcquisitionImages);
			}
			else
			{
				result = new SolmetorResultSet(
					mID,
					mDataBuild,
					acquiredImages.ToArray(),
					mGraphicsBuild,
					mJobInfo.ProcessorConstants,
					mCachedJobInfo,
					mLastPropertySheetCell,
					mTagHandler,
					mJobExecutionInfo,
					GetStatusLevel(mDataBuild),
					newAcquisitionImages);
			}

			// Now that the data has been initialized, hand the new data over to the UI thread.
			// The UI thread now gets the new cells, and this thread keeps building
			// on its own copies.

			lock (this)
			{
				// Allocate new collections for the ISP message thread.  If we didn't do this
				// then the UI thread would share the same collections and so collide with the ISP thread
				// by modifying it.

				// These collections really need cloning.
				mDataBuild = new SolmetorCellCollection(result.Cells);
				mGraphicsBuild = new SolmetorGraphicCollection(mGraphicsBuild);
				mAuthorizedValuesBuild = new SolmetorAuthorizedValueCollection(mAuthorizedValuesBuild);
			}

			// Increment mID only after the UI thread has a new result,
			// and before the results changed notification is raised.
			mID++;

			if (fireResultsChanged)
			{
				lock (this)
				{
					// Both outcomes publish the result and raise the event. When the queue rejects
					// it as a new pending result, the result elements are also cleared.
					if (mResultsQueue.NewPendingResult(result))
					{
						SetPendingResult(result);
						AddResultsChangedEvent();
					}
					else
					{
						SetPendingResult(result);
						ClearResultElements();
						AddResultsChangedEvent();
					}
				}
			}
			else
			{
				lock (this)
				{
					SetPendingResult(result);
				}
			}
		}

		private void CheckEasyViewItems()
		{
			// The bookkeeping for the easy view items to delete is only done here when jobtag is supported
			if ((ProcessorConstants != null) && ProcessorConstants.IsJobTagSupported && (mLastEmptyCellRange != SolmetorCellRange.Empty))
			{
				foreach (SolmetorCell cell in mDataBuild)
				{
					if (mLastEmptyCellRange.Contains(cell.Location))
					{
						// There is a cell for the range
						// we were trying to clear. 
						// This can happen when there is a small delay
						// in the processing. Just ignore the message.
						mLastEmptyCellRange = SolmetorCellRange.Empty;
						return;
					}
				}
				// Backup the empty cell range and reset the original to empty
				TelvarenUIPropertyView[] lastEasyViewItemToRemove = SolmetorEasyViewHelper.GetEasyViewItemsToRemove(mLastEmptyCellRange, this);
				// Easy view items are now added before the empty cell message
				// is being sent when the job is loaded.
				// This can cause a race condition where the temporary easyview item are added
				// to the view as they are added to the mEasyViewItemsToRemove
				// and removed as the EMPTY_CELLS message is processed.
				// The temporary easy view items in the view are not visible
				// until a complete paint cycle is done so the user can not normally see the
				// problem. To make the display cleaner, we now only send message the first
				// time through processing this event.
				mLastEmptyCellRange = SolmetorCellRange.Empty;
				if (lastEasyViewItemToRemove != null && lastEasyViewItemToRemove.Length > 0)
				{
					lock (this)
					{
						mEasyViewItemsToRemove = lastEasyViewItemToRemove;
					}
				}
			}
		}

		private void AvoidEmptyCellsCollection(SolmetorResultSet results)
		{
			if (results != null && results.Cells != null && results.Cells.Count == 0)
			{
				// Provide default empty Cells Collection to prevent NullReferenceExceptions on
				// UI Thread.
				results.Cells.StoreItem(new SolmetorCellString(new SolmetorCellLocation(0, 0)));
				TelvarenTrace.Comm.Isp.Error.TraceMessage("AvoidEmptyCellsCollection: Invalid Result Set");
			}
		}

		// RestoreUnqueuedImage
		//
		// Description
		//      Make copies of the unqueued images back to the
		//        last images.
		//
		public void RestoreUnqueuedImage()
		{
			lock (this)
			{
				// Only the sheets present in both arrays are restored.
				int count = Math.Min(mLastImages.Length, mLastUnqueuedImages.Length);
				for (int i = 0; i < count; i++)
				{
					mLastImages[i].Set(
						mLastUnqueuedImages[i].Get());
				}
			}
		}

		// SaveUnqueuedImage
		//
		// Description
		//      Make copies of the last images in the
		//        unqueued images in case we have queued results.
		//
		public void SaveUnqueuedImage()
		{
			lock (this)
			{
				for (int i = 0; i < mLastImages.Length; i++)
				{
					SaveUnqueuedImage(i);
				}
			}
		}

		/// <summary>
		/// The sheet must be a valid index into both handle arrays.
		/// </summary>
		internal void SaveUnqueuedImage(int sheet)
		{
			lock (this)
			{
				mLastUnqueuedImages[sheet].Set(
					mLastImages[sheet].Get());
			}
		}


		// SetPendingResult
		//
		// Description
		//      Update the pending results and pending queues results.
		//      When newResult is null, the results are cleared out.
		//
		private void SetPendingResult(SolmetorResultSet newResult)
		{
			// A null result clears both the live and the queued pending results.
			if (newResult == null)
			{
				mPendingQueuedResult.Set(null);
				mPendingResult.Set(null);
				return;
			}
			if (!mUseAggressiveReferenceCounting)
			{
				newResult.AddReference();
				newResult.AddReference();
				newResult.AddReference();
			}
			// results from the queue we only want to store in the queued result.
			if (newResult.ResultsFromQueue)
			{
				mPendingQueuedResult.Set(newResult);
				return;
			}
			// Only live results get the placeholder cell, and it is added before the result is
			// published.
			AvoidEmptyCellsCollection(newResult);
			mPendingResult.Set(newResult);
			mPendingQueuedResult.Set(null);
		}

		// HandleThumbnail
		//
		// Description  Handles a ISP message that contains an image or partial image in the ISP
		//              command queue - watching the queued results object for new results
		//
		private void HandleThumbnail()
		{
			// GetBinary is put in a loop until it gets a complete image.
			if (mImageConfig.ReadBinary(mReader, ImageConfig.Format.image2))
			{
				// We call write on the new image we have started to transfer
				// on the first packet.
				// This will intialize it and overwrite anything in there.
				if (mImageConfig.segmentID == 0)
				{
					mThumbnailBuild = new SolmetorImage();
					mThumbnailBuild.InitializeFromFirstPacket(
						mImageConfig,
						new TelvarenImageConfiguration(),
						JobInfo.SheetContext);
				}
				// this can return false, true, or null.	True means the
				// image is filled.
				//
				if (mThumbnailBuild.NewPacket(
					mImageConfig,
					mReader))
				{
					// adding a thumbnail image will bump the number of thumbnails and
					// that will cause a result update
					mResultsQueue.AddThumbnailImage(mThumbnailBuild);
					mThumbnailBuild = null;
				}
			}
		}

		// HandleImage
		//
		// Description
		//      Plucks out the correct image from the ISP protocol stream.
		//      The last image transferred from ISP will be given the same id number
		//        as the dataBuild (e.g. SolmetorInSight.mID).  If we are building the
		//        flyover image then the ids may not match since we isp flyover images
		//        are always sent down even if they did not change.  We only want to
		//        process flyover images that changed.
		//
		// Notes
		//      The triggerReady variable is set when we get the last image.
		//        It will be sent to the main thread on dataComplete.
		//        When transferring flyover images the trigger ready will be false,
		//        this triggers the main thread to try to make a new SolmetorResult.
		//      When an image does not belongs to one of the custom views do not update
		//      its current view data.
		private void HandleImage(ImageConfig.Format format)
		{
			if (mImageConfig.ReadBinary(mReader, format))
			{
				// Only images for cell (0,0) go to the main image build. Every other cell's image
				// is built as a flyover graphic.
				bool imageBelongsToAnyCustomViews = (mImageConfig.cellCol == 0 && mImageConfig.cellRow == 0);
				var incominSheetIndex = mImageConfig.cellSheet;

				if (mImageConfig.segmentID == 0 && imageBelongsToAnyCustomViews)
				{
					// We call write on the new image we have started to transfer
					// on the first packet.
					// This will intialize it and overwrite anything in there.
					//
					TelvarenImageConfiguration prefferredImageConfiguration = new TelvarenImageConfiguration();

					if (imageBelongsToAnyCustomViews && mImageConfigurationProviders != null)
					{
						TelvarenImageConfigureProvider imageConfigureProvider = (mImageConfigurationProviders[incominSheetIndex]) as TelvarenImageConfigureProvider;
						if (imageConfigureProvider != null && imageConfigureProvider.HasBeenSet)
						{
							prefferredImageConfiguration = imageConfigureProvider.ImageConfiguration;
							// The preferred width is capped at the native width.
							if (prefferredImageConfiguration.Size.X > imageConfigureProvider.NativeImageConfiguration.Size.X)
							{
								prefferredImageConfiguration.Size = imageConfigureProvider.NativeImageConfiguration.Size;
							}
						}
					}

					mImgBuild.Get().InitializeFromFirstPacket(
						mImageConfig,
						prefferredImageConfiguration,
						JobInfo.SheetContext);
				}
				if (imageBelongsToAnyCustomViews)
				{
					if (mNewImage)
					{
						TelvarenTrace.Comm.Isp.Error.TraceMessage(
							"HandleImage: WE ALREADY HAVE AN IMAGE TO PROCESS!");
					}

					// this can return false, true, or null.  True means the
					// image is filled.
					//
					if (mImgBuild.Get().NewPacket(
						mImageConfig,
						mReader))
					{
						// we could make it a copy here too, since we don't
						// want the main thread and dataBuild thread to be looking at the
						// same image.
						ImageComplete();
					}
				}

				// CB-17399 if we have a custom view, then we need to send to the right SolmetorImage
				else
				{
					SolmetorGraphicImage flyoverImageGraphic =
						FindImageGraphic(mImageConfig);
					if (flyoverImageGraphic == null)
					{
						flyoverImageGraphic = new SolmetorGraphicImage(
							mImageConfig,
							JobInfo.SheetContext);
						// A partial flyover image is kept in the build list until its last segment
						// arrives. It is then handed off as a graphic and removed.
						mFlyoverImgBuild.Add(flyoverImageGraphic);
					}

					if (mImageConfig.segmentID == 0)
					{
						// We call initialize on the
						// new image we have started to create on the first packet.
						// This will intialize it and overwrite anything in there.

						TelvarenImageConfiguration prefferredImageConfiguration = new TelvarenImageConfiguration();

						TelvarenImageConfigureProvider imageConfigureProvider =
							(mImageConfigurationProviders != null) ? (mImageConfigurationProviders[incominSheetIndex]) as TelvarenImageConfigureProvider : null;
						if (imageConfigureProvider != null && imageConfigureProvider.HasBeenSet)
						{
							prefferredImageConfiguration = imageConfigureProvider.ImageConfiguration;
							// Scale is output width over valid width when the valid bounds are
							// wider than the output, otherwise 1. The crop start is shifted by
							// half a pixel before it is intersected with the valid bounds.
							float activeScale = ((prefferredImageConfiguration.ValidBounds.SizeX > prefferredImageConfiguration.Size.X) ? ((float)prefferredImageConfiguration.Size.X) / prefferredImageConfiguration.ValidBounds.SizeX : 1.0F);
							TelvarenRectangleF gvRectangle = new TelvarenRectangleF(mImageConfig.CroppedImageStartColumn - 0.5F,
																		  mImageConfig.CroppedImageStartRow - 0.5F,
																		  mImageConfig.CroppedImageWidth,
																		  mImageConfig.CroppedImageHeight);

							prefferredImageConfiguration.ValidBounds =
								TelvarenRectangleF.Intersect(prefferredImageConfiguration.ValidBounds, gvRectangle);

							// The size is the intersected bounds times the scale, rounded. The
							// bounds are then recomputed from the rounded size so the two agree
							// exactly. Example: valid width 1600 and size 640 give a scale of 0.4.
							// An intersection 1003 wide gives 401.2, which rounds to 401, and the
							// bounds become 1002.5.
							prefferredImageConfiguration.Size = (prefferredImageConfiguration.ValidBounds.Size * activeScale).Round();

							// fix the valid bounds smallness CB-20643
							if ((activeScale > 0) && (activeScale <= 1.0F))
							{
								prefferredImageConfiguration.ValidBounds.SizeX = (prefferredImageConfiguration.Size.X / activeScale);
								prefferredImageConfiguration.ValidBounds.SizeY = (prefferredImageConfiguration.Size.Y / activeScale);
							}
						}

						flyoverImageGraphic.Image.InitializeFromFirstPacket(mImageConfig, prefferredImageConfiguration, JobInfo.SheetContext);
					}

					// this can return false, true, or null.  True means the
					// image is filled.
					//
					if (flyoverImageGraphic.Image.NewPacket(
						mImageConfig,
						mReader))
					{
						// we could make it a copy here too, since we don't
						// want the main thread and dataBuild thread to be looking at the
						// same image.			
						HandleGraphic(flyoverImageGraphic);
						mFlyoverImgBuild.Remove(flyoverImageGraphic);
					}
				}
			}
		}

		// ImageComplete
		//
		// Description
		//      Image transfer was complete.
		//      Internally the SolmetorImage maintains two buffers, skipped and
		//        displayed.  Images are only allocated once, then after
		//        each has been filled once they are swapped.  This saves
		//        allocation time.
		//
		private void ImageComplete()
		{
			mNewImage = true;

			// Assign the image to the right index in the list of images.
			int sheet = Math.Max(mImageConfig.cellSheet, 0);

			// Current collection of images not big enough for the current incoming image's sheet index.
			if (sheet >= mLastImages.Length)
			{
				int minimumLengthRequired = sheet + 1;
				int currentLength = mLastImages.Length;
				var tempLastImages = new TelvarenReferenceHandle<SolmetorImage>[minimumLengthRequired];
				var tempLastUnqueuedImages = new TelvarenReferenceHandle<SolmetorImage>[minimumLengthRequired];
				for (int i = 0; i < minimumLengthRequired; i++)
				{
					// Fill up as much as we can with the current ones
					if (i < currentLength)
					{
						tempLastImages[i] = mLastImages[i];
						tempLastUnqueuedImages[i] = mLastUnqueuedImages[i];
					}
					// Supplement the collection with new handle items
					else
					{
						tempLastImages[i] = new TelvarenReferenceHandle<SolmetorImage>();
						tempLastUnqueuedImages[i] = new TelvarenReferenceHandle<SolmetorImage>();
					}
				}

				mLastImages = tempLastImages;
				mLastUnqueuedImages = tempLastUnqueuedImages;
			}

			mLastImages[sheet].Set(mImgBuild.Get());

			// Don't update the unqueued images until we have first pulled the image off
			// the queue. The background thread needs a copy of the unqueued image to make
			// sure it is judged against the proper threshold.
			if (!mResultsQueue.AwaitingQueuedResult)
			{
				// Save the image we get in case we have queued results,
				// we would then restore these when we finally
				// make a queued result the saved result.
				SaveUnqueuedImage(sheet);
			}

			// A fresh build image is started, so the next transfer cannot write into the image
			// just stored for this sheet.
			mImgBuild.Set(new SolmetorImage());
		}

		// FindImageGraphic
		//
		// Description
		//      Look for a graphic collection that is currently being rebuilt for this
		//        specific image.  Used for flyover images where we may receive
		//        partial images from an allready existing graphic.
		//
		private SolmetorGraphicImage FindImageGraphic(ImageConfig config)
		{
			foreach (SolmetorGraphicImage graphic in mFlyoverImgBuild)
			{
				if (graphic.CellLocation.Row != config.cellRow)
				{
					continue;
				}
				if (graphic.CellLocation.Column != config.cellCol)
				{
					continue;
				}
				if (graphic.Id == config.id)
				{
					return graphic;
				}
			}

			return null;
		}

		// HandleSettings
		//
		// Description
		//      Update the setting in the inSight.
		//
		private void HandleSettings()
		{
			mSettings.ReadBinary(mReader);
			mEventManager.SensorChanged.AddEvent();
		}

		// HandleResText
		//
		// Description  Handles a ISP message that contains strings from the sensor
		//
		private void HandleResText()
		{
			if (mResourceText == null)
			{
				// Create new object
				mResourceText = new SolmetorResourceText();
			}

			// In trim mode the text object is still created, but the strings are not read.
			if (!mTrimForUI)
			{
				// call new on the resText, this will clear out the old
				// strings and read the new ones.
				mResourceText.ReadBinary(mReader);
			}
		}

		private void HandleMessageBox(int msgLen)
		{
			// The whole message is copied so its fields are parsed from the copy and the same raw
			// bytes can be forwarded in the message box event.
			byte[] data = mReader.ReadBytes(msgLen);
			int nButton = 0;

			using (MemoryStream ms = new MemoryStream(data))
			{
				using (IspReader reader = new IspReader(ms, mLanguage))
				{
					nButton = reader.ReadInt16();
					int button = reader.ReadInt32();
					int flags = reader.ReadInt32();
					int id = reader.ReadInt32();

					mLastMessageBoxMessage = reader.ReadLabel();
					TelvarenTrace.Comm.Isp.Info.TraceMessage(
						"MessageBox: {0}",
						mLastMessageBoxMessage);

					if (!mBlockMessageBox)
					{
						if (!mSettings.SupportsIspMsgType(IspMsgType.MessageBoxEx))
						{
							mEventManager.InSightMessage.AddEvent(
								new SolmetorInSightMessageEventArgs(SolmetorInSightMessageId.None, mLastMessageBoxMessage));
						}
					}
				}
			}

			// An open box is marked closed by the next message box message or by a button count of
			// -1. Any other message box message marks it open.
			if (mMessageBoxOpen || nButton == -1)
			{
				mMessageBoxOpen = false;
			}
			else
			{
				mMessageBoxOpen = true;
			}

			// Special MessageExBox trapping.
			if (mTrappedMessageId != SolmetorInSightMessageId.None)
			{
				mTrappedMessageId = SolmetorInSightMessageId.None;

				// Send the MessageBoxSelect back using the preset default action.
				SendMessageBoxSelect(mDefaultMessageBoxAction);
			}

			// If messagebox events are enabled and the event has subscribers, fire a message box event.
			else if (mInSight.RaiseMessageBoxEvents || IsMessageBoxPreventedData)
			{
				mEventManager.IspMessage.AddEvent(
					new IspMessageEventArgs(IspMsgType.MessageBox, data));
			}
			// If messagebox events are not enabled or the event has no subscribers, respond
			// immediately with the preset default action.
			else
			{
				// Send the MessageBoxSelect back
				SendMessageBoxSelect(mDefaultMessageBoxAction);
			}
		}

		private void HandleMessageBoxEx()
		{
			mReader.ReadInt16();     // Version
			mReader.ReadInt32();     // Type
			mReader.ReadInt32();     // Width
			mReader.ReadInt32();     // Height
			mReader.ReadInt32();     // VariableFieldsSize
			int id = mReader.ReadInt32();     // MessageID
			int nItems = mReader.ReadInt32(); // NumberOfItems
			byte type = mReader.ReadByte();   // Title Type - should be String
			// A title that is not a string ends handling with no event raised. The unread bytes
			// are skipped because the packet loop repositions to the next message.
			if (type != (byte)'S')
			{
				return;
			}
			// See if this message id is in the list of message ids to be trapped.
			lock (mTrappedMessageBoxExMsgIDs)
			{
				if (mTrappedMessageBoxExMsgIDs.Contains((SolmetorInSightMessageId)id))
				{
					mTrappedMessageId = (SolmetorInSightMessageId)id;
				}
			}
			string msg = mReader.ReadLabel();
			// Read the items, if any.
			if (nItems > 2)
			{
				// Read the button, which we know is present for this to be a valid MessageBoxEx.
				byte itemType = mReader.ReadByte();
				mReader.ReadLabel();
				// After the button item, nItems - 2 further items are read. Only 'I' and 'S' items
				// are accepted.
				for (int i = 0; i < nItems - 2; i++)
				{
					itemType = mReader.ReadByte();
					if (itemType == (byte)'I')
					{
						int val = mReader.ReadInt32();
						val.ToString(CultureInfo.InvariantCulture);
					}
					else if (itemType == (byte)'S')
					{
						mReader.ReadLabel();
					}
					else
					{
						return; //error - invalid type
					}
				}
			}
			if (!mBlockMessageBox)
			{
				mEventManager.InSightMessage.AddEvent(
					new SolmetorInSightMessageEventArgs((SolmetorInSightMessageId)id, msg));
			}
		}

		// TrapMessageID
		//
		// Description
		//      Add a message ID to the list of message ids that should be trapped.
		//
		internal void TrapMessageID(SolmetorInSightMessageId msgId)
		{
			lock (mTrappedMessageBoxExMsgIDs)
			{
				if (!mTrappedMessageBoxExMsgIDs.Contains(msgId))
				{
					mTrappedMessageBoxExMsgIDs.Add(msgId);
				}
			}
		}

		// UntrapMessageID
		//
		// Description
		//      Remove a message ID from the list of message ids that should be trapped.
		//
		internal void UntrapMessageID(SolmetorInSightMessageId msgId)
		{
			lock (mTrappedMessageBoxExMsgIDs)
			{
				if (mTrappedMessageBoxExMsgIDs.Contains(msgId))
				{
					mTrappedMessageBoxExMsgIDs.Remove(msgId);
				}
				// A trap already recorded for this id is cancelled as well.
				if (mTrappedMessageId == msgId)
				{
					mTrappedMessageId = SolmetorInSightMessageId.None;
				}
			}
		}

		// DeleteUnneededCells
		//
		// Description
		//      Used when two spreadsheets are open simultaneously in trimForUI mode (KAP-255).
		//      After this method is called on a Sensor SolmetorCell objects that are NOT needed by 
		//      the UI are removed from mDataBuild.  Not all cells are deleted from mDataBuild
		//      because that would effectively make the SolmetorSensor object unusable.
		//
		// Details
		//      Modifies mDataBuild, mExpressions and the comment tags.
		//
		//      A cell is kept if any of the following holds:
		//
		//      1)  It lies in one of the custom view cell ranges.
		//      2)  It has a tag.
		//      3)  It is the result cell, a reserve cell at row 400 or beyond,
		//          the results queue watch cell or the job pass/fail cell.
		//      4)  It is an edit graphic, dialog or wizard cell.
		//      5)  It is a control function cell hosting OCRMax or TrainFont.
		//
		// Notes
		//      KAP-255 The result of delete unneeded cells is a smaller size mDataBuild that 
		//      is composed of only the cells that are needed by the UI. Benefits include a 
		//      faster Spreadsheet toggle and a smaller memory.

		private void DeleteUnneededCells()
		{
			// Trimming runs only when trim mode is on and the client is ready for trim.
			if (!mTrimForUI || !mReadyForTrim)
			{
				return;
			}
			mTrimNeeded = false;
			List<string> controlFunctionsToRetain = new List<string> { "OCRMax", "TrainFont" };
			// Loop through mDataBuild and remove cells
			int i = mDataBuild.Count;
			// The loop walks backwards so that removals do not shift entries not yet visited.
			while (--i >= 0)
			{
				SolmetorCell cd = mDataBuild[i];
				if (!NeededForUI(cd, controlFunctionsToRetain))
				{
					// Remove the corresponding expression cells as well
					SolmetorCellLocation cellLocation = cd.Location;
					mDataBuild.Remove(cellLocation);
					// The cell's expression is removed together with the cell.
					mExpressions.Remove(cellLocation);
				}
			}
			// Remove comments for Scripting tools
			SolmetorCellTagCollection tags = TagHandler.CellTags;
			i = tags.Count;
			while (--i >= 0)
			{
				SolmetorCellTag tag = tags[i];
				// Only the "CMT" entry is stripped. A tag is removed only once it holds nothing
				// else.
				if (tag.Contains("CMT"))
				{
					tag.Remove("CMT");
					if (tag.Count == 0)
					{
						tags.Remove(tag);
					}
				}
			}
			TelvarenHashArray hashArray = new TelvarenHashArray(mDataBuild.Count);
			foreach (SolmetorCell cell in mDataBuild)
			{
				hashArray.Add(cell.Location);
			}

			// This set records exactly the locations that remained after trimming.
			mCellsNeededForUI = hashArray;
		}

		private bool NeededForUI(SolmetorCell cd,
								 ICollection<string> controlFunctionsToRetain)
		{
			SolmetorCellLocation cl = cd.Location;
			// Custom view ranges are checked first. After that, any cell with a symbolic tag is
			// kept.
			foreach (SolmetorCellRange cellRange in mCustomViewCellRanges)
			{
				if (cellRange.Contains(cl))
				{
					return true;
				}
			}
			// Cells with a tag are always needed
			if (String.IsNullOrEmpty(cd.SymbolicTag))
			{
				// Row 400 and beyond is kept as reserve cells.
				if (cl.Row == 0 && cl.Column == 0 || // Result cell
					cl.Row >= 400 ||
					cl == mResultsQueue.WatchCellLocation ||
					cl == mJobPassFailCellLoc || // Global Pass cell
					cd is SolmetorCellEditGraphic)
				{
					return true;
				}
				if (cd.Control && cd is SolmetorCellString &&
					controlFunctionsToRetain.Contains(((SolmetorCellString)cd).ControlFunction))
				{
					return true;
				}
				return cd is SolmetorCellDialog || cd is SolmetorCellWizard;
			}
			return true;
		}

		//==========================================
		// Sensor Illumination					
		//==========================================
		private void CreateIlluminationResource()
		{
			mSolmetorIllumination = new SolmetorIllumination(SystemResource);
		}

		public bool IsIntegratedLightAttached()
		{
			if (mSolmetorIllumination == null || !Sensor.IsLightTypeSelectionSupported)
			{
				return false;
			}
			return (mSolmetorIllumination.IsIntegratedLightDetected());
		}

		private bool GetGuiReadySent()
		{
			lock (mGuiReadySentLock)
			{
				return mGuiReadySent;
			}
		}

		private void SetGuiReadySent(bool value)
		{
			lock (mGuiReadySentLock)
			{
				mGuiReadySent = value;
			}
		}

		#endregion Internal

		#region Events

		internal bool NeedMissingExpressions
		{
			get { return mNeedMissingExpressions; }
		}

		private void Socket_IspPacket(IspReader reader, int ispPacketLength)
		{
			mReader = reader;

			lock (mDataBuild)
			{
				int msgPosition = 0;

				while (msgPosition < ispPacketLength)
				{
					// Every message begins with a 4-byte length that counts itself, and the stream
					// is repositioned to each message start. A handler that reads less than its
					// message therefore cannot push the next message out of place. Example: in a
					// 30-byte packet holding messages of 12 and 18 bytes, reads start at 0 and
					// then 12, and the loop ends at 30.
					mReader.BaseStream.Position = msgPosition;
					int msgLen = mReader.ReadInt32();

					msgPosition += msgLen;
					// A zero or negative length would never advance the position, and a length
					// past the packet end would read into the next packet, so both abort the whole
					// packet.
					if (msgLen <= 0 || msgPosition > ispPacketLength)
					{
						throw new SolmetorNetworkException("Invalid ISP message length received");
					}

					// Handlers receive the length without the 4-byte prefix.
					HandleMessage(msgLen - 4);
				}
			}
		}

		private void Socket_SocketTimeout(object sender, EventArgs e)
		{
			SocketTimeout();
		}

		#endregion Events

		#region IServiceProvider

		// GetService
		//
		// Description
		//      Provide support for custom cells, they can request
		//        an image configuration.
		//
		public object GetService(Type serviceType)
		{
			// No service is provided while disconnected.
			if (mState == SolmetorInSightState.NotConnected)
			{
				return null;
			}

			var imageConfigurationService =
				serviceType == typeof(ITelvarenImageConfigureService) ||
				serviceType == typeof(ITelvarenMultiImageConfigureService) ||
				serviceType == typeof(ITelvarenRecommendedImageConfigureService) ||
				serviceType == typeof(ITelvarenMultiRecommendedImageConfigureService);
			if (imageConfigurationService)
			{
				// All four image configuration interfaces are served by the same provider
				// collection.
				return mImageConfigurationProviders;
			}
			bool resultsQueueService = serviceType == typeof(ITelvarenResultsQueueService);
			// Every results-queue interface is served by the same provider object.
			if (resultsQueueService)
			{
				return mResultsQueueServiceProvider;
			}
			bool multiResultsQueueService = serviceType == typeof(ITelvarenMultiResultsQueueService);
			if (multiResultsQueueService)
			{
				return mResultsQueueServiceProvider;
			}
			bool editResultsQueueService = serviceType == typeof(ITelvarenResultsQueueEditService);
			if (editResultsQueueService)
			{
				return mResultsQueueServiceProvider;
			}
			bool rejectActionResultsQueueService = serviceType == typeof(ITelvarenResultsQueueRejectActionService);
			if (rejectActionResultsQueueService)
			{
				return mResultsQueueServiceProvider;
			}
			bool autoSaveResultsQueueService = serviceType == typeof(ITelvarenResultsQueueAutoSaveService);
			if (autoSaveResultsQueueService)
			{
				return mResultsQueueServiceProvider;
			}
			// the UI view definition and state service
			if (serviceType == typeof(ITelvarenUIDocumentService))
			{
				if (mViewDefinitionServiceProvider != null)
				{
					return mViewDefinitionServiceProvider;
				}
			}
			// the vision validation service
			if (serviceType == typeof(ITelvarenVisionValidationService))
			{
				if (this.mVisionValidationProvider != null)
				{
					return this.mVisionValidationProvider;
				}
			}
			// sensor resource service
			if (serviceType == typeof(ITelvarenResource))
			{
				return SystemResource;
			}

			// Nothing found.
			return null;
		}

		public TService GetService<TService>()
		{
			return (TService)GetService(typeof(TService));
		}

		public List<string> GetAllLicenses()
		{
			List<string> licenses = new List<string>();
			if (mInSight.Sensor.LicensingSupported)
			{
				int nlic = 0;
				string license = mInSight.Sensor.GetSystemConfig("IPProtTotalLicenses");
				try
				{
					// If the count does not parse, the count stays 0 and an empty list is
					// returned.
					nlic = int.Parse(license);
				}
				catch (Exception exception)
				{
					TelvarenTrace.Comm.Isp.Error.TraceMessage(
						"GetAllLicenses: {0}",
						exception.Message);
				}
				// invalid number parse intended to be skipped
				// TotalLicenses are entered in List order with LicenseNum starting at 0
				for (int i = 0; i < nlic; i++)
				{
					string lic = mInSight.Sensor.GetSystemConfig("IPProtLicense", i);
					licenses.Add(lic);
				}
			}
			return licenses;
		}

		public void AddLicense(string license)
		{
			if (mInSight.Sensor.LicensingSupported)
			{
				mInSight.Sensor.SetSystemConfig("IPProtAddLicense", license);
			}
		}

		public void RemoveLicense(string license)
		{
			if (mInSight.Sensor.LicensingSupported)
			{
				mInSight.Sensor.SetSystemConfig("IPProtRemoveLicense", license);
			}
		}
		public SolmetorInSightJobEncryption JobEncryption
		{
			set
			{
				if (State == SolmetorInSightState.NotConnected)
				{
					throw new SolmetorNotConnectedException();
				}
				// On sensors without job encryption the setting is ignored silently.
				if (!mInSight.Sensor.JobEncryptionSupported)
				{
					return;
				}
				string value2;
				// Legacy is sent as "0" and Fast as "1". Any other value throws.
				if (value == SolmetorInSightJobEncryption.Legacy)
				{
					value2 = "0";
				}
				else
				{
					if (value != SolmetorInSightJobEncryption.Fast)
					{
						throw new ArgumentOutOfRangeException();
					}
					value2 = "1";
				}

				// The sensor must echo back the value it was sent, otherwise the set is reported
				// as failed.
				if (mInSight.Sensor.SetSystemConfig("JobEncryptionType", value2) != value2)
				{
					throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.SetPropertyError);
				}
			}
		}

		private bool RangeContainIpProtection(SolmetorCellRange range)
		{
			if (Results == null)
			{
				return false;
			}

			SolmetorCellCollection resultCells = Results.Cells;
			// An invalid range means the whole result is checked.
			if (range.IsValid)
			{
				resultCells = Results.Cells.GetCells(range);
			}

			foreach (SolmetorCell cell in resultCells)
			{
				if (cell.ProtectionState != SolmetorCellIPProtection.None)
				{
					return true;
				}
			}

			return false;
		}

		public bool EncryptionInUse(SolmetorCellRange range, out SolmetorInSightJobEncryption jobEncryption)
		{
			jobEncryption = SolmetorInSightJobEncryption.Legacy;
			if (State == SolmetorInSightState.NotConnected)
			{
				return false;
			}

			// Encryption counts as in use only if at least one cell in the range is protected.
			if (!RangeContainIpProtection(range))
			{
				return false;
			}

			if (!mInSight.Sensor.JobEncryptionSupported)
			{
				jobEncryption = SolmetorInSightJobEncryption.Legacy;
			}
			else
			{
				string status = mInSight.Sensor.GetSystemConfig("JobEncryptionType");
				// "-1" means no encryption is in use. A status other than "-1", "0" or "1",
				// including "UNKNOWN", is reported as Legacy.
				if (status == "-1")
				{
					return false;
				}
				if (status == "0")
				{
					jobEncryption = SolmetorInSightJobEncryption.Legacy;
				}
				else if (status == "1")
				{
					jobEncryption = SolmetorInSightJobEncryption.Fast;
				}
				else if (status == "UNKNOWN")
				{
					jobEncryption = SolmetorInSightJobEncryption.Legacy;
				}
			}
			return true;
		}
		#endregion IServiceProvider
		#endregion Methods
	}

}
