/*
 * Runs a CogPadLocator on an 8-bit grey image inside an optional region. Each setter raises
 * OnChanged with a bit from the Sf constants, and InternalRun checks its inputs, clears the
 * previous results and last-run caches, caches diagnostic copies, then stores what Locator.Execute
 * returns. The current and last-run records are built from live fields and cached fields
 * respectively, gated by the enable bitmasks.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.PadLocator
{
	[Serializable]
	public class CogPadLocatorTool : CogToolBase
	{
		/// <summary>
		/// The flags are successive powers of two from 32 to 2048, and SfNextSf (4096) is the next
		/// free bit after SfResults.
		/// </summary>
		private const long Sf0 = 32L;

		public const long SfLastRunRecordEnable = 32L;

		public const long SfLastRunRecordDiagEnable = 64L;

		public const long SfCurrentRecordEnable = 128L;

		public const long SfInputImage = 256L;

		public const long SfRunParams = 512L;

		public const long SfRegion = 1024L;

		public const long SfResults = 2048L;

		protected const long SfNextSf = 4096L;

		private CogImage8Grey m_InputImage;

		private ICogRegion m_Region;

		private CogPadLocator m_Locator;

		private CogPadLocatorRunParams m_RunParams;

		private CogPadLocatorResults m_Results;

		private ICogImage mLastRun_InputImage;

		private ICogRegion mLastRun_Region;

		/// <summary>
		/// If SetObjectData throws, flag stays false and Dispose(true) runs in the finally block
		/// before the exception propagates.
		/// </summary>
		protected CogPadLocatorTool(SerializationInfo info, StreamingContext context)
		{
			bool flag = false;
			try
			{
				CogSerializationSurrogate.SetObjectData(this, info, context);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Dispose(disposing: true);
				}
			}
		}

		public CogPadLocatorTool(CogPadLocatorTool other)
			: base(other)
		{
			// A fresh locator and run params are created first, so they remain in place when the
			// corresponding member of other is null.
			m_InputImage = null;
			m_Region = null;
			m_Locator = new CogPadLocator();
			m_RunParams = new CogPadLocatorRunParams();
			m_Results = null;
			bool flag = false;
			try
			{
				if (other.m_InputImage != null)
				{
					m_InputImage = (CogImage8Grey)((ICloneable)other.m_InputImage).Clone();
				}
				if (other.m_RunParams != null)
				{
					m_RunParams = (CogPadLocatorRunParams)((ICloneable)other.m_RunParams).Clone();
				}
				if (other.m_Region != null)
				{
					m_Region = (ICogRegion)((ICloneable)other.m_Region).Clone();
				}
				if (other.m_Results != null)
				{
					m_Results = (CogPadLocatorResults)((ICloneable)other.m_Results).Clone();
				}
				// A null locator in other returns early and keeps the new CogPadLocator, with flag
				// set so the finally block does not dispose.
				if (other.m_Locator == null)
				{
					flag = true;
					return;
				}
				m_Locator = (CogPadLocator)((ICloneable)other.m_Locator).Clone();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Dispose(disposing: true);
				}
			}
		}

		public CogPadLocatorTool()
		{
			m_InputImage = null;
			m_Region = null;
			m_Locator = new CogPadLocator();
			m_RunParams = new CogPadLocatorRunParams();
			m_Results = null;
			mLastRun_InputImage = null;
			mLastRun_Region = null;
			bool flag = false;
			try
			{
				LastRunRecordDiagEnable_ = 1;
				// 65537 is 0x10001: bit 0x10000 makes InternalCreateCurrentRecord add the input
				// image, and bit 1 adds the region under it.
				CurrentRecordEnable_ = 65537;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Dispose(disposing: true);
				}
			}
		}

		protected override object Clone()
		{
			return new CogPadLocatorTool(this);
		}

		public CogPadLocatorLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				return (CogPadLocatorLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
			}
			set
			{
				// The enum is compared as an int, and the notification ORs
				// SfLastRunRecordDiagEnable (64) with bit 2, giving 66.
				if ((int)value != LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = (int)value;
					OnChanged(66L);
				}
			}
		}

		public CogPadLocatorCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				return (CogPadLocatorCurrentRecordConstants)CurrentRecordEnable_;
			}
			set
			{
				if ((int)value != CurrentRecordEnable_)
				{
					CurrentRecordEnable_ = (int)value;
					OnChanged(129L);
				}
			}
		}

		public CogImage8Grey InputImage
		{
			get
			{
				return m_InputImage;
			}
			set
			{
				// The comparison is by reference, so assigning a different but equal image still
				// notifies, while reassigning the same instance does not. 257 is SfInputImage
				// (256) plus bit 1.
				if (!ReferenceEquals(m_InputImage, value))
				{
					m_InputImage = value;
					OnChanged(257L);
				}
			}
		}

		public ICogRegion Region
		{
			get
			{
				return m_Region;
			}
			set
			{
				if (!ReferenceEquals(m_Region, value))
				{
					m_Region = value;
					OnChanged(1025L);
				}
			}
		}

		public CogPadLocatorRunParams RunParams
		{
			get
			{
				return m_RunParams;
			}
			set
			{
				if (!ReferenceEquals(m_RunParams, value))
				{
					m_RunParams = value;
					OnChanged(512L);
				}
			}
		}

		public CogPadLocatorResults Results
		{
			get
			{
				return m_Results;
			}
			set
			{
				if (!ReferenceEquals(m_Results, value))
				{
					m_Results = value;
					OnChanged(2048L);
				}
			}
		}

		public CogPadLocator Locator
		{
			get
			{
				return m_Locator;
			}
			set
			{
				// Unlike the other setters, this one raises no change notification.
				m_Locator = value;
			}
		}

		protected override CogToolResultConstants InternalRun(ref string message)
		{
			if (m_InputImage == null)
			{
				throw new CogOperatorNoInputImageException();
			}
			if (m_RunParams == null)
			{
				throw new CogOperatorNoRunParamsException();
			}
			if (m_Locator == null)
			{
				throw new CogToolNoOperatorException();
			}
			// Results are cleared before Execute, so if Execute throws or returns null, Results
			// stays null and no SfResults notification is raised.
			m_Results = null;
			mLastRun_InputImage = null;
			mLastRun_Region = null;
			OnChanged(2L);
			CacheLastRunData();
			CogPadLocatorResults cogPadLocatorResults = m_Locator.Execute(m_InputImage, m_Region, m_RunParams);
			if (cogPadLocatorResults != null)
			{
				m_Results = cogPadLocatorResults;
				OnChanged(2048L);
			}
			// Accept is returned whenever no exception escapes, even when Execute returned null.
			return CogToolResultConstants.Accept;
		}

		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			if ((currentRecordEnable & 0x10000) != 0)
			{
				ICogRecord cogRecord = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Input, makeCopyOfSubject: false, m_InputImage, "InputImage");
				newRecord.SubRecords.Add(cogRecord);
				ICogRegion region = m_Region;
				if (region != null && (currentRecordEnable & 1) != 0)
				{
					// The region record is made with makeCopyOfSubject true, while the input image
					// above is referenced without a copy.
					cogRecord.SubRecords.Add(new CogRecord("Region", ((object)region).GetType(), CogRecordUsageConstants.Configuration, makeCopyOfSubject: true, (object)region, "Region"));
				}
			}
		}

		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// Mask 5 accepts bit 1 or bit 4. The sub-records use the values cached by
			// CacheLastRunData, and the region appears only when bit 8 caused it to be cached.
			if ((lastRunRecordDiagEnable & 5) != 0)
			{
				ICogRecord cogRecord = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Diagnostic, makeCopyOfSubject: false, mLastRun_InputImage, "InputImage");
				newRecord.SubRecords.Add(cogRecord);
				ICogRegion lastRun_Region = mLastRun_Region;
				if (lastRun_Region != null)
				{
					cogRecord.SubRecords.Add(new CogRecord("Region", ((object)lastRun_Region).GetType(), CogRecordUsageConstants.Diagnostic, makeCopyOfSubject: false, (object)lastRun_Region, "Region"));
				}
			}
		}

		private void CacheLastRunData()
		{
			int lastRunLastRunRecordDiagEnable_ = LastRunLastRunRecordDiagEnable_;
			// With neither bit 1 nor bit 4 set, nothing is cached, and the last-run fields stay
			// null from InternalRun.
			if ((lastRunLastRunRecordDiagEnable_ & 5) == 0)
			{
				return;
			}
			CogImage8Grey inputImage = m_InputImage;
			if (inputImage != null && (lastRunLastRunRecordDiagEnable_ & 4) != 0)
			{
				// With bit 4 set, a pixel copy is stored. Otherwise the same image reference is
				// kept (for example, value 1 stores the reference).
				mLastRun_InputImage = inputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
			}
			else
			{
				mLastRun_InputImage = inputImage;
			}
			// Bit 8 is checked only after the mask-5 test passes, so value 8 alone caches nothing,
			// while 9 caches the image reference and a DarkGreen region clone.
			if ((LastRunLastRunRecordDiagEnable_ & 8) != 0)
			{
				mLastRun_Region = CogToolUtility.CloneRegionForInspectionRecord(m_Region, m_InputImage, CogColorConstants.DarkGreen);
			}
		}
	}
}
