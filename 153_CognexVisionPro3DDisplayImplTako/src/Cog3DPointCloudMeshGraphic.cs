using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro3D.Implementation.Internal;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// A 3D graphic that shows a point cloud mesh. No part held this class; written for its caller, the display back
	/// end of this part, which asks for the mesh and the displayable node of a mesh root. The point cloud mesh
	/// (part 196) and its native roots are not built, so both stay abstract here.
	/// </summary>
	[Serializable]
	public abstract class Cog3DPointCloudMeshGraphic : Cog3DVisionDataGraphicBase
	{
		protected Cog3DPointCloudMeshGraphic(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		protected Cog3DPointCloudMeshGraphic(CogColorConstants color, Cog3DGraphicDisplayStateConstants displayState)
			: base(color, displayState)
		{
		}

		/// <summary>The mesh shown.</summary>
		public abstract ICog3DPointCloudMeshLegacy Mesh { get; }

		/// <summary>The display node of the mesh's root at the given index.</summary>
		public abstract object GetDisplayableRoot(int index);
	}
}
