/*
 * Gives a range image an extra 3D coordinate space built from a hand-eye calibration and, outside
 * MultiCamera mode, a robot imaging pose. Callers set the inputs through properties, and each
 * setter raises its own change flag. A run reaches InternalRun, which checks the inputs and builds
 * the space transform. It then copies the input image with its pixels, attaches the new space
 * under the input's selected 3D space and selects it in the copy. The two record methods expose
 * the input and output images, each gated by its own record-enable mask.
 */
using System;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.Serialization;

#pragma warning disable CS0169 // remove errors for unused private properties
namespace Cognex.VisionPro3D
{
	//====================
	//Cog3DRobotFixtureTool
	//====================
	/// <summary>
	/// This tool adds a fixtured 3D coordinate space to a copy of the input range image, so that 3D vision tools
	/// can be run in that space.
	/// The transform of the fixtured space depends on the stitch mode:
	///  - MultiCamera: the supplied hand-eye calibration is used directly as the transform.
	///  - MovingCamera: the camera is mounted on the robot. The calibration is combined with the imaging pose
	///    (rotation = calibration * imaging rotation, translation = calibration * imaging translation + calibration translation)
	///    and the result is inverted.
	///  - Otherwise (stationary camera): the imaging pose is combined with the calibration in the reverse order
	///    (rotation = imaging rotation * calibration, translation = imaging rotation * calibration translation + imaging translation)
	///    and the result is inverted.
	/// The imaging pose rotation is rebuilt from its PELVILIA Euler angles as Rz * Ry * Rx.
	/// </summary>
	[Serializable()]
	[Editor(typeof(Cog3DRobotFixtureToolEditor), typeof(System.Windows.Forms.Control))]
	[CogToolOwnsTerminals()]
	[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
	[CogDefaultToolInputTerminal(1, "FixturedSpaceName3D", "FixturedSpaceName3D")]
	[CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
	public class Cog3DRobotFixtureTool : CogToolBase
	{
		/// <summary>
		/// Both record masks start at 1, so each record method adds its single image record by
		/// default. MultiCamera is the default mode, so a new tool needs only an image and a
		/// calibration to run.
		/// </summary>
		public Cog3DRobotFixtureTool()
		{
			this.CurrentRecordEnable_ = 1;
			this.LastRunRecordEnable_ = 1;
			this._InputImage = (CogImage16Range)null;
			this._FixturedSpaceName = "Robot3D";
			this._OutputImage = (CogImage16Range)null;
			this._Calibration = (Cog3DTransformLinear)null;
			this._ImagingPose = (Cog3DTransformRigid)null;
			this._StitchMode = Cog3DRobotFixtureStitchModeConstants.MultiCamera;
		}

		/// <summary>
		/// Each reference field is cloned only when the source holds one, so a null input stays
		/// null in the copy instead of failing on Clone. The stitch mode is an enum and is copied
		/// by value.
		/// </summary>
		public Cog3DRobotFixtureTool(Cog3DRobotFixtureTool other) : base(other)
		{
			if (other._InputImage != null)
				this._InputImage = (CogImage16Range)other._InputImage.Clone();
			if (other._FixturedSpaceName != null)
				this._FixturedSpaceName = (string)other._FixturedSpaceName.Clone();
			if (other._OutputImage != null)
				this._OutputImage = (CogImage16Range)other._OutputImage.Clone();
			if (other._Calibration != null)
				this._Calibration = (Cog3DTransformLinear)other._Calibration.Clone();
			if (other._ImagingPose != null)
				this._ImagingPose = (Cog3DTransformRigid)other._ImagingPose.Clone();
			this._StitchMode = other._StitchMode;
		}

		private Cog3DRobotFixtureTool(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		protected override object Clone()
		{
			return (object)new Cog3DRobotFixtureTool(this);
		}

		/// <summary>
		/// The mask is kept in the base's int field and cast on both read and write, so any
		/// combination of flag bits round-trips unchanged.
		/// </summary>
		public Cog3DRobotFixtureLastRunRecordConstants LastRunRecordEnable
		{
			set
			{
				this.LastRunRecordEnable_ = (int)value;
				this.OnChanged(SfLastRunRecordEnable);
			}
			get
			{
				return (Cog3DRobotFixtureLastRunRecordConstants)this.LastRunRecordEnable_;
			}
		}

		public Cog3DRobotFixtureCurrentRunRecordConstants CurrentRunRecordEnable
		{
			set
			{
				this.CurrentRecordEnable_ = (int)value;
				this.OnChanged(SfCurrentRunRecordEnable);
			}
			get
			{
				return (Cog3DRobotFixtureCurrentRunRecordConstants)this.CurrentRecordEnable_;
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public CogImage16Range InputImage
		{
			get
			{
				return this._InputImage;
			}
			set
			{
				// Assigning a value equal to the current image raises no change event. While the
				// field is null the check is skipped, so even assigning null fires OnChanged.
				if ((this._InputImage != null) && (this._InputImage.Equals(value)))
					return;
				this._InputImage = value;
				// Combines this tool's input-image flag (64) with bit 1 of the base flags, giving
				// 65.
				this.OnChanged(SfInputImage | 1L);
			}
		}

		public string FixturedSpaceName3D
		{
			get
			{
				return this._FixturedSpaceName;
			}
			set
			{
				if ((this._FixturedSpaceName != null) && (this._FixturedSpaceName.Equals(value) == true))
					return;
				this._FixturedSpaceName = value;
				this.OnChanged(SfFixturedSpaceName);
			}
		}

		/// <summary>
		/// Has no setter because only InternalRun assigns the output; it stays null until a run
		/// succeeds.
		/// </summary>
		public CogImage16Range OutputImage
		{
			get
			{
				return this._OutputImage;
			}
		}

		public Cog3DTransformLinear Calibration
		{
			get
			{
				return this._Calibration;
			}
			set
			{
				if ((this._Calibration != null) && (this._Calibration.Equals(value) == true))
					return;
				this._Calibration = value;
				this.OnChanged(SfCalibration);
			}
		}

		public Cog3DTransformRigid ImagingPose
		{
			get
			{
				return this._ImagingPose;
			}
			set
			{
				if ((this._ImagingPose != null) && (this._ImagingPose.Equals(value) == true))
					return;
				this._ImagingPose = value;
				this.OnChanged(SfImagingPose);
			}
		}

		public Cog3DRobotFixtureStitchModeConstants StitchMode
		{
			get
			{
				return this._StitchMode;
			}
			set
			{
				// Enums compare by value, so there is no null case here, unlike the
				// reference-typed setters.
				if (this._StitchMode.Equals(value))
					return;
				this._StitchMode = value;
				this.OnChanged(SfStitchMode);
			}
		}

		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// The record wraps the current _OutputImage, which is null before the first successful
			// run.
			if ((this.LastRunRecordEnable & Cog3DRobotFixtureLastRunRecordConstants.OutputImage) > (Cog3DRobotFixtureLastRunRecordConstants)0)
				newRecord.SubRecords.Add((ICogRecord)new CogRecord("OutputImage", typeof(CogImage16Range), CogRecordUsageConstants.Result, false, (object)this._OutputImage, "OutputImage"));
		}

		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			if((this.CurrentRunRecordEnable & Cog3DRobotFixtureCurrentRunRecordConstants.InputImage) > (Cog3DRobotFixtureCurrentRunRecordConstants)0)
			{
				CogRecord cogRecord = new CogRecord("InputImage", typeof(CogImage16Range), CogRecordUsageConstants.Original, false, (object)this._InputImage, "InputImage");
				newRecord.SubRecords.Add((ICogRecord)cogRecord);
			}
		}

		protected override CogToolResultConstants InternalRun(ref string message)
		{
			// Missing inputs throw instead of returning a result constant. Only MultiCamera may
			// run without an imaging pose.
			if (this._InputImage == null)
				throw new Cog3DRobotToolException("No input image is available.");
			if (this._Calibration == null)
				throw new Cog3DRobotToolException("No HandEye calibration provided.");
			if (this._ImagingPose == null && _StitchMode != Cog3DRobotFixtureStitchModeConstants.MultiCamera)
				throw new Cog3DRobotToolException("No imaging pose information is available.");
			ICog3DTransform spaceTransform;
			if(_StitchMode == Cog3DRobotFixtureStitchModeConstants.MultiCamera)//for multicamera case, the supplied handeye calibration is the space transform
			{
				// The linear calibration is used as it stands. The other modes instead build a
				// rigid transform from the combined rotation and translation.
				spaceTransform = (ICog3DTransform)_Calibration;
			}
			else//the other two cases combine the calibration with the imaging pose
			{
				// A is the calibration's linear part and d its translation; e is the imaging
				// pose's translation.
				Cog3DMatrix3x3 A = _Calibration.GetMatrix();
				Cog3DEulerPELVILIA eulerRotationAngles = _ImagingPose.Rotation.GetEulerPELVILIA();
				Cog3DVect3 d = _Calibration.Translation;
				Cog3DVect3 e = _ImagingPose.Translation;
				// Right-handed rotations about X, Y and Z, with angles in radians as Math.Cos and
				// Math.Sin expect. For example, a Z angle of pi/2 turns (1,0,0) into (0,1,0), and
				// zero angles give the identity.
				Cog3DMatrix3x3 rotationX = new Cog3DMatrix3x3(1, 0, 0,
															  0, Math.Cos(eulerRotationAngles.X), -1 * Math.Sin(eulerRotationAngles.X),
															  0, Math.Sin(eulerRotationAngles.X), Math.Cos(eulerRotationAngles.X));

				Cog3DMatrix3x3 rotationY = new Cog3DMatrix3x3(Math.Cos(eulerRotationAngles.Y), 0, Math.Sin(eulerRotationAngles.Y),
															  0, 1, 0,
															  -1 * Math.Sin(eulerRotationAngles.Y), 0, Math.Cos(eulerRotationAngles.Y));

				Cog3DMatrix3x3 rotationZ = new Cog3DMatrix3x3(Math.Cos(eulerRotationAngles.Z), -1 * Math.Sin(eulerRotationAngles.Z), 0,
															  Math.Sin(eulerRotationAngles.Z), Math.Cos(eulerRotationAngles.Z), 0,
															  0, 0, 1);

				// Since X is rightmost, a column vector is rotated about X first, then Y, then Z.
				Cog3DMatrix3x3 Bi = (rotationZ * rotationY * rotationX);
				Cog3DMatrix3x3 AB;
				Cog3DVect3 ABd;
				
				if(_StitchMode == Cog3DRobotFixtureStitchModeConstants.MovingCamera)//moving case
				{
					// Applies the imaging pose first and the calibration second: x goes to A(Bi x
					// + e) + d. For example, with both rotations identity, d = (1,0,0) and e =
					// (0,2,0), ABd is (1,2,0), and after inversion the translation is (-1,-2,0).
					AB = A * Bi;
					ABd = (A * e) + d;
					spaceTransform = new Cog3DTransformRigid(new Cog3DTransformRotation(AB), (ABd));
					spaceTransform = spaceTransform.InverseBase();
				}
				else //stationary case
				{
					// Applies the calibration first and the imaging pose second: x goes to Bi(A x
					// + d) + e. With identity rotations and the same d and e as above, ABd is also
					// (1,2,0), but the two modes differ once either rotation is not the identity.
					AB = Bi * A;
					ABd = (Bi * d) + e;
					spaceTransform = new Cog3DTransformRigid(new Cog3DTransformRotation(AB), (ABd));
					spaceTransform = spaceTransform.InverseBase();
				}
			}

			// The space is added to the copy returned by CopyBase, not to InputImage itself.
			_OutputImage = (CogImage16Range)this._InputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
			// The parent is whatever 3D space the input image has selected when the run starts.
			_OutputImage.CoordinateSpaceTree3D.AddSpace(this._InputImage.SelectedSpaceName3D, this._FixturedSpaceName, spaceTransform, CogAddSpaceConstants.Recalibrate);
			// Selecting the new space means tools reading OutputImage work in the fixtured
			// coordinates.
			_OutputImage.SelectedSpaceName3D = this._FixturedSpaceName;
			

			// 256 | 2 gives 258, combining the output flag with bit 2 of the base flags.
			this.OnChanged(SfOutputImage | 2L);
			// Accept is the only returned result; every failure leaves through an exception.
			return CogToolResultConstants.Accept;
		}

		private CogImage16Range _InputImage;
		private string _FixturedSpaceName;
		private CogImage16Range _OutputImage;
		private Cog3DTransformLinear _Calibration;
		private Cog3DTransformRigid _ImagingPose;
		private Cog3DRobotFixtureStitchModeConstants _StitchMode;

		private const long Sf0 = 32;
		/// <summary>
		/// Each flag is a distinct power of two, so flags can be OR'ed into one change mask.
		/// </summary>
		public const long SfInputImage = 64;
		public const long SfFixturedSpaceName = 128;
		public const long SfOutputImage = 256;
		public const long SfCalibration = 512;
		public const long SfImagingPose = 1024;
		public const long SfStitchMode = 2048;
		public const long SfLastRunRecordEnable = 4096;
		public const long SfCurrentRunRecordEnable = 8192;
		/// <summary>
		/// 16384 is the first bit left free for a derived tool's own flags.
		/// </summary>
		protected new const long SfNextSf = 16384;
	}
}
