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
	/// A 3D aligned box, given by a center, a size and a translation.
	/// </summary>
    [Serializable()]
    public partial class Cog3DAlignedBox : 
        Cog3DShapeBase, 
        ICog3DShape, 
        ICog3DVertex,
        ICog3DCurve,
        ICog3DSurface,
        ICog3DVolume,
		IDisposable
    {
		#region Cog3DAlignedBox Constructors

		[NonSerialized]
		private bool mIsDisposed;
        [NonSerialized]
		private unsafe cc3DAlignedBox* mNorbelorPtr = null;

		internal unsafe cc3DAlignedBox* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DAlignedBox* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}

		internal unsafe cc3DAlignedBox* GetNORBELORMutable()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DAlignedBox* p = mNorbelorPtr;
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


		#region (3.1G) Cog3DAlignedBox Flag State

		private const long Sf0 = 0x1L << 11; // 2048
		/// <summary> state flag - is center of box set? </summary>
		public const long SfCenter = 0x1L << 11; // 2048
		/// <summary> state flag - is size of box set? </summary>
		public const long SfSize = 0x1L << 12; // 4096
		/// <summary> state flag - is translation of box set? </summary>
		public const long SfTranslation = 0x1L << 13; // 8192
		/// <summary> state flag for getter of surfaces collection</summary>
		public const long SfGetSurfaces = 0x1L << 14; // 16384
		/// <summary> state flag for getter of line segments collection</summary>
		public const long SfGetLineSegments = 0x1L << 15; // 32768
		/// <summary> state flag for getter of corner vertices collection</summary>
		public const long SfGetVertices = 0x1L << 16; // 65536
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x1L << 17; 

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


		#endregion

		#region Cog3DAlignedBox methods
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
            Cog3DVect3 translation = Translation;
            Cog3DVect3 siz = Size;
			return(
				"  Cog3DAlignedBox: " + System.Environment.NewLine + 
				"  Center: " + center.ToString() + System.Environment.NewLine +
                    "  Translation: " + translation.ToString() + System.Environment.NewLine +
                    "  Size: " + siz.ToString() + System.Environment.NewLine +
  				"  ShapeState " + ShapeState.ToString() + System.Environment.NewLine +
				"  SelectedSpaceName3D " + SelectedSpaceName3D + System.Environment.NewLine
				);
		}


		#endregion
		#region Cog3DAlignedBox disposing and finalizing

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
		/// Disposes of the <see cref="Cog3DAlignedBox"/>.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);  
		}

		#endregion

    }
}
