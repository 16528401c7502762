using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.InternalUtilities;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Pen instance.  Immutable.  Get() allows caching pens if no width or
	/// dash style are specified.
	/// </summary>
	[TelvarenSerializable]
	public class TelvarenPen : TelvarenDisposableTagContainer, ITelvarenPen
	{
		private TelvarenColor _color;
		private float _width;
		private TelvarenDashStyle _dashStyle;

		/// <summary>
		/// The set of pen instances.
		/// </summary>
		private static readonly TelvarenHashArray __cache = new TelvarenHashArray();

		internal TelvarenPen(TelvarenColor color, float width, TelvarenDashStyle style, bool isStatic)
			:
			base(isStatic)
		{
			_color = color;
			_width = width;
			_dashStyle = style;
		}

		internal TelvarenPen(TelvarenColor color, bool isStatic)
			:
			base(isStatic)
		{
			_color = color;
			_width = 1;
			_dashStyle = TelvarenDashStyle.Solid;

			// Only static pens go into the cache. Non-static pens are owned by the caller.
			if (isStatic)
			{
				lock (__cache)
				{
					__cache.Add(this);
				}
			}
		}

		private TelvarenPen()
			:
			base(false)
		{ /* intentionally empty */ }

		/// <summary>
		/// Returns an instance of the Telvaren pen.  A solid pen of width 1 is
		/// taken from the cache; any other pen is created anew.
		/// </summary>
		/// <param name="color">Color.</param>
		/// <param name="width">Width.</param>
		/// <param name="dashStyle">Dash style.</param>
		/// <returns>ITelvarenPen object.</returns>
		public static ITelvarenPen Get(TelvarenColor color, float width, TelvarenDashStyle dashStyle)
		{
			// Only solid pens of width 1 are shared. Every other combination gives a new pen that
			// is not cached.
			if (width == 1 && dashStyle == TelvarenDashStyle.Solid)
				return Get(color);

			return new TelvarenPen(color, width, dashStyle, false);
		}

		#region TelvarenPen.Get() methods

		/// <summary>
		/// Once the cache holds this many pens, further colours get a new pen on each call, and
		/// that pen is not cached.
		/// </summary>
		private const int MaxCache = 100;

		/// <summary>
		/// Finds in the cache, or returns the requested TelvarenPen.
		/// </summary>
		/// <param name="color">Color.</param>
		/// <param name="cacheable">Specifies whether the resulting pen will be cached (true) or not (false).</param>
		/// <returns>TelvarenPen object.</returns>
		public static ITelvarenPen Get(TelvarenColor color, bool cacheable)
		{
			ITelvarenPen pen;

			lock (__cache)
			{
				// The cache is keyed by ARGB value alone. This works because every cached pen is
				// solid with width 1.
				pen = (ITelvarenPen)__cache.GetItem(color.Argb);
			}

			if (pen == null)
			{
				pen = new TelvarenPen(color, cacheable && __cache.Count < MaxCache);
			}

			return pen;
		}

		/// <summary>
		/// Finds in the cache, or returns the requested TelvarenPen.
		/// </summary>
		/// <param name="color">Color.</param>
		/// <returns>TelvarenPen object.</returns>
		public static ITelvarenPen Get(TelvarenColor color)
		{
			return Get(color, true);
		}

		#endregion TelvarenPen.Get() methods

		public override bool Equals(object obj)
		{
			ITelvarenPen other = obj as ITelvarenPen;
			if (other == null)
				return false;
			return other.Color == this.Color && other.Width == this.Width && other.DashStyle == this.DashStyle;
		}

		public override int GetHashCode()
		{
			// Uses the same key as the cache lookup in Get.
			return Color.Argb;
		}

		public override string ToString()
		{
			return "Color=(" + Color.ToString() + "),Width=" + Width.ToString() + ",DashStyle=" + DashStyle.ToString();
		}

		public TelvarenColor Color
		{
			get { return _color; }
			private set { _color = value; }
		}

		public float Width
		{
			get { return _width; }
			private set { _width = value; }
		}

		public TelvarenDashStyle DashStyle
		{
			get { return _dashStyle; }
			private set { _dashStyle = value; }
		}
	}
}
