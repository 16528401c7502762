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
	/// A 3D rectangle, given by a center and a size.
	/// </summary>
    [Serializable()]
    public partial class Cog3DRectangle : 
        Cog3DShapeBase, 
        ICog3DShape, 
        ICog3DVertex,
        ICog3DCurve,
        ICog3DSurface,
		IDisposable
    {
		#region Cog3DRectangle constructors
		[NonSerialized]
		private bool mIsDisposed;
        [NonSerialized]
		private unsafe cc3DRect* mNorbelorPtr = null;
		[NonSerialized]
		private Cog3DTransformRigid mShapeFromScaledUnitRectangle;

		#endregion
		#region GetNORBELOR and GetNORBELORMutable
		//.....................................................................................
		//.....................................................................................
		// Methods to return and create norbelor object
		//.....................................................................................
		//.....................................................................................
		internal unsafe cc3DRect* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DRect* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}

		internal unsafe cc3DRect* GetNORBELORMutable()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DRect* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}
		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*)GetNORBELORMutable();
		}

		private void CleanupDotNetMemory ()
		{
			DisposeOurMemory();
		}
		#endregion


		#region (3.1F) Cog3DRectangle Flag State

		private const long Sf0 = 0x1L << 11; // 2048
		/// <summary> state flag - is center set? </summary>
		public const long SfCenter = 0x1L << 11; // 2048
		/// <summary> state flag - is size of rectangle set? </summary>
		public const long SfSize = 0x1L << 12; // 4096
		/// <summary> state flag for getter of vertices collection</summary>
		public const long SfGetVertices = 0x1L << 13; // 8192
		/// <summary> state flag for getter of line segments collection</summary>
		public const long SfGetLineSegments = 0x1L << 14; // 16384
		/// <summary> state flag for accessor of ShapeFromScaledUnitRectangle
		/// </summary>
		public const long SfGetShapeFromScaledUnitRectangle = 0x1L << 15; // 32768
		public const long SfGetOriginVertexXVectorYVector = 0x1L << 16; // 65536
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x1L << 17; 

        #endregion
		#region Logical Public Properties

		/// <summary>
		/// Get the name of the coordinate space of the rectangle.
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
		/// Transform from the coordinates of the scaled unit rectangle having
		/// corners at the vertices [(0,0,0), (1,0,0), (1,1,0), (0,1,0)] in
		/// its own space to the coordinates in which the rectangle is expressed.
		/// </summary>
		public virtual Cog3DTransformRigid ShapeFromScaledUnitRectangle
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShapeFromScaledUnitRectangle");
				}

				return this.mShapeFromScaledUnitRectangle;
			}
		}

		#endregion
		#region Cog3DRectangle methods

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
            Cog3DVect2 siz = Size;

			return (
				"  Center: " + center.ToString() + System.Environment.NewLine +
                "  Size: " + siz.ToString() + System.Environment.NewLine +
				"  ShapeFromScaledUnitRectangle: " 
				+ GetShapeFromScaledUnitRectangle().ToString() + System.Environment.NewLine +
  				"  ShapeState: " + ShapeState.ToString() + System.Environment.NewLine +
				"  SelectedSpaceName3D " + SelectedSpaceName3D + System.Environment.NewLine
				);
		}

        #endregion
		#region Cog3DRectangle disposing and finalizing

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
		/// Disposes of the <see cref="Cog3DRectangle"/>.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);  
		}

		#endregion
    }
}
