using System.Collections.Generic;
using System.Reflection;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Represents a way to fill an interior area.  ITelvarenBrush objects are 
	/// immutable, and cannot be created directly; instead, pre-defined brushes
	/// can be obtained from the TelvarenBrushes class or via the Get static member function.
	/// </summary>
	[Cognex.Telvaren.Serialization.TelvarenSerializable]
	public class TelvarenBrush : Cognex.Telvaren.Data.Implementation.TelvarenDisposableTagContainer, ITelvarenBrush, ITelvarenPatternBrush
	{
		/// <summary>
		/// isStatic brushes are registered in the shared cache, where Get can hand them out again.
		/// </summary>
		internal TelvarenBrush(TelvarenColor color, bool isStatic) : this(color, null, isStatic) { }

		internal TelvarenBrush(TelvarenColor color, ITelvarenImage pattern, bool isStatic) : base(isStatic)
		{
			_color = color;
			_pattern = pattern;
			if (isStatic)
				lock (__cache) __cache.Add(this);
		}
		TelvarenBrush() : base(false) { }
		/// <summary>
		/// Get an ITelvarenBrush that will fill with the given color
		/// </summary>
		/// <param name="color">The color to fill with</param>
		/// <returns>An ITelvarenBrush to fill with the given color</returns>
		static public ITelvarenBrush Get(TelvarenColor color)
		{
			// A fully transparent colour paints nothing, so no brush is returned and callers must
			// allow for null.
			if (color.A == 0) return null;
			ITelvarenBrush res;
			// The cache is looked up by the ARGB value, which GetHashCode also returns for a plain
			// colour brush.
			lock (__cache) res = (ITelvarenBrush)__cache.GetItem(color.Argb);	// hash value is the ARGB
			// A cache miss builds a new brush, and it is cached only while fewer than MaxCache
			// entries exist; beyond that each call returns a new uncached brush. The count is read
			// outside the lock.
			if (res == null) res = new TelvarenBrush(color, null, __cache.Count < MaxCache);
			return res;
		}
		/// <summary>
		/// Get a ITelvarenPatternBrush that will render the pattern tiled over and over to fill the boundaries
		/// </summary>
		/// <param name="pattern">The pattern to tile to fill renderings</param>
		/// <returns>An ITelvarenPatternBrush that will fill with the given pattern</returns>
		static public ITelvarenPatternBrush Get(ITelvarenImage pattern)
		{
			// A null pattern or one with a zero-size buffer has nothing to tile, so null is
			// returned.
			if (pattern == null || pattern.BufferBounds.IsZeroSize) return null;
			ITelvarenPatternBrush res;
			// The lookup key is patternHash, which is also the pattern brush's own GetHashCode.
			lock (__cache) res = (ITelvarenPatternBrush)__cache.GetItem(patternHash(pattern));
			if (res == null) res = new TelvarenBrush(TelvarenColors.Empty, pattern, __cache.Count < MaxCache);
			return res;
		}

		public override bool Equals(object obj)
		{
			ITelvarenBrush other = obj as ITelvarenBrush;
			if (other == null) return false;
			// Color and pattern are compared, so pattern brushes are equal only when their
			// patterns are.
			ITelvarenPatternBrush otherPattern = obj as ITelvarenPatternBrush;
			return other.Color == this.Color && object.Equals((otherPattern == null) ? null : otherPattern.Pattern, _pattern);
		}
		public override int GetHashCode()
		{
			return (_pattern == null) ? _color.Argb : patternHash(_pattern);
		}

		public override string ToString()
		{
			return "Color=(" + (_pattern == null ? Color.ToString() : "Pattern") + ")";
		}
		#region  TelvarenBrush members
		public TelvarenColor Color { get { return _color; } private set { _color = value; } }
		#endregion
		#region ITelvarenPatternBrush members
		public ITelvarenImage Pattern { get { return _pattern; } private set { _pattern = value; } }
		#endregion
		#region private members
		TelvarenColor _color;
		ITelvarenImage _pattern;
		static readonly TelvarenHashArray __cache = new TelvarenHashArray();
		static int patternHash(ITelvarenImage pattern)
		{
			// The low 24 bits of the pattern hash are combined with a fixed top byte of 0x5a. A
			// colour key only takes this range when its alpha byte is 0x5a.
			return (pattern == null ? 0 : pattern.GetHashCode() & 0xffffff) | unchecked((int)0x5a000000);
		}
		/// <summary>
		/// Limits how many brushes Get adds to the shared cache; brushes made past this limit are
		/// never cached.
		/// </summary>
		const int MaxCache = 100;
		#endregion
	}
	/// <summary>
	/// Brushes class provides a set of static items of static color brushes, all
	/// predefined
	/// </summary>
	public static class TelvarenBrushes
	{
		public static ITelvarenBrush[] GetAll()
		{
			// The array is built once and stored; every later call returns the same array, so
			// changes made to it are visible to all callers.
			if (_all == null)
			{
				List<ITelvarenBrush> all = new List<ITelvarenBrush>();
				// Reflection picks up every public static field in declaration order; a public
				// field that is not an ITelvarenBrush would make the cast throw.
				foreach (FieldInfo fi in typeof(TelvarenBrushes).GetFields())
					all.Add((ITelvarenBrush)fi.GetValue(null));
				_all = all.ToArray();
			}
			return _all;
		}
		#region Predefined colored brushes
		/// <summary>
		/// Each predefined brush is static and is added to the shared cache while the class
		/// initialises, so Get returns these instances for their colours.
		/// </summary>
		public static readonly ITelvarenBrush White = new TelvarenBrush(TelvarenColors.White, true);
		public static readonly ITelvarenBrush LightGray = new TelvarenBrush(TelvarenColors.LightGray, true);
		public static readonly ITelvarenBrush Gray = new TelvarenBrush(TelvarenColors.Gray, true);
		public static readonly ITelvarenBrush DimGray = new TelvarenBrush(TelvarenColors.DimGray, true);
		public static readonly ITelvarenBrush DarkGray = new TelvarenBrush(TelvarenColors.DarkGray, true);
		public static readonly ITelvarenBrush Black = new TelvarenBrush(TelvarenColors.Black, true);
		public static readonly ITelvarenBrush LightYellow = new TelvarenBrush(TelvarenColors.LightYellow, true);

		public static readonly ITelvarenBrush Red = new TelvarenBrush(TelvarenColors.Red, true);
		public static readonly ITelvarenBrush Green = new TelvarenBrush(TelvarenColors.Green, true);
		public static readonly ITelvarenBrush Blue = new TelvarenBrush(TelvarenColors.Blue, true);
		public static readonly ITelvarenBrush Cyan = new TelvarenBrush(TelvarenColors.Cyan, true);
		public static readonly ITelvarenBrush Magenta = new TelvarenBrush(TelvarenColors.Magenta, true);
		public static readonly ITelvarenBrush Yellow = new TelvarenBrush(TelvarenColors.Yellow, true);

		public static readonly ITelvarenBrush DarkRed = new TelvarenBrush(TelvarenColors.DarkRed, true);
		public static readonly ITelvarenBrush DarkGreen = new TelvarenBrush(TelvarenColors.DarkGreen, true);
		public static readonly ITelvarenBrush DarkBlue = new TelvarenBrush(TelvarenColors.DarkBlue, true);
		public static readonly ITelvarenBrush DarkCyan = new TelvarenBrush(TelvarenColors.DarkCyan, true);
		public static readonly ITelvarenBrush DarkMagenta = new TelvarenBrush(TelvarenColors.DarkMagenta, true);
		public static readonly ITelvarenBrush DarkYellow = new TelvarenBrush(TelvarenColors.DarkYellow, true);

		public static readonly ITelvarenBrush SteelGray = new TelvarenBrush(TelvarenColors.SteelGray, true);
		public static readonly ITelvarenBrush DarkSteelGray = new TelvarenBrush(TelvarenColors.DarkSteelGray, true);

		public static readonly ITelvarenBrush Graphite = new TelvarenBrush(TelvarenColors.Graphite, true);
		public static readonly ITelvarenBrush BlueGray = new TelvarenBrush(TelvarenColors.BlueGray, true);
		public static readonly ITelvarenBrush Pumpkin = new TelvarenBrush(TelvarenColors.Pumpkin, true);
		public static readonly ITelvarenBrush Amber = new TelvarenBrush(TelvarenColors.Amber, true);
		public static readonly ITelvarenBrush FernGreen = new TelvarenBrush(TelvarenColors.FernGreen, true);

		public static readonly ITelvarenBrush LightGoldenrodYellow = new TelvarenBrush(TelvarenColors.LightGoldenrodYellow, true);

		static ITelvarenBrush[] _all = null;
		#endregion
	}
}
