using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
    /// TelvarenPen
    /// </summary>
    [TelvarenSerializable]
    public class TelvarenPen : TelvarenDisposableTagContainer, ITelvarenPen
	{
        /// <summary>
        /// Protected static constructor only for static TelvarenPen.New readonly fields...
        /// </summary>
        /// <param name="color"></param>
        /// <param name="width"></param>
        /// <param name="style"></param>
        /// <param name="isStatic"></param>
        internal TelvarenPen(TelvarenColor color, float width, TelvarenDashStyle style, bool isStatic)
            : base(isStatic)
        {

            // Pens built with this constructor are never added to the shared cache, even when
            // isStatic is true.
            _color = color;
            _width = width;
            _dashStyle = style;

        }

        /// <summary>
        /// Protected static constructor only for static TelvarenPen.New readonly fields...
        /// </summary>
        /// <param name="color"></param>
        /// <param name="isStatic"></param>
        internal TelvarenPen(TelvarenColor color, bool isStatic)
            : base(isStatic)
        {

            _color = color;
            _width = 1;
            _dashStyle = TelvarenDashStyle.Solid;


            // Only static pens are cached. One entry is kept per ARGB value and looked up by that
            // value.
            if (isStatic)
            {
                lock (__cache)
                {
                    __cache.Add(this);
                }
            }

        }
		
        private TelvarenPen()
            : base(false)
        { }

        private static readonly TelvarenHashArray __cache = new TelvarenHashArray();

		/// <summary>
		/// Gets a TelvarenPen with the given properties.
		/// </summary>
		/// <param name="color">The colors of the pen.</param>
		/// <param name="width">The width of the pen.</param>
        /// <param name="dashStyle"></param>
		/// <returns>A TelvarenPen with the given properties.</returns>
        public static ITelvarenPen Get(TelvarenColor color, float width, TelvarenDashStyle dashStyle)
		{
			// Only width-1 solid pens are shared. Any other combination creates a new uncached pen
			// on every call.
			if (width == 1 && dashStyle == TelvarenDashStyle.Solid)
			{
				return TelvarenPen.Get(color);
			}

			return new TelvarenPen(color, width, dashStyle, false);
		}

		/// <summary>
		/// Gets a globally shared, potentially cacheable TelvarenPen.
		/// </summary>
		/// <param name="color">The color of the pen.</param>
		/// <param name="cacheable">Pass true to create a cacheable pen - otherwise,
		/// a dynamic pen will be created.  If you create a cacheable pen, you should
		/// hold onto it for the entire lifetime of the application to avoid the performance
		/// penalty of re-creating the pen.</param>
		/// <returns>A TelvarenPen with the given properties.</returns>
		public static ITelvarenPen Get(TelvarenColor color, bool cacheable)
		{
            ITelvarenPen pen;

            lock (__cache)
            {
                // The lookup is by colour alone, which works because cached pens are always width
                // 1 and solid.
                pen = (ITelvarenPen)__cache.GetItem(color.Argb);
            }

            if (pen == null)
            {
                // A cache miss builds a pen. It is added to the cache only when cacheable and
                // fewer than MaxCache (100) pens are stored. Otherwise the caller gets a private
                // pen.
                pen = new TelvarenPen(color, cacheable && __cache.Count < MaxCache);
            }

            return pen;
		}

        private const int MaxCache = 100;

		/// <summary>
		/// Gets a globally shared, potentially cacheable TelvarenPen.
		/// </summary>
		/// <param name="color">The color of the pen.</param>
		/// <returns>A globally shared, cacheable TelvarenPen with the given properties.</returns>
		public static ITelvarenPen Get(TelvarenColor color)
		{
			return TelvarenPen.Get(color, true);
		}

        /// <summary>
        /// Gets the color of the pen.
        /// </summary>
        public TelvarenColor Color
        {
            get
            {
                return _color;
            }
            private set
            {
                _color = value;
            }
        }
        private TelvarenColor _color;

        /// <summary>
        /// Gets the width of the pen.
        /// </summary>
        public float Width
        {
            get
            {
                return _width;
            }
            private set
            {
                _width = value;
            }
        }
        private float _width;

        /// <summary>
        /// Gets/sets the dash style.
        /// </summary>
        public TelvarenDashStyle DashStyle
        {
            get
            {
                return _dashStyle;
            }
            private set
            {
                _dashStyle = value;
            }
        }
        private TelvarenDashStyle _dashStyle;

		/// <summary>
		/// Check if this object is equal to another.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj)
		{

            ITelvarenPen pen = obj as ITelvarenPen;

			if (pen == null)
			{
				return false;
			}

			return pen.Color == this.Color &&
				    pen.Width == this.Width &&
                    pen.DashStyle == this.DashStyle;
		}

		/// <summary>
		/// Return the object's unique hash code.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Width and DashStyle are left out of the hash. Equal pens still share a hash because
			// they share a colour.
			return Color.Argb;
		}

		/// <summary>
		/// Returns the object as a string for debug logging.
		/// </summary>
		/// <returns></returns>
		override public String ToString()
		{
			return "Color=(" + Color.ToString() +
                                       "),Width=" + Width.ToString()+
                                       ",DashStyle="+DashStyle.ToString();
		}

    }
}
