using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Dependencies;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>
	///  Represent a 3D Rectangle graphic. 
	/// </summary>
	[Serializable]
	public class Cog3DRectangleGraphic : Cog3DShapeGraphicBase
	{
		/// <summary>
		/// Guards this class's DisplayState setter after disposal.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		/// <summary>
		/// The constructor for the deserialization.
		/// </summary>
		/// <param name="info">The serialization info object</param>
		/// <param name="ctxt">The streaming content object</param>
		protected Cog3DRectangleGraphic(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;
		}

		/// <summary>
		/// The constructor to create a copy.
		/// </summary>
		/// <param name="other">The object we are copying from</param>
		public Cog3DRectangleGraphic(Cog3DRectangleGraphic other)
			: base(other)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// If copying fails, the finally block disposes the partly built base.
			bool b = false;
			try
			{
				// Cannot copy if the other graphic has been disposed.
				if (other.mIsDisposed)
				{
					// The source must be live, because its Shape is read next.
					throw new ArgumentException("other");
				}

				// mShape: Cog3DRectangle
				SetShape(new Cog3DRectangle(other.Shape));

				b = true;
			}
			finally
			{
				if (!b) base.Dispose(true);
			}
		}
		
		/// <summary>
		/// The constructor to create a 3D Rectangle graphic.
		/// </summary>
		/// <param name="shape">The  shape to create this graphic</param>
		public Cog3DRectangleGraphic(Cog3DRectangle shape)
			: base(shape, Cog3DGraphicDisplayStateConstants.WireFrame)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;
		}

		/// <summary>Dispose</summary>
		/// <param name="disposing">True when called through Dispose, false when called by the finalizer</param>
		protected override void Dispose(bool disposing)
		{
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
		/// Get the shape what we assigned to graphic
		/// This can be also accessed through inherited base class's property
		/// ShapeBase
		/// </summary> 
		public Cog3DRectangle Shape
		{
			// Returns null if the stored shape is not a Cog3DRectangle.
			get {return ShapeBase as Cog3DRectangle;} 
		}

		/// <summary>
		/// For Cog3DRectangleGraphic, only WireFrame, SurfaceWithWireFrame and Surface displays
		/// are accepted, so we overload this
		/// function to check the input display state.
		/// </summary>
		public override Cog3DGraphicDisplayStateConstants DisplayState
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("DisplayState");

				// Only WireFrame, SurfaceWithWireFrame and Surface are allowed; anything else
				// throws.
				switch (value)
				{
					case Cog3DGraphicDisplayStateConstants.WireFrame:
					case Cog3DGraphicDisplayStateConstants.SurfaceWithWireFrame:
					case Cog3DGraphicDisplayStateConstants.Surface:
						base.DisplayState = value;
						break;

					default:
						throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogInvalidDisplayStateForG3D"));
				}
			}
		}
	
		/// <summary>
		/// Overrided property setter.
		/// Set the Interactive property of the Rectangle graphic
		/// Rectangle graphic cannot be interatively edited.
		/// </summary>
		public override bool Interactive
		{
			set
			{
				// Rectangle graphics are never interactive; any set throws.
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCog3DShapeNotBox"));
			}
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Check to see if two Cog3DRectangleGraphics are the same using epsilon as the tolerance for math reals.
		/// </summary>
		/// <param name="a">One Rectangle graphic to test</param>
		/// <param name="b">The other Rectangle graphic to test</param>
		/// <param name="epsilon">How close the members of a and b are to considered themselves equal</param>
		/// <returns>True if the two Rectangle graphics are the same</returns>
		public static bool RealEqual(Cog3DRectangleGraphic a, Cog3DRectangleGraphic b, double epsilon)
		{
			// One null gives false; both null gives true.
			if (a == null ^ b == null) return false;
			if (a == null) return true;

			// mShape: Cog3DRectangle
			if (!Cog3DRectangle.RealEqual(a.Shape, b.Shape, epsilon)) return false;

			return Cog3DShapeGraphicBase.RealEqual(a, b, epsilon);
		}

		/// <summary>
		/// Register event handlers to add/remove shape changed events
		/// </summary>
		protected override void RegisterShapeGeometryChangedEventHandler()
		{
			// Each registration adds one handler. Unregister must run once per registration, or
			// changes will be forwarded more than once.
			Shape.Changed += new CogChangedEventHandler(OnShapeChanged);
		}

		/// <summary>
		/// Unregister event handlers to remove shape changed events
		/// </summary>
		protected override void UnregisterShapeGeometryChangedEventHandler()
		{
			// A new delegate with the same target and method removes the one added in Register.
			Shape.Changed -= new CogChangedEventHandler(OnShapeChanged);
		}

		/// <summary>
		/// The event handler for the shape changed event.
		/// Passes the change on to the shape graphic base.
		/// </summary>
		/// <param name="sender">The Cog3DShape object</param>
		/// <param name="e">the related CogChangedEventArgs object</param>
		private void OnShapeChanged(object sender, CogChangedEventArgs e)
		{
			// Converts the shape event into this graphic's Changed or GeometryChanged event.
			onShapeChanged(e.StateFlags);
		}	
	}
}
