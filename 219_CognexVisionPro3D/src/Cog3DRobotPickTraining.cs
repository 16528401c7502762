using System;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Xml.Linq;
using System.Globalization;
using System.Linq;
using System.IO;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// This class provides training data for the Cog3DRobotPickTool.
	/// 
	/// This tool has to calculate a transformation:
	/// pose output to robot communicator = Robot Base Pose[Robot3D].Inverse() * Calibration * Camera Train Pose[CameraRenderSpace].Inverse() * pose sent from Vision Tool[VisionToolImageSpace]
	/// We can do simple math to convert that into:
	/// pose output to robot communicator = Robot Base Pose[Robot3D].Inverse() * Calibration * Camera Train Pose[CameraRenderSpace].Inverse() * Camera Run Pose[CameraRenderSpace] * pose sent from Vision Tool[VisionToolImageSpace]
	/// This second equation might look more complicated, but the way it is coded gives IEW offsets, which is something users request.
	/// 
	/// The user also has the option of supplying an additional offset, Camera Run Pose[CameraRenderSpace] at runtime.The computation is:
	/// pose output to robot communicator = Robot Base Pose[Robot3D].Inverse() * Calibration * pose sent from Vision Tool[VisionToolImageSpace]
	/// </summary>
	[Serializable()]
	public class Cog3DRobotPickTraining : CogSerializableChangedEventBase, ICloneable
	{
		/// <summary>
		/// Construct a 3DRobotPickTraining.
		/// </summary>
		public Cog3DRobotPickTraining()
		{
			this._CameraMode = Cog3DRobotPickCameraModeConstants.Stationary;
			this._Calibration = (Cog3DTransformLinear)null;
			this._PartTrainPose = (Cog3DTransformRigid)null;
			this._RobotTrainPose = (Cog3DTransformRigid)null;
			this._CameraTrainPose = (Cog3DTransformRigid)null;

			this._Trained = false;
		}
		/// <summary>
		/// Construct a training as a copy of another.
		/// </summary>
		/// <param name="other">The object to copy from.</param>
		public Cog3DRobotPickTraining(Cog3DRobotPickTraining other)
		{
			this._CameraMode = other._CameraMode;
			if (other._Calibration != null)
				this._Calibration = (Cog3DTransformLinear)other._Calibration.Clone();
			if (other._PartTrainPose != null)
				this._PartTrainPose = (Cog3DTransformRigid)other._PartTrainPose.Clone();
			if (other._RobotTrainPose != null)
				this._RobotTrainPose = (Cog3DTransformRigid)other._RobotTrainPose.Clone();
			if (other._CameraTrainPose != null)
				this._CameraTrainPose = (Cog3DTransformRigid)other._CameraTrainPose.Clone();

			// A copy is always untrained and does not carry _RobotCameraXForm, so it must be
			// trained again before the pick tool can run.
			this._Trained = false;
		}

		/// <summary>
		/// Deserialize a Cog3DRobotPickTraining.
		/// </summary>
		/// <param name="info">serialized data</param>
		/// <param name="context">serialization context</param>
		/// <exclude/>
		protected Cog3DRobotPickTraining(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#region Public properties

		public Cog3DRobotPickCameraModeConstants CameraMode
		{
			get
			{
				return this._CameraMode;
			}
			set
			{
				// Any real change to a training input clears Trained and raises SfTrained together
				// with the property's own flag.
				if (this._CameraMode.Equals((object)value))
					return;
				this._CameraMode = value;
				this._Trained = false;
				this.OnChanged(SfCameraMode | SfTrained);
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
				// When the current value is null, even assigning null counts as a change and
				// clears Trained.
				if (this._Calibration != null && this._Calibration.Equals((object)value))
					return;
				this._Calibration = value;
				this._Trained = false;
				this.OnChanged(SfCalibration | SfTrained);
			}
		}

		public Cog3DTransformRigid PartTrainPose
		{
			get
			{
				return this._PartTrainPose;
			}
			set
			{
				if (this._PartTrainPose != null && this._PartTrainPose.Equals((object)value))
					return;
				this._PartTrainPose = value;
				this._Trained = false;
				this.OnChanged(SfPartTrainPose | SfTrained);
			}
		}

		public Cog3DTransformRigid RobotTrainPose
		{
			get
			{
				return this._RobotTrainPose;
			}
			set
			{
				if (this._RobotTrainPose != null && this._RobotTrainPose.Equals((object)value))
					return;
				this._RobotTrainPose = value;
				this._Trained = false;
				this.OnChanged(SfRobotTrainPose | SfTrained);
			}
		}

		public Cog3DTransformRigid CameraTrainPose
		{
			get
			{
				return this._CameraTrainPose;
			}
			set
			{
				if (this._CameraTrainPose != null && this._CameraTrainPose.Equals((object)value))
					return;
				this._CameraTrainPose = value;
				this._Trained = false;
				this.OnChanged(SfCameraTrainPose | SfTrained);
			}
		}

		public bool Trained => this._Trained;
		#endregion

		public object Clone()
		{
			return (object)new Cog3DRobotPickTraining(this);
		}

		private double parseDoubleFromXmlElement(XDocument documentToParseFrom, string elementName)
		{
			double methodResult;
			// Only the first matching element anywhere in the document is used, and later
			// duplicates are ignored.
			XElement elementToParse = documentToParseFrom.Descendants(elementName).FirstOrDefault();
			NumberStyles s = NumberStyles.Number;
			// The en-US culture makes the file read the same on any machine: '.' is the decimal
			// point and ',' the group separator.
			CultureInfo provider = CultureInfo.CreateSpecificCulture("en-US");

			if(elementToParse == null)
			{
				throw new XmlException("An element with the name '" + elementName + "' was expected but not found within the loaded xml document.");
			}

			// NumberStyles.Number accepts signs, decimals and grouping, but not exponents, so
			// "1e-3" fails the parse.
			if(!double.TryParse(elementToParse.Value, s, provider, out methodResult))
			{
				throw new XmlException("The " + elementName + " element was expected to contain a value that could be parsed to a double value but the parse failed. The string value was '" + elementToParse.Value + "'.");
			}

			return methodResult;
		}

		public void LoadCalibrationXML(string filename)
		{
			// An existing file is checked first. A missing file never reaches the extension check
			// and gets its own message.
			if(File.Exists(filename))
			{
				if(!Path.GetExtension(filename).Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
				{
					throw new Cog3DRobotToolException("Error! The calibration file chosen must be an xml file. File cannot be loaded.");
				}

				Cog3DMatrix3x3 calibrationMatrix3x3;
				Cog3DVect3 calibrationTranslationVector;
				// Every failure inside this block, including missing or badly formatted elements,
				// turns into one generic exception, and the XmlException detail is lost.
				try//For some reason, the xml file must be loaded using an xml reader, or errors can occur
				{
					//Load the XDocument object
					XDocument xmlDocument;
					using(XmlReader reader = XmlReader.Create(filename))
					{
						xmlDocument = XDocument.Load(reader);
					}

					//Load the matrix contents from the xml file. First, parse the 9 strings to double
					List<double> doubleContainer = new List<double>();

					// The names run Matrix00 through Matrix22 in row-major order. For example, i=1
					// and j=2 give "Matrix12" at index 5.
					for(int i = 0; i < 3; i++)
					{
						for(int j = 0; j < 3; j++)
						{
							string elementName = "Matrix" + i + "" + j;
							double doubleValue = parseDoubleFromXmlElement(xmlDocument, elementName);
							doubleContainer.Add(doubleValue);
						}
					}

					calibrationMatrix3x3 = new Cog3DMatrix3x3(doubleContainer[0],
																			 doubleContainer[1],
																			 doubleContainer[2],
																			  doubleContainer[3],
																			   doubleContainer[4],
																				doubleContainer[5],
																			   doubleContainer[6],
																			  doubleContainer[7],
																			 doubleContainer[8]);
					double translationX = parseDoubleFromXmlElement(xmlDocument, "TranslationX");
					double translationY = parseDoubleFromXmlElement(xmlDocument, "TranslationY");
					double translationZ = parseDoubleFromXmlElement(xmlDocument, "TranslationZ");

					calibrationTranslationVector = new Cog3DVect3(translationX, translationY, translationZ);
				}
				catch 
				{
					throw new Cog3DRobotToolException("Unable to load calibration XML file!");
				}

				// The new calibration is stored only after every value has parsed, so a failed
				// load leaves the old calibration in place.
				_Calibration = new Cog3DTransformLinear(calibrationMatrix3x3, calibrationTranslationVector);
				// Loading a calibration clears Trained, just as the Calibration setter does.
				_Trained = false;
				this.OnChanged(SfCalibration | SfTrained);
			}
			else
			{
				throw new Cog3DRobotToolException("File to be loaded does not exist!");
			}
		}

		/// <summary>
		/// Computes _RobotCameraXForm from the calibration, the train poses and the camera mode.
		/// All four inputs are required, even CameraTrainPose in Stationary mode.
		/// </summary>
		public void Train()
		{
			if (_Calibration == null)
			{
				throw new Cog3DRobotToolException("No Hand-Eye Calibration available!");
			}
			if (_PartTrainPose == null)
			{
				throw new Cog3DRobotToolException("No default part pose available!");
			}
			if (_RobotTrainPose == null)
			{
				throw new Cog3DRobotToolException("No default robot pose available!");
			}
			if (_CameraTrainPose == null)
			{
				throw new Cog3DRobotToolException("No default camera pose available!");
			}

			Cog3DMatrix3x3 aMatrix = _Calibration.GetMatrix();
			Cog3DMatrix3x3 bMatrix = _RobotTrainPose.Rotation.GetMatrix();
			Cog3DMatrix3x3 cMatrix = _PartTrainPose.Rotation.GetMatrix();
			Cog3DVect3 d = _Calibration.Translation;
			Cog3DVect3 e = _RobotTrainPose.Translation;
			Cog3DVect3 f = _PartTrainPose.Translation;
			// g = -A⁻¹·d, the same value the pick tool computes at run time.
			Cog3DVect3 g = aMatrix.Inverse() * d * (-1.0);

			if (_CameraMode == Cog3DRobotPickCameraModeConstants.Stationary)
			{
				// The result is (A⁻¹·Rrobot)⁻¹·Rpart, a rotation the pick tool later undoes with
				// b⁻¹ at run time.
				Cog3DMatrix3x3 operatingRotationMatrix = (aMatrix.Inverse()* bMatrix).Inverse() * cMatrix;
				Cog3DVect3 operatingTranslationVector = (aMatrix.Inverse() * bMatrix).Inverse() * (f - g - aMatrix.Inverse() * e);
				_RobotCameraXForm = new Cog3DTransformRigid(new Cog3DTransformRotation(operatingRotationMatrix), operatingTranslationVector);
			}
			else
			{
				// Moving mode puts the inverse train camera pose, Rcam⁻¹ and -Rcam⁻¹·tcam, between
				// the calibration and the robot pose.
				Cog3DMatrix3x3 cameraTrainMatrix = _CameraTrainPose.Rotation.GetMatrix();
				Cog3DVect3 dCam = _CameraTrainPose.Translation;
				Cog3DVect3 dCamInv = cameraTrainMatrix.Inverse() * dCam * (-1.0);
				Cog3DMatrix3x3 operatingRotationMatrix = (aMatrix.Inverse() * cameraTrainMatrix.Inverse() * bMatrix).Inverse() * cMatrix;
				Cog3DVect3 operatingTranslationVector = (aMatrix.Inverse() * cameraTrainMatrix.Inverse() * bMatrix).Inverse() * (f - g - aMatrix.Inverse() * dCamInv - aMatrix.Inverse() * cameraTrainMatrix.Inverse() * e);
				_RobotCameraXForm = new Cog3DTransformRigid(new Cog3DTransformRotation(operatingRotationMatrix), operatingTranslationVector);
			}

			// Trained is set only after every input passed its null check, so a throw leaves the
			// training untrained.
			_Trained = true;
			this.OnChanged(SfTrained);
		}

		#region Private rules

		/// <summary>
		/// Training flags use bits 1 to 32, and SfNextSf (64) is the next free bit.
		/// </summary>
		private const long Sf0 = 1;
		/// <summary>
		/// "CameraMode"
		/// </summary>
		public const long SfCameraMode = 1;
		/// <summary>
		/// "Calibration"
		/// </summary>
		public const long SfCalibration = 2;
		/// <summary>
		/// "PartTrainPose"
		/// </summary>
		public const long SfPartTrainPose = 4;
		/// <summary>
		/// "RobotTrainPose"
		/// </summary>
		public const long SfRobotTrainPose = 8;
		/// <summary>
		/// "CameraTrainPose"
		/// </summary>
		public const long SfCameraTrainPose = 16;
		/// <summary>
		/// "Trained"
		/// </summary>
		public const long SfTrained = 32;
		protected new const long SfNextSf = 64;

		private Cog3DRobotPickCameraModeConstants _CameraMode;
		private Cog3DTransformLinear _Calibration;
		private Cog3DTransformRigid _PartTrainPose;
		private Cog3DTransformRigid _RobotTrainPose;
		private Cog3DTransformRigid _CameraTrainPose;
		/// <summary>
		/// Internal, so the pick tool can read the trained transform directly. It keeps its last
		/// value after Trained is cleared.
		/// </summary>
		internal Cog3DTransformRigid _RobotCameraXForm;
		private bool _Trained;
		#endregion
	}

	[Serializable()]
	public class Cog3DRobotPickRunParams : CogSerializableChangedEventBase, ICloneable
	{
		/// <summary>
		/// Construct a 3DRobotPickRunParams.
		/// </summary>
		public Cog3DRobotPickRunParams()
		{
			// CameraRunPose stays null until it is set, and only Moving-mode picking reads it.
			this._CameraRunPose = (Cog3DTransformRigid)null;
		}
		/// <summary>
		/// Construct run parameters as a copy of another.
		/// </summary>
		/// <param name="other">The object to copy from.</param>
		public Cog3DRobotPickRunParams(Cog3DRobotPickRunParams other)
		{
			if (other._CameraRunPose != null)
				this._CameraRunPose = (Cog3DTransformRigid)other._CameraRunPose.Clone();
		}

		/// <summary>
		/// Deserialize a Cog3DRobotPickRunParams.
		/// </summary>
		/// <param name="info">serialized data</param>
		/// <param name="context">serialization context</param>
		/// <exclude/>
		protected Cog3DRobotPickRunParams(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#region Public properties
		public Cog3DTransformRigid CameraRunPose
		{
			get
			{
				return this._CameraRunPose;
			}
			set
			{
				if (this._CameraRunPose != null && this._CameraRunPose.Equals((object)value))
					return;
				this._CameraRunPose = value;
				this.OnChanged(SfCameraRunPose);
			}
		}
		#endregion

		public object Clone()
		{
			return (object)new Cog3DRobotPickRunParams(this);
		}
		#region Private rules
		private const long Sf0 = 1;
		/// <summary>
		/// "CameraRunPose"
		/// </summary>
		public const long SfCameraRunPose = 1;
		/// <summary>
		/// RunParams has only one flag bit, 1, so the next free bit is 2.
		/// </summary>
		protected new const long SfNextSf = 2;

		private Cog3DTransformRigid _CameraRunPose;
		#endregion
	}
}
