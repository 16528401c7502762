using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.Serialization;
using System.Linq;
using System.ComponentModel;


#pragma warning disable CS0169 // remove errors for unused private properties
namespace Cognex.VisionPro3D
{
	//================
	//CogRobotPickTool
	//================
	/// <summary>
	/// This tool helps to pick parts using a 3D robot picking solution. 
	/// This tool transforms the part pose provided by the vision tool to the part pose provided to the robot. 
	/// The vision tool provides the part pose in vision space; the pose is defined by the part, the vision space is defined by a camera.
	/// The robot is a Cartesian robot, and the robot space is the Cartesian space with the origin defined at the robot's base.
	/// The tool transforms this pose to the pose with respect to the robot base, which can then be used by the robot to pick the part.
	/// There are two possibilities:
	///	 - You have a fixed camera located outside the volume of the robot. The robot can pick up different parts, but the pick pose is
	///	   influenced by the robot's position. We call this setup a stationary robot/stationary camera setup.
	///	 - You have a camera that is mounted on the robot, moving it to different imaging positions. In this setup, the pick pose
	///	   for the part in a certain imaging position doesn't depend on the robot's position. We call this setup a 
	///	   moving robot/moving camera setup.
	///	Both setups have their own set of tools in the VisionPro 3D Package (tools with different names, although the overall idea
	///	is similar between the two types of tools). They both rely on the Hand-Eye Calibration Tool to provide the main transformation
	///	between camera and robot.
	///	
	///	The VisionPro tool provides a transformation for partPose in vision space.
	///	partPose = Transform(partInVisionSpace -> vision space).
	///	
	///	If it is a moving-robot/moving-camera setup, the pose of the part must not be changing as a result of a robot move. In order to
	///	remove the dependency of a robot's pose from the equation, we need to link the pose of the part via the chain of transformations.
	///	The first transformation CameraTrainPose, is the transformation between camera space and render space. This pose needs to be provided by the
	///	user. The second transformation is provided by the calibration. The third transformation is RobotTrainPose, the transformation
	///	between robot space and render space.
	///	
	///	partInWorldSpace = Calibration * cameraTrainPose * partPose
	///	partPose = InputPose.Inverse() * Calibration.Inverse() * cameraTrainPose.Inverse() * robotTrainPose * partInWorldSpace
	///	
	///	For simplicity, I call the transformation Calibration*cameraTrainPose the robotCameraXform.
	///	
	///	The output of the robot pick tool is:
	///	outputPose = robotTrainPose.Inverse() * robotCameraXform * partPose
	///	
	///	This tool also provides runtime adjustments for imaging poses.
	/// </summary>
	[Serializable()]
	[Editor(typeof(Cog3DRobotPickToolEditor), typeof(System.Windows.Forms.Control))]
	[CogToolOwnsTerminals()]
	[CogDefaultToolInputTerminal(0, "InputPose", "InputPose")]
	[CogDefaultToolOutputTerminal(0, "Results.Pose", "Results.Pose")]
	public class Cog3DRobotPickTool : CogToolBase
	{
		/// <summary>
		/// Record enables start at 1 so the base class creates records, although the record hooks
		/// in this class add nothing to them.
		/// </summary>
		public Cog3DRobotPickTool()
		{
			this.CurrentRecordEnable_ = 1;
			this.LastRunRecordEnable_ = 1;
			this._InputPose = (Cog3DTransformRigid)null;
		}

		/// <summary>
		/// Copies Training and RunParams by cloning, so the copy can be changed without touching
		/// the original. Results are not copied; the name, run status, user data, data bindings
		/// and record enables are copied by the base.
		/// </summary>
		public Cog3DRobotPickTool(Cog3DRobotPickTool other) : base(other)
		{
			if (other._InputPose != null)
				this._InputPose = (Cog3DTransformRigid)other._InputPose.Clone();
			if (other._training != null)
				this._training = (Cog3DRobotPickTraining)other._training.Clone();
			if (other._runParams != null)
				this._runParams = (Cog3DRobotPickRunParams)other._runParams.Clone();
		}

		/// <summary>
		/// Deserialization constructor. It restores nothing itself; restoring the fields is left to
		/// the base constructor.
		/// </summary>
		private Cog3DRobotPickTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		protected override object Clone()
		{
			return (object)new Cog3DRobotPickTool(this);
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public Cog3DTransformRigid InputPose
		{
			get
			{
				return this._InputPose;
			}
			set
			{
				// A null current value is always replaced. An equal value is skipped so that no
				// change event fires.
				if (this._InputPose != null && this._InputPose.Equals((object)value))
					return;
				this._InputPose = value;
				// 64 is SfInputPose. The other setters also raise their own Sf constants as
				// literals: 128, 256 and 512.
				this.OnChanged(64L);
			}
		}

		public Cog3DRobotPickTraining Training
		{
			get
			{
				return this._training;
			}
			set
			{
				if (this._training != null && this._training.Equals((object)value))
					return;
				this._training = value;
				this.OnChanged(128L);
			}
		}

		public Cog3DRobotPickRunParams RunParams
		{
			get
			{
				return this._runParams;
			}
			set
			{
				if (this._runParams != null && this._runParams.Equals((object)value))
					return;
				this._runParams = value;
				this.OnChanged(256L);
			}
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public Cog3DRobotPickResults Results
		{
			get
			{
				return this._results;
			}
			set
			{
				if (this._results != null && this._results.Equals((object)value))
					return;
				this._results = value;
				this.OnChanged(512L);
			}
		}

		protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
		
		}

		protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
		{
			
		}

		/// <summary>
		/// Clears Results and reports the change before any check, so a failed run never leaves the
		/// previous pose visible.
		/// </summary>
		protected override CogToolResultConstants InternalRun(ref string message)
		{
			this._results = (Cog3DRobotPickResults)null;
			this.OnChanged(512L);
			if (this._InputPose == null)
			{
				throw new Cog3DRobotToolException("No input pose was supplied.");
			}
			// Training must have run Train after the last change to any training input. Every
			// training setter clears Trained.
			if (!_training.Trained)
			{
				throw new Cog3DRobotToolException("Not trained.");
			}
			// Letters follow Train: a is the calibration rotation and d its translation, b and e
			// come from the trained robot-camera transform, c and f from the input pose.
			Cog3DMatrix3x3 aMatrix = _training.Calibration.GetMatrix();
			Cog3DMatrix3x3 bMatrix = _training._RobotCameraXForm.Rotation.GetMatrix();
			Cog3DMatrix3x3 cMatrix = _InputPose.Rotation.GetMatrix();
			Cog3DVect3 d = _training.Calibration.Translation;
			Cog3DVect3 e = _training._RobotCameraXForm.Translation;
			Cog3DVect3 f = _InputPose.Translation;
			Cog3DVect3 g = aMatrix.Inverse() * d * (-1.0);

			if(_training.CameraMode == Cog3DRobotPickCameraModeConstants.Stationary)
			{
				Cog3DMatrix3x3 operatingRotationMatrix = aMatrix * cMatrix * bMatrix.Inverse();
				// Here the vector sits on the left of A⁻¹, while the moving branch multiplies
				// A⁻¹·dCamInv on the right of a matrix.
				Cog3DVect3 operatingTranslationVector = (f - g - cMatrix * bMatrix.Inverse() * e) * (aMatrix.Inverse());
				Cog3DTransformRigid operatingTransform = new Cog3DTransformRigid(new Cog3DTransformRotation(operatingRotationMatrix), operatingTranslationVector);
				this._results = new Cog3DRobotPickResults(operatingTransform);
			}
			else
			{
				// Moving mode needs RunParams.CameraRunPose. Nothing checks it for null before its
				// rotation is read.
				Cog3DMatrix3x3 cameraRunMatrix = _runParams.CameraRunPose.Rotation.GetMatrix();
				Cog3DVect3 dCam = _runParams.CameraRunPose.Translation;
				Cog3DVect3 dCamInv = cameraRunMatrix.Inverse() * dCam * (-1.0);
				// (A⁻¹·Rcam⁻¹)⁻¹ equals Rcam·A, so the run camera pose replaces the train camera
				// pose that Train used.
				Cog3DMatrix3x3 operatingRotationMatrix = (aMatrix.Inverse() * cameraRunMatrix.Inverse()).Inverse() * cMatrix * bMatrix.Inverse();
				Cog3DVect3 operatingTranslationVector = (aMatrix.Inverse() * cameraRunMatrix.Inverse()).Inverse() * (f - g - cMatrix * bMatrix.Inverse() * e - aMatrix.Inverse() * dCamInv);
				Cog3DTransformRigid operatingTransform = new Cog3DTransformRigid(new Cog3DTransformRotation(operatingRotationMatrix), operatingTranslationVector);
				this._results = new Cog3DRobotPickResults(operatingTransform);
			}
			
			// 514 is SfResults (512) plus 2, so it also sets whatever base-class flag 2 stands
			// for.
			this.OnChanged((long)514);
			return CogToolResultConstants.Accept;
		}

		/// <summary>
		/// The tool's own state flags start above 32. SfNextSf marks the first free bit for
		/// subclasses.
		/// </summary>
		private const long Sf0 = 32; // 0x20

		public const long SfInputPose = 64;

		public const long SfTraining = 128;

		public const long SfRunParams = 256;

		public const long SfResults = 512;

		protected new const long SfNextSf = 1024;

		private Cog3DRobotPickResults _results = null;

		private Cog3DTransformRigid _InputPose;

		/// <summary>
		/// Training and RunParams are never null on a new tool. Results stays null until a run
		/// succeeds.
		/// </summary>
		private Cog3DRobotPickTraining _training = new Cog3DRobotPickTraining();

		private Cog3DRobotPickRunParams _runParams = new Cog3DRobotPickRunParams();

	}
}
