using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// How a 3D graphic is drawn: its surface, its wire frame, its vertices, or the names the
	/// displays and tool edits give their own states.
	/// </summary>
	public enum Cog3DGraphicDisplayStateConstants
	{
		Null = -1,
		DisplayDefault = 0,
		Surface,
		WireFrame,
		SurfaceWithWireFrame,
		Vertices,
		Default,
		Solid,
		Wireframe,
		PointCloud,
		PointCloudMarker,
		SurfaceAndEdges,
		FarPlaneFacesTransparent,
		Filled,
		Tool,
		Selected,
		SelectedOnly,
		MinimalData,
		FullState,
		Normal,
		Marked,
		Hidden,
		Axes,
	}

	/// <summary>
	/// The base of the 3D graphics: the colour, opacity, visibility, display state, line width and
	/// marker size that a 3D display draws a graphic with. A change of any of them raises Changed
	/// with the property's state flag.
	/// </summary>
	[Serializable]
	public abstract class Cog3DGraphicBase : CogSerializableChangedEventBase, IDisposable
	{
		/// <summary>Graphic state flag for <see cref="Color" /></summary>
		public const long SfColor = 0x1;
		/// <summary>Graphic state flag for <see cref="DisplayState" /></summary>
		public const long SfDisplayState = 0x2;
		/// <summary>Graphic state flag for <see cref="Visible" /></summary>
		public const long SfVisible = 0x4;
		/// <summary>Graphic state flag for <see cref="Opacity" /></summary>
		public const long SfOpacity = 0x8;
		/// <summary>Graphic state flag for <see cref="LineWidth" /></summary>
		public const long SfLineWidth = 0x10;
		/// <summary>Graphic state flag for <see cref="MarkerSize" /></summary>
		public const long SfMarkerSize = 0x20;
		/// <summary>The next valid graphic state flag for any derived class of this base class</summary>
		protected new const long SfNextSf = 0x40;

		[NonSerialized]
		private bool mIsDisposed;
		private CogColorConstants mColor;
		private Cog3DGraphicDisplayStateConstants mDisplayState;
		private bool mVisible = true;
		private double mOpacity = 1.0;
		private int mLineWidth = 1;
		private int mMarkerSize = 1;

		protected Cog3DGraphicBase(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		protected Cog3DGraphicBase(Cog3DGraphicBase other)
		{
			if (other == null) throw new ArgumentNullException(nameof(other));
			if (other.mIsDisposed) throw new ArgumentException("other is disposed");
			mColor = other.mColor;
			mDisplayState = other.mDisplayState;
			mVisible = other.mVisible;
			mOpacity = other.mOpacity;
			mLineWidth = other.mLineWidth;
			mMarkerSize = other.mMarkerSize;
		}

		protected Cog3DGraphicBase(CogColorConstants color, Cog3DGraphicDisplayStateConstants displayState)
		{
			mColor = color;
			mDisplayState = displayState;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			mIsDisposed = true;
		}

		/// <summary>True when the two graphics' properties agree, the real ones within epsilon.</summary>
		protected static bool RealEqual(Cog3DGraphicBase a, Cog3DGraphicBase b, double epsilon)
		{
			if (a == null ^ b == null) return false;
			if (a == null) return true;
			return a.mColor == b.mColor && a.mDisplayState == b.mDisplayState && a.mVisible == b.mVisible
				&& Math.Abs(a.mOpacity - b.mOpacity) <= epsilon
				&& a.mLineWidth == b.mLineWidth && a.mMarkerSize == b.mMarkerSize;
		}

		public virtual CogColorConstants Color
		{
			get { CheckDisposed(); return mColor; }
			set { CheckDisposed(); if (value != mColor) { mColor = value; OnChanged(SfColor); } }
		}

		public virtual Cog3DGraphicDisplayStateConstants DisplayState
		{
			get { CheckDisposed(); return mDisplayState; }
			set { CheckDisposed(); if (value != mDisplayState) { mDisplayState = value; OnChanged(SfDisplayState); } }
		}

		public virtual bool Visible
		{
			get { CheckDisposed(); return mVisible; }
			set { CheckDisposed(); if (value != mVisible) { mVisible = value; OnChanged(SfVisible); } }
		}

		/// <summary>From 0 (transparent) to 1 (opaque).</summary>
		public virtual double Opacity
		{
			get { CheckDisposed(); return mOpacity; }
			set { CheckDisposed(); if (value != mOpacity) { mOpacity = value; OnChanged(SfOpacity); } }
		}

		/// <summary>In pixels.</summary>
		public virtual int LineWidth
		{
			get { CheckDisposed(); return mLineWidth; }
			set { CheckDisposed(); if (value != mLineWidth) { mLineWidth = value; OnChanged(SfLineWidth); } }
		}

		/// <summary>In pixels.</summary>
		public virtual int MarkerSize
		{
			get { CheckDisposed(); return mMarkerSize; }
			set { CheckDisposed(); if (value != mMarkerSize) { mMarkerSize = value; OnChanged(SfMarkerSize); } }
		}

		private void CheckDisposed()
		{
			if (mIsDisposed) throw new ObjectDisposedException(GetType().Name);
		}
	}
}
