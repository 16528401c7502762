using System;
using System.Collections.Generic;

namespace Cognex.FieldCalibration.Core
{
	/// <summary>The checks of subobject features (managed code, built apart from the native calls in Cognex.FieldCalibrate.cs).</summary>
	public static partial class CogFieldCalibrateUtilities
	{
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
