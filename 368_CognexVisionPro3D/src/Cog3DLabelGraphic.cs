using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Represent a label graphic to carry a displayable text
	/// </summary> 
	[Serializable]
	public class Cog3DLabelGraphic : Cog3DGeometryGraphicBase
	{
		/// <summary>
		/// Starting FontSize for new labels. It meets the FontSize rule of greater than 0.
		/// </summary>
		private static int    DEFAULT_FONT_SIZE = 10;     

		/// <summary>
		/// Label flags start at 0x100, which is the parent's SfNextSf.
		/// </summary>
		private const long Sf0 = SfText;
		/// <summary>Graphic state flag for <see cref="Text" /></summary>
		public const long SfText               = 0x100;
		/// <summary>Graphic state flag for <see cref="FontSize" /></summary>
		public const long SfFontSize           = 0x200;
		/// <summary>Graphic state flag for <see cref="Position" /></summary>
		public const long SfPosition           = 0x400;
		/// <summary>The next valid graphic state bit flag for any dervived classes of this base class</summary>
		protected const long SfNextSf          = SfText << 3; // 1<<11 = 2048

		[NonSerialized]
		private bool mIsDisposed;
		private Cog3DVect3 mPosition;
		private string mText;
		private int mFontSize;

		/// <summary>
		/// The constructor used by deserialization
		/// <param name="info">The serialization info</param>
		/// <param name="ctxt">The streaming context</param>
		/// </summary>
		protected Cog3DLabelGraphic(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;
		}
		
		/// <summary>
		/// The constructor to create a copy.
		/// This does a deep copy
		/// <param name="other">The other user graphic we are copying</param>
		/// </summary>
		public Cog3DLabelGraphic(Cog3DLabelGraphic other)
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
					throw new ArgumentException("other");
				}

				// mText: string
				mText = other.mText;
				// mFontSize: int
				mFontSize = other.mFontSize;
				// mPosition: Cog3DVect3
				Cog3DVect3 pos = other.mPosition;
				// The position is taken from the source as is. RealEqual then compares it by
				// value.
				mPosition = pos;

				b = true;
			}
			finally
			{
				if (!b) base.Dispose(true);
			}
		}
		
		/// <summary>
		/// The constructor to create a basic graphic.
		/// </summary>
		public Cog3DLabelGraphic()
			:base(CogColorConstants.Cyan,Cog3DGraphicDisplayStateConstants.Surface)
		{
			// Initialize the dispose flag to false;
			mIsDisposed = false;

			// Starts as an empty string rather than null, so Text reads return a string until a
			// caller sets otherwise.
			mText               = "";
			mFontSize           = DEFAULT_FONT_SIZE;
			mPosition           = new Cog3DVect3();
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
		/// Set and Get the Text property of the label graphic.
		/// </summary>  
		public virtual string Text
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("Text");
				// A null text counts as different from "", so either change is reported.
				if(!string.Equals(mText, value))
				{
					mText = value;
					
					// Update the graphic as being changed.
					OnChanged(SfText);
					// Text changes are reported both as a property change and as a geometry
					// change.
					fireGeometryChangedEvent(SfText);
				}
			}
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("Text");
				return mText;
			}
		}

		/// <summary>
		/// Set and Get the FontSize property of the label graphic.
		/// The FontSize must be bigger than 0.
		/// </summary> 
		public virtual int FontSize
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("FontSize");
				// Zero and negative sizes are rejected before the comparison, so an invalid value
				// never reaches the field.
				if(value<=0)
				{
					throw new ArgumentException("FontSize must be greater than 0");
				}
				if(mFontSize!=value)
				{
					mFontSize = value;
					OnChanged(SfFontSize);
					fireGeometryChangedEvent(SfFontSize);
				}
			}
			get
			{
				if(mIsDisposed) throw new ObjectDisposedException("FontSize");
				return mFontSize;
			}
		}
		
		/// <summary>
		/// Set and Get the Position property of the label graphic.
		/// </summary> 
		public virtual Cog3DVect3 Position
		{
			set
			{
				if (mIsDisposed) throw new ObjectDisposedException("Position");
				// See if we need to do anything
				if(!Cog3DVect3.RealEqual(mPosition, value, 1e-10))
				{
					// Set the new value
					mPosition = value;

					// Update the graphic as being changed
					OnChanged(SfPosition);
					fireGeometryChangedEvent(SfPosition);
				}
			}
			get
			{
				if (mIsDisposed) throw new ObjectDisposedException("Position");
				return mPosition;
			}
		}

		/// <summary>
		/// Overrided property: Interactive
		/// Always false for label graphic
		/// Set the Interactive property of the label graphic
		/// label cannot be interatively edited.
		/// </summary>  
		public override bool Interactive
		{
			set
			{
				// Labels are never interactive; any set, even to false, throws.
				throw new InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCog3DShapeNotBox"));
			}
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Check to see if two label graphics are the same using epsilon as the tolerance for math reals.
		/// </summary>
		/// <param name="a">One label graphic to test</param>
		/// <param name="b">The other label graphic to test</param>
		/// <param name="epsilon">How close the members of a and b are to considered themselves equal</param>
		/// <returns>True if the two label graphics are the same</returns>
		public static bool RealEqual(Cog3DLabelGraphic a, Cog3DLabelGraphic b, double epsilon)
		{
			if (a == null ^ b == null) return false;
			if (a == null) return true;
			  
			// mText: string
			if (!string.Equals(a.Text, b.Text) ) return false;
			// mFontSize: int
			if(Math.Abs(a.FontSize-b.FontSize) > epsilon) return false;
			// mPosition: Cog3DVect3
			if (!Cog3DVect3.RealEqual(a.mPosition, b.mPosition, epsilon)) return false;

			// The geometry base finishes the comparison with the space name and the inherited
			// members.
			return Cog3DGeometryGraphicBase.RealEqual(a, b, epsilon);
		}	
	}
}
