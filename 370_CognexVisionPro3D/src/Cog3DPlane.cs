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
	/// A 3D infinite plane, given by a normal and an offset.
	/// </summary>
    [Serializable()]
    public partial class Cog3DPlane : 
        Cog3DShapeBase,
        ICog3DShape, 
		ICog3DSurface,
		IDisposable
    {
		#region Cog3DPlane Constructors

		[NonSerialized()]
		private bool mIsDisposed;
        [NonSerialized()]
		private unsafe cc3DPlane* mNorbelorPtr = null;


		internal unsafe cc3DPlane* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}
			cc3DPlane* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}

		internal unsafe cc3DPlane* GetNORBELORMutable()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}
			cc3DPlane* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}
		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*) GetNORBELORMutable();
		}

		private void CleanupDotNetMemory ()
		{
			DisposeOurMemory();
		}
		#endregion


		#region Cog3DPlane Flag State
		private const long Sf0 = 0x01L << 11;
		/// <summary>
		/// state flag - is normal set?
		/// </summary>
		public const long SfNormal = 0x01L << 11;
		/// <summary>
		/// state flag - is offset from origin set?
		/// </summary>
		public const long SfOffset = 0x01L << 12;
		/// <summary>
		/// state flag for the tilt of the plane
		/// </summary>
		public const long SfGetTilt = 0x01L << 13;
		/// <summary>
		/// state flag for the rotation of the plane
		/// </summary>
		public const long SfGetRotation = 0x01L << 14;
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x01L << 15; 
        #endregion
		#region Logical Public Properties

		/// <summary>
		/// Get the name of the coordinate space of the plane.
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
		#region Cog3DPlane methods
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

			string rString;

			rString = "  Cog3DPlane: " + System.Environment.NewLine;

			if ( IsDegenerateSurface )
			{
				rString += "  Degenerate Plane " + System.Environment.NewLine;
			}
			else
			{
				double offset = Offset;
				Cog3DVect3 norm = Normal;
                rString += "  Offset: " + offset.ToString() + System.Environment.NewLine;
                rString += "  Normal: " + norm.ToString() + System.Environment.NewLine;
			}
  			rString += "  ShapeState " + ShapeState.ToString() + System.Environment.NewLine;
			rString += "  SelectedSpaceName3D " + SelectedSpaceName3D + System.Environment.NewLine;
			return (rString);
		}
		#endregion
		#region Cog3DPlane disposing and finalizing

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
		/// Disposes of the <see cref="Cog3DPlane"/>.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);  
		}

		#endregion
    }
}
