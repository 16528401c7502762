// No part held this graphic; written for its callers (the 3D display back ends of 098 and 153, 403), like Cog3DBoxGraphic.
using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Dependencies;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>
	///  Represent a 3D circle graphic.
	/// </summary> 
	[Serializable]
	public class Cog3DCircleGraphic : Cog3DShapeGraphicBase
	{
		/// <summary>
		/// Separate from the base flags so this class can guard its own setters.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		/// <summary>
		/// Constructor used by deserialization
		/// </summary>
		/// <param name="info">The serialization info</param>
		/// <param name="ctxt">The streaming context</param>
		protected Cog3DCircleGraphic(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;
		}

		/// <summary>
		/// The constructor to make a copy. This does a deep copy
		/// </summary>
		/// <param name="other">The other graphic we are copying</param>
		public Cog3DCircleGraphic(Cog3DCircleGraphic other)
			: base(other)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// On failure, the base chain is disposed, including any shape subscription already
			// made.
			bool b = false;
			try
			{
				// Cannot copy if the other graphic has been disposed.
				if (other.mIsDisposed)
				{
					// The source must be live, because its Shape is read next.
					throw new ArgumentException("other");
				}

				// mShape: Cog3DCircle
				SetShape(new Cog3DCircle(other.Shape));

				b = true;
			}
			finally
			{
				if (!b) base.Dispose(true);
			}
		}
		
		/// <summary>
		/// The constructor to make a 3D circle graphic. 
		/// A circle is drawn as its rim (wire frame) by default, like the rectangle graphic
		/// </summary>
		/// <param name="shape">The ground 3D shape to create this graphic</param>
		public Cog3DCircleGraphic(Cog3DCircle shape)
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
		public Cog3DCircle Shape
		{
			// Returns null if the stored shape is not a Cog3DCircle.
			get {return ShapeBase as Cog3DCircle;} 
		}

		/// <summary>
		/// For Cog3DCircleGraphic, only WireFrame, SurfaceWithWireFrame and Surface displays
		/// are accepted, so we overload this
		/// function to check the input display state.
		/// </summary>
		public override Cog3DGraphicDisplayStateConstants DisplayState
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("DisplayState");

				// Only three display states are accepted; all others throw the localized invalid
				// display state error.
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
		/// Check to see if two 3D circle graphics are the same using epsilon as the tolerance for math reals.
		/// </summary>
		/// <param name="a">One circle graphic to test</param>
		/// <param name="b">The other circle graphic to test</param>
		/// <param name="epsilon">How close the members of a and b are to considered themselves equal</param>
		/// <returns>True if the two circle graphics are the same</returns>
		public static bool RealEqual(Cog3DCircleGraphic a, Cog3DCircleGraphic b, double epsilon)
		{
			// One null gives false; both null gives true.
			if (a == null ^ b == null) return false;
			if (a == null) return true;

			// mShape: Cog3DCircle
			if (!Cog3DCircle.RealEqual(a.Shape, b.Shape, epsilon)) return false;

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
		/// <param name="sender">The Cog3DCircle object</param>
		/// <param name="e">the related CogChangedEventArgs object</param>
		private void OnShapeChanged(object sender, CogChangedEventArgs e)
		{
			// Converts the shape event into this graphic's Changed or GeometryChanged event.
			onShapeChanged(e.StateFlags);
		}
	}
}
