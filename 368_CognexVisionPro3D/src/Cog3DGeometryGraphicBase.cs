using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// The abstract base class for 3D geometry graphics.
	/// Cog3DShapeGraphicBase and Cog3DLabelGraphic are subclasses of this class.
	/// </summary> 
	[Serializable]
	public abstract class Cog3DGeometryGraphicBase : Cog3DGraphicBase
	{
		/// <summary>
		/// Lowest state flag this class defines. Derived classes start their own flags at SfNextSf
		/// so no two properties share a bit.
		/// </summary>
		private const long Sf0 = 0x40;
		/// <summary>Graphic state flag for <see cref="SelectedSpaceName3D" /></summary>
		public const long SfSelectedSpaceName3D = 0x40;
		/// <summary>Graphic state flag for <see cref="Interactive" /></summary>
		public const long SfInteractive         = 0x80;
		/// <summary>The next valid graphic state flag for any derived class of this base class</summary>
		protected const long SfNextSf           = 0x100;

		/// <summary>Raised when the geometry of the graphic changes</summary>
		public event CogChangedEventHandler GeometryChanged;

		/// <summary>
		/// Not serialized, so every constructor, including the deserialization one, sets it again.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;
		private string mSelectedSpaceName3D;
		private bool mInteractive;

		/// <summary>
		/// The constructor used by deserialization
		/// </summary>
		/// <param name="info">The serialization info</param>
		/// <param name="ctxt">The streaming context</param>
		protected Cog3DGeometryGraphicBase(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;
		}
		
		/// <summary>
		/// The constructor to create a copy.
		/// This does a deep copy.
		/// </summary>
		/// <param name="other">The other geometry graphic we are copying</param>
		public Cog3DGeometryGraphicBase(Cog3DGeometryGraphicBase other)
			: base(other)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// Stays false until the copy completes. The finally block then tears down what the
			// base constructor built if anything threw.
			bool b = false;
			try
			{
				// Cannot copy if the other graphic has been disposed.
				if (other.mIsDisposed)
				{
					// A disposed source may already have released its state, so copying from it is
					// refused.
					throw new ArgumentException("other is disposed!!!");
				}

				mSelectedSpaceName3D               = other.mSelectedSpaceName3D;
				mInteractive                       = other.mInteractive;
				
				// Reached only after every field is copied. This keeps the finally block from
				// disposing a good copy.
				b = true;
			}
			finally
			{
				// Only the base is disposed because this object never finished construction.
				if (!b) base.Dispose(true);
			}
		}
		
		/// <summary>
		/// The immediate derived class of Cog3DGeometryGraphicBase can call this constructor
		/// to create a grpahic without specifying the shape.
		/// </summary> 
		public Cog3DGeometryGraphicBase(CogColorConstants color, Cog3DGraphicDisplayStateConstants displayState)
			:base(color,displayState)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// "." is accepted by ValidateSpaceNameSyntax without the CogMisc check, so this
			// default is always valid.
			mSelectedSpaceName3D               = "."; // The reserved space name for the world space.
			mInteractive                       = false;
		}

		/// <summary>Dispose</summary>
		/// <param name="disposing">True when called through Dispose, false when called by the finalizer</param>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes the base dispose run even if DisposeImpl throws.
			try
			{
				DisposeImpl();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>Actual Dispose implementation</summary>
		private void DisposeImpl()
		{
			mIsDisposed = true;
		}

		/// <summary>
		/// Raise the event GeometryChanged
		/// </summary>
		/// <param name="stateFlags">The state flags representing the changes</param>
		protected void fireGeometryChangedEvent(long stateFlags)
		{
			// Copying the event to a local means a listener that unsubscribes between the null
			// check and the call cannot cause a null invocation.
			CogChangedEventHandler handler = GeometryChanged;
			if (handler != null)
			{
				handler(this, new CogChangedEventArgs(stateFlags));
			}
		}

		
		/// <summary>
		/// Check to see if two geometry graphics are the same using epsilon as the tolerance for math reals.
		/// </summary>
		/// <param name="a">One geometry graphic to test</param>
		/// <param name="b">The other geometry graphic to test</param>
		/// <param name="epsilon">How close the members of a and b are to considered themselves equal</param>
		/// <returns>True if the two geometry graphics are the same</returns>
		protected static bool RealEqual(Cog3DGeometryGraphicBase a, Cog3DGeometryGraphicBase b, double epsilon)
		{
			// Exactly one null gives false. Both null gives true on the next line.
			if (a == null ^ b == null) return false;
			if (a == null) return true;
			
			// mSelectedSpaceName3D: string
			if (!string.Equals(a.SelectedSpaceName3D, b.SelectedSpaceName3D))return false;

			// mInteractive: bool
			if (a.mInteractive != b.mInteractive) return false;

			// Space names were compared exactly above; the base then compares its own members
			// within epsilon.
			return Cog3DGraphicBase.RealEqual(a, b, epsilon);
		}

		  
		/// <summary>
		/// Set the DisplayState property of the graphic.
		/// </summary>
		public override Cog3DGraphicDisplayStateConstants DisplayState
		{
			set
			{
				// Checked before the value, so a disposed graphic throws ObjectDisposedException
				// even for Null.
				if (mIsDisposed) throw new ObjectDisposedException("DisplayState");
				// Cog3DGeometryGraphicBase cannot specify null value for DisplayState
				if (value == Cog3DGraphicDisplayStateConstants.Null)
				{
					throw new ArgumentException("Invalid DisplayState");
				}
				base.DisplayState = value;
			}
		}

		
		/// <summary>
		/// Set and Get the SelectedSpaceName3D property of the graphic.
		/// </summary>
		public virtual string SelectedSpaceName3D
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("SelectedSpaceName3D");
				// Skips validation and the change notification when the name is unchanged, so
				// listeners are not told about no-op sets.
				if (!string.Equals(mSelectedSpaceName3D, value))
				{
					// Validated before assignment, so a bad name throws and leaves the old value
					// in place.
					ValidateSpaceNameSyntax(value);
					mSelectedSpaceName3D = value;
					OnChanged(SfSelectedSpaceName3D);
				}
			}
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("SelectedSpaceName3D");
				return mSelectedSpaceName3D;
			}
		}

		/// <summary>
		/// Set and Get the Interactive property of the graphic.
		/// </summary> 
		public virtual bool Interactive
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("Interactive");
				// Only a real change raises OnChanged with SfInteractive.
				if(value != mInteractive)
				{
					mInteractive = value;
					OnChanged(SfInteractive);
				}
			}
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("Interactive");
				return mInteractive;
			}
		}

		/// <summary>
		/// Check if the string is a valid CogSpaceName.
		/// </summary>
		/// <param name="SpaceName">The space name to test</param>
		/// <exception cref="Cognex.VisionPro.Exceptions.CogSpaceTreeInvalidNameSyntaxException">If SpaceName is invalid</exception>
		private void ValidateSpaceNameSyntax(string SpaceName)
		{
			//  Get the syntax error that may have occurred
			string ErrMgs = null;
			  
			//  Check whether the space name is valid or not
			if ( !( SpaceName == "." || CogMisc.CheckSpaceNameSyntax(SpaceName, false, out ErrMgs) ) )
			{
				// ErrMgs comes from CheckSpaceNameSyntax. It is not set when the name fails only
				// because it is null or otherwise rejected without a message.
				throw new CogSpaceTreeInvalidNameSyntaxException(ErrMgs);
			}
		}
	}
}
