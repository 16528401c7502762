using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Dependencies;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// The abstract base class for a 3D shape graphic.
	/// This base class accepts a 3D shape and then forms a 3D graphic.
	/// Classes Cog3DPointGraphic, Cog3DLineSegGraphic, Cog3DRectangleGraphic, and Cog3DBoxGraphic are 
	/// the subclasses of this base class.
	/// </summary> 
	[Serializable]
	public abstract class Cog3DShapeGraphicBase : Cog3DGeometryGraphicBase
	{
		/// <summary>
		/// Shares the parent's SfNextSf, so this class adds no state flags of its own.
		/// </summary>
		private const long Sf0 = Cog3DGeometryGraphicBase.SfNextSf;
		/// <summary>The next valid graphic state bit flag for any dervived classes of this base class</summary>
		protected const long SfNextSf = Cog3DGeometryGraphicBase.SfNextSf;

		/// <summary>
		/// Each class in the chain keeps its own disposed flag. This one guards the shape
		/// unsubscription.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;
		/// <summary>
		/// Serialized with the graphic. Derived copy constructors replace it through SetShape with
		/// a fresh shape.
		/// </summary>
		private Cog3DShapeBase mShape;

		/// <summary>
		/// The constructor for the deserialization.
		/// </summary>
		/// <param name="info">The serialization info object</param>
		/// <param name="ctxt">The streaming content object</param>
		protected Cog3DShapeGraphicBase(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// If registering throws, the finally block disposes the base so no half-built graphic
			// is left.
			bool b = false;
			try
			{
				// The shape can be absent here, and the Register overrides read Shape directly, so
				// registration happens only when a shape exists.
				bool registering = (mShape == null) ? false : true;
				// Register the event handler
				if(registering)RegisterShapeGeometryChangedEventHandler();

				b = true;
			}
			finally
			{
				if (!b) base.Dispose(true);
			}
		}
		
		/// <summary>
		/// The constructor to create a copy
		/// This does a deep copy.
		/// </summary>
		/// <param name="other">The object we are copying from</param>
		public Cog3DShapeGraphicBase(Cog3DShapeGraphicBase other)
			:base(other)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// Same guard pattern as the geometry base. Derived copy constructors assign the shape
			// afterward.
			bool b = false;
			try
			{
				// Cannot copy if the other primitive has been disposed.
				if (other.mIsDisposed)
				{
					throw new ArgumentException("other is disposed!!!");
				}

				b = true;
			}
			finally
			{
				if (!b) base.Dispose(true);
			}
		}
		
		/// <summary>
		/// The constructor used to create a graphic with the given shape.
		/// </summary>
		/// <param name="shape">The ground 3D shape</param>
		/// <param name="defaultDisplayState">The default display state</param>
		public Cog3DShapeGraphicBase(Cog3DShapeBase shape, Cog3DGraphicDisplayStateConstants defaultDisplayState)
			: base(CogColorConstants.Cyan, defaultDisplayState)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// Stays false unless SetShape succeeds. The base is then disposed on failure.
			bool b = false;
			try
			{
				// Rejected up front because the Register overrides would otherwise dereference a
				// null shape.
				if (shape == null)
				{
					throw new ArgumentNullException("Shape is null!!!");
				}

				// Stores the shape and subscribes to its Changed event, so later shape edits are
				// forwarded.
				SetShape(shape);

				b = true;
			}
			finally
			{
				if (!b) base.Dispose(true);
			}
		}

		/// <summary>Dispose</summary>
		/// <param name="disposing">True when called through Dispose, false when called by the finalizer</param>
		protected override void Dispose(bool disposing)
		{
			// The unsubscription runs before the base dispose. The base dispose still runs if
			// unsubscribing throws.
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
			// Unsubscribes only once and only when a shape was set. This keeps repeated Dispose
			// calls from touching the shape again.
			if (!mIsDisposed && mShape != null)
			{
				UnregisterShapeGeometryChangedEventHandler();
		    }
			mIsDisposed = true;
		}

		/// <summary>
		/// Set the 3D shape of the graphic
		/// </summary>
		/// <param name="shape">The 3D shape to set</param>
		protected void SetShape(Cog3DShapeBase shape)
		{
			// Assigned before registering because the Register overrides read the shape back
			// through Shape.
			mShape = shape;
			RegisterShapeGeometryChangedEventHandler();
		}

		/// <summary>
		/// Let derived classes register event handlers to listen on shape changed events.
		/// Because each shape is different
		/// </summary>
		protected abstract void RegisterShapeGeometryChangedEventHandler();

		/// <summary>
		/// Let derived classes unregister event handlers to listen on shape changed events.
		/// Because each shape is different
		/// </summary>
		protected abstract void UnregisterShapeGeometryChangedEventHandler();
        
		/// <summary>
		/// Check to see if two geometry graphics are the same using epsilon as the tolerance for math reals.
		/// </summary>
		/// <param name="a">One shape graphic to test</param>
		/// <param name="b">The other shape graphic to test</param>
		/// <param name="epsilon">How close the members of a and b are to considered themselves equal</param>
		/// <returns>True if the two shape graphics are the same</returns>
		protected static bool RealEqual(Cog3DShapeGraphicBase a, Cog3DShapeGraphicBase b, double epsilon)
		{
			// Shape comparison is done by each derived class. This forwards the remaining members.
			return Cog3DGeometryGraphicBase.RealEqual(a, b, epsilon);
		}


		/// <summary>
		/// The event handler for the shape changed event.
		/// Fires the graphic changed event or the geometry changed event depending on the state flags.
		/// </summary>
		/// <param name="stateFlags">The state flags object</param>
		protected void onShapeChanged(long stateFlags)
		{
			// Flag 0x400 in the shape's state is reported as a SelectedSpaceName3D change. Every
			// other shape change is reported as a geometry change with the shape's own flags.
			if((stateFlags & 0x400) != 0)
			{
				OnChanged(SfSelectedSpaceName3D);
			}
			else
			{
				fireGeometryChangedEvent(stateFlags);
			}
		}

		/// <summary>
		///  Overriden property to check the argument.
		///  DisplayDefault and Vertices are rejected.
		/// </summary>
		public override Cog3DGraphicDisplayStateConstants DisplayState
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("DisplayState");

				//  Determine if valid value
				switch (value)
				{
					// Shape graphics refuse these two states at this level. Derived setters narrow
					// the allowed set further.
					case Cog3DGraphicDisplayStateConstants.Vertices:
					case Cog3DGraphicDisplayStateConstants.DisplayDefault:
						throw new ArgumentException("Invalid DisplayState");

					default:
						base.DisplayState = value;
						break;
				}
			}
		}

		/// <summary>
		/// Optionally provides the underlying 3D shape as a Cog3DShapeBase to the caller, if the underlying 3D shape exists.  Returns null otherwise.
		/// </summary>
		public virtual Cog3DShapeBase ShapeBase
		{
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("ShapeBase");
				return mShape;
			}
		}
	}
}
