using System;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// This class holds the 9 values of a 3x3 matrix.
	/// </summary>
	[Serializable]
	public class Cog3DMatrix3x3 : Cognex.VisionPro.Implementation.CogSerializableObjectBase, IDisposable
	{
		/// <summary>
		/// Both fields are marked NonSerialized, so a deserialized matrix has no native storage and
		/// IsIdentity throws.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		[NonSerialized]
		private unsafe ay * mNorbelorPtr;



		/// <summary>
		/// Instantiates a Matrix3x3 object.
		/// </summary>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Something is wrong internal to libray.</exception>
		public unsafe Cog3DMatrix3x3()
		{
			mIsDisposed = false;
			mNorbelorPtr = null;
			unsafe
			{
				// The 80 bytes passed here are the size of the native matrix object. If its
				// constructor throws, the finally block frees the raw block.
				ay* storage = (ay*)Module1.@new(80uL);
				bool constructed = false;
				try
				{
					mNorbelorPtr = (storage != null) ? Module1.ekz(storage) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete((void*)storage);
					}
				}
			}
		}

		~Cog3DMatrix3x3()
		{
			Dispose(false);
		}

		private void InternalDispose()
		{
			InternalFinalize();
		}

		/// <summary>
		/// Frees the native matrix with delete, unlike the collections, which call a native release
		/// routine. The disposed flag makes a second call a no-op.
		/// </summary>
		private unsafe void InternalFinalize()
		{
			if (!(mIsDisposed))
			{
				if (mNorbelorPtr != null)
				{
					Module1.delete((void*)mNorbelorPtr);
				}
				mNorbelorPtr = null;
			}
			mIsDisposed = true;
		}

		unsafe internal ay * GetNORBELOR()
		{
			ay *temp;

			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("GetNORBELOR");
			}
			temp = mNorbelorPtr;
			if (temp == null)
			{
				throw new Cognex.VisionPro3D.Cog3DInternalErrorException("Internal error");
			}
			return temp;
		}

		// Public properties
		/// <summary>
		/// Used to determine if the matrix object is the identity matrix.  
		/// </summary>
		/// <value>True if the matrix is an identity matrix.</value>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Something is wrong internal to libray.</exception>
		public virtual bool IsIdentity
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("IsIdentity");
				}
				unsafe
				{
					// GetNORBELOR repeats the dispose check and also throws when the native pointer is
					// null.
					return Module1.gal(this.GetNORBELOR());
				}
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				InternalDispose();
			}
			else
			{
				this.InternalFinalize();
			}
		}

		public sealed override void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
