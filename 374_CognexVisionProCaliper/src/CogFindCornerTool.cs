/*
 * Finds a corner as the intersection of two lines by handing the work to two child line-finding
 * tools, A and B. Both children share one image and take their parameters from sub-objects of a
 * single corner run-parameter object. The setters for the image, the run parameters and the
 * record-enable masks push each change down to both children and then raise Changed with this
 * class's flag bits. To build a record, the tool asks each child for its own record and merges the
 * two, collecting paired graphics A first and offsetting shape IDs by 1000 for A and 2000 for B so
 * they stay distinct. The found-corner marker is drawn here from the stored result, and the
 * FoundCorners bit is cleared before the masks reach the children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
	/// <summary>
	/// Tool which finds a corner in a provided image, as defined by the intersection of two lines.
	/// </summary>
	[Serializable()]
	[CogDocSummary(@"Tool which finds a corner in a provided image, as defined by the intersection of two lines.")]
	[System.ComponentModel.Editor("Cognex.VisionPro.Caliper.CogFindCornerEditV2, Cognex.VisionPro.Caliper.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[CogDefaultToolOutputTerminal(0, "Result.CornerFound", "Result.CornerFound")]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminal(1, "Result.CornerX", "Result.CornerX")]
	[CogDefaultToolOutputTerminal(2, "Result.CornerY", "Result.CornerY")]
	public class CogFindCornerTool : CogToolBase
	{
		#region Private data members

		/// <summary>
		/// Child tool for the first line. Each constructor and the InputImage and RunParams setters
		/// re-point its RunParams and InputImage so they match this tool's own.
		/// </summary>
		private CogFindLineTool mFindLineToolA;
		private CogFindLineTool mFindLineToolB;

		/// <summary>
		/// Holds the parameters for both lines. GetFindLineA and GetFindLineB hand out the per-line
		/// objects the children run with, so replacing this object means re-wiring both children,
		/// as the RunParams setter does.
		/// </summary>
		private CogFindCorner mRunParams;
		[CogSerializationOptions(CogSerializationOptionsConstants.Minimize)]
		private CogImage8Grey mInputImage;
		[CogSerializationOptions(CogSerializationOptionsConstants.SkipGui)]
		private CogFindCornerResult mResult;
		#endregion // Private data members

		#region Private functions

		/// <summary>
		/// Forwards a run-parameter change as an operator-modified change of the tool, but only
		/// when the event's state flags share a bit with the fixed mask. Changes that carry no such
		/// bit are dropped without raising anything.
		/// </summary>
		private void OnRunParamsChanged(object sender, CogChangedEventArgs eventArgs)
		{
			if ((eventArgs.StateFlags & 237L) != 0)
			{
				OnChanged(CogToolBase.SfOperatorModified);
			}
		}

		/// <summary>
		/// Pushes this tool's three stored masks down to both children by casting the integers to
		/// the children's enums, so each bit keeps its position. Must run after any mask changes
		/// and after the children or their parameters are rebuilt.
		/// </summary>
		private void SetLineToolRecordFlags()
		{
			mFindLineToolA.CurrentRecordEnable = (CogFindLineCurrentRecordConstants)(CurrentRecordEnable_);
			// FoundCorners is cleared because the corner marker is built by this tool, in
			// CreateLastRunFoundCornerRecord, from its own result. The children receive only the
			// remaining last-run bits.
			mFindLineToolA.LastRunRecordEnable = (CogFindLineLastRunRecordConstants)(LastRunRecordEnable_ & ~(int)CogFindCornerLastRunRecordConstants.FoundCorners);
			mFindLineToolA.LastRunRecordDiagEnable = (CogFindLineLastRunRecordDiagConstants)LastRunRecordDiagEnable_;

			// Both line tools get the full current-record mask, since the merge needs the same
			// sub-records from each.
			mFindLineToolB.CurrentRecordEnable = (CogFindLineCurrentRecordConstants)(CurrentRecordEnable_);
			// Same masking as for line A, so neither child is handed the FoundCorners bit.
			mFindLineToolB.LastRunRecordEnable = (CogFindLineLastRunRecordConstants)(LastRunRecordEnable_ & ~(int)CogFindCornerLastRunRecordConstants.FoundCorners);
			mFindLineToolB.LastRunRecordDiagEnable = (CogFindLineLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
		}

		#endregion // Private functions

		#region Constructors

		/// <summary>
		/// Construct a deep copy of the supplied corner finder tool.
		/// </summary>
		/// <param name="pOther">The corner finder tool to be copied.</param>
		/// <exception cref="ArgumentNullException">If pOther is NULL.</exception>
		[CogDocSummary(@"Construct a deep copy of the supplied corner finder tool.")]
		[CogDocParam("pOther", "The corner finder tool to be copied.")]
		[CogDocException("T:System.ArgumentNullException", "If pOther is NULL.")]
		public CogFindCornerTool(CogFindCornerTool pOther)
			: base(pOther)
		{
			//This within the try block so that malloc errors will throw and not crash
			try
			{
				// Checked before any member of pOther is read. The catch below then disposes this
				// partly built object and rethrows.
				if (pOther == null)
				{
					throw new ArgumentNullException("pOther");
				}

				//Clone all the data members
				mFindLineToolA = new CogFindLineTool(pOther.mFindLineToolA); if (mFindLineToolA == null) throw new OutOfMemoryException("CogFindCornerTool");
				// These children are copies of pOther's, but their RunParams are replaced just
				// below so they run with this copy's parameter sub-objects and not pOther's.
				mFindLineToolB = new CogFindLineTool(pOther.mFindLineToolB); if (mFindLineToolB == null) throw new OutOfMemoryException("CogFindCornerTool");

				mRunParams = new CogFindCorner(pOther.mRunParams); if (mRunParams == null) throw new OutOfMemoryException("CogFindCornerTool");
                // The detached state is copied, and the handler is subscribed only when the source
                // was attached. A copy of a detached tool therefore also stays detached from its
                // run parameters.
                bool runParamEventsDetached = pOther.mRunParamEventsDetached;
			    mRunParamEventsDetached = runParamEventsDetached;
                if (!runParamEventsDetached)
			       mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
				// Points the children at the freshly copied mRunParams, so edits to the copy's
				// parameters reach the copy's line tools and not the source tool's.
				mFindLineToolA.RunParams = mRunParams.GetFindLineA();
				mFindLineToolB.RunParams = mRunParams.GetFindLineB();

				SetLineToolRecordFlags();
		
				// The pixels are duplicated, so the copy and the source do not share an image
				// buffer. A null source image leaves mInputImage null, and both children receive
				// null below.
				if (pOther.mInputImage != null)
				{
					mInputImage = pOther.mInputImage.Copy(CogImageCopyModeConstants.CopyPixels);
					if (mInputImage == null) throw new OutOfMemoryException("CogFindCornerTool");
				}

				mFindLineToolA.InputImage = mInputImage;
				mFindLineToolB.InputImage = mInputImage;

				// A source with no result yet leaves mResult null in the copy as well.
				if (pOther.mResult != null)
				{
					mResult = new CogFindCornerResult(pOther.mResult); if (mResult == null) throw new OutOfMemoryException("CogFindCornerTool");
				}

			}
			catch
			{
				// Any failure, including the null check or an OutOfMemoryException, disposes
				// whatever was built so far and then rethrows the original exception.
				Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Construct a default corner finder tool.
		/// </summary>
		[CogDocSummary(@"Construct a default corner finder tool.")]
		public CogFindCornerTool()
		{
			//This within the try block so that malloc errors will throw and not crash
			try
			{
				//Construct all the data members with default constructors
				mFindLineToolA = new CogFindLineTool(); if (mFindLineToolA == null) throw new OutOfMemoryException("CogFindCornerTool");
				mFindLineToolB = new CogFindLineTool(); if (mFindLineToolB == null) throw new OutOfMemoryException("CogFindCornerTool");

                // A new tool starts attached: mRunParamEventsDetached has its default value of
                // false, so the handler is subscribed without a check.
                mRunParams = new CogFindCorner(); if (mRunParams == null) throw new OutOfMemoryException("CogFindCornerTool");
                mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
				mFindLineToolA.RunParams = mRunParams.GetFindLineA();
				mFindLineToolB.RunParams = mRunParams.GetFindLineB();

				// Every current and last-run record is enabled by default. SetLineToolRecordFlags
				// below passes these masks to the children.
				CurrentRecordEnable_ = (int)CogFindCornerCurrentRecordConstants.All;
				LastRunRecordEnable_ = (int)CogFindCornerLastRunRecordConstants.All;
				LastRunRecordDiagEnable_ = (int)CogFindCornerLastRunRecordDiagConstants.EdgeletDiag;  // edgelet diag always on
				LastRunLastRunRecordDiagEnable_ = (int)CogFindCornerLastRunRecordDiagConstants.EdgeletDiag; // edgelet diag always on

				SetLineToolRecordFlags();
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Relies on the base constructor having filled mRunParams, both child tools and
		/// mInputImage, since they are used here without being assigned. Only the event
		/// subscription and the child wiring are rebuilt.
		/// </summary>
		private CogFindCornerTool(System.Runtime.Serialization.SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
            // Forced to false so a deserialized tool always subscribes to its run parameters,
            // whatever state the saved tool was in.
            mRunParamEventsDetached = false;
			//This within the try block so that malloc errors will throw and not crash
			bool bDisposeBase = false;
			try
			{
                if (!mRunParamEventsDetached)
                    mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
                // Ties the children to the deserialized mRunParams sub-objects, the same wiring
                // the other constructors do.
                mFindLineToolA.RunParams = mRunParams.GetFindLineA();
                mFindLineToolB.RunParams = mRunParams.GetFindLineB();
				SetLineToolRecordFlags();
		
				// The children get the deserialized image, or null if there is none.
				mFindLineToolA.InputImage = mInputImage;
				mFindLineToolB.InputImage = mInputImage;
			}
			catch
			{
				//This is required here because Dispose(true) may not be called 
				//if the constructor fails - CodeAnalysis issue
				if(!bDisposeBase)
				{
					Dispose(true);
				} //End if
				throw;
			}
		}
		#endregion // Constructors

		#region Events

		#region Record enable flags

		/// <summary>
		/// This class's flag bits start at 32, and each later bit doubles the previous one:
		/// LastRunRecordEnable 32, LastRunRecordDiagEnable 64, CurrentRecordEnable 128, InputImage
		/// 256, RunParams 512, Result 1024.
		/// </summary>
		private const long SfBaseFlag = 32L;

		[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		new public const long SfLastRunRecordEnable = SfBaseFlag;

		[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		new public const long SfLastRunRecordDiagEnable = SfLastRunRecordEnable << 1;

		[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		new public const long SfCurrentRecordEnable = SfLastRunRecordDiagEnable << 1;

		[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public new const long SfInputImage = SfCurrentRecordEnable << 1;
		[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
		public new const long SfRunParams = SfInputImage << 1;
		[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Result may have changed.")]
		public new const long SfResult = SfRunParams << 1;

		/// <summary>
		/// The first bit past this class's flags: 1024 shifted left by one gives 2048.
		/// </summary>
		protected new const long SfNextSf = SfResult << 1;

		/// <summary>
		/// Enable creation of records by bitwise ORing the appropriate <see cref="CogFindCornerCurrentRecordConstants">CurrentRecordConstants</see>.
		/// </summary>
		[CogDocEvent(@"E:Cognex.VisionPro.ICogChangedEvent.Changed","Fires when this property changes.")]
		[CogDocSummary(@"Enable creation of records by bitwise ORing the appropriate CurrentRecordConstants.")]
		public new CogFindCornerCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				return (CogFindCornerCurrentRecordConstants)CurrentRecordEnable_;
			}
			set
			{
				// Assigning the value already stored does nothing: no child update and no Changed
				// event.
				if ((int)value != CurrentRecordEnable_)
				{
					CurrentRecordEnable_ = (int)value;
					// The children are updated before Changed fires, so handlers already see the
					// new mask on both line tools.
					SetLineToolRecordFlags();
					OnChanged(CogToolBase.SfOperatorModified | CogFindCornerTool.SfCurrentRecordEnable);
				}
			}
		}

		/// <summary>
		/// Enable creation of records by bitwise ORing the appropriate 
		/// <see cref="CogFindCornerLastRunRecordConstants">LastRunRecordConstants</see>.
		/// </summary>
		[CogDocEvent(@"E:Cognex.VisionPro.ICogChangedEvent.Changed","Fires when this property changes.")]
		[CogDocSummary(@"Enable creation of records by bitwise ORing the appropriate LastRunRecordConstants.")]
		public new CogFindCornerLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				return (CogFindCornerLastRunRecordConstants)LastRunRecordEnable_;
			}
			set
			{
				// Same no-op rule as CurrentRecordEnable. The FoundCorners bit stays stored here,
				// even though SetLineToolRecordFlags strips it for the children.
				if ((int)value != LastRunRecordEnable_)
				{
					LastRunRecordEnable_ = (int)value;
					SetLineToolRecordFlags();
					OnChanged(2L | CogFindCornerTool.SfLastRunRecordEnable);
				}
			}
		}

		/// <summary>
		/// Enable creation of records by bitwise ORing the appropriate 
		/// <see cref="CogFindCornerLastRunRecordDiagConstants">LastRunRecordDiagConstants</see>.
		/// These are diagnostic records that may cause the tool to have a longer execution time.
		/// </summary>
		[CogDocEvent(@"E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
		[CogDocSummary(@"Enable creation of records by bitwise ORing the appropriate LastRunRecordDiagConstants. These are diagnostic records that may cause the tool to have a longer execution time.")]
		public new CogFindCornerLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				return (CogFindCornerLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
			}
			set
			{
				// The comparison is on the raw integer, so a change to any single bit refreshes
				// both children.
				if ((int)value != LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = (int)value;
					SetLineToolRecordFlags();
					OnChanged(CogFindCornerTool.SfLastRunRecordDiagEnable);
				}
			}
		}

		#endregion

		#region Input image

		/// <summary>
		/// Sets/Gets the imiage used to perform the find corner inspection.
		/// </summary>
		[CogDocEvent(@"E:Cognex.VisionPro.ICogChangedEvent.Changed","Fires when this property changes.")]
		[CogFilterThreshold(CogFilterThresholdConstants.ForDebug)]
		[CogDocSummary(@"Sets/Gets the imiage used to perform the find corner inspection.")]
		public CogImage8Grey InputImage
		{
			get
			{
				return mInputImage;
			}
			set
			{
				// Compared by reference, so setting the same image object again raises no event.
				// Null is accepted and passed on to both children.
				if(value != mInputImage)
				{
					mInputImage = value;
					mFindLineToolA.InputImage = value;
					mFindLineToolB.InputImage = mInputImage;
					OnChanged(CogToolBase.SfOperatorModified | CogFindCornerTool.SfInputImage);
				}
			}
		}
		#endregion

		#region Run parameters

		/// <summary>
		/// The run parameters for this corner finder tool.
		/// </summary>
		[CogDocEvent(@"E:Cognex.VisionPro.ICogChangedEvent.Changed","Fires when this property changes.")]
		[CogFilterThreshold(CogFilterThresholdConstants.ForDebug)]
		[CogDocSummary(@"The run parameters for this corner finder tool.")]
		public CogFindCorner RunParams
		{
			get
			{
				return mRunParams;
			}
			set
			{
				// Null is rejected because the children's per-line parameters are read from the
				// new object straight after.
				if(value == null)
				{
					throw new System.ArgumentNullException("RunParams");
				}

                CogFindCorner oldRunParams = mRunParams; // Cache oldRunParams in local variable to avoid getter call
				if(value != oldRunParams)
				{
					// The handler is removed from the outgoing object first, so later edits to the
					// old parameters no longer mark this tool modified. When the tool is detached
					// no handler was attached, so none is removed.
					if ( (!mRunParamEventsDetached) && (oldRunParams != null) )
			            mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
					mRunParams = value;
					if (!mRunParamEventsDetached)
			            mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
					
					// Both children switch to the new object's per-line parameters; without this
					// they would keep running with the old object's.
					mFindLineToolA.RunParams = mRunParams.GetFindLineA();
					mFindLineToolB.RunParams = mRunParams.GetFindLineB();
					OnChanged(CogToolBase.SfOperatorModified | SfRunParams);
				}
			}
		}
		#endregion

		#region Results

		/// <summary>
		/// Results from the last invocation of Run.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.ForDebug)]
		[CogDocSummary(@"Results from the last invocation of Run.")]
		public new CogFindCornerResult Result
		{
			get
			{
				// May be null, as when a copied tool's source had no result;
				// CreateLastRunFoundCornerRecord checks for this.
				return mResult;
			}
		}
		#endregion // Results

		#region RunParamEventsDetached

		[CogDocSummary(@"For Cognex internal use only.")]
        public bool RunParamEventsDetached
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mRunParamEventsDetached;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only a real change toggles the subscription, so repeated calls with the same
                // value do not add the handler twice.
                if (value != mRunParamEventsDetached)
                {
                    mRunParamEventsDetached = value;
                    if (value)
                        mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
                    else
                    {
                        // Re-attaching raises SfOperatorModified because run-parameter changes
                        // made while detached reached no handler and were never reported.
                        mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
                        OnChanged(CogToolBase.SfOperatorModified);
                    }
                }
            }
        }
		#endregion

		#endregion // Events

        /// <summary>
        /// True while OnRunParamsChanged is not subscribed to mRunParams. The RunParams setter and
        /// the copy and deserialization constructors consult it before touching the subscription.
        /// </summary>
        private bool mRunParamEventsDetached;		

		#region Protected functions

		protected override object Clone()
		{
			// A deep copy through the copy constructor, so the clone has its own children,
			// parameters and image pixels.
			return new CogFindCornerTool(this);
		}

		/// <summary>
		/// Builds the current record from the two children's current records rather than from this
		/// tool's fields. Each nested level is entered only when its sub-records exist, so a
		/// missing level leaves the merged record shorter instead of failing. The recorded image
		/// comes from A's record content.
		/// </summary>
		protected override void InternalCreateCurrentRecord(ICogRecord pNewRecord, int currentRecordEnable)
		{
			// Call CreateCurrentRecord on the child caliper tools
			ICogRecord recordA = mFindLineToolA.CreateCurrentRecord();
			ICogRecord recordB = mFindLineToolB.CreateCurrentRecord();

			/*****
			 * Input image
			 *****/
			if (recordA != null && recordB != null)
			{
				ICogRecords subA = recordA.SubRecords;
				ICogRecords subB = recordB.SubRecords;

				if (subA != null && subB != null && subA.ContainsKey("InputImage"))
				{
					ICogRecord recA = subA["InputImage"];
					ICogRecord recB = subB["InputImage"];

					if (recA != null && recB != null)
					{
						// The image placed in the merged record is A's, taken from its record
						// content; B's image content is not used.
						CogImage8Grey inputImage = recA.Content as CogImage8Grey;
						if (inputImage != null)
						{
							// FindCorner's CurrentRecord always includes the input image.
							CogRecord inputImageRecord = new CogRecord("InputImage", typeof(CogImage8Grey),
								CogRecordUsageConstants.RecordedInput, false, inputImage, "InputImage");
							// The expected shapes and caliper regions below are nested under this
							// image record, not added to pNewRecord directly.
							pNewRecord.SubRecords.Add(inputImageRecord);

							/****
							 * Find corner inputs
							 ****/
							subA = recA.SubRecords;
							subB = recB.SubRecords;

							if (subA != null && subB != null)
							{
								/******
								 * Expected shape
								 ******/
								ICogRecord expectedShapeRecA = null;
								ICogRecord expectedShapeRecB = null;

								if (subA.ContainsKey("ExpectedShapeSegment") && subB.ContainsKey("ExpectedShapeSegment"))
								{
									expectedShapeRecA = subA["ExpectedShapeSegment"];
									expectedShapeRecB = subB["ExpectedShapeSegment"];

									CogLineSegment expectedShapeSegmentA = expectedShapeRecA.Content as CogLineSegment;
									CogLineSegment expectedShapeSegmentB = expectedShapeRecB.Content as CogLineSegment;

									// Either segment alone is enough. The collection then holds
									// one graphic, or two, A then B, when both exist.
									if (expectedShapeSegmentA != null || expectedShapeSegmentB != null)
									{
										CogGraphicCollection graphics = new CogGraphicCollection();
										if (expectedShapeSegmentA != null)
											graphics.Add(expectedShapeSegmentA);
										if (expectedShapeSegmentB != null)
											graphics.Add(expectedShapeSegmentB);

										CogRecord expectedShapeRec = new CogRecord("ExpectedShapeSegment",
										typeof(CogGraphicCollection), CogRecordUsageConstants.Input,
										true, graphics, "ExpectedShapeSegment");
										inputImageRecord.SubRecords.Add(expectedShapeRec);
									}
								}

								/****
								 * Caliper regions
								 ****/
								if (subA.ContainsKey("CaliperRegions") && subB.ContainsKey("CaliperRegions"))
								{
									recA = subA["CaliperRegions"];
									recB = subB["CaliperRegions"];

									CogGraphicCollection regionsA = recA.Content as CogGraphicCollection;
									CogGraphicCollection regionsB = recB.Content as CogGraphicCollection;

									// Regions are concatenated A then B. For example, three
									// regions from A and four from B give a seven-item collection
									// whose first three come from A.
									if (regionsA != null || regionsB != null)
									{
										CogGraphicCollection graphics = new CogGraphicCollection();
										if (regionsA != null)
										{
											int count = regionsA.Count;
											for (int indexRegion = 0; indexRegion < count; indexRegion++)
												graphics.Add(regionsA[indexRegion]);
										}
										if (regionsB != null)
										{
											int count = regionsB.Count;
											for (int indexRegion = 0; indexRegion < count; indexRegion++)
												graphics.Add(regionsB[indexRegion]);
										}

										CogRecord caliperRegionsRec = new CogRecord("CaliperRegions",
											typeof(CogGraphicCollection), CogRecordUsageConstants.Input,
											true, graphics, "CaliperRegions");
										inputImageRecord.SubRecords.Add(caliperRegionsRec);
									}
								}
							}
						}
					}
				}
			}
		}
		
		#region CreateLastRun helper methods

		/// <summary>
		/// Merges the children's expected line segments into one collection under the last-run
		/// input image record. Both children must have the key, and at least one content must be a
		/// CogLineSegment, or nothing is added.
		/// </summary>
		protected void CreateLastRunExpectedShapeSegmentRecord(ICogRecord pInputImageRecord, ICogRecords pSubA, ICogRecords pSubB)
		{
			if (pSubA.ContainsKey("ExpectedShapeSegment")
				&& pSubB.ContainsKey("ExpectedShapeSegment"))
			{
				ICogRecord recSegA = pSubA["ExpectedShapeSegment"];
				ICogRecord recSegB = pSubB["ExpectedShapeSegment"];

				CogLineSegment segmentA = recSegA.Content as CogLineSegment;
				CogLineSegment segmentB = recSegB.Content as CogLineSegment;

				if (segmentA != null || segmentB != null)
				{
					CogGraphicCollection graphics = new CogGraphicCollection();
					if (segmentA != null)
						graphics.Add(segmentA);
					if (segmentB != null)
						graphics.Add(segmentB);

					CogRecord segmentRec = new CogRecord("ExpectedShapeSegment",
						typeof(CogGraphicCollection), CogRecordUsageConstants.RecordedOutput,
						false, graphics, "ExpectedShapeSegment");
					pInputImageRecord.SubRecords.Add(segmentRec);
				}
			}
		}

		/// <summary>
		/// Concatenates the children's best-fit graphic collections, A's items first, into one
		/// BestFitShape record. Nothing is added when either child lacks the key or when neither
		/// content is a collection.
		/// </summary>
		protected void CreateLastRunBestFitShapeRecord(ICogRecord pInputImageRecord, ICogRecords pSubA, ICogRecords pSubB)
		{
			if (pSubA.ContainsKey("BestFitShape")
				&& pSubB.ContainsKey("BestFitShape"))
			{
				ICogRecord recGraphicsA = pSubA["BestFitShape"];
				ICogRecord recGraphicsB = pSubB["BestFitShape"];

				CogGraphicCollection graphicsA = recGraphicsA.Content as CogGraphicCollection;
				CogGraphicCollection graphicsB = recGraphicsB.Content as CogGraphicCollection;

				if (graphicsA != null || graphicsB != null)
				{
					CogGraphicCollection graphicsC = new CogGraphicCollection();
					if (graphicsA != null)
					{
						int count = graphicsA.Count;
						for (int indexFit = 0; indexFit < count; indexFit++)
							graphicsC.Add(graphicsA[indexFit]);
					}
					if (graphicsB != null)
					{
						int count = graphicsB.Count;
						for (int indexFit = 0; indexFit < count; indexFit++)
							graphicsC.Add(graphicsB[indexFit]);
					}

					CogRecord recGraphicsC = new CogRecord("BestFitShape",
						typeof(CogGraphicCollection), CogRecordUsageConstants.RecordedOutput,
						false, graphicsC, "BestFitShape");
					pInputImageRecord.SubRecords.Add(recGraphicsC);
				}
			}
		}

		/// <summary>
		/// Pairs the two best-fit segments the same way the expected-segment helper pairs the
		/// expected ones.
		/// </summary>
		protected void CreateLastRunBestFitShapeSegmentRecord(ICogRecord pInputImageRecord, ICogRecords pSubA, ICogRecords pSubB)
		{
			if (pSubA.ContainsKey("BestFitShapeSegment")
				&& pSubB.ContainsKey("BestFitShapeSegment"))
			{
				ICogRecord recSegA = pSubA["BestFitShapeSegment"];
				ICogRecord recSegB = pSubB["BestFitShapeSegment"];

				CogLineSegment segmentA = recSegA.Content as CogLineSegment;
				CogLineSegment segmentB = recSegB.Content as CogLineSegment;

				if (segmentA != null || segmentB != null)
				{
					CogGraphicCollection graphics = new CogGraphicCollection();
					if (segmentA != null)
						graphics.Add(segmentA);
					if (segmentB != null)
						graphics.Add(segmentB);

					CogRecord segmentRec = new CogRecord("BestFitShapeSegment",
						typeof(CogGraphicCollection), CogRecordUsageConstants.RecordedOutput,
						false, graphics, "BestFitShapeSegment");
					pInputImageRecord.SubRecords.Add(segmentRec);
				}
			}
		}

		/// <summary>
		/// Merges the children's composite result graphics into one collection and renumbers each
		/// shape's ID so A and B stay apart. Items that are not CogCompositeShape are skipped.
		/// </summary>
		protected void CreateLastRunCompositeResultGraphicsRecord(ICogRecord pInputImageRecord, ICogRecords pSubA, ICogRecords pSubB)
		{
			if (pSubA.ContainsKey("CompositeResultGraphics")
				&& pSubB.ContainsKey("CompositeResultGraphics"))
			{
				ICogRecord recGraphicsA = pSubA["CompositeResultGraphics"];
				ICogRecord recGraphicsB = pSubB["CompositeResultGraphics"];

				CogGraphicCollection graphicsA = recGraphicsA.Content as CogGraphicCollection;
				CogGraphicCollection graphicsB = recGraphicsB.Content as CogGraphicCollection;

				if (graphicsA != null || graphicsB != null)
				{
					CogGraphicCollection graphicsC = new CogGraphicCollection();
					if (graphicsA != null)
					{
						int count = graphicsA.Count;
						for (int indexResult = 0; indexResult < count; indexResult++)
						{
							// Add an offset to the line IDs to make them unique
							CogCompositeShape shape = graphicsA[indexResult] as CogCompositeShape;
							if (shape != null)
							{
								// The shape object taken from the child record is changed itself,
								// not a copy. ID 5 from A becomes 1005, and the same ID 5 from B
								// below becomes 2005.
								shape.ID = shape.ID + 1000;
								graphicsC.Add(shape);
							}
						}
					}
					if (graphicsB != null)
					{
						int count = graphicsB.Count;
						for (int indexResult = 0; indexResult < count; indexResult++)
						{
							// Add an offset to the line IDs to make them unique
							CogCompositeShape shape = graphicsB[indexResult] as CogCompositeShape;
							if (shape != null)
							{
								shape.ID = shape.ID + 2000;
								graphicsC.Add(shape);
							}
						}
					}

					CogRecord recGraphicsC = new CogRecord("CompositeResultGraphics",
						typeof(CogGraphicCollection), CogRecordUsageConstants.RecordedOutput,
						false, graphicsC, "CompositeResultGraphics");
					pInputImageRecord.SubRecords.Add(recGraphicsC);
				}
			}
		}
		
		/// <summary>
		/// Adds a green plus marker at the found corner when the FoundCorners bit is set in
		/// lastRunRecordEnable and the stored result reports a corner. With no result, or no corner
		/// found, nothing is added.
		/// </summary>
		protected void CreateLastRunFoundCornerRecord(ICogRecord pInputImageRecord, int lastRunRecordEnable)
		{
			if ((lastRunRecordEnable & (int)CogFindCornerLastRunRecordConstants.FoundCorners) != 0)
			{
				CogFindCornerResult cornerResult = mResult;
				if (cornerResult != null && cornerResult.CornerFound)
				{
					double x = mResult.CornerX;
					double y = mResult.CornerY;

					CogPointMarker mark = new CogPointMarker();
					// Centred on the corner, with rotation 0 and size 20.
					mark.SetCenterRotationSize(x, y, 0, 20);
					mark.Interactive = true;
					mark.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
					mark.Color = CogColorConstants.Green;
					mark.GraphicType = CogPointMarkerGraphicTypeConstants.Plus;
					// Each coordinate is shown to three decimals; for example, x 12.5 and y 3 give
					// "X: 12.500, Y: 3.000".
					string tipText = String.Format("X: {0:F3}, Y: {1:F3}", x, y);
					mark.TipText = tipText;

					CogRecord fcRecord = new CogRecord("FoundCorner",
						typeof(CogPointMarker), CogRecordUsageConstants.RecordedOutput,
						false, mark, "FoundCorner");
					pInputImageRecord.SubRecords.Add(fcRecord);
				}
			}
		}

		/// <summary>
		/// Builds the last-run input image record from A's image, then attaches the merged child
		/// graphics and the corner marker beneath it. B must also have an InputImage record, but
		/// only A's image is used.
		/// </summary>
		protected void CreateLastRunInputImageRecord(ICogRecord pNewRecord, ICogRecords pSubA, ICogRecords pSubB, int lastRunRecordEnable)
		{
			if (pSubA != null && pSubB != null && pSubA.ContainsKey("InputImage"))
			{
				ICogRecord recA = pSubA["InputImage"];
				ICogRecord recB = pSubB["InputImage"];

				if (recA != null && recB != null)
				{
					CogImage8Grey imageA = recA.Content as CogImage8Grey;
					if (imageA != null)
					{
						CogRecord recordInputImage = new CogRecord("InputImage",
							typeof(CogImage8Grey), CogRecordUsageConstants.RecordedOutput,
							false, imageA, "InputImage");

						pNewRecord.SubRecords.Add(recordInputImage);

						pSubA = recA.SubRecords;
						pSubB = recB.SubRecords;
						
						// The order of these calls sets the order of the sub-records under the
						// input image; the corner marker comes last when present.
						CreateLastRunExpectedShapeSegmentRecord(recordInputImage, pSubA, pSubB);
						CreateLastRunBestFitShapeRecord(recordInputImage, pSubA, pSubB);
						CreateLastRunBestFitShapeSegmentRecord(recordInputImage, pSubA, pSubB);
						CreateLastRunCompositeResultGraphicsRecord(recordInputImage, pSubA, pSubB);
						CreateLastRunFoundCornerRecord(recordInputImage, lastRunRecordEnable);
					}
				}
			}
		}

		protected void ForceLastRunRegionInputImage(ICogRecords pSub)
		{
			if (pSub != null && pSub.ContainsKey("InputImage"))
			{
				ICogRecord rec = pSub["InputImage"];
				if (rec != null)
				{
					CogImage8Grey image = rec.Content as CogImage8Grey;
					if (image != null)
					{
						new CogRecord("InputImage",
							typeof(CogImage8Grey), CogRecordUsageConstants.RecordedOutput,
							false, image, "InputImage");
					}
				}
			}
		}

		// Create ProjectionGraph sub-record for region CogRecord
		protected void CreateLastRunRegionProjectionGraphRecord(ICogRecord pRegionRecord, ICogRecords pSub)
		{
			// Wraps the region's ProjectionGraph composite shape, when present, in a new record
			// under the given region record; the record holds the same shape object. An absent
			// key, a null record or another content type adds nothing.
			if (pSub != null && pSub.ContainsKey("ProjectionGraph"))
			{
				ICogRecord rec = pSub["ProjectionGraph"];
				if (rec != null)
				{
					CogCompositeShape shape = rec.Content as CogCompositeShape;
					if (shape != null)
					{
						CogRecord projRecord = new CogRecord("ProjectionGraph",
							typeof(CogCompositeShape), CogRecordUsageConstants.RecordedOutput,
							false, shape, "ProjectionGraph");
						pRegionRecord.SubRecords.Add(projRecord);
					}
				}
			}
		}

		// Create FilteredProjectionGraph sub-record for region CogRecord
		protected void CreateLastRunRegionFilteredProjectionGraphRecord(ICogRecord pRegionRecord, ICogRecords pSub)
		{
			// Does the same for FilteredProjectionGraph, with the same rules on missing or
			// mistyped content.
			if (pSub != null && pSub.ContainsKey("FilteredProjectionGraph"))
			{
				ICogRecord rec = pSub["FilteredProjectionGraph"];
				if (rec != null)
				{
					CogCompositeShape shape = rec.Content as CogCompositeShape;
					if (shape != null)
					{
						CogRecord projRecord = new CogRecord("FilteredProjectionGraph",
							typeof(CogCompositeShape), CogRecordUsageConstants.RecordedOutput,
							false, shape, "FilteredProjectionGraph");
						pRegionRecord.SubRecords.Add(projRecord);
					}
				}
			}
		}

		// Create the FoundEdges sub-record for region CogRecord
		protected void CreateLastRunRegionFoundEdgesRecord(ICogRecord pRegionRecord, ICogRecords pSub, string pName)
		{
			if (pSub != null && pSub.ContainsKey("FoundEdges"))
			{
				ICogRecord rec = pSub["FoundEdges"];
				if (rec != null)
				{
					CogCompositeShape compShape = rec.Content as CogCompositeShape;
					if (compShape != null)
					{
						// We have to add a large offset to the IDs of the FoundEdges records, so they are
						// unique when combined with the rest of the results in CompositeResultGraphics.
						// The A and B caliper offset are different to ensure uniqueness.
						int idOffset = string.Equals("A", pName) ? 1000 : 2000;
						// The offset is chosen by pName: "A" adds 1000 and any other name adds
						// 2000. For example, ID 3 becomes 1003 for A and 2003 for B, changed on
						// the child's shape object in place.
						int id = compShape.ID + idOffset;
						compShape.ID = id;

						CogRecord srRecord = new CogRecord("FoundEdges",
							typeof(CogCompositeShape), CogRecordUsageConstants.RecordedOutput,
							false, compShape, "FoundEdges");
						pRegionRecord.SubRecords.Add(srRecord);
					}
				}
			}
		}

		// Build the results information in the LastRunRecord
		protected void CreateLastRunRegionDataRecords(ICogRecord pNewRecord, ICogRecords pSub, string pName)
		{
			if (pSub != null)
			{
				// Walks the child's numbered region records, RegionData_Caliper0,
				// RegionData_Caliper1 and so on, in order. Each is republished at the top level of
				// pNewRecord under a name that carries pName; for example, child key
				// RegionData_Caliper2 from B becomes RegionData_CaliperB2.
				int indexRegion = 0;

				string key = string.Format("RegionData_Caliper{0}", indexRegion);
				string regionRecName = string.Format("RegionData_Caliper{0}{1}", pName, indexRegion);

				string id = string.Copy(regionRecName);
				if (pSub.ContainsKey(key))
				{
					// The loop stops at the first missing index, null record, or content that is
					// not a CogImage8Grey. Indexes 0, 1 and 3, for example, yield only 0 and 1.
					while (true)
					{
						ICogRecord rec = pSub[key];
						if (rec == null)
							break;
						CogImage8Grey regionImage = rec.Content as CogImage8Grey;
						if (regionImage == null)
							break;

						CogRecord regionImageRecord = new CogRecord(regionRecName,
							typeof(CogImage8Grey), CogRecordUsageConstants.RecordedOutput,
							false, regionImage, id);
						pNewRecord.SubRecords.Add(regionImageRecord);
			
						ICogRecords regionSub = rec.SubRecords;
						// The region image record has already been added at this point. A region
						// without sub-records still appears, with nothing under it, and ends the
						// walk.
						if (regionSub == null)
							break;
						ForceLastRunRegionInputImage(regionSub);
						CreateLastRunRegionProjectionGraphRecord(regionImageRecord, regionSub);
						CreateLastRunRegionFilteredProjectionGraphRecord(regionImageRecord, regionSub);
						CreateLastRunRegionFoundEdgesRecord(regionImageRecord, regionSub, pName);

						indexRegion++;
						key = string.Format("RegionData_Caliper{0}", indexRegion);
						regionRecName = string.Format("RegionData_Caliper{0}{1}", pName, indexRegion);
						id = string.Copy(regionRecName);
						if (!pSub.ContainsKey(key))
							break; // we're done
					}
				}
			}
		}

		#endregion CreateLastRun helper methods

		/// <summary>
		/// Asks each child for its last-run record and rebuilds this tool's record from the two:
		/// the input image branch first, then the region data of A and then of B. If either child
		/// returns null, the record is left without sub-records.
		/// </summary>
		protected override void InternalCreateLastRunRecord(ICogRecord pNewRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// Call CreateLastRunRecord on the child caliper tools
			ICogRecord recordA = mFindLineToolA.CreateLastRunRecord();
			ICogRecord recordB = mFindLineToolB.CreateLastRunRecord();

			// Since the user may choose not to record the input image, use the Find Line's sub records to create new ones
			if (recordA != null && recordB != null)
			{
				ICogRecords subA = recordA.SubRecords;
				ICogRecords subB = recordB.SubRecords;

				// lastRunRecordEnable is passed down only for the FoundCorners check; the other
				// sub-records depend on what the children recorded.
				CreateLastRunInputImageRecord(pNewRecord, subA, subB, lastRunRecordEnable);
				// A's regions come before B's, and the names RegionData_CaliperA0 and
				// RegionData_CaliperB0 keep records with the same index from clashing.
				CreateLastRunRegionDataRecords(pNewRecord, subA, "A");
				CreateLastRunRegionDataRecords(pNewRecord, subB, "B");
			}
		}

		#endregion // Protected functions
	}
}
