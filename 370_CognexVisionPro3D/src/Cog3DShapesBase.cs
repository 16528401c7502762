using System;
#if FRAMEWORK_4
#endif
using System.ComponentModel.Design;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions.Internal;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D
{
	internal class Cog3D_ShapeHelpers
	{
		public static unsafe Cog3DLine FactoryLine(cc3DLine* gl)
		{
			return new Cog3DLine(gl);
		}

		public static unsafe Cog3DLineSeg FactoryLineSegment(cc3DLineSeg* gl)
		{
			return new Cog3DLineSeg(gl);
		}

		public static unsafe Cog3DAlignedBox FactoryAlignedBox(cc3DAlignedBox* ptr)
		{
			return (new Cog3DAlignedBox(ptr));
		}

		 /// <summary>
		 /// Determines whether two directions are parallel.
		 /// </summary>
		 /// <param name="vect1">1st Line Direction</param>
		 /// <param name="vect2">2nd Line Direction</param>
		 /// <returns>True if lines are parallel</returns>
		 public static bool AreParallel(Cog3DVect3 vect1, Cog3DVect3 vect2)
		 {
			 Cog3DLine line1, line2;
			 line1 = new Cog3DLine(new Cog3DVect3(0,0,0), vect1, Cog3DLine.ParameterizationType.PointAndDirection);
			 line2 = new Cog3DLine(new Cog3DVect3(0,0,0), vect2, Cog3DLine.ParameterizationType.PointAndDirection);
			 bool parallel = Cog3DShapeGeometricOperations.AreRealParallel(line1, line2, 0.0);
			 line1.Dispose();
			 line2.Dispose();
			 return parallel;
		 }
	}

	/// <summary>
	/// A line segment between two given points.
	/// </summary>
	[Serializable()]
    public partial class Cog3DLineSeg : 
		Cog3DShapeBase,
        ICog3DShape, 
        ICog3DVertex,
        ICog3DCurve,
		IDisposable
	{	 
		#region Cog3DLineSeg Constructors
        
		[NonSerialized]
		private bool mIsDisposed;
        [NonSerialized]
		private unsafe cc3DLineSeg* mNorbelorPtr = null;

		#endregion

		#region Cog3DLineSeg Flag State
		private const long Sf0 = 0x1L << 11;
		/// <summary>
		/// state flag - is P1 set?
		/// </summary>
		public const long SfP1 = 0x1L << 11; // 2048
		/// <summary>
		/// state flag - is P2 set?
		/// </summary>
		public const long SfP2 = 0x1L << 12; // 4096
		/// <summary>
		/// state flag - is the length computed?
		/// </summary>
		public const long SfLength = 0x1L << 13; // 8192
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 0x1L << 14; 
		#endregion

		#region GetNORBELOR and GetNORBELORMutable
		//.....................................................................................
		//.....................................................................................
		// Methods to return and create norbelor object
		//.....................................................................................
		//.....................................................................................
		internal unsafe cc3DLineSeg* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}
			cc3DLineSeg* p = mNorbelorPtr;
			if(p == null)
				throw new Cog3DInternalErrorException("Internal error");

			return p;
		}

		internal unsafe cc3DLineSeg* GetNORBELORMutable()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException ("GetNORBELOR");
			}
			cc3DLineSeg* p = mNorbelorPtr;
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
		#region Cog3DLineSeg Properties

		#region Logical Public Properties

		/// <summary>
		/// Get the name of the coordinate space of the line segment.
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
		#endregion
		#region Cog3DLineSeg methods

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

			string rString = "  Cog3DLineSeg: " + System.Environment.NewLine;

			Cog3DVect3 p1 = P1;
			Cog3DVect3 p2 = P2;

			rString += "  P1: " + p1.ToString() + System.Environment.NewLine;
			rString += "  P2: " + p2.ToString() + System.Environment.NewLine;
  			rString += "  ShapeState " + ShapeState.ToString() + System.Environment.NewLine;
			rString += "  SelectedSpaceName3D " + SelectedSpaceName3D + System.Environment.NewLine;
			return (rString);
		}
		#endregion
		#region Cog3DLineSeg disposing and finalizing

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
		/// Disposes of the <see cref="Cog3DLineSeg"/>.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);  
		}

		#endregion
    }
}
