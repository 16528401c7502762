// A box whose edges run along the axes of its 3D space, held in managed fields. It stands for the
// engine wrapper half in 370's Cog3DAlignedBox.cs (a native pointer, not rebuilt); ICog3DShape
// returns it as a shape's bounding box, and its callers read Center and Size.
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DAlignedBox : Cog3DShapeBase, IDisposable
	{
		private Cog3DVect3 mCenter;
		private Cog3DVect3 mSize;

		public const long SfCenter = 0x1L << 11;
		public const long SfSize = 0x1L << 12;
		protected new const long SfNextSf = 0x1L << 17;

		/// <summary>An empty box: center at the origin, size zero.</summary>
		public Cog3DAlignedBox() { }

		/// <summary>A box of the given center and edge lengths (each at least 0).</summary>
		public Cog3DAlignedBox(Cog3DVect3 center, Cog3DVect3 size)
		{
			mCenter = center;
			Size = size;
		}

		public Cog3DAlignedBox(Cog3DAlignedBox other)
			: base(other)
		{
			mCenter = other.mCenter;
			mSize = other.mSize;
		}

		protected Cog3DAlignedBox(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public Cog3DVect3 Center
		{
			get { return mCenter; }
			set { if (value != mCenter) { mCenter = value; OnChanged(SfCenter); } }
		}

		/// <summary>The edge lengths along X, Y and Z.</summary>
		public Cog3DVect3 Size
		{
			get { return mSize; }
			set
			{
				if (value.X < 0 || value.Y < 0 || value.Z < 0)
					throw new ArgumentOutOfRangeException("value", "A box size cannot be negative.");
				if (value != mSize) { mSize = value; OnChanged(SfSize); }
			}
		}

		public override string ToString()
		{
			return "  Cog3DAlignedBox: " + Environment.NewLine + "  Center: " + mCenter.ToString() + Environment.NewLine + "  Size: " + mSize.ToString() + Environment.NewLine + "  SelectedSpaceName3D " + SelectedSpaceName3D + Environment.NewLine;
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}
}
