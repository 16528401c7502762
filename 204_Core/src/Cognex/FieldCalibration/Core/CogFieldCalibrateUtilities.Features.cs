using System;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro3D;

namespace Cognex.FieldCalibration.Core
{
	/// <summary>The checks of subobject features and the 2D space of a range image (managed code, built apart from the native calls in Cognex.FieldCalibrate.cs).</summary>
	public static partial class CogFieldCalibrateUtilities
	{
		public static void RecoverVpro2DSpace(CogImage16Range image)
		{
			// The cast assumes "Sensor3D" maps to a linear transform, and an image with any other
			// transform type throws InvalidCastException here.
			Cog3DTransformLinear sensorTransform = (Cog3DTransformLinear)image.GetTransform3D("@", "Sensor3D");
			double x = sensorTransform.Translation.X;
			double y = sensorTransform.Translation.Y;
			// Only the upper-left 2x2 block of the 3D linear matrix and its X and Y translation
			// are kept, so the Z row and column and the Z translation are dropped. For example, a
			// scale of 0.05 on X and Y with translation (10, 20) becomes a 2D transform with the
			// same scale and offset.
			double num = sensorTransform.GetMatrix().GetElement(0, 0);
			double num2 = sensorTransform.GetMatrix().GetElement(0, 1);
			double num3 = sensorTransform.GetMatrix().GetElement(1, 0);
			double num4 = sensorTransform.GetMatrix().GetElement(1, 1);
			CogTransform2DLinear cogTransform2DLinear = new CogTransform2DLinear();
			cogTransform2DLinear.SetMatrixElementsTranslation(num, num2, num3, num4, x, y);
			// Register the 2D space under root "@" so 2D tools can work on the range image, then
			// select it so later tools measure in it by default.
			image.CoordinateSpaceTree.AddSpace("@", "Sensor2D", cogTransform2DLinear, true, default(CogAddSpaceConstants));
			image.SelectedSpaceName = "Sensor2D";
		}

		public static void CheckSubobjectFeatures(List<List<int>> subobjectIds, List<List<List<List<double>>>> phys3DFeatures, List<List<List<List<double>>>> model3DFeatures)
		{
			if (subobjectIds == null)
			{
				throw new ArgumentNullException("subobjectIds");
			}
			if (phys3DFeatures == null)
			{
				throw new ArgumentNullException("phys3DFeatures");
			}
			if (model3DFeatures == null)
			{
				throw new ArgumentNullException("model3DFeatures");
			}
			// The outer lists must match in length because they are indexed in step. The argument
			// name goes into the exception so the caller can see which list is out of line.
			if (subobjectIds.Count != phys3DFeatures.Count)
			{
				throw new CogFieldCalibrateInvalidSubobjectFeaturesException("phys3DFeatures");
			}
			if (subobjectIds.Count != model3DFeatures.Count)
			{
				throw new CogFieldCalibrateInvalidSubobjectFeaturesException("model3DFeatures");
			}
			// Each group is checked by the single-level overload, so a null inner list passes its
			// own null checks and throws ArgumentNullException naming that inner argument.
			for (int i = 0; i < subobjectIds.Count; i++)
			{
				CheckSubobjectFeatures(subobjectIds[i], phys3DFeatures[i], model3DFeatures[i]);
			}
		}

		public static void CheckSubobjectFeatures(List<int> subobjectIds, List<List<List<double>>> phys3DFeatures, List<List<List<double>>> model3DFeatures)
		{
			if (subobjectIds == null)
			{
				throw new ArgumentNullException("subobjectIds");
			}
			if (phys3DFeatures == null)
			{
				throw new ArgumentNullException("phys3DFeatures");
			}
			if (model3DFeatures == null)
			{
				throw new ArgumentNullException("model3DFeatures");
			}
			if (subobjectIds.Count != phys3DFeatures.Count)
			{
				throw new CogFieldCalibrateInvalidSubobjectFeaturesException("phys3DFeatures");
			}
			if (subobjectIds.Count != model3DFeatures.Count)
			{
				throw new CogFieldCalibrateInvalidSubobjectFeaturesException("model3DFeatures");
			}
			for (int i = 0; i < subobjectIds.Count; i++)
			{
				if (phys3DFeatures[i] == null)
				{
					throw new ArgumentNullException("phys3DFeatures[" + i + "]");
				}
				if (model3DFeatures[i] == null)
				{
					throw new ArgumentNullException("model3DFeatures[" + i + "]");
				}
				// Each subobject must have exactly 8 features, and each feature must be a
				// 3-element point, in both the physical list and the model list.
				if (phys3DFeatures[i].Count != 8)
				{
					throw new CogFieldCalibrateInvalidSubobjectFeaturesException("phys3DFeatures[" + i + "]");
				}
				if (model3DFeatures[i].Count != 8)
				{
					throw new CogFieldCalibrateInvalidSubobjectFeaturesException("model3DFeatures[" + i + "]");
				}
				for (int j = 0; j < model3DFeatures[i].Count; j++)
				{
					if (phys3DFeatures[i][j] == null)
					{
						throw new ArgumentNullException("phys3DFeatures[" + i + "][" + j + "]");
					}
					if (model3DFeatures[i][j] == null)
					{
						throw new ArgumentNullException("model3DFeatures[" + i + "][" + j + "]");
					}
					if (phys3DFeatures[i][j].Count != 3)
					{
						throw new CogFieldCalibrateInvalidSubobjectFeaturesException("phys3DFeatures[" + i + "][" + j + "]");
					}
					if (model3DFeatures[i][j].Count != 3)
					{
						throw new CogFieldCalibrateInvalidSubobjectFeaturesException("model3DFeatures[" + i + "][" + j + "]");
					}
				}
			}
		}
	}

	/// <summary>Thrown when subobject ids and their physical and model features do not line up; the message names the argument.</summary>
	[Serializable]
	public class CogFieldCalibrateInvalidSubobjectFeaturesException : Cognex.VisionPro.Exceptions.CogException
	{
		public CogFieldCalibrateInvalidSubobjectFeaturesException(string message) : base(message) { }
	}
}
