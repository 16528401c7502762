using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// The base of the 3D graphics that show vision data (a range image, a point cloud) rather than
	/// a shape. Besides Changed, such a graphic raises CoordinateSpaceTree3DChanged when the 3D
	/// coordinate spaces of its data change, so that a display places the shapes that depend on
	/// them again.
	/// </summary>
	[Serializable]
	public abstract class Cog3DVisionDataGraphicBase : Cog3DGraphicBase
	{
		/// <summary>Raised when the 3D coordinate space tree of the graphic's vision data changes.</summary>
		public event CogChangedEventHandler CoordinateSpaceTree3DChanged;

		protected Cog3DVisionDataGraphicBase(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		protected Cog3DVisionDataGraphicBase(Cog3DVisionDataGraphicBase other)
			: base(other)
		{
		}

		protected Cog3DVisionDataGraphicBase(CogColorConstants color, Cog3DGraphicDisplayStateConstants displayState)
			: base(color, displayState)
		{
		}

		/// <summary>The transform from the given space of the graphic's vision data to another of its spaces.</summary>
		public abstract ICog3DTransform GetTransform3D(string toSpaceName, string fromSpaceName);

		/// <summary>The 3D space of the graphic's vision data that "." stands for.</summary>
		public abstract string SelectedSpaceName3D { get; }

		/// <summary>Raises CoordinateSpaceTree3DChanged with the given state flags.</summary>
		protected void OnCoordinateSpaceTree3DChanged(long stateFlags)
		{
			CogChangedEventHandler handler = CoordinateSpaceTree3DChanged;
			if (handler != null)
				handler(this, new CogChangedEventArgs(stateFlags));
		}
	}
}
