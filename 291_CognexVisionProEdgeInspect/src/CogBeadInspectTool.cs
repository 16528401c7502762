using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.EdgeInspect
{
		[Editor(@"Cognex.VisionPro.EdgeInspect.CogBeadInspectEditV2, Cognex.VisionPro.EdgeInspect.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
// Tell the CogDefaultTerminal where to get the input image and which terminal to bind to
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[Serializable()]
	public class CogBeadInspectTool : CogToolBase
	{
		//------------------------------------------------------------------
		//  Privates
		//------------------------------------------------------------------
		[NonSerialized()]
		private bool mIsDisposed;

		/// <summary>
		/// These options mark the input image and the result, so a save that leaves out input
		/// images or results can omit them.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.InputImages)] private IPellaRioData mInputImage;
		private CogBeadInspectPattern mOperator;
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)] private CogBeadInspectResult mResult;
		private CogBeadInspectRunParams mRunParams;

		// last run "cache"
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)] private IPellaRioData mInputImage_LastRun;
		/// <summary>
		/// These fields hold the exact sub-objects whose Changed events were hooked. They are not
		/// serialized and are refilled only by the hook methods.
		/// </summary>
		[NonSerialized()] private CogBeadInspectFindParams mFindParams;
		[NonSerialized()] private CogBeadInspectFindResult mFindResult;
		[NonSerialized()] private ICogBoolList mMaskList;
		[NonSerialized()] private ICogBoolList mLeftFillList;
		[NonSerialized()] private ICogBoolList mRightFillList;

		//------------------------------------------------------------------
		// Strings
		//------------------------------------------------------------------
		private static string sInputImageKey = "InputImage";
		private static string sTrainImageKey = "TrainImage";
		private static string sUsedCoarsePathsKey = "UsedCoarsePaths";
		private static string sCurrentCoarsePathsKey = "CurrentCoarsePaths";
		private static string sTrainedPathKey = "TrainedPath";
		private static string sStartCircleKey = "StartCircle";
		private static string sDefectsKey = "DefectsAreas";
		private static string sBeadPathKey = "BeadPath";
		private static string sMaskAndFillKey = "MaskAndFills";
		//------------------------------------------------------------------
		//  Constants
		//------------------------------------------------------------------
		// serialization format
		private const long Sf0 = 32L;
		/// <summary>
		/// Sf0 is 32 and each flag is the next bit: 32, 64, 128, 256, 512, 1024, 2048. SfNextSf is
		/// 4096, the first bit left for a derived class, and it hides the base value.
		/// </summary>
		public const long SfLastRunRecordEnable = Sf0;
		public const long SfLastRunRecordDiagEnable = Sf0 << 1;
		public const long SfCurrentRecordEnable = Sf0 << 2;
		public const long SfInputImage = Sf0 << 3;
		public const long SfPattern = Sf0 << 4;
		public const long SfResult = Sf0 << 5;
		public const long SfRunParams = Sf0 << 6;
		protected new const long SfNextSf = Sf0 << 7;

		//------------------------------------------------------------------
		// Constructors
		//------------------------------------------------------------------

		/// <summary>
		/// CogBeadInspectTool Deserialization constructor
		/// Deserialization callbacks will restore private fields
		/// </summary>
		/// <param name="info"></param>
		/// <param name="ctxt"></param>
		protected CogBeadInspectTool(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			bool success = false;
			try
			{
				// Re-attach this tool to the event handlers of any sub-objects that
				// are known edit objects.
				HookOperatorEvents();
				// mFindParams, mFindResult and the list fields are not serialized, so they are
				// null here until these calls refill them. Without this the later unhook calls
				// would find nothing to detach.
				HookRunParamsEvents();
				success = true;
			}
			finally
			{
				// On failure the base part is disposed before the exception leaves the
				// constructor, as in the other constructors.
				if (!success)
				{
					//  Release resources if an exception has been thrown.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// CogBeadInspectTool Copy constructor
		/// </summary> 
		/// <param name="other"></param>
		public CogBeadInspectTool(CogBeadInspectTool other)
			: base(other)
		{
			bool success = false;
			try
			{
				// If other  object is disposed, then throw exception
				if (other.mIsDisposed)
				{
					throw new ObjectDisposedException("CogBeadInspectTool", "other");
				}
				CogBeadInspectPattern opPtn;
				CogBeadInspectResult opRslt;
				CogBeadInspectRunParams runPar;
				CogImage8Grey cogTrnImg;
				IPellaRioData cogIP_LRImg;

				IPellaRioData ip = other.mInputImage;
				if (ip != null)
				{
					// A non-cloneable input image throws ArgumentException, and the finally block
					// then disposes the partly built tool.
					ICloneable c = ip as ICloneable;
					if (c == null)
					{
						throw new ArgumentException("Other");
					}
					mInputImage = c.Clone() as IPellaRioData;
				}
				// create our own copies of sub-objects 
				opPtn = other.mOperator;
				if (opPtn != null)
				{
					mOperator = new CogBeadInspectPattern(opPtn);
					HookOperatorEvents();
				}
				runPar = other.mRunParams;
				if (runPar != null)
				{
					mRunParams = new CogBeadInspectRunParams(runPar);
					// hook up the copy's events
					HookRunParamsEvents();
				}
				// Since results are dependent on mInputImage and mRunParams, must recreate
				opRslt = other.mResult;
				if (opRslt != null)
				{
					mResult = new CogBeadInspectResult(opRslt);
				}
				cogIP_LRImg = other.mInputImage_LastRun;
				if (cogIP_LRImg != null)
				{
					// Only a CogImage8Grey last-run image can be copied. Any other type throws,
					// with the same cleanup as above.
					cogTrnImg = cogIP_LRImg as CogImage8Grey;
					if (cogTrnImg != null)
					{
						mInputImage_LastRun = new CogImage8Grey(cogTrnImg);
					}
					else
					{
                        throw new CogImageBadTypeException("other last run InputImage is not a CogImage8Grey");
					}
				}
				success = true;
			}
			finally
			{
				if (!success)
				{
					//  Release resources if an exception has been thrown.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public CogBeadInspectTool()
		{
			bool success = false;
			try
			{
				// Defaults: the current record shows the image, train mask, start circle, both
				// find paths and the trained path. The last run records the bead path and defects,
				// and the input image is kept by reference.
				CurrentRecordEnable_     = (int)(CogBeadInspectCurrentRecordConstants.InputImage | CogBeadInspectCurrentRecordConstants.TrainMask | CogBeadInspectCurrentRecordConstants.StartCircle | CogBeadInspectCurrentRecordConstants.UsedFindPaths | CogBeadInspectCurrentRecordConstants.TrainedPath | CogBeadInspectCurrentRecordConstants.CurrentFindPaths);
				LastRunRecordEnable_     = (int)(CogBeadInspectLastRunRecordConstants.Image | CogBeadInspectLastRunRecordConstants.PathMask);
				LastRunRecordDiagEnable_ = (int)(CogBeadInspectLastRunRecordDiagConstants.Image);
				LastRunLastRunRecordDiagEnable_ = (int)(CogBeadInspectLastRunRecordDiagConstants.Image);

                mOperator = new CogBeadInspectPattern();
				mRunParams = new CogBeadInspectRunParams();
				HookOperatorEvents();
				HookRunParamsEvents();
				success = true;
			}
			finally
			{
				if (!success)
				{
					//  Release resources if an exception has been thrown.
					base.Dispose(true);
				}
			}
		}

		//------------------------------------------------------------------
		// Dispose
		//------------------------------------------------------------------

		/// <summary>
		/// 
		/// </summary>
		private void Dispose_Impl()
		{
			// Allow multiple calls to dispose, but only run once.
			if (!mIsDisposed)
			{
				mInputImage = null;
				// Unhooking must come before mRunParams is set to null below, because
				// UnhookRunParamsEvents tests mRunParams and would otherwise leave the list
				// handlers attached.
				UnhookOperatorEvents();
				UnhookRunParamsEvents();
				mResult = null;
				mInputImage_LastRun = null;
				mRunParams = null;
				// The next call is required to mark this disposable
				mIsDisposed = true;
			}
		}

		//-----------------------------------------------
		// "Do" methods
		//-----------------------------------------------
		/// <summary>
		/// Do a deep copy of this object
		/// </summary>
		/// <returns></returns>
		protected override object Clone()
		{
			ThrowIfDisposed("Clone");

			// return a deep copy of the Tool
			return new CogBeadInspectTool(this);
		}

		//------------------------------------------------------------------
		// Properties
		//------------------------------------------------------------------

		/// <summary>
		/// Controls which records are created for the Current Record class.
		/// <see cref="Subject.CurrentRecord"/>
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public CogBeadInspectCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				ThrowIfDisposed("CurrentRecordEnable");
				return((CogBeadInspectCurrentRecordConstants)CurrentRecordEnable_);
			}
			set
			{
				ThrowIfDisposed("CurrentRecordEnable");
				if (value != (CogBeadInspectCurrentRecordConstants)CurrentRecordEnable_)
				{
					CurrentRecordEnable_ = (int)value;
					// Setting the same value raises no change. The setters OR in bit 1 for current
					// record flags and bit 2 for last run flags, the same bit InternalRun raises
					// to refresh last run info.
					OnChanged(SfCurrentRecordEnable | 1L);
				}
			}
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Controls which records are created for the Last Run Record class.
		/// <see cref="Subject.LastRunRecord"/>
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public CogBeadInspectLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				ThrowIfDisposed("LastRunRecordEnable");
				return((CogBeadInspectLastRunRecordConstants)LastRunRecordEnable_);
			}
			set
			{
				ThrowIfDisposed("LastRunRecordEnable");
				if (value != (CogBeadInspectLastRunRecordConstants)LastRunRecordEnable_)
				{
					LastRunRecordEnable_ = (int)value;
					OnChanged(SfLastRunRecordEnable | 2L);
				}
			}
		}
		//------------------------------------------------------------------
		/// <summary>
		/// Controls which diagnostic records are created for the Last Run Record class.
		/// <see cref="Subject.LastRunRecord"/>
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public CogBeadInspectLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				ThrowIfDisposed("LastRunRecordDiagEnable");
				return((CogBeadInspectLastRunRecordDiagConstants)LastRunRecordDiagEnable_);
			}
			set
			{
				ThrowIfDisposed("LastRunRecordDiagEnable");
				if (value != (CogBeadInspectLastRunRecordDiagConstants)LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = (int)value;
					OnChanged(SfLastRunRecordDiagEnable);
				}
			}
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Input image for this tool
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
		public IPellaRioData InputImage
		{
			get
			{
				return mInputImage;
			}
			set
			{
				// Change is detected by reference only, so altering the pixels of the same image
				// object raises no change. This property does not check for disposal.
				if (!object.ReferenceEquals(mInputImage, value))
				{
					mInputImage = value;
					OnChanged(SfInputImage | 1L);
				}
			}
		}
		//------------------------------------------------------------------
		/// <summary>
		/// Operator to be run by this tool
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public CogBeadInspectPattern Pattern
		{
			get
			{
				ThrowIfDisposed("Operator");
				// since editing the operator changes the tool, return the current one
				return mOperator;
			}
			set
			{
				ThrowIfDisposed("Operator");				
				if (!object.ReferenceEquals(mOperator, value))
				{
					// The old operator is unhooked before it is replaced so its changes no longer
					// reach this tool. Null is accepted here and makes InternalRun throw
					// CogToolNoOperatorException.
					UnhookOperatorEvents();
					mOperator = value;
					HookOperatorEvents();
					OnChanged(SfPattern | 1L);
				}
			}
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Get the result of the edge bead inspect run
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
		public CogBeadInspectResult Result
		{
			get 
			{ 
				return mResult;
			}
		}
		//------------------------------------------------------------------
		/// <summary>
		/// Get the run parameters to use when running the tool
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
		public CogBeadInspectRunParams RunParams
		{
			get
			{
				ThrowIfDisposed("RunParams");
				return mRunParams;
			}
			set
			{
				ThrowIfDisposed("RunParams");
				if (!object.ReferenceEquals(mRunParams, value))
				{
					// Same order as for Pattern. A null RunParams is accepted and makes
					// InternalRun throw CogOperatorNoRunParamsException.
					UnhookRunParamsEvents();
					mRunParams = value;
					HookRunParamsEvents();
					OnChanged(SfRunParams | 1L);
				}
			}
		}

		//------------------------------------------------------------------
		//  Internal methods
		//------------------------------------------------------------------

		//------------------------------------------------------------------
		/// <summary>
		/// forms the current record
		/// </summary>
		/// <param name="newRecord">where the current record gets stuffed</param>
		/// <param name="currentRecordEnable"> controls the current record contents</param>
		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			ThrowIfDisposed("InternalCreateCurrentRecord");

			// unpack
			bool doInputImg = (CogBeadInspectCurrentRecordConstants.InputImage & (CogBeadInspectCurrentRecordConstants)currentRecordEnable) != 0;
			bool doMask = (CogBeadInspectCurrentRecordConstants.TrainMask & (CogBeadInspectCurrentRecordConstants)currentRecordEnable) != 0;
			bool doSC = (CogBeadInspectCurrentRecordConstants.StartCircle & (CogBeadInspectCurrentRecordConstants)currentRecordEnable) != 0;
			bool doUsedFP = (CogBeadInspectCurrentRecordConstants.UsedFindPaths & (CogBeadInspectCurrentRecordConstants)currentRecordEnable) != 0;
			bool doCurrentFP = (CogBeadInspectCurrentRecordConstants.CurrentFindPaths & (CogBeadInspectCurrentRecordConstants)currentRecordEnable) != 0;
			bool doTrainedPath = (CogBeadInspectCurrentRecordConstants.TrainedPath & (CogBeadInspectCurrentRecordConstants)currentRecordEnable) != 0;
			// Bits 64 and 256 each ask for train result graphics. Below, 64 adds cross hairs,
			// search lines and score points, 256 adds inspect lines and masks and fills, and bit
			// 128 only changes which run params are passed.
			bool doRunResultGraphics = (currentRecordEnable & (64 | 256)) != 0;

			// InputImage
			if (doInputImg)
			{
				CogRecord recInputImage = new CogRecord(sInputImageKey, 
					typeof(IPellaRioData), CogRecordUsageConstants.Input, false, mInputImage, sInputImageKey);
					newRecord.SubRecords.Add(recInputImage);
			}

			// Every record after the input image needs an operator with a train image and is
			// nested under the train image record, so it appears only when TrainMask is also
			// enabled.
			if (mOperator != null && mOperator.TrainImage != null)
			{
				if (doMask)
				{
					IPellaRioData icogMF = Pattern.TrainImage;
					ICogRecord recMF = new CogRecord(sTrainImageKey,
						typeof(ICogImage), CogRecordUsageConstants.Result, false, icogMF, sTrainImageKey);
					newRecord.SubRecords.Add(recMF);

					if (doSC)
					{
						CogCircle cgCir = mOperator.FindParams.StartCircle;
						// add a point origin (marker?) to help user understand center
						if (cgCir.Children.IndexOfKey("CognexStartCircleCenter") == -1)
						{
							CogPointMarker cgMarker = new CogPointMarker();
							cgMarker.X = 0.0;
							cgMarker.Y = 0.0;
							cgMarker.SelectedSpaceName = "$";
							cgCir.Children.Add(cgMarker, "CognexStartCircleCenter");
						}

						CogRecord recCP = new CogRecord(sStartCircleKey,
							cgCir.GetType(), CogRecordUsageConstants.Operand, true, cgCir, sStartCircleKey);
						recMF.SubRecords.Add(recCP);
					}

					if (doCurrentFP)
					{
						int curIdx;
						CogGraphicCollection cgCoarse;
						CogBeadInspectFindResult cgBIFR;

						CogBeadInspectFindResults fres = mOperator.FindResults;
						if (fres != null && fres.Count > 0)
						{
							curIdx = mOperator.CurrentFindResultIndex;
							// An index outside FindResults or a null entry adds no record instead
							// of throwing.
							if (curIdx >= 0 && curIdx < fres.Count)
							{
								cgBIFR = fres[curIdx];
								if (cgBIFR != null)
								{
									cgCoarse = new CogGraphicCollection();
									CogGeneralContour cgPath = cgBIFR.GetCoarsePath();

									cgPath.Color = CogColorConstants.Orange;
									cgCoarse.Add(cgPath);
									CogRecord recCoarse = new CogRecord(sCurrentCoarsePathsKey,
										cgCoarse.GetType(), CogRecordUsageConstants.Operand, true, cgCoarse, sCurrentCoarsePathsKey);
									recMF.SubRecords.Add(recCoarse);
								}
							}
						}
					}

					if (doUsedFP)
					{
						int usedIdx;
						CogGraphicCollection cgCoarse;
						CogBeadInspectFindResult cgBIFR;

						CogBeadInspectFindResults fres = mOperator.FindResults;
						if (fres != null && fres.Count > 0)
						{
							usedIdx = mOperator.FindResultIndexUsedInTrain;
							if (usedIdx >= 0 && usedIdx < fres.Count)
							{
								cgBIFR = fres[usedIdx];
								if (cgBIFR != null)
								{
									cgCoarse = new CogGraphicCollection();
									CogGeneralContour cgPath = cgBIFR.GetCoarsePath();

									cgPath.Color = CogColorConstants.Yellow;
									cgCoarse.Add(cgPath);
									CogRecord recCoarse = new CogRecord(sUsedCoarsePathsKey,
										cgCoarse.GetType(), CogRecordUsageConstants.Operand, true, cgCoarse, sUsedCoarsePathsKey);
									recMF.SubRecords.Add(recCoarse);
								}
							}
						}
					}
					// The trained path and the train result graphics both need Pattern.Trained.
					// Untrained, only the image, start circle and find paths are recorded.
					if (doTrainedPath && Pattern.Trained)
					{
						CogGeneralContour cgGC = Pattern.TrainResult.GetTrainedPath();
						cgGC.Color = CogColorConstants.Green;
						CogRecord recGC = new CogRecord(sTrainedPathKey,
							cgGC.GetType(), CogRecordUsageConstants.Result, false, cgGC, sTrainedPathKey);
						recMF.SubRecords.Add(recGC);
					}
					if (doRunResultGraphics && Pattern.Trained)
					{
						// Example: with only 256 set the flags come to TipText | InspectLines |
						// MF. TipText is included whenever this block runs.
						int rb = (((currentRecordEnable & (64)) != 0) ? ((int)( CogBeadInspectTrainResultGraphicConstants.XHairs | CogBeadInspectTrainResultGraphicConstants.SearchLines | CogBeadInspectTrainResultGraphicConstants.ScorePoints)) : (0));
						CogBeadInspectTrainResultGraphicConstants reby = (CogBeadInspectTrainResultGraphicConstants)rb;
						CogBeadInspectTrainResultGraphicConstants christCollection = ((CogBeadInspectTrainResultGraphicConstants)(reby | CogBeadInspectTrainResultGraphicConstants.TipText));
						int rb2 = (((currentRecordEnable & (256)) != 0) ? ((int)(CogBeadInspectTrainResultGraphicConstants.InspectLines | CogBeadInspectTrainResultGraphicConstants.MF)) : (0));
						CogBeadInspectTrainResultGraphicConstants beh = (CogBeadInspectTrainResultGraphicConstants)rb2;
						christCollection = christCollection | beh;
						CogBeadInspectRunParams runRSPa;
						// With bit 128 set the graphics are built with null run params instead of
						// this tool's run params.
						if ((currentRecordEnable & 128) != 0)
						{
							runRSPa = null;
						}
						else
						{
							runRSPa = this.mRunParams;
						}
						CogGraphicInteractiveCollection gcData = Pattern.TrainResult.CreateTrainResultGraphics(christCollection, runRSPa, false);
						CogRecord mfData = new CogRecord(sMaskAndFillKey,
							gcData.GetType(), CogRecordUsageConstants.Operand, false, gcData, sMaskAndFillKey);
						recMF.SubRecords.Add(mfData);
					}
				}
			}
		}

		//------------------------------------------------------------------
		/// <summary>
		/// forms the last run record
		/// </summary>
		/// <param name="newRecord">where the run record gets stuffed</param>
		/// <param name="lastRunRecordEnable"> controls the run record contents</param>
		/// <param name="lastRunRecordDiagEnable"> controls the diag run record contents</param>
		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			ThrowIfDisposed("InternalCreateLastRunRecord");

			CogImage8Grey cogImg;

			// unpack
			bool doLRInputImage = (CogBeadInspectLastRunRecordDiagConstants.Image & (CogBeadInspectLastRunRecordDiagConstants)lastRunRecordDiagEnable) != 0;
			bool doLRInputImageDiag = (CogBeadInspectLastRunRecordDiagConstants.Diagnostic & (CogBeadInspectLastRunRecordDiagConstants)lastRunRecordDiagEnable) != 0;
			// The input image record is the parent of the bead and defect records, so with both
			// diag bits clear nothing is added, even when Image or PathMask in LastRunRecordEnable
			// is set.
			bool doInputImage = (doLRInputImage || doLRInputImageDiag) ? true : false;
			bool doBead = (CogBeadInspectLastRunRecordConstants.Image & (CogBeadInspectLastRunRecordConstants)lastRunRecordEnable) != 0;
			bool doDefects = (CogBeadInspectLastRunRecordConstants.PathMask & (CogBeadInspectLastRunRecordConstants)lastRunRecordEnable) != 0;

			// Display the input image
			if (doInputImage)
			{
				ICogRecord rec = new CogRecord(sInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Result, false, mInputImage_LastRun, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
				newRecord.SubRecords.Add(rec);
				// The bead path and defects come from mResult, which InternalRun leaves null when
				// the run throws, so then only the image is recorded.
				if (mResult != null)
				{
					// display the actual path points
					if (doBead && mResult.Contour != null)
					{
						CogGeneralContour cgc = mResult.Contour;
						cgc.Color = CogColorConstants.Green;
						rec.SubRecords.Add(new CogRecord(sBeadPathKey, cgc.GetType(), CogRecordUsageConstants.Result, false, cgc, sBeadPathKey));
					}
					// display found defect regions, if any
					if (doDefects)
					{
						int i;
						CogBeadInspectDefects defects = mResult.Defects;
						CogGraphicCollection cgColl = new CogGraphicCollection();
						// With no defects an empty collection is still added under the image
						// record.
						for (i = 0; i < defects.Count; i++)
						{
							CogBeadInspectDefect defect = defects[i];
							CogRectangleAffine rect = defect.Bounds;
							rect.SelectedSpaceName = "$";
							CogCompositeShape cs = new CogCompositeShape();
							cs.Interactive = true;
							cs.GraphicDOFEnable = CogCompositeShapeDOFConstants.None;
							// The shape ID equals the defect's index, and the tip text repeats it,
							// e.g. "ID=3, defectType= " followed by the enum name. A DefectClass
							// value with no enum name shows as its number.
							cs.ID = i;
							cs.Visible = true;
							cs.Color = CogColorConstants.Red;
							cogImg = mInputImage_LastRun as CogImage8Grey;
							if (cogImg != null)
							{
								cs.SelectedSpaceName = cogImg.SelectedSpaceName;
							}
							cs.TipText = "ID=" + i.ToString() + ", defectType= " + Enum.ToObject(typeof(CogBeadInspectDefectTypeConstants), defect.DefectClass).ToString();
							cs.Children.Add(rect);
							cgColl.Add(cs);
						}
						if (cgColl != null)
						{
							rec.SubRecords.Add(new CogRecord(sDefectsKey, cgColl.GetType(), CogRecordUsageConstants.Result, false, cgColl, sDefectsKey));
						}
					}
				}
			}
		}


		//------------------------------------------------------------------
		/// <summary>
		/// does the work of running the tool 
		/// </summary>
		/// <param name="msg">any error messages</param>
		/// <returns> the result of running the tool</returns>
		protected override CogToolResultConstants InternalRun(ref string msg)
		{
			ThrowIfDisposed("InternalRun");
			// The old result is dropped before any check, so a run that throws below leaves Result
			// null rather than the previous run's result.
			if (mResult != null)
			{
				mResult = null;
				OnChanged(SfResult);
			}
			// clear the last run cache
			ClearLastRunCache();
			// Remember the input image for display
			CacheLastRunData(mInputImage);
			// Make sure that last run info gets updated
			OnChanged(2L);
			// The last-run image has already been cached, so a run that fails for a missing
			// operator, input image or run params still keeps that image for the last-run record.
			CogBeadInspectPattern op = mOperator;
			if (op == null)
			{
				throw new CogToolNoOperatorException();
			}
			IPellaRioData inputImage = mInputImage as IPellaRioData;
			if (inputImage == null)
			{
				throw new CogOperatorNoInputImageException();
			}
			CogBeadInspectRunParams runParams = mRunParams;
			if (runParams == null)
			{
				throw new CogOperatorNoRunParamsException();
			}
			//
			//  Run the operator with the inputs
			//  and store the result
			//
			mResult = op.Execute(inputImage, runParams);
			// Subject.Changed event must be sent if LastRun changes even if the tool
			// doesn't change.  But when the tool does change, we don't want to send 2
			// events for performance reasons.
			OnChanged(SfResult | 2L);
			// Every failure in this method is reported by throwing. The only value returned is
			// Accept.
			return CogToolResultConstants.Accept;
		}

		//-------------------------------------------------------------------
		// Helper methods
		//
		// These are helper methods to attach operator and run parameter events
		//-------------------------------------------------------------------
		private void HookOperatorEvents()
		{
			if (mOperator != null)
			{
				mOperator.Changed += new CogChangedEventHandler(OnOperatorChanged);
				HookFindParamsEvents();
				HookFindResultEvents();
			}
		}
		private void UnhookOperatorEvents()
		{
			if (mOperator != null)
			{
				mOperator.Changed -= new CogChangedEventHandler(OnOperatorChanged);
				UnhookFindParamsEvents();
				UnhookFindResultEvents();
			}
		}

		//-------------------------------------------------------------------
		private void HookFindParamsEvents()
		{
			CogBeadInspectPattern op = mOperator;
			if (op != null)
			{
				// The instance is kept in mFindParams so a later unhook detaches from this exact
				// object, even after the operator has replaced its FindParams.
				mFindParams = op.FindParams;
				mFindParams.Changed += new CogChangedEventHandler(OnFindParamsChanged);
			}
		}
		private void UnhookFindParamsEvents()
		{
			if (mFindParams != null)
			{
				mFindParams.Changed -= new CogChangedEventHandler(OnFindParamsChanged);
				mFindParams = null;
			}
		}

		//-------------------------------------------------------------------
		private void HookFindResultEvents()
		{
			CogBeadInspectPattern op = mOperator;
			if (op != null)
			{
				// A find result is hooked only when the operator has found and the current index
				// lies within FindResults. Otherwise mFindResult stays null and nothing is hooked.
				if (op.Found && op.CurrentFindResultIndex >= 0
					&& op.CurrentFindResultIndex < op.FindResults.Count)
				{
					mFindResult = op.FindResults[op.CurrentFindResultIndex];
					mFindResult.Changed += new CogChangedEventHandler(OnFindResultChanged);
				}
			}
		}
		private void UnhookFindResultEvents()
		{
			if (mFindResult != null)
			{
				mFindResult.Changed -= new CogChangedEventHandler(OnFindResultChanged);
				mFindResult = null;
			}
		}

		//-------------------------------------------------------------------
		private void HookRunParamsEvents()
		{
			if (mRunParams != null)
			{
				mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
				HookMaskListEvents();
				HookLeftFillListEvents();
				HookRightFillListEvents();
			}
		}
		private void UnhookRunParamsEvents()
		{
			if (mRunParams != null)
			{
				mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
				UnhookMaskListEvents();
				UnhookLeftFillListEvents();
				UnhookRightFillListEvents();
			}
		}
		private void HookMaskListEvents()
		{
			CogBeadInspectRunParams rp = mRunParams;
			if (rp != null)
			{
				if (rp.MaskList != null)
				{
					// Kept for the same reason as mFindParams: unhooking must reach the list that
					// was hooked, not whatever RunParams holds later.
					mMaskList = mRunParams.MaskList;
					((ICogChangedEvent)mMaskList).Changed += new CogChangedEventHandler(OnMFListChanged);
				}
			}
		}
		private void UnhookMaskListEvents()
		{
			if (mMaskList != null)
			{
				((ICogChangedEvent)mMaskList).Changed -= new CogChangedEventHandler(OnMFListChanged);
				mMaskList = null;
			}
		}
		private void HookLeftFillListEvents()
		{
			CogBeadInspectRunParams rp = mRunParams;
			if (rp != null)
			{
				if (rp.LeftFillList != null)
				{
					mLeftFillList = mRunParams.LeftFillList;
					((ICogChangedEvent)mLeftFillList).Changed += new CogChangedEventHandler(OnMFListChanged);
				}
			}
		}
		private void UnhookLeftFillListEvents()
		{
			if (mLeftFillList != null)
			{
				((ICogChangedEvent)mLeftFillList).Changed -= new CogChangedEventHandler(OnMFListChanged);
				mLeftFillList = null;
			}
		}
		private void HookRightFillListEvents()
		{
			CogBeadInspectRunParams rp = mRunParams;
			if (rp != null)
			{
				if (rp.RightFillList != null)
				{
					mRightFillList = mRunParams.RightFillList;
					((ICogChangedEvent)mRightFillList).Changed += new CogChangedEventHandler(OnMFListChanged);
				}
			}
		}
		private void UnhookRightFillListEvents()
		{
			if (mRightFillList != null)
			{
				((ICogChangedEvent)mRightFillList).Changed -= new CogChangedEventHandler(OnMFListChanged);
				mRightFillList = null;
			}
		}

		//-------------------------------------------------------------------
		// Event handling
		//-------------------------------------------------------------------

		/// <summary>
		/// Called by the operator when the tool has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnOperatorChanged(object sender, CogChangedEventArgs e)
		{
			// Bit 2 means the operator may hold a different FindParams object. Unhooking first
			// detaches from the instance kept in mFindParams, not from the new one.
			if ((e.StateFlags & 2L) != 0)
			{
				// Unhook, and hook up a new FindParams
				UnhookFindParamsEvents();
				HookFindParamsEvents();
			}
			// 276 is 256+16+4. On any of these bits the current find result may be a different
			// object, so the handler moves from the stored one to whichever result the operator
			// now reports as current.
			if ((e.StateFlags & 276L) != 0)
			{
				// Unhook, and hook up a new FindResult
				UnhookFindResultEvents();
				HookFindResultEvents();
			}
			// 799 is 512+256+16+8+4+2+1, so a change in any of those operator bits is forwarded as
			// one tool change with bit 1, and other operator bits are not forwarded.
			if ((e.StateFlags & 799L) != 0)
			{
				// Forward the event from Operator to VisionTool
				OnChanged(1L);
			}
		}

		//-------------------------------------------------------------------
		/// <summary>
		/// Called by Operator.FindParams when it changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFindParamsChanged(object sender, CogChangedEventArgs e)
		{
			if ((e.StateFlags & 1L) != 0)
			{
				// Forward the event from Operator.FindParams to this tool
				OnChanged(1L);
			}
		}

		//-------------------------------------------------------------------
		/// <summary>
		/// Called by Operator.FindResults when it changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFindResultChanged(object sender, CogChangedEventArgs e)
		{
			// Forward the event from Operator.FindResults to this tool
			OnChanged(1L);
		}

		//-------------------------------------------------------------------
		/// <summary>
		/// Called by VProRunParams when it changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
		{
			// Each list bit rehooks only its own list, so replacing the mask list leaves the fill
			// list handlers as they are.
			if ((e.StateFlags & 8192L) != 0)
			{
				// Unhook, and hook up a new maskList
				UnhookMaskListEvents();
				HookMaskListEvents();
			}
			if ((e.StateFlags & 32768L) != 0)
			{
				// Unhook, and hook up a new leftfilllist
				UnhookLeftFillListEvents();
				HookLeftFillListEvents();
			}
			if ((e.StateFlags & 16384L) != 0)
			{
				// Unhook, and hook up a new rightfilllist
				UnhookRightFillListEvents();
				HookRightFillListEvents();
			}
			// 57344 is 8192+16384+32768, so a run params change is forwarded here only when one of
			// the three lists was replaced.
			if ((e.StateFlags & 57344L) != 0)
			{
				OnChanged(1L);
			}
		}

		//-------------------------------------------------------------------
		private void OnMFListChanged(object sender, CogChangedEventArgs e)
		{
			// Do not reset the results, just refresh the current graphics
			// 
			OnChanged(1L);
		}

		//------------------------------------------------------------------
		// checks to see if object has been disposed 
		//------------------------------------------------------------------
		private void ThrowIfDisposed(string methodName)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("CogBeadInspectTool", methodName);
			}
		}

		// functions to support Last Run "caching"
		private void ClearLastRunCache()
		{
			mInputImage_LastRun = null;
		}

		//----------------------------------------------
		// caches input image data
		//----------------------------------------------
		private void CacheLastRunData(IPellaRioData vd)
		{
			// remember last run stuff, then
			// determine what to "cache"
			IPellaRioData cgv_IP = mInputImage;
			ICogImage cgi_IP = cgv_IP as ICogImage;

			int lRIIBits, lRIDBits;
			lRIDBits = LastRunRecordDiagEnable_;
			lRIDBits = lRIDBits & (((int)CogBeadInspectLastRunRecordDiagConstants.Image) | ((int)CogBeadInspectLastRunRecordDiagConstants.Diagnostic));
			// Diagnostic wins over Image. With Diagnostic set a pixel copy is kept, so later edits
			// to the input image do not change the last-run record.
			bool doDiag = (CogBeadInspectLastRunRecordDiagConstants.Diagnostic & (CogBeadInspectLastRunRecordDiagConstants)lRIDBits) != 0;
			lRIIBits = LastRunRecordDiagEnable_ & ((int)CogBeadInspectLastRunRecordDiagConstants.Image);

			if (doDiag)
			{
				mInputImage_LastRun = (cgi_IP != null) ? cgi_IP.CopyBase(CogImageCopyModeConstants.CopyPixels) as IPellaRioData : null;
			}
			else if (lRIIBits != 0)
			{
				// With only Image set the same object is kept, not a copy, so the record shows
				// later changes made to that image. With neither bit set the cache stays null from
				// ClearLastRunCache.
				mInputImage_LastRun = cgv_IP;
			}
		}
		#region Marshalling

		/// <summary>
		/// This function is called explicitly by the user to discard resources related 
		/// to this class.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try { Dispose_Impl(); }
				finally { base.Dispose(true); }
			}
			else
			{
				// Without disposing only the base is released. Sub-object handlers are detached
				// only when disposing is true.
				base.Dispose(false);
			}
		}
		#endregion Marshalling
	}
}
