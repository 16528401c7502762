/*
 * Holds the rigid pose produced by a pick run. It receives the pose through its constructor or the
 * internal SetPose, then hands it out either as the stored instance through Pose or as a CopyBase
 * copy through GetPose.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	//=====================
	//Cog3DRobotPickResults
	//=====================
	[Serializable()]
	public class Cog3DRobotPickResults : CogSerializableObjectBase, ICustomTypeDescriptor
	{
		/// <summary>
		/// Construct a blank Cog3DRobotPickResults.
		/// </summary>
		public Cog3DRobotPickResults()
		{
			this._pose = null;
		}
		private Cog3DTransformRigid _pose;
		public Cog3DRobotPickResults(Cog3DTransformRigid pose)
		{
			this._pose = pose;
		}

		public Cog3DRobotPickResults(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		internal void SetPose(Cog3DTransformRigid pose)
		{
			this._pose = pose;
		}

		[CogFilterThreshold(CogFilterThresholdConstants.Default)]
		public Cog3DTransformRigid GetPose()
		{
			// Needs a stored pose, because CopyBase is called on _pose directly.
			return (Cog3DTransformRigid)this._pose.CopyBase();
		}

		public Cog3DTransformRigid Pose
		{
			get
			{
				// Returns the stored instance itself, which is null after the parameterless
				// constructor.
				return this._pose;
			}
		}
	}

}
