using System;
#if FRAMEWORK_4
#endif
using System.Resources;
#if COG_OUTSIDE_SDK
using Cognex.VisionPro.Exceptions.Internal;
#endif
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// A line, given in two-points or point/direction form.
	/// </summary>
	/// <remarks>
	/// The coordinate space name defaults to "." upon construction.
	/// </remarks>
    [Serializable()]
    public partial class Cog3DLine :
		Cog3DShapeBase,
        ICog3DShape, 
        ICog3DCurve,
		IDisposable
    {
        #region Cog3DLine constructors

		[NonSerialized()]
		private bool mIsDisposed;
        [NonSerialized()]
		private unsafe cc3DLine* mNorbelorPtr = null;

		internal unsafe cc3DLine* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}
			cc3DLine* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}

		internal unsafe cc3DLine* GetNORBELORMutable()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}
			cc3DLine* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}
		internal override unsafe cc3DShape* GetNORBELORShape()
		{
			return (cc3DShape*) GetNORBELORMutable();
		}

		internal cc3DLine.ParameterizationTypeOf3DLine cfConvertParameterizationTypeToNORBELOR_(ParameterizationType cogType)
		{
			cc3DLine.ParameterizationTypeOf3DLine eRet = cc3DLine.ParameterizationTypeOf3DLine.Pk3DLine_ParamTwoPoints;

			switch( cogType)
			{
				case ParameterizationType.Points:
					eRet = cc3DLine.ParameterizationTypeOf3DLine.Pk3DLine_ParamTwoPoints;
					break;

				case ParameterizationType.PointAndDirection:
					eRet = cc3DLine.ParameterizationTypeOf3DLine.Pk3DLine_ParamPointAndDirection;
					break;

				default:
					throw new Exception("Invalid ParameterizationType.");
			}
			return eRet;
		}

		internal ParameterizationType cfConvertParameterizationTypeFromNORBELOR_(cc3DLine.ParameterizationTypeOf3DLine norbelorType)
		{
			ParameterizationType eRet = ParameterizationType.Points;

			switch(norbelorType)
			{
				case cc3DLine.ParameterizationTypeOf3DLine.Pk3DLine_ParamTwoPoints:
					eRet = ParameterizationType.Points;
					break;

				case cc3DLine.ParameterizationTypeOf3DLine.Pk3DLine_ParamPointAndDirection:
					eRet = ParameterizationType.PointAndDirection;
					break;

				default:
					throw new Exception("Invalid ParameterizationTypeOf3DLine.");
			}
			return eRet;
		}

		private void CleanupDotNetMemory ()
		{
			DisposeOurMemory();
		}

		#endregion


		#region (3.1E) Cog3DLine Flag State
		private const long Sf0 = 0x01L << 11;
		/// <summary>
		/// state flag - is the point nearest the origin set?
		/// </summary>
		public const long SfPointNearestOrigin = 0x01L << 11;
		/// <summary>
		/// state flag - is the direction set?
		/// </summary>
		public const long SfDirection = 0x01L << 12;
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x01L << 13;
		#endregion

		#region Logical Public Properties

		/// <summary>
		/// Get the name of the coordinate space of the line.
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
		#region Cog3DLine methods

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

			Cog3DVect3 pointNearestOrigin = PointNearestOrigin;

			rString = "  Cog3DLine: " + System.Environment.NewLine;
			rString += "  PointNearestOrigin: " + pointNearestOrigin.ToString() + System.Environment.NewLine;


			if ( IsDegenerateCurve )
			{
				rString += "  Degenerate Line " + System.Environment.NewLine;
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
        #region Parameterization type enum
        /// <summary>
		/// This is the type used to parameterize lines.
		/// </summary>
		public enum ParameterizationType
		{
			/// <summary>
			/// This corresponds to the NORBELOR type Pk3DLine_ParamTwoPoints
			/// </summary>
			Points = 1,
			/// <summary>
			/// This value corresponds to the NORBELOR type Pk3DLine_ParamPointAndDirection.
			/// </summary>
			PointAndDirection,
		}
#endregion
		#region Cog3DLine disposing and finalizing

#region Disposing and Finalization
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
		/// Disposes of the <see cref="Cog3DLine"/>.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);  
		}

		#endregion
#endregion
    }
}
