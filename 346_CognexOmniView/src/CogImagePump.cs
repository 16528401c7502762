/*
 * Pulls image sets from a native pump library by name and turns each set into VisionPro images, a
 * tag and a six-value 3D pose for a VisionPro tool. Setting PumpName registers a native handle
 * with the current queue size, and TypeMask is read back from that pump. On each run, Acquire
 * fetches a set handle and passes it to CogImagePumpData. That class reads the tag, the pose and
 * every image, wrapping each image through CogImageRootFromPump.Get, then releases the set. The
 * tool copies the results into its output fields, raises change flags chosen by the mask, and
 * publishes the masked images in its records.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.OmniView
{
	//
	// Class: CogImagePump
	//
	[
		Serializable(),
		Editor(typeof(CogImagePumpEdit), typeof(System.Windows.Forms.Control))
	]
	public class CogImagePump : CogToolBase
	{
		/// <summary>
		/// Zero means no pump is registered, and each native pump call in this class is guarded by
		/// that check. The handle is excluded from serialization, so the deserialization
		/// constructor registers a new one.
		/// </summary>
		[NonSerialized]
		private	UInt32	pumpHandle;
		/// <summary>
		/// The returned handle is stored as is; a result of 0 leaves the tool behaving as if no
		/// pump were registered.
		/// </summary>
		[DllImport("pumpInterface.dll", CharSet=CharSet.Unicode)]
		private static extern UInt32 ImagePumpRegister(string name, UInt32 qSize);
		[DllImport("pumpInterface.dll", CharSet=CharSet.Unicode)]
		private static extern Boolean ImagePumpIsReady(UInt32 pumpHandle);
		[DllImport("pumpInterface.dll", CharSet=CharSet.Unicode)]
		private static extern void ImagePumpUnregister(UInt32 pumpHandle);
		[DllImport("pumpInterface.dll", CharSet=CharSet.Unicode)]
		private static extern Boolean ImagePumpSetTypeMask(UInt32 pumpHandle, UInt32 mask);
		[DllImport("pumpInterface.dll", CharSet=CharSet.Unicode)]
		private static extern Boolean ImagePumpGetTypeMask(UInt32 pumpHandle, out UInt32 mask);
		[DllImport("pumpInterface.dll", CharSet=CharSet.Unicode)]
		private static extern Boolean ImagePumpAcquireImageSet(UInt32 pumpHandle, double timeout, out UInt32 imageSetHandle);

		/// <summary>
		/// Returns false without asking the library when there is no handle; otherwise the native
		/// readiness answer is passed through.
		/// </summary>
		public Boolean IsPumpReady
		{
			get
			{
				if	(pumpHandle == 0)
					return false;
				else
					return	(ImagePumpIsReady(pumpHandle));
			}
		}
		
		private	string	pumpName;
		/// <summary>
		/// Changing the name drops the old registration and registers a new one under the new name.
		/// Setting the same name again keeps the existing handle but still raises both change
		/// flags.
		/// </summary>
		public string PumpName
		{
			get
			{
				return	pumpName;
			}
			set
			{
				if	(value != pumpName)
				{
					if	(pumpHandle != 0)
					{
						ImagePumpUnregister(pumpHandle);
						pumpHandle = 0;
					}
					pumpName = value;
					// Uses the imageQSize current at this moment, so a queue size meant for this
					// pump must be set before the name.
					pumpHandle = ImagePumpRegister(pumpName, imageQSize);
					// The getter queries the new pump and overwrites the cached typeMask with its
					// answer, or with 0 when registration gave no handle, so a previously cached
					// mask does not survive a rename.
					typeMask = TypeMask;
				}
				OnChanged(SfPumpName | SfIsPumpReady);
			}
		}
		
		/// <summary>
		/// Read only when a pump is registered; the default of 2 applies unless a constructor or
		/// the setter changes it first.
		/// </summary>
		private	UInt32	imageQSize = 2;
		public UInt32 ImageQSize
		{
			get
			{
				return	imageQSize;
			}
			set
			{
				// Only stores the value; an already registered pump keeps its old queue size until
				// the next registration through PumpName or deserialization.
				imageQSize = value;
				OnChanged(SfImageQSize);
			}
		}
		
		private	bool	angleInDegrees = true;
		public Boolean AngleInDegrees
		{
			get
			{
				return	angleInDegrees;
			}
			set
			{
				angleInDegrees = value;
				OnChanged(SfAngleInDegrees);
			}
		}
		
		
		/// <summary>
		/// Passed unchanged as the wait limit to every native acquire from both InternalRun and
		/// Flush.
		/// </summary>
		private	double	timeOut = 1.0;
		public double TimeOut
		{
			get
			{
				return	timeOut;
			}
			set
			{
				timeOut = value;
				OnChanged(SfTimeout);
			}
		}


		/// <summary>
		/// The default 512 is bit 9, the bit that InternalRun and the record methods map to the
		/// unwrap image, so by default only that image is announced and recorded.
		/// </summary>
		private	UInt32	typeMask = 512;

		[CogSerializationOptions((CogSerializationOptionsConstants)1)]
		private	UInt32	tag;
		/// <summary>
		/// Overwritten with the acquired set's tag on each successful run.
		/// </summary>
		public UInt32 Tag
		{
			get
			{
				return	tag;
			}
			set
			{
				tag = value;
				OnChanged(SfTag | 0x00000002L);
			}
		}
		

		[CogSerializationOptions((CogSerializationOptionsConstants)512)]
		private	ICogImage	outputRawImage0;
		/// <summary>
		/// The raw and unwrap image outputs are written only by InternalRun, duplicated by the copy
		/// constructor and cleared by Dispose.
		/// </summary>
		public ICogImage OutputRawImage0
		{
			get
			{
				return	outputRawImage0;
			}
		}

		private	ICogImage	outputRawImage1;
		public ICogImage OutputRawImage1
		{
			get
			{
				return	outputRawImage1;
			}
		}

		private	ICogImage	outputRawImage2;
		public ICogImage OutputRawImage2
		{
			get
			{
				return	outputRawImage2;
			}
		}
		
		private	ICogImage	outputRawImage3;
		public ICogImage OutputRawImage3
		{
			get
			{
				return	outputRawImage3;
			}
		}

		private	ICogImage	outputRawImage4;
		public ICogImage OutputRawImage4
		{
			get
			{
				return	outputRawImage4;
			}

		}

		private	ICogImage	outputUnwrapImage;
		public ICogImage OutputUnwrapImage
		{
			get
			{
				return	outputUnwrapImage;
			}
		}
		
		/// <summary>
		/// The six pose outputs are replaced on each successful run and stay unchanged after a
		/// timeout.
		/// </summary>
		private	double	outputPose3DTransX;
		public double Pose3DTransX
		{
			get
			{
				return	outputPose3DTransX;
			}
		}

		private	double	outputPose3DTransY;
		public double Pose3DTransY
		{
			get
			{
				return	outputPose3DTransY;
			}
		}
		
		private	double	outputPose3DTransZ;
		public double Pose3DTransZ
		{
			get
			{
				return	outputPose3DTransZ;
			}
		}

		private	double	outputPose3DEulerX;
		/// <summary>
		/// The three rotation properties expose the stored Euler values under the Rot names.
		/// </summary>
		public double Pose3DRotX
		{
			get
			{
				return	outputPose3DEulerX;
			}
		}
		
		private	double	outputPose3DEulerY;
		public double Pose3DRotY
		{
			get
			{
				return	outputPose3DEulerY;
			}
		}

		private	double	outputPose3DEulerZ;
		public double Pose3DRotZ
		{
			get
			{
				return	outputPose3DEulerZ;
			}
		}
		
		
		/// <summary>
		/// Each read asks the pump for its mask and makes it the cached value. Without a handle the
		/// result is 0. For example, with no pump and a cached 512, the read returns 0, sets
		/// typeMask to 0 and raises SfTypeMask.
		/// </summary>
		public UInt32 TypeMask
		{
			get
			{
				UInt32	value = 0;
				// The boolean result of the native call is not checked; value starts at 0 before
				// the call.
				if	(pumpHandle != 0)
					ImagePumpGetTypeMask(pumpHandle, out value);

				if	(value != typeMask)
				{
					typeMask = value;
					OnChanged(SfTypeMask);
				}
				return	value;
			}
			
			set
			{
				// Without a handle the mask is only cached, but the next getter read will replace
				// it with 0 until a pump is registered again.
				if	(pumpHandle != 0)
				{
					UInt32	temp = value;
					ImagePumpSetTypeMask(pumpHandle, temp);
				}
				typeMask = value;	// keep it so can re-set after pump is deleted and re-created
				OnChanged(SfTypeMask);
			}
		}


		
		/// <summary>
		/// Stores the queue size before assigning the name, so the registration done by the
		/// PumpName setter uses qSize. A null name matches the initial null pumpName, so nothing is
		/// registered and the handle stays 0.
		/// </summary>
		public CogImagePump(string n, UInt32 qSize) : base()
		{
			pumpHandle = 0;
			imageQSize = qSize;
			PumpName = n;
		}
		
		
		// copy constructor
		public	CogImagePump(CogImagePump otherTool) : base(otherTool)
		{
			imageQSize = otherTool.imageQSize;
			// Each non-null output image is duplicated through ICloneable.Clone; null outputs stay
			// null in the copy.
			if	(otherTool.outputRawImage0 != null)
				outputRawImage0 = (ICogImage)((ICloneable)otherTool.outputRawImage0).Clone();
			if	(otherTool.outputRawImage1 != null)
				outputRawImage1 = (ICogImage)((ICloneable)otherTool.outputRawImage1).Clone();
			if	(otherTool.outputRawImage2 != null)
				outputRawImage2 = (ICogImage)((ICloneable)otherTool.outputRawImage2).Clone();
			if	(otherTool.outputRawImage3 != null)
				outputRawImage3 = (ICogImage)((ICloneable)otherTool.outputRawImage3).Clone();
			if	(otherTool.outputRawImage4 != null)
				outputRawImage4 = (ICogImage)((ICloneable)otherTool.outputRawImage4).Clone();
			if	(otherTool.outputUnwrapImage != null)
				outputUnwrapImage = (ICogImage)((ICloneable)otherTool.outputUnwrapImage).Clone();
			// This registers a second native handle under the same name, using the imageQSize
			// copied above. TypeMask is set after this, so the copied mask is sent to the new pump
			// and replaces whatever the setter read back from it.
			PumpName = otherTool.pumpName;
			timeOut = otherTool.TimeOut;
			TypeMask = otherTool.typeMask;
			// These fields are assigned directly, so unlike the properties above they raise no
			// change notifications.
			tag = otherTool.tag;
			angleInDegrees = otherTool.angleInDegrees;
			outputPose3DTransX = otherTool.outputPose3DTransX;
			outputPose3DTransY = otherTool.outputPose3DTransY;
			outputPose3DTransZ = otherTool.outputPose3DTransZ;
			outputPose3DEulerX = otherTool.outputPose3DEulerX;
			outputPose3DEulerY = otherTool.outputPose3DEulerY;
			outputPose3DEulerZ = otherTool.outputPose3DEulerZ;
		}
		
		
		/// <summary>
		/// When a name is present after base deserialization, the tool registers a fresh native
		/// handle with the stored name and queue size. It then pushes the saved mask to that pump
		/// through the TypeMask setter.
		/// </summary>
		private	CogImagePump(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if	(pumpName != null)
			{
				UInt32	mask = typeMask;
				pumpHandle = ImagePumpRegister(pumpName, imageQSize);
				TypeMask = mask;
			}
		}
		

		~CogImagePump()
		{
			Dispose();
		}
		
		
		
		/// <summary>
		/// Each pass waits up to timeOut, so with a registered pump Flush always takes at least one
		/// full timeout (without one it returns at once). A set with zero images yields an empty,
		/// non-null array and keeps the loop going.
		/// </summary>
		public void Flush()
		{
			// Every acquired set is discarded and no output field is touched. For example, with
			// two sets queued, three acquires run, and the third one waits out the timeout and
			// ends the loop.
			Boolean done = false;
			while	(!done)
			{
				CogImagePumpData	data = Acquire(timeOut);
				if	(data.ImageVec == null)
					done = true;
			}
		}
		

		// ensure we know the right anount of images
		public int GetMaxImagesInImagePump()
		{
			// Counts the position of the highest set bit, not the number of set bits. With 512 the
			// loop shifts ten times and returns 10; with 0x13 (bits 0, 1 and 4) it returns 5. It
			// reads the cached typeMask, so no pump query or change event happens.
			int count = 0;
			UInt32	mask = typeMask;
			while	(mask != 0)
			{
				count++;
				mask >>= 1;
			}
			return	count;
		}
		
		
		
		/// <summary>
		/// The mask is read before acquiring, and it may fire SfTypeMask. If no pump is registered
		/// or no set arrives, imageSetHandle stays 0 and the returned data has a null ImageVec.
		/// </summary>
		private CogImagePumpData Acquire(double timeout)
		{
			UInt32	imageSetHandle = 0;
			// The mask is captured here so that the returned data carries the mask in effect when
			// this set was fetched.
			UInt32	mask = TypeMask;

			// The native result is ignored; whether a set arrived is judged later only by
			// imageSetHandle being non-zero.
			if	(pumpHandle != 0)
				ImagePumpAcquireImageSet(pumpHandle, timeout, out imageSetHandle);
				
			return new CogImagePumpData(imageSetHandle, mask);
		}
		
		
		



		protected override void Dispose(bool disposing)
		{
			// Managed references are cleared only on an explicit dispose. The native handle is
			// released on both paths, including the finalizer path.
			base.Dispose(disposing);
			if	(disposing)
			{
				pumpName = null;
				outputRawImage0 = null;
				outputRawImage1 = null;
				outputRawImage2 = null;
				outputRawImage3 = null;
				outputRawImage4 = null;
				outputUnwrapImage = null;
			}
		
			if	(pumpHandle != 0)
			{
				ImagePumpUnregister(pumpHandle);
				// Zeroing the handle makes a repeated Dispose skip the unregister call.
				pumpHandle = 0;
			}
		}		

		
		
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		  // Nothing beyond the base class data is written here.
		  base.GetObjectData(info, context);
		}
		


		protected override object Clone()
		{
		  // The clone goes through the copy constructor, so it registers its own native handle
		  // under the same name.
		  return new CogImagePump(this);
		}
		


		protected override CogToolResultConstants InternalRun(ref string message)
		{
			// Reports a timeout both when no pump is registered and when no set arrived within
			// timeOut; the previous outputs are then left as they were.
			CogImagePumpData	data = Acquire(timeOut);
			if	(data.ImageVec == null)
			{
				message = "Acquisition Timeout";
				return	(CogToolResultConstants)(-1);
			}

			this.tag = data.Tag;
			ICogImage[]	imageVec = data.ImageVec;
			Int64	runStatusMask = data.TypeMask;
			
			// All image outputs are cleared first so that a set with fewer images cannot leave
			// images from an earlier run.
			outputRawImage0 = null;
			outputRawImage1 = null;
			outputRawImage2 = null;
			outputRawImage3 = null;
			outputRawImage4 = null;
			outputUnwrapImage = null;
			
			if (imageVec != null)
			{
				// Images map to outputs by position: entries 0 to 4 become raw images, entry 9
				// becomes the unwrap image, and entries 5 to 8 are ignored. For example, a 3-image
				// set fills raw images 0 to 2, and the unwrap image is set only when a set has at
				// least 10 entries.
				if	(imageVec.Length >= 1)
					outputRawImage0 = imageVec[0];
				if	(imageVec.Length >= 2)
					outputRawImage1 = imageVec[1];
				if	(imageVec.Length >= 3)
					outputRawImage2 = imageVec[2];
				if	(imageVec.Length >= 4)
					outputRawImage3 = imageVec[3];
				if	(imageVec.Length >= 5)
					outputRawImage4 = imageVec[4];
				if	(imageVec.Length >= 10)
					outputUnwrapImage = imageVec[9];
			}
			outputPose3DTransX = data.Pose3DTransX;
			outputPose3DTransY = data.Pose3DTransY;
			outputPose3DTransZ = data.Pose3DTransZ;
			outputPose3DEulerX = data.Pose3DRotX;
			outputPose3DEulerY = data.Pose3DRotY;
			outputPose3DEulerZ = data.Pose3DRotZ;
			
			// Notifications follow the acquisition mask, not which images are present. For
			// example, mask 0x203 raises SfTag, SfOutputRawImage0, SfOutputRawImage1 and
			// SfOutputUnwrapImage plus all pose flags, even if one of those images is null.
			Int64	flags = SfTag;
			if	((runStatusMask & 0x00000001) != 0)
				flags |= SfOutputRawImage0;
			if	((runStatusMask & 0x00000002) != 0)
				flags |= SfOutputRawImage1;
			if	((runStatusMask & 0x00000004) != 0)
				flags |= SfOutputRawImage2;
			if	((runStatusMask & 0x00000008) != 0)
				flags |= SfOutputRawImage3;
			if	((runStatusMask & 0x00000010) != 0)
				flags |= SfOutputRawImage4;
			if	((runStatusMask & 0x00000200) != 0)
				flags |= SfOutputUnwrapImage;
			flags |= SfOutputPose3DTransX;
			flags |= SfOutputPose3DTransY;
			flags |= SfOutputPose3DTransZ;
			flags |= SfOutputPose3DRotX;
			flags |= SfOutputPose3DRotY;
			flags |= SfOutputPose3DRotZ;
			OnChanged(flags);
			OnChanged(0x00000002L);
			OnChanged(SfUpdateStatus);
			return CogToolResultConstants.Accept;
		}		

		


		/// <summary>
		/// The bit walks 1, 2, 4 up to 512 as i runs from 0 to 9, and only positions 0 to 4 and 9
		/// are considered. Reading TypeMask queries the pump, so with no pump the mask is 0 and
		/// only the tag and pose sub-records are added.
		/// </summary>
		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			UInt32	bit = 1;
			UInt32	mask = TypeMask;
			for	(int i = 0; i < 10; i++, bit <<= 1)
			{
				if	((i<=4) || (i>=9))
				{
					if	((mask & bit) != 0)
					{
						string	name = null;
						ICogImage	image = null;
						switch	(i)
						{
							case	0: image = outputRawImage0;	name = "OutputRawImage0";	break;
							case	1: image = outputRawImage1;	name = "OutputRawImage1";	break;
							case	2: image = outputRawImage2;	name = "OutputRawImage2";	break;
							case	3: image = outputRawImage3;	name = "OutputRawImage3";	break;
							case	4: image = outputRawImage4;	name = "OutputRawImage4";	break;
							case	9: image = outputUnwrapImage;	name = "OutputUnwrapImage"; break;
						}
						if	(image != null)
						{
							// Images are matched by their runtime type name; a non-null image of
							// any other type gets no sub-record.
							if	(image.GetType().Name == "CogImage8Grey")
								newRecord.SubRecords.Add(new CogRecord(name, typeof(CogImage8Grey), (CogRecordUsageConstants)6, false, (CogImage8Grey)image, name));
							else if	(image.GetType().Name == "CogImage24PlanarColor")
								newRecord.SubRecords.Add(new CogRecord(name, typeof(CogImage24PlanarColor), (CogRecordUsageConstants)6, false, (CogImage24PlanarColor)image, name));
						}
					}
				}
			}

			// Tag and the six pose values are always added, whatever the mask.
			newRecord.SubRecords.Add(new CogRecord("Tag", typeof(UInt32), (CogRecordUsageConstants)6, false, tag, "tag"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransX", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DTransX, "pose3DTransX"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransY", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DTransY, "pose3DTransY"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransZ", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DTransZ, "pose3DTransZ"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DRotX", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DEulerX, "pose3DRotX"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DRotY", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DEulerY, "pose3DRotY"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DRotZ", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DEulerZ, "pose3DRotZ"));
		}



		/// <summary>
		/// Builds exactly the same sub-records as InternalCreateCurrentRecord, so any change to one
		/// should be made to both.
		/// </summary>
		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			UInt32	bit = 1;
			UInt32	mask = TypeMask;
			for	(int i = 0; i < 10; i++, bit <<= 1)
			{
				if	((i<=4) || (i>=9))
				{
					if	((mask & bit) != 0)
					{
						string	name = null;
						ICogImage	image = null;
						switch	(i)
						{
							case	0: image = outputRawImage0;	name = "OutputRawImage0";	break;
							case	1: image = outputRawImage1;	name = "OutputRawImage1";	break;
							case	2: image = outputRawImage2;	name = "OutputRawImage2";	break;
							case	3: image = outputRawImage3;	name = "OutputRawImage3";	break;
							case	4: image = outputRawImage4;	name = "OutputRawImage4";	break;
							case	9: image = outputUnwrapImage;name = "OutputUnwrapImage";break;
						}
						if	(image != null)
						{
							if	(image.GetType().Name == "CogImage8Grey")
								newRecord.SubRecords.Add(new CogRecord(name, typeof(CogImage8Grey), (CogRecordUsageConstants)6, false, (CogImage8Grey)image, name));
							else if	(image.GetType().Name == "CogImage24PlanarColor")
								newRecord.SubRecords.Add(new CogRecord(name, typeof(CogImage24PlanarColor), (CogRecordUsageConstants)6, false, (CogImage24PlanarColor)image, name));
						}
					}
				}
			}

			newRecord.SubRecords.Add(new CogRecord("Tag", typeof(UInt32), (CogRecordUsageConstants)6, false, tag, "tag"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransX", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DTransX, "pose3DTransX"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransY", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DTransY, "pose3DTransY"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DTransZ", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DTransZ, "pose3DTransZ"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DRotX", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DEulerX, "pose3DRotX"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DRotY", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DEulerY, "pose3DRotY"));
			newRecord.SubRecords.Add(new CogRecord("Pose3DRotZ", typeof(double), (CogRecordUsageConstants)6, false, outputPose3DEulerZ, "pose3DRotZ"));
		}

		private const long Sf0 = 0x00000020L;
		/// <summary>
		/// Each change flag is a single bit, doubling from 0x20 up to 0x2000000, so flags combine
		/// with |. These bits are separate from the acquisition mask bits: mask 0x200 means the
		/// unwrap image, while the flag 0x200 is SfOutputRawImage4.
		/// </summary>
		public const long SfOutputRawImage0	= 0x00000020L;
		public const long SfOutputRawImage1	= 0x00000040L;
		public const long SfOutputRawImage2	= 0x00000080L;
		public const long SfOutputRawImage3 = 0x00000100L;
		public const long SfOutputRawImage4 = 0x00000200L;
		public const long SfOutputUnwrapImage = 0x00000400L;
		public const long SfTag	= 0x00000800L;
		public const long SfTypeMask = 0x00001000L;
		public const long SfUpdateStatus	= 0x00002000L;
		public const long SfPumpName = 0x00004000L;
		public const long SfImageQSize = 0x00008000L;
		public const long SfTimeout	= 0x00010000L;
		public const long SfIsPumpReady = 0x00020000L;
		public const long SfAngleInDegrees = 0x00040000L;
		public const long SfOutputPose3DTransX	= 0x00080000L;
		public const long SfOutputPose3DTransY	= 0x00100000L;
		public const long SfOutputPose3DTransZ = 0x00200000L;
		public const long SfOutputPose3DRotX = 0x00400000L;
		public const long SfOutputPose3DRotY = 0x00800000L;
		public const long SfOutputPose3DRotZ = 0x01000000L;
		public const long SfOutputPose3DMask	= 0x02000000L;

		/// <summary>
		/// Evaluates to 0x4000000, the first bit above those defined here, available to derived
		/// classes for their own flags.
		/// </summary>
		protected	const	Int64	SfNextSf = SfOutputPose3DMask << 1;

	}  // End class


	// When giving an image over to omnview, we will not actually copy the image over
	// rather, we will hand off the handle and give this object the task of releasing that handle
	// when omniview is done with the 'root'
	//
	public class	CogImageRootFromPump	:	IDisposable
	{
		/// <summary>
		/// Set to 0 once the native image has been released, so the release runs only once.
		/// </summary>
		private UInt32	imageHandle;
		/// <summary>
		/// Fills the image size and format, plus up to three plane start addresses and row values
		/// in the arrays passed in.
		/// </summary>
		[DllImport("pumpInterface.dll")]
		static extern unsafe Boolean ImagePumpGetImageInfo(UInt32 imageHandle, UInt32 *width, UInt32 *height, UInt32 *firstPelAdr, UInt32 *rowUpdate, UInt32 *format);
		[DllImport("pumpInterface.dll")]
		static extern void ImagePumpReleaseImage(UInt32 imageHandle);

		/// <summary>
		/// Instances are created only by Get, one per image handle.
		/// </summary>
		private	CogImageRootFromPump(UInt32 ih)
		{
			imageHandle = ih;
		}
		
		~CogImageRootFromPump()
		{
			Dispose();
		}


		/// <summary>
		/// The holder is created before the image info is read and is handed to every root it
		/// initializes. When the info call fails, the area is 0 or the format is neither 1 nor 2,
		/// Get returns null and no root takes the holder. The image handle is then released only
		/// when the holder's finalizer runs.
		/// </summary>
		internal static unsafe ICogImage Get(UInt32 ih, UInt32 tag)
		{
			CogImageRootFromPump	holder = new CogImageRootFromPump(ih);
			ICogImage	cogImage = null;
			
			UInt32	width, height, format;
			UInt32[]	rowUpdate = new UInt32[3];
			UInt32[]	firstPelAdr = new UInt32[3];
			bool	b;
			
			fixed	(UInt32 *fpArrayP = firstPelAdr)
			fixed	(UInt32 *ruArrayP = rowUpdate)
				b = ImagePumpGetImageInfo(ih, &width, &height, fpArrayP, ruArrayP, &format);
			
			if	(b && (width*height != 0))
			{
				// Format 1 builds one 8-bit plane from the first entries of the address and row
				// arrays.
				if	(format == 0x00000001)
				{
					CogImage8Grey	image8Grey = new CogImage8Grey();
					CogImage8Root	imageRoot = new CogImage8Root();
					IntPtr	ip = new IntPtr((Int64)firstPelAdr[0]);
					imageRoot.Initialize((int)width, (int)height, ip, (int)rowUpdate[0], holder);
					image8Grey.SetRoot(imageRoot);
					cogImage = image8Grey;
				}
				else if	(format == 0x00000002)
				{
					// Format 2 builds three 8-bit planes of the same width and height from array
					// entries 0, 1 and 2. All three share one holder and are assigned in R, G, B
					// order.
					CogImage24PlanarColor	image24 = new CogImage24PlanarColor();
					CogImage8Root	imageRootR = new CogImage8Root();
					CogImage8Root	imageRootG = new CogImage8Root();
					CogImage8Root	imageRootB = new CogImage8Root();
					IntPtr	ip = new IntPtr((Int64)firstPelAdr[0]);
					imageRootR.Initialize((int)width, (int)height, ip, (int)rowUpdate[0], holder);
					ip = new IntPtr((Int64)firstPelAdr[1]);
					imageRootG.Initialize((int)width, (int)height, ip, (int)rowUpdate[1], holder);
					ip = new IntPtr((Int64)firstPelAdr[2]);
					imageRootB.Initialize((int)width, (int)height, ip, (int)rowUpdate[2], holder);
					image24.SetRoots(imageRootR, imageRootG, imageRootB);
					cogImage = image24;
				}
			}
			return	cogImage;
		}
		
		
		/// <summary>
		/// Releases the handle once, then removes the object from the finalizer queue so the
		/// finalizer does not release it again.
		/// </summary>
		public void Dispose()
		{
			if	(imageHandle != 0)
			{
				ImagePumpReleaseImage(imageHandle);
				imageHandle = 0;
			}
			// Take this object off the finalizer queue
			GC.SuppressFinalize(this);
		}
	}




	// gets called with a handle to an image set, 
	// decomposes it into something the tool can use
	//
	public class	CogImagePumpData
	{
		private	UInt32	tag;
		private	UInt32	typeMask;
		private	double	pose3DTransX;
		private	double	pose3DTransY;
		private	double	pose3DTransZ;
		private	double	pose3DRotX;
		private	double	pose3DRotY;
		private	double	pose3DRotZ;

		/// <summary>
		/// A null array means no set was acquired; an empty array means a set arrived that held no
		/// images.
		/// </summary>
		private	ICogImage[]	imageVec;


		[DllImport("pumpInterface.dll")]
		static extern unsafe Boolean ImagePumpGetImageSetTag(UInt32 imageSetHandle, UInt32 *tag);
		[DllImport("pumpInterface.dll")]
		static extern unsafe Boolean ImagePumpGetNumImagesInSet(UInt32 imageSetHandle, UInt32 *numImages);
		[DllImport("pumpInterface.dll")]
		static extern unsafe Boolean ImagePumpGetImageFromSet(UInt32 imageSetHandle, UInt32 imageNum, UInt32 *imageHandle);
		[DllImport("pumpInterface.dll")]
		static extern unsafe Boolean ImagePumpGetPhys3DFromModel3DInSet(UInt32 imageSetHandle, double *pose3DTransX, double *pose3DTransY, double *pose3DTransZ, double *pose3DRotX, double *pose3DRotY, double *pose3DRotZ);
		[DllImport("pumpInterface.dll")]
		static extern void ImagePumpReleaseImageSet(UInt32 imageSetHandle);


		
		
		/// <summary>
		/// The mask is stored even when no set arrived. In that case every other field keeps its
		/// default and ImageVec stays null, which callers take as a timeout.
		/// </summary>
		internal unsafe CogImagePumpData(UInt32 imageSetHandle, UInt32 mask)
		{
			typeMask = mask;
			if	(imageSetHandle != 0)
			{
				UInt32	numImages = 0;
				UInt32	temp = 0;
				// The results of the native reads are not checked; the locals start at 0 before
				// each call.
				ImagePumpGetImageSetTag(imageSetHandle, &temp);
				tag = temp;
				
				double	td0 = 0, td1 = 0, td2 = 0, td3 = 0, td4 = 0, td5 = 0;
				ImagePumpGetPhys3DFromModel3DInSet(imageSetHandle, &td0, &td1, &td2, &td3, &td4, &td5);
				pose3DTransX = td0;
				pose3DTransY = td1;
				pose3DTransZ = td2;
				pose3DRotX = td3;
				pose3DRotY = td4;
				pose3DRotZ = td5;
					
				ImagePumpGetNumImagesInSet(imageSetHandle, &numImages);
				
				// The array holds exactly numImages entries. For example, a count of 3 gives
				// indices 0 to 2, and any entry may be null when Get could not build an image.
				imageVec = new ICogImage[numImages];
				
				for	(UInt32 i = 0; i < numImages; i++)
				{
					UInt32	listImageHandle = 0;
					ImagePumpGetImageFromSet(imageSetHandle, i, &listImageHandle);
					imageVec[i] = CogImageRootFromPump.Get(listImageHandle, tag);
				}
				
				// The set is released only after every image handle has been taken from it; each
				// image handle is released separately by its own holder.
				ImagePumpReleaseImageSet(imageSetHandle);
			}
		}
			
			
		
		public	UInt32	TypeMask
		{
			get
			{
				return	typeMask;
			}
		}

		public	ICogImage[]	ImageVec
		{
			get
			{
				return	imageVec;
			}
		}

		public	UInt32 Tag
		{
			get
			{
				return	tag;
			}
		}

		public	double Pose3DTransX
		{
			get
			{
				return	pose3DTransX;
			}
		}

		public	double Pose3DTransY
		{
			get
			{
				return	pose3DTransY;
			}
		}

		public	double Pose3DTransZ
		{
			get
			{
				return	pose3DTransZ;
			}
		}

		public	double Pose3DRotX
		{
			get
			{
				return	pose3DRotX;
			}
		}

		public	double Pose3DRotY
		{
			get
			{
				return	pose3DRotY;
			}
		}

		public	double Pose3DRotZ
		{
			get
			{
				return	pose3DRotZ;
			}
		}

		/// <summary>
		/// Returns 0 rather than failing when no set was acquired.
		/// </summary>
		public	int NumOfImages
		{
			get
			{
				if	(imageVec == null)
					return	0;
				else
					return	imageVec.Length;
			}
		}
	}
}
