/*
 * Holds named colour constants; all of them except Empty come from the three-channel constructor
 * and are therefore fully opaque.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Every public static TelvarenColor field here is found by reflection for Parse and GetName, so
	/// renaming a field changes which names parse. A name also defined on System.Drawing.Color
	/// resolves to that value instead of the one here.
	/// </summary>
	[CoverageExclude]
	public static class TelvarenColors
	{
		// Background transparent color
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Empty = new Cognex.Telvaren.Drawing.TelvarenColor(0, 0, 0, 0);
		// Basic colors
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor White = new Cognex.Telvaren.Drawing.TelvarenColor(255, 255, 255);
		/// <summary>
		/// 192 lies between Gray and System.Drawing's LightGray of 211, and "lightgray" parses to
		/// that 211 value.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor LightGray = new Cognex.Telvaren.Drawing.TelvarenColor(192, 192, 192);
		/// <summary>
		/// Matches System.Drawing's Gray at 128 per channel, so the name parses to the same value
		/// either way.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Gray = new Cognex.Telvaren.Drawing.TelvarenColor(128, 128, 128);
		/// <summary>
		/// System.Drawing's DimGray is 105, so "dimgray" parses to 105 rather than 119.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DimGray = new Cognex.Telvaren.Drawing.TelvarenColor(119, 119, 119);
		/// <summary>
		/// At 64 this is darker than Gray; "darkgray" parses to System.Drawing's 169 instead.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkGray = new Cognex.Telvaren.Drawing.TelvarenColor(64, 64, 64);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Black = new Cognex.Telvaren.Drawing.TelvarenColor(0, 0, 0);
		/// <summary>
		/// System.Drawing's LightYellow has a blue channel of 224, and that is what "lightyellow"
		/// parses to.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor LightYellow = new Cognex.Telvaren.Drawing.TelvarenColor(255, 255, 200);

		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Red = new Cognex.Telvaren.Drawing.TelvarenColor(255, 0, 0);
		/// <summary>
		/// Full-intensity green, which System.Drawing calls Lime: GetName returns "Lime" for it,
		/// and "green" parses to System.Drawing's 0,128,0.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Green = new Cognex.Telvaren.Drawing.TelvarenColor(0, 255, 0);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Blue = new Cognex.Telvaren.Drawing.TelvarenColor(0, 0, 255);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Cyan = new Cognex.Telvaren.Drawing.TelvarenColor(0, 255, 255);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Magenta = new Cognex.Telvaren.Drawing.TelvarenColor(255, 0, 255);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Yellow = new Cognex.Telvaren.Drawing.TelvarenColor(255, 255, 0);

		/// <summary>
		/// These dark shades use 128, while System.Drawing's DarkRed, DarkBlue, DarkCyan and
		/// DarkMagenta use 139 and its DarkGreen is 0,100,0, so those names parse to the
		/// System.Drawing values. GetName reports these values as Maroon, Green, Navy, Teal and
		/// Purple.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkRed = new Cognex.Telvaren.Drawing.TelvarenColor(128, 0, 0);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkGreen = new Cognex.Telvaren.Drawing.TelvarenColor(0, 128, 0);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkBlue = new Cognex.Telvaren.Drawing.TelvarenColor(0, 0, 128);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkCyan = new Cognex.Telvaren.Drawing.TelvarenColor(0, 128, 128);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkMagenta = new Cognex.Telvaren.Drawing.TelvarenColor(128, 0, 128);
		/// <summary>
		/// DarkYellow and the names below it up to FernGreen do not exist on System.Drawing.Color,
		/// so they parse to the values given here; GetName still reports 128,128,0 as Olive.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkYellow = new Cognex.Telvaren.Drawing.TelvarenColor(128, 128, 0);

		public static readonly Cognex.Telvaren.Drawing.TelvarenColor SteelGray = new Cognex.Telvaren.Drawing.TelvarenColor(64, 64, 80);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor DarkSteelGray = new Cognex.Telvaren.Drawing.TelvarenColor(49, 48, 57);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Graphite = new Cognex.Telvaren.Drawing.TelvarenColor(57, 57, 66);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor BlueGray = new Cognex.Telvaren.Drawing.TelvarenColor(90, 98, 119);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Pumpkin = new Cognex.Telvaren.Drawing.TelvarenColor(253, 184, 18);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor Amber = new Cognex.Telvaren.Drawing.TelvarenColor(255, 219, 66);
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor FernGreen = new Cognex.Telvaren.Drawing.TelvarenColor(83, 119, 86);
		/// <summary>
		/// Same value as System.Drawing's LightGoldenrodYellow, so parsing and naming agree either
		/// way.
		/// </summary>
		public static readonly Cognex.Telvaren.Drawing.TelvarenColor LightGoldenrodYellow = new Cognex.Telvaren.Drawing.TelvarenColor(250, 250, 210);
	}
}
