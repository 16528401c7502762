/*
 * Holds OCRMax tuning parameters, tune records, a record collection and the tune data object that
 * owns the native auto-tune model and result set. Every setter here fires OnChanged with its own
 * bit flag, and only when the stored value really changes. The tune data routes each record in
 * AutoTune by its Origin and correction flags. Removing records or calling Untune clears Tuned.
 * Dispose destroys and frees both native structures.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.OCRMax;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Internal;
using Cognex.VisionPro.OCRMax.Implementation.Resources;

namespace Cognex.VisionPro.OCRMax
{
	/// <summary>
	/// Tuning knobs; each numeric setter checks its range before the equality test, so an
	/// out-of-range value throws ArgumentOutOfRangeException even when it matches nothing stored.
	/// </summary>
	[Serializable()]
	public class CogOCRMaxTuneParams : CogSerializableChangedEventBase
	{
		private CogOCRMaxTunablePropertiesConstants _TunablePropertiesEnable;
		private int _MaxCandidateCount;
		private int _NumSteps;
		private int _MaxNumCharInstancesInFont;
		private double _PaddingFactor;
		private double _RegionMatchOverlapFrac;
		private bool _RegenerateFont;
		#region CogScalar Serialization Flags
		private const Int64 Sf0 = 0x0001L;
		/// <summary>
		/// Each flag is a distinct bit, so several changes can be OR-ed into one mask; SfNextSf
		/// (128) is the first bit above 0x0040, left for derived classes.
		/// </summary>
		public const Int64 SfTunablePropertiesEnable = 0x0001L;
		public const Int64 SfMaxCandidateCount = 0x0002L;
		public const Int64 SfPaddingFactor = 0x0004L;
		public const Int64 SfRegionMatchOverlapFrac = 0x0008L;
		public const Int64 SfNumSteps = 0x0010L;
		public const Int64 SfMaxNumCharInstancesInFont = 0x0020L;
		public const Int64 SfRegenerateFont = 0x0040L;
		protected new const Int64 SfNextSf = 128L;
		#endregion

		#region Constructors

		/// <summary>
		/// Used by binary serialization; all state restoration is left to the base constructor.
		/// </summary>
		protected CogOCRMaxTuneParams(SerializationInfo info, StreamingContext ctxt):base(info, ctxt)
		{
		}

		/// <summary>
		/// Copies through the public getters; all seven fields are value types, so the new instance
		/// shares nothing with other.
		/// </summary>
		public CogOCRMaxTuneParams(CogOCRMaxTuneParams other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			/*BEGIN EDIT*/
			this._TunablePropertiesEnable = other.TunablePropertiesEnable;
			this._MaxCandidateCount = other.MaxCandidateCount;
			this._PaddingFactor = other.PaddingFactor;
			this._RegionMatchOverlapFrac = other.RegionMatchOverlapFrac;
			this._NumSteps = other.NumSteps;
			this._MaxNumCharInstancesInFont = other.MaxNumCharInstancesInFont;
			this._RegenerateFont = other.RegenerateFont;
			/*END EDIT*/
		}

		/// <summary>
		/// Defaults mirror the DefaultValue attributes on the properties; MaxNumCharInstancesInFont
		/// starts at int.MaxValue.
		/// </summary>
		public CogOCRMaxTuneParams()
		{
			/*BEGIN EDIT*/
			this._TunablePropertiesEnable = CogOCRMaxTunablePropertiesConstants.All;
			this._MaxCandidateCount = 30;
			this._PaddingFactor = 0.13;
			this._RegionMatchOverlapFrac = 0.8;
			this._NumSteps = 6;
			this._MaxNumCharInstancesInFont = int.MaxValue;
			this._RegenerateFont = true;
			/*END EDIT*/
		}
		#endregion

		#region Properties

		/// <summary>
		/// No validation; any enum value is stored.
		/// </summary>
		public CogOCRMaxTunablePropertiesConstants TunablePropertiesEnable
		{
			get
			{
				/*BEGIN EDIT*/
				return this._TunablePropertiesEnable;
				/*END EDIT*/
			}
			set
			{
				if (value != this._TunablePropertiesEnable)
				{
					/*BEGIN EDIT*/
					this._TunablePropertiesEnable = value;
					/*END EDIT*/
					base.OnChanged(SfTunablePropertiesEnable);
				}
			}
		}
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(30)]
		public int MaxCandidateCount
		{
			get
			{
				/*BEGIN EDIT*/
				return this._MaxCandidateCount;
				/*END EDIT*/
			}
			set
			{
				// At least 1 is required; zero or negative throws.
				if (value < 1)
				{
					/*BEGIN EDIT*/
					throw new ArgumentOutOfRangeException("MaxCandidateCount");
					/*END EDIT*/
				}
				if (value != this._MaxCandidateCount)
				{
					/*BEGIN EDIT*/
					this._MaxCandidateCount = value;
					/*END EDIT*/
					base.OnChanged(SfMaxCandidateCount);
				}
			}
		}
		[DefaultValue(0.13)]
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public double PaddingFactor
		{
			get
			{
				/*BEGIN EDIT*/
				return this._PaddingFactor;
				/*END EDIT*/
			}
			set
			{
				// Half-open range [0, 1): 0.0 is accepted and 1.0 throws, so the default 0.13 and
				// 0.999 both pass.
				if (value < 0.0 || value >= 1.0)
				{
					/*BEGIN EDIT*/
					throw new ArgumentOutOfRangeException("PaddingFactor");
					/*END EDIT*/
				}
				// Exact double comparison: a value that differs only in the last bit still counts
				// as a change and raises the event.
				if (value != this._PaddingFactor)
				{
					/*BEGIN EDIT*/
					this._PaddingFactor = value;
					/*END EDIT*/
					base.OnChanged(SfPaddingFactor);
				}
			}
		}
		[DefaultValue(0.8)]
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		public double RegionMatchOverlapFrac
		{
			get
			{
				/*BEGIN EDIT*/
				return this._RegionMatchOverlapFrac;
				/*END EDIT*/
			}
			set
			{
				// Open range (0, 1): both 0.0 and 1.0 throw, unlike PaddingFactor, which accepts
				// 0.0.
				if (value <= 0.0 || value >= 1.0)
				{
					/*BEGIN EDIT*/
					throw new ArgumentOutOfRangeException("RegionMatchOverlapFrac");
					/*END EDIT*/
				}
				if (value != this._RegionMatchOverlapFrac)
				{
					/*BEGIN EDIT*/
					this._RegionMatchOverlapFrac = value;
					/*END EDIT*/
					base.OnChanged(SfRegionMatchOverlapFrac);
				}
			}
		}
		[CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
		[DefaultValue(6)]
		public int NumSteps
		{
			get
			{
				/*BEGIN EDIT*/
				return this._NumSteps;
				/*END EDIT*/
			}
			set
			{
				// Inclusive 1 to 100: 100 is stored and 101 throws.
				if (value < 1 || value > 100)
				{
					/*BEGIN EDIT*/
					throw new ArgumentOutOfRangeException("NumSteps");
					/*END EDIT*/
				}
				if (value != this._NumSteps)
				{
					/*BEGIN EDIT*/
					this._NumSteps = value;
					/*END EDIT*/
					base.OnChanged(SfNumSteps);
				}
			}
		}
		[DefaultValue(int.MaxValue)]
		public int MaxNumCharInstancesInFont
		{
			get
			{
				/*BEGIN EDIT*/
				return this._MaxNumCharInstancesInFont;
				/*END EDIT*/
			}
			// Accepts 1 through int.MaxValue, so the default of int.MaxValue can also be
			// restored through this setter.
			set
			{
				if (value < 1)
				{
					/*BEGIN EDIT*/
					throw new ArgumentOutOfRangeException("MaxNumCharInstancesInFont");
					/*END EDIT*/
				}
				if (value != this._MaxNumCharInstancesInFont)
				{
					/*BEGIN EDIT*/
					this._MaxNumCharInstancesInFont = value;
					/*END EDIT*/
					base.OnChanged(SfMaxNumCharInstancesInFont);
				}
			}
		}
		public bool RegenerateFont
		{
			// MarshalAs I1 marshals the bool as a single byte for native interop.
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				/*BEGIN EDIT*/
				return this._RegenerateFont;
				/*END EDIT*/
			}
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				if (value != this._RegenerateFont)
				{
					/*BEGIN EDIT*/
					this._RegenerateFont = value;
					/*END EDIT*/
					base.OnChanged(SfRegenerateFont);
				}
			}
		}
		#endregion

	}

	/// <summary>
	/// Tune record extended with its origin and two correction flags; its bits start at 128 to
	/// continue after the base class flags, and SfOrigin hides a base constant of the same name.
	/// </summary>
	[Serializable()]
	public class CogOCRMaxTuneRecord : CogOCRMaxTuneRecordImpl
	{
		private CogOCRMaxTuneRecordOrigin _Origin;
		private bool _SegmenterCorrected;
		private bool _ClassifierCorrected;
		private CogOCRMaxTuneResultImplCollection _internalResultImplCollection;
		#region CogScalar Serialization Flags
		private const Int64 Sf0 = 128L;
		public new const Int64 SfOrigin = 128L;
		public const Int64 SfSegmenterCorrected = 256L;
		public const Int64 SfClassifierCorrected = 512L;
		protected new const Int64 SfNextSf = 1024L;
		#endregion

		#region CogCollection Serialization


		/// <summary>
		/// Returns the stored collection reference itself; AutoTune hands it straight to
		/// AutoTuneImpl.
		/// </summary>
		internal CogOCRMaxTuneResultImplCollection GetTuneResultImpls()
		{
			return _internalResultImplCollection;
		}

		#endregion

		#region Constructors

		protected CogOCRMaxTuneRecord(SerializationInfo info, StreamingContext ctxt):base(info, ctxt)
		{
		}

		/// <summary>
		/// Default record: Origin User with both correction flags true, so if Origin is later set
		/// to AutoCorrect, AutoTune takes the AutoCorrect path.
		/// </summary>
		public CogOCRMaxTuneRecord()
		{
			/*BEGIN EDIT*/
			this._Origin = CogOCRMaxTuneRecordOrigin.User;
			this._SegmenterCorrected = true;
			this._ClassifierCorrected = true;
			/*END EDIT*/
		}

		#endregion

		#region Properties

		public CogOCRMaxTuneRecordOrigin Origin
		{
			get
			{
				/*BEGIN EDIT*/
				return this._Origin;
				/*END EDIT*/
			}
			set
			{
				if (value != this._Origin)
				{
					/*BEGIN EDIT*/
					this._Origin = value;
					/*END EDIT*/
					base.OnChanged(SfOrigin);
				}
			}
		}
		public bool SegmenterCorrected
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				/*BEGIN EDIT*/
				return this._SegmenterCorrected;
				/*END EDIT*/
			}
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				if (value != this._SegmenterCorrected)
				{
					/*BEGIN EDIT*/
					this._SegmenterCorrected = value;
					/*END EDIT*/
					base.OnChanged(SfSegmenterCorrected);
				}
			}
		}
		public bool ClassifierCorrected
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				/*BEGIN EDIT*/
				return this._ClassifierCorrected;
				/*END EDIT*/
			}
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				if (value != this._ClassifierCorrected)
				{
					/*BEGIN EDIT*/
					this._ClassifierCorrected = value;
					/*END EDIT*/
					base.OnChanged(SfClassifierCorrected);
				}
			}
		}
		#endregion

		#region Methods

		#region Internal Methods
		/// <summary>
		/// Only the origin is set; both correction flags keep the bool default of false.
		/// </summary>
		internal CogOCRMaxTuneRecord(CogOCRMaxTuneRecordImpl tuneRecordImpl, CogOCRMaxTuneRecordOrigin origin):base(tuneRecordImpl)
		{
			/*BEGIN EDIT*/
			this._Origin = origin;
			/*END EDIT*/
		}
		/// <summary>
		/// Builds from a native record pointer; as above, the correction flags stay false.
		/// </summary>
		internal unsafe CogOCRMaxTuneRecord(coctn_autoTuneRecord *cvtRecord, CogOCRMaxTuneRecordOrigin origin) : base(cvtRecord)
		{
			this._Origin = origin;
		}
		#endregion

		/// <summary>
		/// Both correction flags start false, so an AutoCorrect record built here skips AutoCorrect
		/// and is tuned with its own stored results.
		/// </summary>
		public CogOCRMaxTuneRecord(ICogImage image, Cognex.VisionPro.CogRectangleAffine region, CogRectangleAffineCollection cellRects, CogRectangleAffineCollection markRects, CogOCRMaxCharKeyCollection characterCodes, [MarshalAs(UnmanagedType.I1)] bool segmented, [MarshalAs(UnmanagedType.I1)] bool classified, [MarshalAs(UnmanagedType.I1)] bool rectanglesVerified, [MarshalAs(UnmanagedType.I1)] bool characterCodesVerified, CogOCRMaxTuneRecordOrigin origin):base(image, region, cellRects, markRects, characterCodes, segmented, classified, rectanglesVerified, characterCodesVerified)
		{
			/*BEGIN EDIT*/
			this._Origin = origin;
			this._SegmenterCorrected = false;
			this._ClassifierCorrected = false;
			/*END EDIT*/
		}

		/// <summary>
		/// The base copy runs before the null check here.
		/// </summary>
		public CogOCRMaxTuneRecord(CogOCRMaxTuneRecord other) : base(other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			/*BEGIN EDIT*/
			this._Origin = other._Origin;
			this._SegmenterCorrected = other._SegmenterCorrected;
			this._ClassifierCorrected = other._ClassifierCorrected;
			/*END EDIT*/
		}

		#endregion

	}
	/// <summary>
	/// DefaultMember Item marks the indexer as the default member for late-bound callers.
	/// </summary>
	[Serializable()]
	[DefaultMember("Item")]
	public class CogOCRMaxTuneRecordCollection : CogSerializableCollectionBase<CogOCRMaxTuneRecord>
	{

		#region Constructors

		/// <summary>
		/// With deepCopy, each non-null record is cloned through its copy constructor and null
		/// entries are kept as null; without it, the same record instances are shared.
		/// </summary>
		public CogOCRMaxTuneRecordCollection(CogOCRMaxTuneRecordCollection other, [MarshalAs(UnmanagedType.I1)] bool deepCopy)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			foreach (CogOCRMaxTuneRecord record in other)
			{
				if (deepCopy)
				{
					if (record == null)
					{
						this.Add(record);
					}
					else
					{
						this.Add(new CogOCRMaxTuneRecord(record));
					}
				}
				else
				{
					this.Add(record);
				}
			}
		}
		/// <summary>
		/// Adds the items in order; the guarded do-while behaves like a for loop, so an empty array
		/// adds nothing, and a null array fails at items.Length.
		/// </summary>
		public CogOCRMaxTuneRecordCollection(params CogOCRMaxTuneRecord[] items)
		{
			int i = 0;
			if (i < items.Length)
			{
				do
				{
					this.Add(items[i]);
					i++;
				} while (i < items.Length);
			}
		}
		protected CogOCRMaxTuneRecordCollection(SerializationInfo info, StreamingContext ctxt)
			:base(info, ctxt)
		{
		}
		#endregion
	}

	[Serializable()]
	public partial class CogOCRMaxTuneData : CogSerializableChangedEventBase, IDisposable
	{
		/// <summary>
		/// isDisposed_ is not serialized.
		/// </summary>
		[NonSerialized()]
		private bool isDisposed_;

		/// <summary>
		/// These native pointers are owned by this object, skipped by serialization and released in
		/// CvtDestruct.
		/// </summary>
		[NonSerialized()]
		private unsafe coctn_autoTuneModel* pCvtRef;

		[NonSerialized()]
		private unsafe coctn_autoTuneResultSet* pCvtResultSet;
		private bool _Tuned;

		#region CogScalar Serialization Flags
		private const Int64 Sf0 = 0x0001L;
		public const Int64 SfTuned = 0x0001L;
		public const Int64 SfGetTuneRecords = 0x0002L;
		public const Int64 SfGetTuneRecordsCount = 0x0004L;
		protected new const Int64 SfNextSf = 8L;
		#endregion

		/// <summary>
		/// Destructs each structure's contents before freeing its memory, then nulls the pointer,
		/// so a second call skips the already freed structures.
		/// </summary>
		private unsafe void CvtDestruct()
		{
			var pNativeObject = this.pCvtRef;
			if (pNativeObject != null)
			{
				// Free any COM references contained within the native structure.
				Module1.coctn_autoTuneModel_destruct(pNativeObject);
				Module1.delete(this.pCvtRef, (ulong)sizeof(coctn_autoTuneModel));
				this.pCvtRef = null;
			}

			var pNativeResultSet = this.pCvtResultSet;
			if (pNativeResultSet != null)
			{
				// Free any COM references contained within the native structure.
				Module1.coctn_autoTuneResultSet_destruct(pNativeResultSet);
				Module1.delete(this.pCvtResultSet, (ulong)sizeof(coctn_autoTuneResultSet));
				this.pCvtResultSet = null;
			}

		}

		#region Constructors

		/// <summary>
		/// CvtConstruct sets up the native state before any other member uses pCvtRef.
		/// </summary>
		public CogOCRMaxTuneData()
		{
			CvtConstruct();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Read-only here; Untune and both removal methods set it to false.
		/// </summary>
		public bool Tuned
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				/*BEGIN EDIT*/
				return this._Tuned;
				/*END EDIT*/
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Fires only when the data was tuned; the combined mask also reports that the tune record
		/// view changed.
		/// </summary>
		public void Untune()
		{
			if (_Tuned)
			{
				/*BEGIN EDIT*/
				this._Tuned = false;
				/*END EDIT*/
				base.OnChanged(SfTuned | SfGetTuneRecords);
			}
		}

		/// <summary>
		/// Validates all five arguments first. The record must hold equal counts, for example 5
		/// codes, 5 cell rects and 5 mark rects; 5, 5, 4 throws ArgumentException.
		/// </summary>
		public void AutoTune(CogOCRMaxTuneRecord record, CogOCRMaxTuneParams tuneParams, CogOCRMaxSegmenter segmenter, CogOCRMaxClassifierTrainParams classifierTrainParams, CogOCRMaxClassifierRunParams classifierRunParams)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}
			if (tuneParams == null)
			{
				throw new ArgumentNullException("tuneParams");
			}
			if (segmenter == null)
			{
				throw new ArgumentNullException("segmenter");
			}
			if (classifierTrainParams == null)
			{
				throw new ArgumentNullException("classifierTrainParams");
			}
			if (classifierRunParams == null)
			{
				throw new ArgumentNullException("classifierRunParams");
			}

			if (!(record.CharacterCodes.Count == record.CellRects.Count && record.CellRects.Count == record.MarkRects.Count))
			{
				throw new ArgumentException("A correct record must have the " + "same number of CharacterCodes, MarkRects, and CellRects.");
			}

			// The caller's record is changed before any tuning and stays marked verified even if
			// tuning later throws. An Origin outside the four handled values gets only this.
			record.CharacterCodesVerified = true;
			record.RectanglesVerified = true;
			// Records of Origin User, Tool or TuneData are added and tuned.
			if (record.Origin == CogOCRMaxTuneRecordOrigin.User || record.Origin == CogOCRMaxTuneRecordOrigin.Tool || record.Origin == CogOCRMaxTuneRecordOrigin.TuneData)
			{
				AddRecordAndTune(record, tuneParams, segmenter, classifierTrainParams, classifierRunParams);
			}
			else if (record.Origin == CogOCRMaxTuneRecordOrigin.AutoCorrect)
			{
				// With neither flag set, the record is tuned with its own stored results.
				if (record.SegmenterCorrected == false && record.ClassifierCorrected == false)
				{
					AutoTuneImpl(record, record.GetTuneResultImpls(), tuneParams, segmenter, classifierTrainParams, classifierRunParams);
				}
				else
				{
					CogOCRMaxTuneRecordCollection autoCorrectedRecords;
					// Get the autocorrected tune record
					autoCorrectedRecords = this.AutoCorrect(record, tuneParams, segmenter, classifierTrainParams, classifierRunParams);
					// Only the first auto-corrected record's results are used; if AutoCorrect
					// returns none, the record is added and tuned as it is.
					if (autoCorrectedRecords.Count > 0)
					{
						AutoTuneImpl(record, autoCorrectedRecords[0].GetTuneResultImpls(), tuneParams, segmenter, classifierTrainParams, classifierRunParams);
					}
					else
					{
						AddRecordAndTune(record, tuneParams, segmenter, classifierTrainParams, classifierRunParams);
					}
				}
			}

		}

		/// <summary>
		/// The index is checked against the live count: with 3 records, 0 to 2 are accepted and 3
		/// throws IndexOutOfRangeException.
		/// </summary>
		public unsafe void RemoveTuneRecord(int index)
		{
			int ret;
			int tuneRecordsCount;
			tuneRecordsCount = GetTuneRecordsCount();
			if (index >= 0 && index < tuneRecordsCount)
			{
				ret = Module1.coctn_autoTuneModel_deleteRecordAtIndex(this.pCvtRef, index);
				// A result with its top bit set is treated as failure and thrown before Tuned is
				// reset, so a failed delete leaves Tuned unchanged.
				if ((ret & 0x80000000) != 0)
				{
					Module1.cfThrowExceptionOnFailure(ret);
				}
				/*BEGIN EDIT*/
				this._Tuned = false;
				/*END EDIT*/
				base.OnChanged(SfTuned | SfGetTuneRecords | SfGetTuneRecordsCount);
			}
			else
			{
				throw new IndexOutOfRangeException();
			}
		}

		/// <summary>
		/// Repeatedly deletes index 0 and re-reads the count until it reaches zero. Tuned is
		/// cleared and the event fires even when there were no records.
		/// </summary>
		public unsafe void RemoveAllTuneRecords()
		{
			if (GetTuneRecordsCount() > 0)
			{
				do
				{
					int ret = Module1.coctn_autoTuneModel_deleteRecordAtIndex(this.pCvtRef, 0);
					if ((ret & 0x80000000) != 0)
					{
						Module1.cfThrowExceptionOnFailure(ret);
					}
				} while (GetTuneRecordsCount() > 0);
			}
			/*BEGIN EDIT*/
			this._Tuned = false;
			/*END EDIT*/
			base.OnChanged(SfTuned | SfGetTuneRecords | SfGetTuneRecordsCount);
		}

		/// <summary>
		/// Gets the tuned font instance for the tune data.
		/// </summary>
		/// <param name="tuneParams">The parameters used to tune the font</param>
		/// <exception cref="InvalidOperationException">The tune data has not been tuned</exception>
		/// <returns>a font instance</returns>
		public CogOCRMaxFont GetTunedFont(CogOCRMaxTuneParams tuneParams)
		{
			// Guard against use before tuning; the overload is then called with null as its first
			// argument.
			if (!this._Tuned)
			{
				throw new InvalidOperationException("Cannot get tuned font; the tune data has not been tuned");
			}

			return GetTunedFont(null, tuneParams);
		}
		/// <summary>
		/// This method returns an array of tune records that were added to the tune data. If no tune records have been added
		/// an empty array will be returned.
		/// </summary>
		/// <returns>The array of tune records, if any, in the tune data. If no tune records have been added 
		/// an empty array will be returned.</returns>
		public CogOCRMaxTuneRecordCollection GetTuneRecords()
		{
			// Builds new wrappers on each call, all tagged TuneData, so passing one back to
			// AutoTune routes it to AddRecordAndTune.
			CogOCRMaxTuneRecordCollection records;
			CogOCRMaxTuneRecordImplCollection recordImpls;
			// Starts from an empty params array, so no records yields an empty collection rather
			// than null.
			records = new CogOCRMaxTuneRecordCollection(new CogOCRMaxTuneRecord[0]);
			recordImpls = this.GetTuneRecordImpls();
			for (int i = 0; i < recordImpls.Count; ++i)
			{
				CogOCRMaxTuneRecord record = new CogOCRMaxTuneRecord(recordImpls[i], CogOCRMaxTuneRecordOrigin.TuneData);
				records.Add(record);
			}
			return records;
		}
		#region Internal Methods
		/// <summary>
		/// Repeats the null checks because internal callers can reach it without AutoTune. The
		/// record is added before Tune runs.
		/// </summary>
		internal void AddRecordAndTune(CogOCRMaxTuneRecord record, CogOCRMaxTuneParams tuneParams, CogOCRMaxSegmenter segmenter, CogOCRMaxClassifierTrainParams classifierTrainParams, CogOCRMaxClassifierRunParams classifierRunParams)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}
			if (tuneParams == null)
			{
				throw new ArgumentNullException("tuneParams");
			}
			if (segmenter == null)
			{
				throw new ArgumentNullException("segmenter");
			}
			if (classifierTrainParams == null)
			{
				throw new ArgumentNullException("classifierTrainParams");
			}
			if (classifierRunParams == null)
			{
				throw new ArgumentNullException("classifierRunParams");
			}

			// Add tune record
			this.AddTuneRecord(record);
			// And do the tuning.
			this.Tune(tuneParams, segmenter, classifierTrainParams, classifierRunParams);
		}
		#endregion

		#endregion

		/// <summary>
		/// Only the explicit path sets isDisposed_; the finalizer path frees the native memory
		/// alone.
		/// </summary>
		private void DisposeExplicit()
		{
			DisposeNative();
			isDisposed_ = true;
		}

		private void DisposeNative()
		{
			CvtDestruct();
		}
		/// <summary>
		/// A_0 is true from Dispose() and false on the finalizer path. The attribute lets
		/// corrupted-state exceptions from native code reach this method's finally block.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool A_0)
		{
			if (A_0)
			{
				DisposeExplicit();
			}
			else
			{
				try
				{
					DisposeNative();
				}
				finally
				{
					base.Finalize();
				}
			}

		}

		/// <summary>
		/// Finalization is suppressed because the native memory has already been released.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}
}
