using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// Tool that converts images, mainly from certain color formats to certain non-color formats.
	/// </summary>
	[Serializable()]
	[CogDocSummary("Tool that converts images, mainly from certain color formats to certain non-color formats.")]
	[Editor("Cognex.VisionPro.ImageProcessing.CogImageConvertEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
	[CogDefaultToolOutputTerminalAttribute(0, "OutputImage", "OutputImage")]
	public class CogImageConvertTool : CogToolBase
	{
		#region Signal Flags
		/// <summary>
		/// Sf0 is equal to SfLastRunRecordEnable, which is the first bit this class adds above
		/// those of the base class.
		/// </summary>
		private const long Sf0 = 0x20;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// returned by LastRunRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const long SfLastRunRecordEnable = 0x20;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// returned by LastRunRecordDiagEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const long SfLastRunRecordDiagEnable = 0x40;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// returned by CurrentRecordEnable may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const long SfCurrentRecordEnable = 0x80;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// returned by InputImage may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const long SfInputImage = 0x100;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// returned by Region may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
		public const long SfRegion = 0x200;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// returned by RunParams may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
		public const long SfRunParams = 0x400;
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// returned by OutputImage may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
		public const long SfOutputImage = 0x800;
		/// <summary>
		/// SfNextSf is the first bit free for derived classes. The bits here cover 0x20 through
		/// 0x800, so it is 0x1000.
		/// </summary>
		protected new const long SfNextSf = 0x1000;
		#endregion
		#region Private Data Members
		// Serialized
		private CogImageConvertRunParams pRunParams = null;
		/// <summary>
		/// This serialization option ties the input image to the InputImages category. The last-run
		/// cache follows LastRunRecords, so it can be omitted independently.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
		private ICogImage pInputImage = null;
		private ICogRegion pRegion = null;
		[CogSerializationOptions(CogSerializationOptionsConstants.OutputImages)]
		private ICogImage pOutputImage = null;
		[CogSerializationOptions(CogSerializationOptionsConstants.LastRunRecords)]
		private ICogImage pInputImage_LastRun = null;
		[CogSerializationOptions(CogSerializationOptionsConstants.LastRunRecords)]
		private ICogRegion pRegion_LastRun = null;
		#endregion
		#region Constructors, Push/Pull Parameters, Dispose
		/// <summary>
		/// Constructs a new instance of this class as a deep copy of the given instance.
		/// </summary>
		/// <param name="pOther">
		/// The instance of this class to be copied. May not be null.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// If pOther is null.
		/// </exception>
		public CogImageConvertTool(CogImageConvertTool pOther)
			: base(pOther)
		{
			// Any failure after base construction disposes the partly built instance and then
			// rethrows. Members copied so far are released rather than leaked.
			try
			{
				// This check runs after base(pOther) has already received the argument.
				if (pOther == null)
				{
					throw new ArgumentNullException("Other");
				}
				// Make copies of all cloneable members and copy the uncloneable members directly
				if ((pRunParams = new CogImageConvertRunParams(pOther.pRunParams)) == null)
				{
					throw new OutOfMemoryException();
				}
				// Clone images
				ICogImage copy_image;
				if ((copy_image = pOther.pInputImage) != null)
				{
					// Images are deep-copied with their pixels, so the new tool never shares image
					// buffers with pOther.
					if ((pInputImage = copy_image.CopyBase(CogImageCopyModeConstants.CopyPixels)) == null)
					{
						throw new OutOfMemoryException();
					}
				}
				// Clone ROI polygons
				ICogRegion copy_region;
				if ((copy_region = pOther.pRegion) != null)
				{
					// A region that does not implement ICloneable cannot be deep-copied, so the
					// copy is refused rather than sharing the instance.
					ICloneable cloneable_region = copy_region as ICloneable;
					if (cloneable_region == null)
					{
						throw new ArgumentException("Region");
					}
					ICogRegion cloned_region = cloneable_region.Clone() as ICogRegion;
					// A Clone result that is not an ICogRegion becomes null through the cast and
					// is reported as out of memory.
					if ((pRegion = cloned_region) == null)
					{
						throw new OutOfMemoryException();
					}
				}
				// Clone images
				if ((copy_image = pOther.pOutputImage) != null)
				{
					if ((pOutputImage = copy_image.CopyBase(CogImageCopyModeConstants.CopyPixels)) == null)
					{
						throw new OutOfMemoryException();
					}
				}
				// Clone images
				if ((copy_image = pOther.pInputImage_LastRun) != null)
				{
					// The last-run input is deep-copied even when the source cached it by
					// reference. The copy therefore owns its own pixels.
					if ((pInputImage_LastRun = copy_image.CopyBase(CogImageCopyModeConstants.CopyPixels)) == null)
					{
						throw new OutOfMemoryException();
					}
				}
				// Clone ROI polygons
				if ((copy_region = pOther.pRegion_LastRun) != null)
				{
					ICloneable cloneable_region = copy_region as ICloneable;
					if (cloneable_region == null)
					{
						throw new ArgumentException("Region");
					}
					ICogRegion cloned_region = cloneable_region.Clone() as ICogRegion;
					if ((pRegion_LastRun = cloned_region) == null)
					{
						throw new OutOfMemoryException();
					}
				}
			}
			catch
			{
				// Dispose(true) must tolerate null members, because it can run before any field is
				// assigned.
				Dispose(true);
				throw;
			}
		}
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public CogImageConvertTool()
		{
			try
			{
				// Create default instances of all cloneable members.
				if ((this.pRunParams = new CogImageConvertRunParams()) == null)
				{
					throw new OutOfMemoryException();
				}
				// The default current record shows the input image with the region as a graphic
				// child.
				CurrentRecordEnable_ = (int) (CogImageConvertCurrentRecordConstants.InputImage | CogImageConvertCurrentRecordConstants.Region);
				LastRunRecordEnable_ = (int) (CogImageConvertLastRunRecordConstants.Results);
				// The default diagnostics cache the input by reference (bit 0) and the region (bit
				// 2), with no deep copy.
				LastRunRecordDiagEnable_ = (int) (CogImageConvertLastRunRecordDiagConstants.InputImageByReference | CogImageConvertLastRunRecordDiagConstants.Region);
				// The value in effect for the last run starts equal to the configured diagnostic
				// mask.
				LastRunLastRunRecordDiagEnable_ = LastRunRecordDiagEnable_;
			}
			catch
			{
				Dispose(true);
				throw;
			}
		}
		/// <summary>
		/// Clone
		/// </summary>
		protected override object Clone()
		{
			return new CogImageConvertTool(this);
		}
		/// <summary>
		/// Constructs a new instance of this ImageConvert tool from serialized data.
		///	The standard StreamingContext type argument (second argument).
		///	The standard SerializationInfo type argument (first argument).
		/// </summary>
		CogImageConvertTool(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}
		/// <summary>
		/// Create CurrentRecord subrecord corresponding to RunTimeProps
		/// </summary>
		protected override void InternalCreateCurrentRecord(ICogRecord pNewRecord, int currentRecordEnable)
		{
			// InputImage
			if ((currentRecordEnable & (int) CogImageConvertCurrentRecordConstants.InputImage) != 0)
			{
				ICogRecord pRecord;
				// The record wraps the live pInputImage without copying, so later edits to the
				// image show up in it.
				pNewRecord.SubRecords.Add(pRecord = new CogRecord(strInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Result, false, pInputImage, strInputImage));
				// Region extended to image
				if (pRegion != null && (currentRecordEnable & (int) CogImageConvertCurrentRecordConstants.Region) != 0)
				{
					ICogRegion pRegion = (ICogRegion) this.pRegion;
					// This graphic record is created as modifiable (true), unlike the last-run
					// region record, which passes false.
					pRecord.SubRecords.Add(new CogRecord(strRegionKey, pRegion.GetType(), CogRecordUsageConstants.Graphics, true, pRegion, strRegion));
				}
			}
		}

		/// <summary>
		/// Keys and display names currently hold the same text. Code that looks records up by key
		/// depends on the key strings.
		/// </summary>
		private static string strInputImage = "InputImage";
		private static string strRegion = "Region";
		private static string strOutputImage = "OutputImage";
		private static string strInputImageKey = "InputImage";
		private static string strRegionKey = "Region";
		private static string strOutputImageKey = "OutputImage";

		/// <summary>
		/// CreateLastRunRecord
		/// </summary>
		protected override void InternalCreateLastRunRecord(ICogRecord pNewRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// check if anything is going to be returned
			bool diagInputImByReference = (((lastRunRecordDiagEnable >> 0) & 1) != 0);
			// Bit 0 of the diagnostic mask selects the input image by reference and bit 1 selects
			// a deep copy. Either bit alone is enough to add the input image record below.
			bool diagInputImDeepCopy = (((lastRunRecordDiagEnable >> 1) & 1) != 0);
			bool diagRegion = (((lastRunRecordDiagEnable >> 2) & 1) != 0);
			bool resultsOutputImage = (((lastRunRecordEnable >> 0) & 1) != 0);
			bool diagInputImage = diagInputImByReference || diagInputImDeepCopy ? true : false;
			bool diagRegionValid = pRegion_LastRun != null;
			bool diagOutputImageValid = pInputImage_LastRun != null;
			// The region record is attached as a child of the input image record. It therefore
			// requires that the input image record is requested and that a cached last-run input
			// image exists. Otherwise the region is dropped even when bit 2 is set.
			bool diagInputImageValid = diagInputImage && (bool) diagOutputImageValid ? true : false;
			bool diagRegionRecord = diagInputImageValid && diagRegion && (bool) diagRegionValid ? true : false;
			// fill input image record
			CogRecord pRecord = null;
			// The input image record is added whenever either input bit is set, even if no image
			// was cached. In that case the record holds null.
			if (diagInputImage)
			{
				pNewRecord.SubRecords.Add(pRecord = new CogRecord(strInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, pInputImage_LastRun, strInputImage));
			}
			// Region
			// extended to image
			if (diagRegionRecord)
			{
				// add a region for rendering a selection graphic
				ICogRegion pRegion = (ICogRegion) pRegion_LastRun;
				// pRecord is never null here, because diagRegionRecord implies diagInputImage, so
				// the input record was added above.
				pRecord.SubRecords.Add(new CogRecord(strRegionKey, pRegion.GetType(), CogRecordUsageConstants.Graphics, false, pRegion, strRegion));
			}
			// OutputImage record
			if (resultsOutputImage)
			{
				// The output image is reported from the live pOutputImage field rather than a
				// last-run copy. Bit 0 of the last-run mask controls it.
				pNewRecord.SubRecords.Add(new CogRecord(strOutputImageKey, typeof(ICogImage), CogRecordUsageConstants.Result, false, pOutputImage, strOutputImage));
			}
		}

		/// <summary>
		/// Drops both last-run references so that a later record build sees null and omits the
		/// region record.
		/// </summary>
		private void ClearLastRunCache()
		{
			pInputImage_LastRun = null;
			pRegion_LastRun = null;
		}
		/// <summary>
		/// CacheLastRunData
		/// </summary>
		private void CacheLastRunData()
		{
			// diag records
			int lastRunDiagEnable = LastRunRecordDiagEnable_;
			// These bit positions must match those read in InternalCreateLastRunRecord. Bit 0 is
			// by-reference, bit 1 is deep copy and bit 2 is region.
			bool diagInputImDeepCopy = (((lastRunDiagEnable >> 1) & 1) != 0);
			bool diagInputImByReference = (((lastRunDiagEnable >> 0) & 1) != 0);
			bool diagRegion = (((lastRunDiagEnable >> 2) & 1) != 0);
			bool diagInputImage = true;
			// Input image
			ICogImage ipInputImage = pInputImage;
			// With no input image, nothing is cached and the region step is skipped as well.
			if (ipInputImage == null)
			{
				diagInputImage = false;
			}
			else if (diagInputImDeepCopy)
			{
				pInputImage_LastRun = ipInputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
			}
			else if (diagInputImByReference)
			{
				// By reference, the cached record shares the caller's image object. Pixel changes
				// made after the run show up in the last-run record.
				pInputImage_LastRun = ipInputImage;
			}
			else
			{
				diagInputImage = false;
			}
			// ROI region
			if (diagRegion)
			{
				ICogRegion ipInputRegion = pRegion;
				// The region is cached only alongside a cached input image, because the record
				// builder hangs it under that image.
				if (ipInputRegion != null && diagInputImage)
				{
					// The region is cloned for display in dark green against the live input image.
					// pRegion itself is not modified.
					pRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(ipInputRegion, pInputImage, CogColorConstants.DarkGreen);
				}
			}
		}
		/// <summary>
		/// The RunParams for this ImageConvert tool. Specifies the convert modes and %Type parameters.
		/// May not be NULL. Changes the SfRunParams bit in the Changed event.
		/// </summary>
		[CogDocEvent("E:Cognex.VisionPro.ImageProcessing.CogImageConvertTool", "Fires when this property changes.")]
		[CogDocValue("This read/write property of type CogImageConvertRunParams may not be NULL.")]
		[CogDocSummary("The run parameters for this ImageConvert tool.")]
		[CogDocException("T:System.ArgumentNullException", "If you attempt to set this property to NULL.")]
		[CogFilterThreshold(CogFilterThresholdConstants.All)]
		public CogImageConvertRunParams RunParams
		{
			get
			{
				return this.pRunParams;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("RunParams");
				}
				// Reassigning the same instance raises no Changed event. Edits made inside the
				// existing RunParams do not pass through this setter.
				if (value != this.pRunParams)
				{
					this.pRunParams = value;
					OnChanged(CogImageConvertTool.SfRunParams);
				}
			}
		}
		#endregion

		/// <summary>
		/// The image to be processed. Region property can be used to specify that this
		/// processing will be performed only on a portion of the InputImage. Processing
		/// is performed on the entire InputImage if Region is Nothing. Changes the SfInputImage
		/// bit in the Changed event.
		/// </summary>
		/// <value>The <c>InputImage</c> property is of type ICogImage.</value>
		[CogFilterThreshold(CogFilterThresholdConstants.All)]
		[CogDocSummary("The image used to be processed. The Region property can be used to specify that this processing will be performed only on a portion of the InputImage. Processing is performed on the entire InputImage if Region is Nothing.")]
		[CogDocValue("This read/write property is of type ICogImage.")]
		[CogDocEvent("E:Cognex.VisionPro.ImageProcessing.CogImageConvertTool", "Fires when this property changes.")]
		public ICogImage InputImage
		{
			get
			{
				return this.pInputImage;
			}
			set
			{
				// Comparison is by reference only. An equal but distinct image still counts as a
				// change.
				if ((object) value != (object) pInputImage)
				{
					pInputImage = value;
					// Bit 1 is combined with SfInputImage in the Changed flags, as with Region and
					// CurrentRecordEnable.
					OnChanged(CogImageConvertTool.SfInputImage | 1L);
				}
			}
		}
		/// <summary>
		/// The region of the InputImage that will be processed. If this value is NULL,
		/// the entire InputImage will be processed. Changes the SfRegion bit in the Changed event.
		/// </summary>
		/// <value>The <c>Region</c> property is of type ICogRegion.</value>
		[CogDocValue("This read/write property is of type ICogRegion.")]
		[CogFilterThreshold(CogFilterThresholdConstants.All)]
		[CogDocSummary("Specifies the region of the InputImage that will be processed.")]
		[CogDocEvent("E:Cognex.VisionPro.ImageProcessing.CogImageConvertTool", "Fires when this property changes.")]
		public ICogRegion Region
		{
			get
			{
				return this.pRegion;
			}
			set
			{
				if ((object) value != (object) pRegion)
				{
					pRegion = value;
					OnChanged(CogImageConvertTool.SfRegion | 1L);
				}
			}
		}
		/// <summary>
		/// The converted image. This is the result from the last invocation of the Run
		/// method.
		/// </summary>
		/// <value>The <c>OutputImage</c>
		/// property in this %Tool is read-only and of type ICogImage.</value>
		[CogDocValue("This read-only property is of type ICogImage.")]
		[CogFilterThreshold(CogFilterThresholdConstants.All)]
		[CogDocSummary("The converted image. This is the result from the last invocation of the Run method.")]
		public ICogImage OutputImage
		{
			get
			{
				return this.pOutputImage;
			}
		}
		/// <summary>
		/// CurrentRecordEnable writable property enables / disables the creation of records
		/// for this tool. The value of the property is a bitwise combination of CogImageConvertCurrentRecordConstants.
		/// Options include: None, InputImage, Region, All. Default value is InputImage
		/// | Region. Changes the SfCurrentRecordEnable bit in the Changed event.
		/// </summary>
		[CogDocValue("This read/write property is a bitwise combination of CogImageConvertCurrentRecordConstants. Options include None, InputImage, Region, All.")]
		[CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogImageConvertCurrentRecordConstants.")]
		[CogDocEvent("E:Cognex.VisionPro.ImageProcessing.CogImageConvertTool", "Fires when this property changes.")]
		public CogImageConvertCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				return (CogImageConvertCurrentRecordConstants) CurrentRecordEnable_;
			}
			set
			{
				if ((int) value != CurrentRecordEnable_)
				{
					CurrentRecordEnable_ = (int) value;
					OnChanged(CogImageConvertTool.SfCurrentRecordEnable | 1L);
				}
			}
		}
		/// <summary>
		/// LastRunRecordEnable writable property enables / disables the creation of LastRunRecords
		/// for this tool. The value of the property is a bitwise combination of CogImageConvertLastRunRecordConstants.
		/// Options include: None and All. Default value is Results. Changes the SfLastRunRecordEnable
		/// bit in the Changed event.
		/// </summary>
		[CogDocValue("This read/write property is a bitwise combination of CogImageConvertLastRunRecordConstants. Options include None, All.")]
		[CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogImageConvertLastRunRecordConstants.")]
		[CogDocEvent("E:Cognex.VisionPro.ImageProcessing.CogImageConvertTool", "Fires when this property changes.")]
		public CogImageConvertLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				return (CogImageConvertLastRunRecordConstants) LastRunRecordEnable_;
			}
			set
			{
				if ((int) value != LastRunRecordEnable_)
				{
					LastRunRecordEnable_ = (int) value;
					// Both last-run enable setters add bit 2 to their own flag, unlike the input
					// setters, which add bit 1.
					OnChanged(CogImageConvertTool.SfLastRunRecordEnable | 2L);
				}
			}
		}
		/// <summary>
		/// Enables the creation of more LastRun records, which provides access to intermediate
		/// values within the runtime processing of this tool for a particular run.
		/// LastRunRecordDiagEnable changes the SfLastRunRecordDiagEnable
		/// bit in the Changed event. Default = InputImageByReference | Region.
		/// </summary>
		[CogDocEvent("E:Cognex.VisionPro.ImageProcessing.CogImageConvertTool", "Fires when this property changes.")]
		[CogDocValue("This read/write property is a bitwise combination of CogImageConvertLastRunRecordDiagConstants. Options include None, InputImageByReference, InputImageDeepCopy, Region, All.")]
		[CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogImageConvertLastRunRecordDiagConstants.")]
		public CogImageConvertLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				return (CogImageConvertLastRunRecordDiagConstants) LastRunRecordDiagEnable_;
			}
			set
			{
				if ((int) value != LastRunRecordDiagEnable_)
				{
					LastRunRecordDiagEnable_ = (int) value;
					OnChanged(CogImageConvertTool.SfLastRunRecordDiagEnable | 2L);
				}
			}
		}
	}
}
namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// This class specifies a region of care or don't care values.
	/// </summary>
	/// <seealso cref="Cognex.VisionPro.ImageProcessing.CogMaskCreatorTool">CogMaskCreatorTool</seealso>
	[Serializable()]
	[CogDocSummary("This class specifies a region of care or don't care values.")]
	public class CogMaskCreatorRegion : CogSerializableChangedEventBase, ICogMaskCreatorArea
	{
		/// <summary>
		/// Sf0 equals SfEnabled. The bits start at 1L &lt;&lt; 0, since this class has no base
		/// flags.
		/// </summary>
		private const long Sf0 = (1L << 0);
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// of the Enabled property may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value of the Enabled property may have changed.")]
		public const long SfEnabled = (1L << 0);
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// of the Region property may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value of the Region property may have changed.")]
		public const long SfRegion = (1L << 1);
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// of the InsideMaskValue property may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value of the InsideMaskValue property may have changed.")]
		public const long SfInsideMaskValue = (1L << 2);
		/// <summary>
		/// This bit will be set in the EventArgs of a Changed event every time the value
		/// of the Name property may have changed.
		/// </summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value of the Name property may have changed.")]
		public const long SfName = (1L << 3);
		/// <summary>
		/// SfNextSf is the first bit free for derived classes, after the four bits used here.
		/// </summary>
		protected const long SfNextSf = (1L << 4);
		/// <summary>
		/// Serialization constructor for the CogMaskCreatorRegion class.
		/// </summary>
		/// <param name="Info">
		/// The standard SerializationInfo argument.
		/// </param>
		/// <param name="Ctxt">
		/// The standard StreamingContext argument.
		/// </param>
		[CogDocSummary("Serialization constructor for the CogMaskCreatorRegion class.")]
		[CogDocParam("Ctxt", "The standard StreamingContext argument.")]
		[CogDocParam("Info", "The standard SerializationInfo argument.")]
		protected CogMaskCreatorRegion(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) { }
		#region ICogMaskCreatorArea Members
		/// <summary>
		/// Constructs a deep copy of this CogMaskCreatorRegion instance.
		/// </summary>
		[CogDocSummary("Constructs a deep copy of this CogMaskCreatorRegion instance.")]
		public virtual object Clone()
		{
			return new CogMaskCreatorRegion(this);
		}
		#endregion
		/// <summary>
		/// Constructs a new instance of this class as a deep copy of the given instance.
		/// </summary>
		/// <param name="Other">
		/// The CogMaskCreatorRegion instance to be copied. May not be null.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// If the supplied argument is null.
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// If the supplied argument's Region property does not support the ICloneable interface.
		/// </exception>
		[CogDocException("T:System.ArgumentNullException", "If the supplied argument is null.")]
		[CogDocParam("Other", "The CogMaskCreatorRegion instance to be copied. May not be null.")]
		[CogDocSummary("Constructs a new instance of this class as a deep copy of the given instance.")]
		[CogDocException("T:System.ArgumentException", "If the supplied argument's Region property does not support the ICloneable interface.")]
		public CogMaskCreatorRegion(CogMaskCreatorRegion Other)
		{
			// ArgumentNullException is thrown before any member is touched. No partial copy exists
			// at that point.
			if (Other == null)
			{
				throw new ArgumentNullException("Other");
			}
			// Copy all value type members.
			mEnabled = Other.mEnabled;
			// The mask value enum is copied directly, without re-validation.
			mInsideMaskValue = Other.mInsideMaskValue;
			// Clone any objects.
			ICogRegion region;
			if ((region = Other.mRegion) != null)
			{
				// A non-cloneable region rejects the copy, so two instances never share a region
				// object.
				ICloneable cloneable_region = region as ICloneable;
				if (cloneable_region == null)
				{
					throw new ArgumentException("Region");
				}
				ICogRegion cloned_region = cloneable_region.Clone() as ICogRegion;
				// A Clone result that is not an ICogRegion is reported as out of memory.
				if ((mRegion = cloned_region) == null)
				{
					throw new OutOfMemoryException();
				}
			}
			// Copy objects that are not cloneable.
			mName = Other.mName;
		}
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogMaskCreatorRegion()
		{
			// Default init of data members
			mEnabled = true;
			mRegion = null;
			// The default DontCare marks the inside of the region as don't-care until the value is
			// changed.
			mInsideMaskValue = (CogMaskValueConstants) CogMaskValueConstants.DontCare;
			mName = "Region";
		}
		#region Public Members
		/// <summary>
		/// The value to be rendered inside this region. May be either Care or DontCare.
		/// Default is DontCare. The bit SfInsideMaskValue is set in the Changed event.
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// If the supplied value is not a member of the CogMaskValueConstants enumeration.
		/// </exception>
		/// <value>The <c>InsideMaskValue</c> property is of type CogMaskValueConstants.</value>
		[CogDocException("T:System.ArgumentException", "If the supplied value is not a member of the CogMaskValueConstants enumeration.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when the value of this property changes.")]
		[CogDocSummary("The value to be rendered inside this region. May be either Care or DontCare.")]
		[CogDocValue("Default is DontCare.")]
		public CogMaskValueConstants InsideMaskValue
		{
			get
			{
				return (CogMaskValueConstants) this.mInsideMaskValue;
			}
			set
			{
				// Only Care and DontCare are accepted. Any other cast integer throws
				// ArgumentException and leaves the stored value unchanged.
				switch (value)
				{
					case CogMaskValueConstants.Care:
					case CogMaskValueConstants.DontCare:
						{
							// Setting the current value again raises no Changed event.
							if (value != this.mInsideMaskValue)
							{
								mInsideMaskValue = value;
								OnChanged(SfInsideMaskValue);
							}
						}
						break;
					default:
						{
							throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "InsideMaskValue"));
						}
				}
			}
		}
		/// <summary>
		/// Whether or not this CogMaskCreatorRegion should be used to generate the output
		/// mask image. Default is True. The bit CogMaskCreatorRegion.SfEnabled
		/// is set in the Changed event.
		/// </summary>
		/// <value>The <c>Enabled</c> property is of type Boolean.</value>
		[CogDocSummary("Whether or not this CogMaskCreatorRegion should be used to generate the output mask image.")]
		[CogDocValue("Default is True.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when the value of this property changes.")]
		public virtual bool Enabled
		{
			// U1 marshals the bool as a single byte for interop callers.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.mEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value != this.mEnabled)
				{
					this.mEnabled = value;
					OnChanged(SfEnabled);
				}
			}
		}
		/// <summary>
		/// The geometric region inside which pixels will be rendered in the generated
		/// mask image. Only the SelectedSpaceName and the geometry of this region are significant.
		/// Other characteristics, like graphical color, are ignored. Default is null.
		/// The bit CogMaskCreatorRegion.SfRegion is set in the Changed event.
		/// </summary>
		/// <value>The <c>Region</c> property is of type ICogRegion.</value>
		[CogDocValue("Default is null.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when the value of this property changes.")]
		[CogDocSummary("The geometric region inside which pixels will be rendered in the generated mask image.")]
		[CogDocRemarks("Only the SelectedSpaceName and the geometry of this region are significant. Other characteristics, like graphical color, are ignored.")]
		public ICogRegion Region
		{
			get
			{
				return this.mRegion;
			}
			set
			{
				// Region changes are detected by reference, so reassigning the same instance after
				// editing it raises no event.
				if (!object.ReferenceEquals(value, mRegion))
				{
					mRegion = value;
					OnChanged(SfRegion);
				}
			}
		}
		/// <summary>
		/// The user specified name of this CogMaskCreatorRegion instance. Default is
		/// &quot;Region&quot;. The bit CogMaskCreatorRegion.SfName is set in the Changed
		/// event.
		/// </summary>
		/// <value>The <c>Name</c> property is of type String.</value>
		[CogDocSummary("The user specified name of this CogMaskCreatorRegion instance.")]
		[CogDocValue("Default is \"Region\".")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when the value of this property changes.")]
		public virtual string Name
		{
			get
			{
				return this.mName;
			}
			set
			{
				// The ordinal comparison makes a case-only rename count as a change. Null and null
				// compare equal, so assigning null twice does not fire.
				if (! string.Equals(mName, value, StringComparison.Ordinal))
				{
					mName = value;
					OnChanged(SfName);
				}
			}
		}
		#endregion
		#region Member Data
		private bool mEnabled;
		private ICogRegion mRegion;
		private CogMaskValueConstants mInsideMaskValue;
		private string mName;
		#endregion
	}
}
