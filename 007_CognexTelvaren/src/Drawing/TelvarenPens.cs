/*
 * Exposes a fixed set of named, solid, width-1 pens, one for each listed color, and lists them all
 * through reflection. Each pen is built with the static flag set, which makes the TelvarenPen
 * constructor add it to the pen cache, so TelvarenPen.Get for one of these colors can return the
 * same instance.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Provides read-only access to TelvarenPens.
    /// </summary>
    public static class TelvarenPens
    {
        // These pens are represented by instances of the TelvarenPen class.
        public static readonly ITelvarenPen
				White = new TelvarenPen(TelvarenColors.White, true),
				LightGray = new TelvarenPen(TelvarenColors.LightGray, true),
				Gray = new TelvarenPen(TelvarenColors.Gray, true),
				DimGray = new TelvarenPen(TelvarenColors.DimGray, true),
				DarkGray = new TelvarenPen(TelvarenColors.DarkGray, true),
				Black = new TelvarenPen(TelvarenColors.Black, true),
				LightYellow = new TelvarenPen(TelvarenColors.LightYellow, true),
				Red = new TelvarenPen(TelvarenColors.Red, true),
				Green = new TelvarenPen(TelvarenColors.Green, true),
				Blue = new TelvarenPen(TelvarenColors.Blue, true),
				Cyan = new TelvarenPen(TelvarenColors.Cyan, true),
				Magenta = new TelvarenPen(TelvarenColors.Magenta, true),
				Yellow = new TelvarenPen(TelvarenColors.Yellow, true),
				DarkRed = new TelvarenPen(TelvarenColors.DarkRed, true),
				DarkGreen = new TelvarenPen(TelvarenColors.DarkGreen, true),
				DarkBlue = new TelvarenPen(TelvarenColors.DarkBlue, true),
				DarkCyan = new TelvarenPen(TelvarenColors.DarkCyan, true),
				DarkMagenta = new TelvarenPen(TelvarenColors.DarkMagenta, true),
				DarkYellow = new TelvarenPen(TelvarenColors.DarkYellow, true),
				SteelGray = new TelvarenPen(TelvarenColors.SteelGray, true),
				DarkSteelGray = new TelvarenPen(TelvarenColors.DarkSteelGray, true),
				Graphite = new TelvarenPen(TelvarenColors.Graphite, true),
				BlueGray = new TelvarenPen(TelvarenColors.BlueGray, true),
				Pumpkin = new TelvarenPen(TelvarenColors.Pumpkin, true),
				Amber = new TelvarenPen(TelvarenColors.Amber, true),
				FernGreen = new TelvarenPen(TelvarenColors.FernGreen, true),
				LightGoldenrodYellow = new TelvarenPen(TelvarenColors.LightGoldenrodYellow, true);

		/// <summary>
		/// Filled on the first GetAll call and reused afterwards; because it is private, the public
		/// field scan does not pick it up.
		/// </summary>
		private static ITelvarenPen[] _all;

		public static ITelvarenPen[] GetAll()
		{
			if (_all == null)
			{
				List<ITelvarenPen> l = new List<ITelvarenPen>();
				// GetFields with no arguments returns only public fields, which here are exactly
				// the pen fields, so every value casts to ITelvarenPen; a new public field of
				// another type would make this cast throw.
				foreach (FieldInfo fi in typeof(TelvarenPens).GetFields())
					l.Add((ITelvarenPen)fi.GetValue(null));
				_all = l.ToArray();
			}
			return _all;
		}
	}
}
