/*
 * Exposes three factory methods to COM callers; each call constructs a new concrete object and
 * hands it back through an out parameter typed as the matching legacy interface, with no state
 * kept between calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Part of the COM-callable wrapper for the Vision Tools runtime objects.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("8AAF85FE-F9A3-4C34-A6D7-E0395FE9332B")]
	public class CogCorePlusCCW : Cognex.VisionPro.Implementation.Internal.ICogCorePlusCCW
	{
		/// <summary>
		/// Nothing in this class keeps a reference to the new mesh, so every call yields a separate
		/// instance.
		/// </summary>
		public void Make3DPointCloudMesh(out Cognex.VisionPro3D.Implementation.Internal.ICog3DPointCloudMeshLegacy instance)
		{
			instance = new Cognex.VisionPro3D.Cog3DPointCloudMesh();
		}

		public void MakeImage16Range(out ICogImage16RangeLegacy instance)
		{
			instance = new Cognex.VisionPro.CogImage16Range();
		}

		public void MakeVisionDataContainer(out IPellaRioDataContainerLegacy instance)
		{
			instance = new Cognex.VisionPro.PellaRioDataContainer();
		}
	}
}
