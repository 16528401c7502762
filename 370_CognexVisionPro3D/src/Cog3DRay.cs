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
	/// A ray = half of a line. implements ICog3DShape, ICog3DVertex, and ICog3DCurve.
	/// </summary>
    [Serializable()]
    public partial class Cog3DRay : 
        Cog3DShapeBase, 
        ICog3DShape, 
        ICog3DVertex,
        ICog3DCurve,
		IDisposable
    {
		#region Cog3DRay Constructors

		[NonSerialized]
		private bool mIsDisposed;
        [NonSerialized]
		private unsafe cc3DRay* mNorbelorPtr = null;

		internal unsafe cc3DRay* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DRay* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}

		internal unsafe cc3DRay* GetNORBELORMutable()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}

			cc3DRay* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}
		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*) GetNORBELORMutable();
		}

		#endregion
		/// <summary>
		/// This is the type used to parameterize rays
		/// </summary>
		public enum ParameterizationType
		{
			/// <summary>
			/// This corresponds to the NORBELOR type Pk3DRay_ParamTwoPoints
			/// </summary>
			Points = 1,
			/// <summary>
			/// This value corresponds to the NORBELOR type Pk3DRay_ParamPointAndDirection.
			/// </summary>
			PointAndDirection,
		}

		internal cc3DRay.ParameterizationTypeOf3DRay cfConvertParameterizationTypeToNORBELOR_(ParameterizationType cogType)
		{
			cc3DRay.ParameterizationTypeOf3DRay eRet = cc3DRay.ParameterizationTypeOf3DRay.Pk3DRay_ParamTwoPoints;

			switch( cogType)
			{
				case ParameterizationType.Points:
					eRet = cc3DRay.ParameterizationTypeOf3DRay.Pk3DRay_ParamTwoPoints;
					break;

				case ParameterizationType.PointAndDirection:
					eRet = cc3DRay.ParameterizationTypeOf3DRay.Pk3DRay_ParamPointAndDirection;
					break;

				default:
					throw new Exception("Invalid ParameterizationType.");
			}
			return eRet;
		}

		internal ParameterizationType cfConvertParameterizationTypeFromNORBELOR_(cc3DRay.ParameterizationTypeOf3DRay norbelorType)
		{
			ParameterizationType eRet = ParameterizationType.Points;

			switch(norbelorType)
			{
				case cc3DRay.ParameterizationTypeOf3DRay.Pk3DRay_ParamTwoPoints:
					eRet = ParameterizationType.Points;
					break;

				case cc3DRay.ParameterizationTypeOf3DRay.Pk3DRay_ParamPointAndDirection:
					eRet = ParameterizationType.PointAndDirection;
					break;

				default:
					throw new Exception("Invalid ParameterizationTypeOf3DRay.");
			}
			return eRet;
		}

		private void CleanupDotNetMemory ()
		{
			DisposeOurMemory();
		}

		#region Cog3DRay Flag State
		private const long Sf0 = 0x1L << 11;
		/// <summary>
		/// state flag - is P1 set?
		/// </summary>
		public const long SfP1 = 0x1L << 11;
		/// <summary>
		/// state flag - is Direction set?
		/// </summary>
		public const long SfDirection = 0x1L << 12;
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x1L << 13; 
		#endregion
		#region Logical Public Properties

		/// <summary>
		/// Get the name of the coordinate space of the ray.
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

		#region Cog3DRay methods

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

			Cog3DVect3 p1 = P1;

			rString = "  Cog3DRay: " + System.Environment.NewLine;
			rString += "  P1: " + p1.ToString() + System.Environment.NewLine;

			if ( IsDegenerateCurve )
			{
				rString += "  Degenerate Ray " + System.Environment.NewLine;
			}
			else
			{
				Cog3DVect3 direction = Direction;
                rString += "  Direction: " + direction.ToString() + System.Environment.NewLine;
			}
			rString += "  ShapeState " + ShapeState.ToString() + System.Environment.NewLine;
			rString += "  SelectedSpaceName3D " + SelectedSpaceName3D + System.Environment.NewLine;
			return (rString);
		}
        #endregion
		#region Cog3DRay disposing and finalizing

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
		/// Disposes of the <see cref="Cog3DRay"/>.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);  
		}

		#endregion
    }
}
