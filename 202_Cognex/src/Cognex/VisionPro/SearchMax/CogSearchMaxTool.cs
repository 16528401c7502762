/*
 * Wraps a SearchMax pattern, its run parameters, an input image and an optional search region as a
 * tool that runs the pattern search and exposes its results. Setting any input is reported through
 * OnChanged with a state flag. Changes raised by the owned pattern or run-params objects are also
 * reported, and the setters move the Changed subscriptions to whichever objects the tool currently
 * holds. InternalRun discards old results, caches last-run inputs as selected by
 * LastRunRecordDiagEnable, validates, and then calls Pattern.Execute. The two record builders turn
 * either the current inputs, or the cached last-run inputs and results, into sub-records chosen by
 * the enable bitmasks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.SearchMax.Implementation.Resources;
namespace Cognex.VisionPro.SearchMax
{
	[Serializable()]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminal(0, "Results.Item[0].GetPose()", "Results.Item[0].GetPose()")]
	[CogDefaultToolOutputTerminal(1, "Results.Item[0].GetPose().TranslationX", "Results.Item[0].GetPose().TranslationX")]
	[CogDefaultToolOutputTerminal(2, "Results.Item[0].GetPose().TranslationY", "Results.Item[0].GetPose().TranslationY")]
	[CogDefaultToolOutputTerminal(3, "Results.Item[0].GetPose().Rotation", "Results.Item[0].GetPose().Rotation")]
	[CogDefaultToolOutputTerminal(4, "Results.Item[0].Score", "Results.Item[0].Score")]
	[Editor("Cognex.VisionPro.SearchMax.CogSearchMaxEditV2, Cognex.VisionPro.SearchMax.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class CogSearchMaxTool : CogToolBase
	{
		/// <summary>
		/// Private constant with the same value as SfLastRunRecordEnable (32); the public Sf
		/// constants then double at each step up to SfResults (4096).
		/// </summary>
		private const long Sf0 = 32L;

		public const long SfLastRunRecordEnable = 32L;

		public const long SfLastRunRecordDiagEnable = 64L;

		public const long SfCurrentRecordEnable = 128L;

		public const long SfPattern = 256L;

		public const long SfRunParams = 512L;

		public const long SfInputImage = 1024L;

		public const long SfSearchRegion = 2048L;

		public const long SfResults = 4096L;

		/// <summary>
		/// Next bit after SfResults: 4096 doubled to 8192.
		/// </summary>
		protected const long SfNextSf = 8192L;

		private CogSearchMaxPattern pPattern;

		private CogSearchMaxRunParams pRunParams;

		/// <summary>
		/// The input image is tagged with the input-images serialization option, while the results
		/// and the last-run snapshot fields below are tagged as results.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
		private ICogImage pInputImage;

		private ICogRegion pSearchRegion;

		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogSearchMaxResults pResults;

		/// <summary>
		/// Snapshot fields filled by CacheLastRunData before each run and read by
		/// InternalCreateLastRunRecord; ClearLastRunCache resets all three to null.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private ICogImage pInputImage_LastRun;

		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private ICogRegion pSearchRegion_LastRun;

		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
		private CogMaskGraphic pSearchImageMask_LastRun;

		/// <summary>
		/// Keys of the sub-records built below; the input-image, search-region and search-mask keys
		/// are shared by the current and last-run records.
		/// </summary>
		private static string strInputImageKey = "InputImage";

		private static string strSearchRegionKey = "SearchRegion";

		private static string strSearchOriginBoundaryKey = "SearchOriginBoundary";

		private static string strSearchImageMaskKey = "SearchImageMask";

		private static string strTrainImageKey = "TrainImage";

		private static string strTrainRegionKey = "TrainRegion";

		private static string strPatternOriginKey = "PatternOrigin";

		private static string strTrainImageMaskKey = "TrainImageMask";

		private static string strCompositeResultGraphicsKey = "CompositeResultGraphics";

		private static string strPatternStartPoseKey = "StartPose";

		[DefaultValue(CogSearchMaxCurrentRecordConstants.InputImage | CogSearchMaxCurrentRecordConstants.SearchRegion | CogSearchMaxCurrentRecordConstants.SearchImageMask | CogSearchMaxCurrentRecordConstants.TrainImage | CogSearchMaxCurrentRecordConstants.TrainImageMask | CogSearchMaxCurrentRecordConstants.TrainRegion | CogSearchMaxCurrentRecordConstants.PatternOrigin)]
		[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
		public CogSearchMaxCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				return (CogSearchMaxCurrentRecordConstants)CurrentRecordEnable_;
			}
			set
			{
				// Only a real change raises OnChanged; 129 is SfCurrentRecordEnable (128) plus the
				// 1 flag that the input setters also add.
				if ((int)value != CurrentRecordEnable_)
				{
					CurrentRecordEnable_ = (int)value;
					OnChanged(129L);
				}
			}
		}

		[DefaultValue(CogSearchMaxLastRunRecordConstants.ResultsMatchRegion | CogSearchMaxLastRunRecordConstants.ResultsOrigin)]
		[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
		public CogSearchMaxLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				return (CogSearchMaxLastRunRecordConstants)LastRunRecordEnable_;
			}
			set
			{
				if ((int)value != LastRunRecordEnable_)
				{
					LastRunRecordEnable_ = (int)value;
					// 34 is SfLastRunRecordEnable (32) plus the 2 flag that InternalRun also
					// raises after caching last-run data.
					OnChanged(34L);
				}
			}
		}

		[DefaultValue(CogSearchMaxLastRunRecordDiagConstants.InputImageByReference)]
		[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
		public CogSearchMaxLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				return (CogSearchMaxLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
			}
			set
			{
				if ((int)value != LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = (int)value;
					OnChanged(64L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public ICogImage InputImage
		{
			get
			{
				return pInputImage;
			}
			set
			{
				// Reference comparison, so assigning the same image object again raises nothing;
				// 1025 is SfInputImage plus 1.
				if ((object)value != pInputImage)
				{
					pInputImage = value;
					OnChanged(1025L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public ICogRegion SearchRegion
		{
			get
			{
				return pSearchRegion;
			}
			set
			{
				if ((object)value != pSearchRegion)
				{
					pSearchRegion = value;
					OnChanged(2049L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public CogSearchMaxRunParams RunParams
		{
			get
			{
				return pRunParams;
			}
			set
			{
				if ((object)value != pRunParams)
				{
					// Detach from the old params before replacing them, or their later changes
					// would still reach OnRunParamsChanged on this tool; 513 is SfRunParams plus
					// 1.
					UnHookRunParamsEvents();
					pRunParams = value;
					HookRunParamsEvents();
					OnChanged(513L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Medium)]
		public CogSearchMaxPattern Pattern
		{
			get
			{
				return pPattern;
			}
			set
			{
				CogSearchMaxPattern cogSearchMaxPattern = pPattern;
				if ((object)value != cogSearchMaxPattern)
				{
					// The same detach-then-attach order as RunParams, done inline; either the old
					// or the new pattern may be null, and 257 is SfPattern plus 1.
					if ((object)cogSearchMaxPattern != null)
					{
						pPattern.Changed -= OnPatternChanged;
					}
					pPattern = value;
					if ((object)value != null)
					{
						pPattern.Changed += OnPatternChanged;
					}
					OnChanged(257L);
				}
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.High)]
		public CogSearchMaxResults Results => pResults;

		/// <summary>
		/// Deserialization path: the base restores the fields, and the Changed handlers are
		/// attached here to the restored run params and pattern, either of which may be null. flag
		/// stays false only if an exception escapes, and then the partly built tool is disposed
		/// before the exception propagates.
		/// </summary>
		protected CogSearchMaxTool(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			bool flag = false;
			try
			{
				HookRunParamsEvents();
				if (pPattern == null)
				{
					flag = true;
					return;
				}
				pPattern.Changed += OnPatternChanged;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Fields are nulled first, so a throw partway through leaves the unset members null when
		/// Dispose(true) runs in finally. A null other throws ArgumentNullException. Pattern, run
		/// params and results are rebuilt with their copy constructors and re-hooked, images go
		/// through Module1.ash, and regions are cloned through ICloneable.
		/// </summary>
		public CogSearchMaxTool(CogSearchMaxTool other)
			: base(other)
		{
			pPattern = null;
			pRunParams = null;
			pInputImage = null;
			pSearchRegion = null;
			pResults = null;
			pInputImage_LastRun = null;
			pSearchRegion_LastRun = null;
			pSearchImageMask_LastRun = null;
			bool flag = false;
			try
			{
				if (other == null)
				{
					throw new ArgumentNullException("other");
				}
				CogSearchMaxPattern cogSearchMaxPattern = other.pPattern;
				if (cogSearchMaxPattern != null)
				{
					pPattern = new CogSearchMaxPattern(cogSearchMaxPattern);
					pPattern.Changed += OnPatternChanged;
				}
				CogSearchMaxRunParams cogSearchMaxRunParams = other.pRunParams;
				if (cogSearchMaxRunParams != null)
				{
					pRunParams = new CogSearchMaxRunParams(cogSearchMaxRunParams);
					HookRunParamsEvents();
				}
				ICogImage cogImage = other.pInputImage;
				if (cogImage != null)
				{
					pInputImage = Module1.ash(cogImage);
				}
				ICogRegion cogRegion = other.pSearchRegion;
				if (cogRegion != null)
				{
					// A search region that does not implement ICloneable aborts the whole copy
					// with InvalidOperationException.
					ICloneable cogClone = cogRegion as ICloneable;
					if (cogClone == null)
					{
						throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogOperatorInvalidRegionException"));
					}
					pSearchRegion = cogClone.Clone() as ICogRegion;
				}
				CogSearchMaxResults cogSearchMaxResults = other.pResults;
				if (cogSearchMaxResults != null)
				{
					pResults = new CogSearchMaxResults(cogSearchMaxResults);
				}
				cogImage = other.pInputImage_LastRun;
				if (cogImage != null)
				{
					pInputImage_LastRun = Module1.ash(cogImage);
				}
				cogRegion = other.pSearchRegion_LastRun;
				if (cogRegion != null)
				{
					ICloneable cogClone2 = cogRegion as ICloneable;
					if (cogClone2 == null)
					{
						throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogOperatorInvalidRegionException"));
					}
					pSearchRegion_LastRun = cogClone2.Clone() as ICogRegion;
				}
				CogMaskGraphic cogMaskGraphic = other.pSearchImageMask_LastRun;
				if (cogMaskGraphic != null)
				{
					pSearchImageMask_LastRun = new CogMaskGraphic(cogMaskGraphic);
					// The graphic is built from the source graphic, then its Image is replaced
					// with the result of Module1.ash on the source mask image.
					pSearchImageMask_LastRun.Image = Module1.ash(other.pSearchImageMask_LastRun.Image) as CogImage8Grey;
				}
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Dispose(true);
				}
			}
		}

		public CogSearchMaxTool()
		{
			pPattern = null;
			pRunParams = null;
			pInputImage = null;
			pSearchRegion = null;
			pResults = null;
			pInputImage_LastRun = null;
			pSearchRegion_LastRun = null;
			pSearchImageMask_LastRun = null;
			bool flag = false;
			try
			{
				pPattern = new CogSearchMaxPattern();
				pPattern.Changed += OnPatternChanged;
				pRunParams = new CogSearchMaxRunParams();
				HookRunParamsEvents();
				// 127 (0x7F) sets bits 1 through 0x40: input image, search region, search mask,
				// train image, train mask, train region and pattern origin. Origin boundary (0x80)
				// and start pose (0x100) are left off. 6 enables the result origin (4) and match
				// region (2) graphics, and 1 keeps the input image by reference.
				CurrentRecordEnable_ = 127;
				LastRunRecordEnable_ = 6;
				LastRunRecordDiagEnable_ = 1;
				LastRunLastRunRecordDiagEnable_ = 1;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Dispose(true);
				}
			}
		}

		public override object Clone()
		{
			return new CogSearchMaxTool(this);
		}

		/// <summary>
		/// currentRecordEnable bits: 1 input image, 2 search region, 4 search mask, 0x80 origin
		/// boundary, 0x100 start pose, 8 train image, 0x10 train mask, 0x20 train region, 0x40
		/// pattern origin. The search-side entries nest under the input-image record and need bit 1
		/// plus an input image; the training entries nest under the train-image record.
		/// </summary>
		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			if ((currentRecordEnable & 1) != 0)
			{
				ICogRecord cogRecord = new CogRecord(strInputImageKey, typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, pInputImage, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
				newRecord.SubRecords.Add(cogRecord);
				if (pInputImage != null && pSearchRegion != null && (currentRecordEnable & 2) != 0)
				{
					ICogRegion record = pSearchRegion;
					cogRecord.SubRecords.Add(new CogRecord(strSearchRegionKey, record.GetType(), CogRecordUsageConstants.Input, true, record, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
				}
				if (pInputImage != null && pRunParams != null && pRunParams.OriginBoundary != null && (currentRecordEnable & 0x80) != 0)
				{
					cogRecord.SubRecords.Add(new CogRecord(strSearchOriginBoundaryKey, pRunParams.OriginBoundary.GetType(), CogRecordUsageConstants.Input, true, pRunParams.OriginBoundary, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrSearchOriginBoundary)));
				}
				// The start pose is shown as an interactive axes graphic built by createCoordAxes.
				if (pInputImage != null && pRunParams != null && pRunParams.StartPose != null && (currentRecordEnable & 0x100) != 0)
				{
					CogCoordinateAxes record2 = createCoordAxes(pRunParams.StartPose);
					cogRecord.SubRecords.Add(new CogRecord(strPatternStartPoseKey, record2.GetType(), CogRecordUsageConstants.Input, true, record2, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrStartPose)));
				}
				if (pInputImage != null && (currentRecordEnable & 4) != 0 && pRunParams != null && pRunParams.SearchImageMask != null)
				{
					// The mask is wrapped in a fresh CogMaskGraphic, placed by the run params'
					// offsets and given no color.
					CogMaskGraphic record3 = new CogMaskGraphic();
					record3.Image = pRunParams.SearchImageMask;
					record3.OffsetX = pRunParams.SearchImageMaskOffsetX;
					record3.OffsetY = pRunParams.SearchImageMaskOffsetY;
					record3.Color = CogColorConstants.None;
					cogRecord.SubRecords.Add(new CogRecord(strSearchImageMaskKey, typeof(CogMaskGraphic), CogRecordUsageConstants.Result, false, record3, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrSearchImageMask)));
				}
			}
			// Without bit 8 no training entries are built, even when their own bits are set.
			if ((currentRecordEnable & 8) == 0)
			{
				return;
			}
			ICogImage trainImage = null;
			if (pPattern != null && pPattern.TrainImage != null)
			{
				trainImage = pPattern.TrainImage;
			}
			// The train-image record is added even when the pattern has no train image and then
			// holds null, but no child entries follow it in that case.
			ICogRecord cogRecord2 = new CogRecord(strTrainImageKey, typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, trainImage, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainImage));
			newRecord.SubRecords.Add(cogRecord2);
			if (trainImage == null)
			{
				return;
			}
			if ((currentRecordEnable & 0x10) != 0 && pPattern.TrainImageMask != null)
			{
				CogMaskGraphic record4 = new CogMaskGraphic();
				record4.Image = pPattern.TrainImageMask;
				record4.OffsetX = pPattern.TrainImageMaskOffsetX;
				record4.OffsetY = pPattern.TrainImageMaskOffsetY;
				record4.Color = CogColorConstants.None;
				cogRecord2.SubRecords.Add(new CogRecord(strTrainImageMaskKey, typeof(CogMaskGraphic), CogRecordUsageConstants.Result, false, record4, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrTrainImageMask)));
			}
			if ((currentRecordEnable & 0x20) != 0 && pPattern.TrainRegion != null)
			{
				cogRecord2.SubRecords.Add(new CogRecord(strTrainRegionKey, pPattern.TrainRegion.GetType(), CogRecordUsageConstants.Input, true, pPattern.TrainRegion, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainRegion)));
			}
			if ((currentRecordEnable & 0x40) != 0 && pPattern.Origin != null)
			{
				CogCoordinateAxes record5 = createCoordAxes(pPattern.Origin);
				cogRecord2.SubRecords.Add(new CogRecord(strPatternOriginKey, record5.GetType(), CogRecordUsageConstants.Input, true, record5, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrPatternOrigin)));
			}
		}

		/// <summary>
		/// Nothing is recorded unless the diag mask keeps the input image by reference (1) or
		/// through the Module1.ash path (2). Region and mask entries appear only if
		/// CacheLastRunData stored them.
		/// </summary>
		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			bool inputImageByReference = (lastRunRecordDiagEnable & 1) != 0;
			bool inputImageByCopy = ((lastRunRecordDiagEnable >> 1) & 1) != 0;
			if (!inputImageByReference && !inputImageByCopy)
			{
				return;
			}
			CogRecord cogRecord = new CogRecord(strInputImageKey, typeof(CogImage8Grey), CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Result, false, pInputImage_LastRun, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
			newRecord.SubRecords.Add(cogRecord);
			if (pInputImage_LastRun == null)
			{
				return;
			}
			if (pSearchRegion_LastRun != null)
			{
				ICogRegion iCogRegion = pSearchRegion_LastRun;
				cogRecord.SubRecords.Add(new CogRecord(strSearchRegionKey, iCogRegion.GetType(), CogRecordUsageConstants.Input, false, iCogRegion, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrSearchRegion)));
			}
			if (pSearchImageMask_LastRun != null)
			{
				CogMaskGraphic cogMaskGraphic = pSearchImageMask_LastRun;
				cogRecord.SubRecords.Add(new CogRecord(strSearchImageMaskKey, cogMaskGraphic.GetType(), CogRecordUsageConstants.Input, false, cogMaskGraphic, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrSearchImageMask)));
			}
			// Format is TipText plus Origin for bit 4, MatchRegion for bit 2 and CoordinateAxes
			// for bit 1. With the default 6 it becomes Origin | TipText | MatchRegion. With 0 it
			// stays TipText alone, and no composite graphics record is made.
			CogSearchMaxResultGraphicConstants format = CogSearchMaxResultGraphicConstants.TipText;
			format = (((lastRunRecordEnable & 4) != 0) ? (CogSearchMaxResultGraphicConstants.Origin | CogSearchMaxResultGraphicConstants.TipText) : CogSearchMaxResultGraphicConstants.TipText);
			if ((lastRunRecordEnable & 2) != 0)
			{
				format |= CogSearchMaxResultGraphicConstants.MatchRegion;
			}
			if ((lastRunRecordEnable & 1) != 0)
			{
				format |= CogSearchMaxResultGraphicConstants.CoordinateAxes;
			}
			if (format != CogSearchMaxResultGraphicConstants.TipText)
			{
				// The composite record starts with a null value and is filled by the results
				// object; it stays empty when no results exist.
				CogRecord cogRecord2 = new CogRecord(strCompositeResultGraphicsKey, typeof(CogGraphicCollection), CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false, null, CogLocalizer.GetString(typeof(CogSearchMaxResourceKeys), CogSearchMaxResourceKeys.RkStrCompositeResultGraphics));
				cogRecord.SubRecords.Add(cogRecord2);
				CogSearchMaxResults cogSearchMaxResults = pResults;
				if (cogSearchMaxResults != null)
				{
					cogSearchMaxResults.ConstructRecordContent(cogRecord2, format);
				}
			}
		}

		/// <summary>
		/// Results are dropped first and SfResults is raised, so a run that throws below leaves
		/// Results null. Last-run data is cached before the input checks, so the last-run record
		/// shows the inputs of a run that then fails validation.
		/// </summary>
		protected override CogToolResultConstants InternalRun(ref string message)
		{
			if (pResults != null)
			{
				pResults = null;
				OnChanged(4096L);
			}
			ClearLastRunCache();
			CacheLastRunData();
			OnChanged(2L);
			if (pInputImage == null)
			{
				throw new CogOperatorNoInputImageException();
			}
			if (pRunParams == null)
			{
				throw new CogOperatorNoRunParamsException();
			}
			// Checks run in this order: input image, run params, pattern, trained pattern, and the
			// first failure picks the exception; a null search region is passed through to
			// Execute.
			CogSearchMaxPattern cogSearchMaxPattern = pPattern;
			if (cogSearchMaxPattern == null)
			{
				throw new CogToolNoOperatorException();
			}
			if (!cogSearchMaxPattern.Trained)
			{
				throw new CogOperatorNotTrainedException();
			}
			pResults = pPattern.Execute(pInputImage, pSearchRegion, pRunParams);
			OnChanged(4096L);
			// Any search that completes returns Accept; the number of matches found does not
			// change the result code.
			return CogToolResultConstants.Accept;
		}

		private void ClearLastRunCache()
		{
			pInputImage_LastRun = null;
			pSearchRegion_LastRun = null;
			pSearchImageMask_LastRun = null;
		}

		/// <summary>
		/// Diag bits: 2 stores Module1.ash of the input image and 1 stores the image reference,
		/// with 2 winning when both are set; 8 caches the search region and 4 the search mask. flag
		/// records whether an input image was cached, and without it neither region nor mask is
		/// cached, e.g. a diag value of 8 alone caches nothing.
		/// </summary>
		private void CacheLastRunData()
		{
			bool flag = true;
			int lastRunRecordDiagEnable_ = LastRunRecordDiagEnable_;
			bool flag2 = ((lastRunRecordDiagEnable_ >> 1) & 1) != 0;
			bool flag3 = (lastRunRecordDiagEnable_ & 1) != 0;
			bool flag4 = ((lastRunRecordDiagEnable_ >> 3) & 1) != 0;
			bool flag5 = ((lastRunRecordDiagEnable_ >> 2) & 1) != 0;
			ICogImage cogImage = pInputImage;
			if ((object)cogImage == null)
			{
				flag = false;
			}
			else if (flag2)
			{
				pInputImage_LastRun = Module1.ash(cogImage);
			}
			else if (flag3)
			{
				pInputImage_LastRun = cogImage;
			}
			else
			{
				flag = false;
			}
			if (flag4)
			{
				ICogRegion cogRegion = pSearchRegion;
				if ((object)cogRegion != null && flag)
				{
					// The region snapshot is made by CogToolUtility against the input image and
					// colored dark green.
					pSearchRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(cogRegion, pInputImage, CogColorConstants.DarkGreen);
				}
			}
			if (!flag5)
			{
				return;
			}
			CogSearchMaxRunParams cogSearchMaxRunParams = pRunParams;
			if (cogSearchMaxRunParams != null && cogSearchMaxRunParams.SearchImageMask != null && flag)
			{
				CogImage8Grey searchImageMask = pRunParams.SearchImageMask;
				pSearchImageMask_LastRun = new CogMaskGraphic();
				// The snapshot mirrors the current-record mask graphic, but its image passes
				// through Module1.ash, and the offsets are read at caching time.
				pSearchImageMask_LastRun.Image = Module1.ash(searchImageMask) as CogImage8Grey;
				pSearchImageMask_LastRun.OffsetX = pRunParams.SearchImageMaskOffsetX;
				pSearchImageMask_LastRun.OffsetY = pRunParams.SearchImageMaskOffsetY;
				pSearchImageMask_LastRun.Color = CogColorConstants.None;
			}
		}

		/// <summary>
		/// Builds the interactive, draggable axes graphic used for the start pose and the pattern
		/// origin, with an X-axis length of 20 and aspect 1; a null transform is replaced by a
		/// newly constructed CogTransform2DLinear.
		/// </summary>
		private CogCoordinateAxes createCoordAxes(CogTransform2DLinear xfrm)
		{
			CogCoordinateAxes cogCoordinateAxes = new CogCoordinateAxes();
			cogCoordinateAxes.GraphicDOFEnable = CogCoordinateAxesDOFConstants.All;
			cogCoordinateAxes.DisplayMode = CogCoordinateAxesModeConstants.Length;
			cogCoordinateAxes.DisplayedAspect = 1.0;
			cogCoordinateAxes.DisplayedXAxisLength = 20.0;
			cogCoordinateAxes.Interactive = true;
			cogCoordinateAxes.MouseCursor = CogStandardCursorConstants.SizeAll;
			cogCoordinateAxes.XAxisLabel.MouseCursor = CogStandardCursorConstants.SizeAll;
			cogCoordinateAxes.YAxisLabel.MouseCursor = CogStandardCursorConstants.SizeAll;
			if (xfrm != null)
			{
				cogCoordinateAxes.Transform = xfrm;
			}
			else
			{
				cogCoordinateAxes.Transform = new CogTransform2DLinear();
			}
			return cogCoordinateAxes;
		}

		/// <summary>
		/// Forwards a pattern change as flag 1 only when its StateFlags intersect the fixed mask
		/// 0x7B80; other pattern changes are not reported by the tool.
		/// </summary>
		private void OnPatternChanged(object sender, CogChangedEventArgs e)
		{
			if ((e.StateFlags & 0x7B80L) > 0)
			{
				OnChanged(1L);
			}
		}

		/// <summary>
		/// Attaches to whatever pRunParams currently holds; before pRunParams is replaced,
		/// UnHookRunParamsEvents must run on the old object so that handlers do not pile up.
		/// </summary>
		private void HookRunParamsEvents()
		{
			if (pRunParams != null)
			{
				pRunParams.Changed += OnRunParamsChanged;
			}
		}

		private void UnHookRunParamsEvents()
		{
			if (pRunParams != null)
			{
				pRunParams.Changed -= OnRunParamsChanged;
			}
		}

		/// <summary>
		/// Same filtering as OnPatternChanged, using the run params' own fixed mask 275775744.
		/// </summary>
		private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
		{
			if ((e.StateFlags & 275775744L) > 0)
			{
				OnChanged(1L);
			}
		}
	}
}
