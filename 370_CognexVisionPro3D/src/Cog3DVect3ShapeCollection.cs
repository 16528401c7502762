using System;
#if FRAMEWORK_4
#endif
#if (COG_OUTSIDE_SDK)
using Cognex.VisionPro.Exceptions.Internal;
#endif
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.Serialization;
#if FRAMEWORK_4
#endif
namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Using a Cog3DVect3ShapeCollection object as a container, 
	/// you can store a collection of 3D points.
	/// 
	/// When you store 3D points in a Cog3DVect3ShapeCollection, the name
	/// of the coordinate space they belong to is also stored.
	/// </summary>
	/// <preliminary/>
    [Serializable()]
    public class Cog3DVect3ShapeCollection : Cog3DVect3Collection
    {
        //-----------------------------------------------------------------------
        // Constructor, Destructor, Disposer, and Finalize
        //.......................................................................

        [NonSerialized()]
		private bool mIsDisposed;

		private string mSSN3D;

		private const long Sf0 = 4L;
		/// <summary>
		/// state flag for <see cref="SelectedSpaceName3D"/>.
		/// </summary>
		public const long SfSelectedSpaceName3D = 4L;
		/// <summary> next state flag of this class </summary>
		protected const long SfNextSf = 8L;

		/// <summary>
		/// Deserializing constructor. Call this to deserialize an instance of this
		/// class from a COG file, a COGEX file or a CGT file.
		/// </summary>
		/// <param name="info">
		/// The serialize data source.
		/// </param>
		/// <param name="ctxt">
		/// The current serialization stream context.
		/// </param>
		protected Cog3DVect3ShapeCollection (
					System.Runtime.Serialization.SerializationInfo info, 
					System.Runtime.Serialization.StreamingContext ctxt) : 
			base(info, ctxt)
		{
			mIsDisposed = false;

			return;
    }

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="col">A Cog3DVect3Collection object.</param>
		public Cog3DVect3ShapeCollection(Cog3DVect3Collection col) : 
			base (col)
			{
				mIsDisposed = false;
				mSSN3D = ".";
			}


		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="other">
		/// An existing Cog3DVect3ShapeCollection object.
		/// </param>
		public Cog3DVect3ShapeCollection (Cog3DVect3ShapeCollection other) :
			base (other)
		{
			mIsDisposed = false;

			bool didDispose = false;
			try
			{
    			// verify valid parameters to our constructor
    			if (other == null)
    			{
					throw new ArgumentNullException("other");
    			}
    			if (other.mIsDisposed)
    			{
					throw new ArgumentException("other");
    			}

				// Copy the coordinate space name of the points.
				mSSN3D = other.mSSN3D;

				didDispose = true;
			}
			finally 
			{
				if (!didDispose)
				{
					base.Dispose(true);
				}
			}
			return;
    }

		/// <summary>
    /// Constructor. Call this to allocate an empty Cog3DVect3ShapeCollection
    /// with the given minimum capacity.
		/// </summary>
		public Cog3DVect3ShapeCollection (int minimumCapacity) : 
			base (minimumCapacity)
		{
			mIsDisposed = false;


			mSSN3D = ".";
		}


		/// <summary>
		/// Default constructor. Call this to allocate an empty Cog3DVect3ShapeCollection.
		/// </summary>
		public Cog3DVect3ShapeCollection ()
		{
			mIsDisposed = false;

			mSSN3D = ".";
		}



#if NATIVE_ENGINE // constructors over the engine's native vectors, which are not rebuilt
		internal Cog3DVect3ShapeCollection (IntPtr initialNORBELORIntPtr, [MarshalAs(UnmanagedType.U1)] bool deepCopy) :
			base (initialNORBELORIntPtr, deepCopy)
		{
			mIsDisposed = false;
			mSSN3D = ".";
		}

		internal unsafe Cog3DVect3ShapeCollection(std.NorbelorVector* InitialNORBELOR) : 
			base(InitialNORBELOR)
		{
			mIsDisposed = false;
			mSSN3D = ".";
		}
#endif


		private void CleanupDotNetMemory ()
		{
			// Perform action
			DisposeOurMemory();
			return;
		}


		private void DisposeOurMemory()
		{
			if (!mIsDisposed)
			{
				mSSN3D = null;
 			}

			mIsDisposed = true;
			return;
		}


			
		//-----------------------------------------------------------------------
		// Logical Public Properties
		//.......................................................................
		#region Logical Public Properties

		/// <summary>
		/// Get the coordinate space of the points here.
		/// </summary>
		public String SelectedSpaceName3D
		{
			// If object disposed, throw ObjectDisposedException
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedSpaceName3D");
				}

				return (mSSN3D);
			}
		}

		/// <summary>
		/// read-only logical property, returns cast to member Cog3DVect3Collection
		/// </summary>
		public Cog3DVect3Collection Vect3Collection
		{
			// If object disposed, throw ObjectDisposedException
			get
			{
				// If object disposed, throw ObjectDisposedException
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Vect3Collection");
				}
				return this;
			}
		}

#endregion


		[HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
					// Dispose only what we know about (Dot Net objects)
                    CleanupDotNetMemory();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
					// don't touch Dot Net objects, let the garbage collector
					// do its thing. Handle our memory.
					DisposeOurMemory();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
            return;
        }
    }
}
