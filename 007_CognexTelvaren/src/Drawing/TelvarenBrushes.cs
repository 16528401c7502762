/*
 * Defines a fixed palette of 27 named solid-colour brushes as public static readonly fields and
 * exposes them all as one array. Every field is built with isStatic true when the class is first
 * initialised, so these brushes are created before any other code in the class runs. GetAll finds
 * the brushes by reflection over the class's public fields rather than from a hand-written list,
 * so a newly added public brush field is picked up without further changes. The array is built on
 * the first call and that same instance is returned afterwards.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Preset palette; each brush is created static, so it enters the shared TelvarenBrush cache
    /// when this class is first used.
    /// </summary>
    public static class TelvarenBrushes
    {
        /// <summary>
        /// Each brush is created directly through the internal constructor rather than through
        /// TelvarenBrush.Get, so it is cached even if an equal colour brush already exists there.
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

        /// <summary>
        /// Holds the array built by GetAll; being private, this field is not itself returned by the
        /// reflection scan.
        /// </summary>
        private static ITelvarenBrush[] _all = null;

        public static ITelvarenBrush[] GetAll()
        {
            // The array is built once; later calls return the same instance, so a caller who
            // writes into it changes what every later caller sees.
            if (_all == null)
            {
                List<ITelvarenBrush> list = new List<ITelvarenBrush>();

                // GetFields with no arguments returns only public fields, so just the brush fields
                // are listed, in an order that reflection does not guarantee. Each value is cast
                // to ITelvarenBrush, so adding a public field of another type would make this cast
                // throw.
                foreach (System.Reflection.FieldInfo fieldInfo in typeof(TelvarenBrushes).GetFields())
                    list.Add((ITelvarenBrush)fieldInfo.GetValue(null));

                _all = list.ToArray();
            }
            return _all;
        }
    }
}
