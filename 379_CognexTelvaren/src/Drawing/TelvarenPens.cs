using System.Collections.Generic;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.IO;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
    /// Static pen set, similar to TelvarenColors and TelvarenBrushes.
    /// </summary>
    public static class TelvarenPens
    {

        /// <summary>
        /// This field is private, so GetFields below, which returns public fields only, never
        /// includes it.
        /// </summary>
        private static ITelvarenPen[] _all = null;

        public static ITelvarenPen[] GetAll()
        {
            // Built once on first call. Later calls return the same array instance.
            if (_all == null)
            {
                List<ITelvarenPen> list = new List<ITelvarenPen>();
                //get all of the static public members that evaluate to TelvarenPen instances and return them in an array
                var members = typeof(TelvarenPens).GetFields();
                // Every public static field here must be an ITelvarenPen, or the cast fails.
                foreach (var member in members) list.Add((ITelvarenPen)member.GetValue(null));
                _all = list.ToArray();
            }
            return _all;
        }

        /// <summary>
        /// A white pen. 
        /// </summary>
        public static readonly ITelvarenPen White = new TelvarenPen(TelvarenColors.White, true);

        /// <summary>
        /// An extremely light gray pen. 
        /// </summary>
        public static readonly ITelvarenPen LightGray = new TelvarenPen(TelvarenColors.LightGray, true);

		/// <summary>
		/// A medium gray pen.
		/// </summary>
        public static readonly ITelvarenPen Gray = new TelvarenPen(TelvarenColors.Gray, true);

		/// <summary>
		/// A slightly darker shade of gray than Gray.
		/// </summary>
        public static readonly ITelvarenPen DimGray = new TelvarenPen(TelvarenColors.DimGray, true);

		/// <summary>
		/// A medium dark gray pen.
		/// </summary>
        public static readonly ITelvarenPen DarkGray = new TelvarenPen(TelvarenColors.DarkGray, true);

		/// <summary>
		/// A black pen.
		/// </summary>
        public static readonly ITelvarenPen Black = new TelvarenPen(TelvarenColors.Black, true);

		/// <summary>
		/// A light shade of yellow.
		/// </summary>
        public static readonly ITelvarenPen LightYellow = new TelvarenPen(TelvarenColors.LightYellow, true);

		/// <summary>
		/// Fully red.
		/// </summary>
        public static readonly ITelvarenPen Red = new TelvarenPen(TelvarenColors.Red, true);

		/// <summary>
		/// Fully green.
		/// </summary>
        public static readonly ITelvarenPen Green = new TelvarenPen(TelvarenColors.Green, true);

		/// <summary>
		/// Fully blue.
		/// </summary>
        public static readonly ITelvarenPen Blue = new TelvarenPen(TelvarenColors.Blue, true);

		/// <summary>
		/// Less green than blue, obviously.
		/// </summary>
        public static readonly ITelvarenPen Cyan = new TelvarenPen(TelvarenColors.Cyan, true);

		/// <summary>
		/// Less blue than red, obviously.
		/// </summary>
        public static readonly ITelvarenPen Magenta = new TelvarenPen(TelvarenColors.Magenta, true);

		/// <summary>
		/// Less blue than green, obviously.
		/// </summary>
        public static readonly ITelvarenPen Yellow = new TelvarenPen(TelvarenColors.Yellow, true);

		/// <summary>
		/// A semi-transparent red.
		/// </summary>
        public static readonly ITelvarenPen DarkRed = new TelvarenPen(TelvarenColors.DarkRed, true);

		/// <summary>
		/// A semi-transparent green.
		/// </summary>
        public static readonly ITelvarenPen DarkGreen = new TelvarenPen(TelvarenColors.DarkGreen, true);

		/// <summary>
		/// A semi-transparent blue.
		/// </summary>
        public static readonly ITelvarenPen DarkBlue = new TelvarenPen(TelvarenColors.DarkBlue, true);

		/// <summary>
		/// A semi-transparent cyan.
		/// </summary>
        public static readonly ITelvarenPen DarkCyan = new TelvarenPen(TelvarenColors.DarkCyan, true);

		/// <summary>
		/// A semi-transparent magenta.
		/// </summary>
        public static readonly ITelvarenPen DarkMagenta = new TelvarenPen(TelvarenColors.DarkMagenta, true);

		/// <summary>
		/// A semi-transparent yellow.
		/// </summary>
        public static readonly ITelvarenPen DarkYellow = new TelvarenPen(TelvarenColors.DarkYellow, true);

		/// <summary>
		/// A gray pen with a blue tone.
		/// </summary>
        public static readonly ITelvarenPen SteelGray = new TelvarenPen(TelvarenColors.SteelGray, true);

		/// <summary>
		/// A darker version of 'SteelGray'.
		/// </summary>
        public static readonly ITelvarenPen DarkSteelGray = new TelvarenPen(TelvarenColors.DarkSteelGray, true);

		/// <summary>
		/// A dark gray pen with a slight green tone.
		/// </summary>
        public static readonly ITelvarenPen Graphite = new TelvarenPen(TelvarenColors.Graphite, true);

		/// <summary>
		/// A gray pen with a heavy blue tone.
		/// </summary>
        public static readonly ITelvarenPen BlueGray = new TelvarenPen(TelvarenColors.BlueGray, true);

		/// <summary>
		/// An orange pen.
		/// </summary>
        public static readonly ITelvarenPen Pumpkin = new TelvarenPen(TelvarenColors.Pumpkin, true);

		/// <summary>
		/// An dark but not obscure yellow (like the yellow in traffic lights).
		/// </summary>
        public static readonly ITelvarenPen Amber = new TelvarenPen(TelvarenColors.Amber, true);

		/// <summary>
		/// A medium green, mostly green with some dark blue and some yellow.
		/// </summary>
        public static readonly ITelvarenPen FernGreen = new TelvarenPen(TelvarenColors.FernGreen, true);

		/// <summary>
		/// A yellow pen with a slight orange tone.
		/// </summary>
        public static readonly ITelvarenPen LightGoldenrodYellow = new TelvarenPen(TelvarenColors.LightGoldenrodYellow, true);

    }
}
