using System;
#if FRAMEWORK_4
#endif
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro3D
{
	/// <summary>
	/// A 3D box, given by a center and a size.
	/// </summary>
    [Serializable()]
    public partial class Cog3DBox : 
        Cog3DShapeBase, 
        ICog3DShape, 
        ICog3DVertex,
        ICog3DCurve,
        ICog3DSurface,
        ICog3DVolume,
		IDisposable
    {
		#region Cog3DBox Constructors

		[NonSerialized]
		private bool mIsDisposed;
        [NonSerialized]
		private unsafe cc3DBox* mNorbelorPtr = null;
		[NonSerialized]
		private Cog3DTransformRigid mShapeFromScaledUnitBox;

		internal unsafe cc3DBox* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DBox* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}

		internal unsafe cc3DBox* GetNORBELORMutable()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DBox* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}
		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*)(GetNORBELORMutable());
		}


		private void CleanupDotNetMemory ()
		{
			DisposeOurMemory();
		}

		#endregion


		#region (3.1G) Cog3DBox Flag State

		private const long Sf0 = 0x1L << 11; // 2048
		/// <summary> state flag - is center of box set? </summary>
		public const long SfCenter = 0x1L << 11; // 2048
		/// <summary> state flag - is size of box set? </summary>
		public const long SfSize = 0x1L << 12; // 4096
		/// <summary> for accessor of ShapeFromScaledUnitBox </summary>
		public const long SfGetShapeFromScaledUnitBox = 0x1L << 13; // 8192
		/// <summary> state flag for getter of surfaces collection</summary>
		public const long SfGetSurfaces = 0x1L << 14; // 16384
		/// <summary> state flag for getter of line segments collection</summary>
		public const long SfGetLineSegments = 0x1L << 15; // 32768
		/// <summary> state flag for getter of corner vertices collection</summary>
		public const long SfGetVertices = 0x1L << 16; // 65536
		/// <summary> state flag for getter of collection of
		/// OriginVertexXVectorYVectorZ
		/// </summary>
		public const long SfGetOriginVertexXVectorYVectorZ = 0x1L << 17; //131072
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x1L << 18; 

        #endregion
		#region Logical Public Properties

		/// <summary>
		/// Get the name of the coordinate space of the box.
		/// </summary>
		public virtual String SelectedSpaceName3D
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedSpaceName3D");
				}

				return spaceName3D;
			}
		}



		/// <summary>
		/// Transform from the coordinates of the scaled unit box in its own
		/// space to the coordinates in which the box is expressed.
		/// </summary>
		public virtual Cog3DTransformRigid ShapeFromScaledUnitBox
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShapeFromScaledUnitBox");
				}

				return this.mShapeFromScaledUnitBox;
			}
		}


		#endregion
		#region Cog3DBox methods
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			if(mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}

			Cog3DVect3 center = Center;
            Cog3DVect3 siz = Size;

			return(
				"  Cog3DBox: " + System.Environment.NewLine + 
				"  Center: " + center.ToString() + System.Environment.NewLine +
                "  Size: " + siz.ToString() + System.Environment.NewLine +
				"  ShapeFromScaledUnitBox: " + GetShapeFromScaledUnitBox().ToString() + System.Environment.NewLine +
  				"  ShapeState " + ShapeState.ToString() + System.Environment.NewLine +
				"  SelectedSpaceName3D " + SelectedSpaceName3D + System.Environment.NewLine
				);
		}
	
#endregion
		#region Cog3DBox disposing and finalizing

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				CleanupDotNetMemory();
			}
			else
			{
				// Finalizer calls Dispose(false)
				DisposeOurMemory();
			}
			return;
		}

		/// <summary>
		/// Disposes of the <see cref="Cog3DBox"/>.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);  
		}

		#endregion

    }
}
