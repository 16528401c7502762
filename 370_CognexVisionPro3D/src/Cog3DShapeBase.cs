using System;
#if FRAMEWORK_4
#endif
using Cognex.VisionPro.Exceptions.Internal;
using System.Resources;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro3D
{
	/// <summary>
	/// This class is the base class for all 3D shapes: 
	/// <see cref="Cog3DLineSeg"/>, 
	/// <see cref="Cog3DLine"/>, 
	/// <see cref="Cog3DRay"/>,
	/// <see cref="Cog3DPlane"/>, 
	/// <see cref="Cog3DRectangle"/>, 
	/// <see cref="Cog3DBox"/> and
	/// <see cref="Cog3DAlignedBox"/>.
	/// </summary>
    [Serializable()]
    public abstract class Cog3DShapeBase: 
        CogSerializableChangedEventBase
    {
		internal string spaceName3D;

		abstract internal unsafe cc3DShape* GetNORBELORShape();

		#region Cog3DShapeBase Constructors
		//-----------------------------------------------------------------------
        // Constructors, Destructor, Disposer, and Finalize
        //.......................................................................

        /// <summary>
        /// Protected constructor called by serializer.
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="ctxt">ctxt</param>
		protected Cog3DShapeBase(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext ctxt) :
			base(info, ctxt)
		{
			
			// The space name may be missing from older files; default to ".".
			if(spaceName3D == null)
				spaceName3D = ".";
		}

		/// <summary>
        /// Copy constructor.
		/// Copies the space name of the existing shape, or uses ".", the selected space,
		/// if it has none.
        /// </summary>
		/// <param name="other">The existing shape</param>
		protected Cog3DShapeBase(Cog3DShapeBase other)
        {
            if (other == null)
            {
				throw new ArgumentNullException("other");
            }

			spaceName3D = ".";
			if (other.spaceName3D != null)
			{
				spaceName3D = other.spaceName3D;
			}
        }

		/// <summary>
		/// Default protected constructor.
		/// Call this to allocate a new default Cog3DShapeBase.
		/// Sets the space name to ".", the selected space.
		/// </summary>
        protected Cog3DShapeBase()
        {
			spaceName3D = ".";
		}

		#endregion

        #region (3.1D) Cog3DShapeBase Flag State
		private const long Sf0 = 1L;
		/// <summary> 
		/// state flag for whether the shape is finite.
		/// </summary>
		public const long SfIsFinite = 1L;
		/// <summary> 
		/// state flag for whether the shape is empty.
		/// </summary>
		public const long SfIsEmpty = 2L;
		/// <summary> 
		/// state flag for whether the bounding box is computed.
		/// </summary>
		public const long SfComputeBoundingBox = 4L;
		/// <summary> 
		/// state flag for the shape state.
		/// </summary>
		public const long SfShapeState = 8L;
		/// <summary> 
		/// state flag for whether the perimeter is computed.
		/// </summary>
		public const long SfComputePerimeter = 0x1L << 4; // 16
		/// <summary> 
		/// state flag for whether the shape is a degenerate curve.
		/// </summary>
		public const long SfIsDegenerateCurve = 0x1L << 5; // 32
		/// <summary> 
		/// state flag for whether the area is computed.
		/// </summary>
		public const long SfComputeArea = 0x1L << 6; // 64
		/// <summary> 
		/// state flag for whether the shape is a degenerate surface.
		/// </summary>
		public const long SfIsDegenerateSurface = 0x1L << 7; // 128
		/// <summary> 
		/// state flag for whether the volume is computed.
		/// </summary>
		public const long SfComputeVolume = 0x1L << 8; // 256
		/// <summary> 
		/// state flag for whether the shape is a degenerate volume.
		/// </summary>
		public const long SfIsDegenerateVolume = 0x1L << 9; // 512
		/// <summary> 
		/// state flag for the name of the coordinate space of the shape.
		/// </summary>
		public const long SfSelectedSpaceName3D = 0x1L << 10; // 1024
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x1L << 11; 
        #endregion
	}

}
