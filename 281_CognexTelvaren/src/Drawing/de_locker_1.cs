/*
 * Defines drawing value types: a keystroke carrying either text or a key code, a table of named
 * colours, a text alignment format, and a packed 32-bit ARGB colour. TelvarenColor converts
 * implicitly to and from System.Drawing.Color through the same ARGB integer, and derives
 * brightness, grayscale, hue and brightened, darkened or blended variants by integer arithmetic on
 * its channels. Colour names are resolved through two dictionaries that CreateDictionaries builds
 * by reflection over System.Drawing.Color's static properties and TelvarenColors' static fields,
 * the first time Parse or GetName needs them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;


namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Key event as a character plus modifiers. KeyCode holds either a Unicode character or an
    /// TelvarenKeys value, and IsTelvarenKey tells which.
    /// </summary>
    public struct TelvarenKeystroke
    {
        /// <summary>
        /// Holds either a Unicode character or an TelvarenKeys value in a char; read it through
        /// TelvarenKey when IsTelvarenKey is set.
        /// </summary>
        public char KeyCode;
        public TelvarenModifierKeys Modifier;
        public bool IsTelvarenKey;

        /// <summary>
        /// unicode true marks keyCode as text, false marks it as an TelvarenKeys value.
        /// </summary>
        public TelvarenKeystroke(char keyCode, TelvarenModifierKeys modifiers, bool unicode)
        {
            KeyCode = keyCode;
            Modifier = modifiers;
            // A zero key code never counts as an TelvarenKeys value, even when unicode is false.
            IsTelvarenKey = !unicode && keyCode != 0;
        }

        public TelvarenKeys TelvarenKey
        {
            get
            {
                if (!IsTelvarenKey)
                    return TelvarenKeys.None;
                // The character is read as TelvarenKeys only when IsTelvarenKey is set. Otherwise it
                // is text and None is returned.
                return (TelvarenKeys)KeyCode;
            }
        }
    }

    [CoverageExclude]
    public static class TelvarenColors
    {
        /// <summary>
        /// All four channels zero, alpha included, which is the value IsEmpty tests for and the one
        /// Parse returns for null.
        /// </summary>
        public static readonly TelvarenColor Empty = new TelvarenColor(0, 0, 0, 0);
        /// <summary>
        /// The three-byte constructor sets alpha to 255, so these colours are opaque.
        /// </summary>
        public static readonly TelvarenColor White = new TelvarenColor(255, 255, 255);
        public static readonly TelvarenColor LightGray = new TelvarenColor(192, 192, 192);
        public static readonly TelvarenColor Gray = new TelvarenColor(128, 128, 128);
        public static readonly TelvarenColor DimGray = new TelvarenColor(119, 119, 119);

        public static readonly TelvarenColor DarkGray = new TelvarenColor(64, 64, 64);
        public static readonly TelvarenColor Black = new TelvarenColor(0, 0, 0);

        public static readonly TelvarenColor LightYellow = new TelvarenColor(255, 255, 200);

        public static readonly TelvarenColor Red = new TelvarenColor(255, 0, 0);
        public static readonly TelvarenColor Green = new TelvarenColor(0, 255, 0);
        public static readonly TelvarenColor Blue = new TelvarenColor(0, 0, 255);
        public static readonly TelvarenColor Cyan = new TelvarenColor(0, 255, 255);
        public static readonly TelvarenColor Magenta = new TelvarenColor(255, 0, 255);
        public static readonly TelvarenColor Yellow = new TelvarenColor(255, 255, 0);

        public static readonly TelvarenColor DarkRed = new TelvarenColor(128, 0, 0);
        public static readonly TelvarenColor DarkGreen = new TelvarenColor(0, 128, 0);
        public static readonly TelvarenColor DarkBlue = new TelvarenColor(0, 0, 128);
        public static readonly TelvarenColor DarkCyan = new TelvarenColor(0, 128, 128);
        public static readonly TelvarenColor DarkMagenta = new TelvarenColor(128, 0, 128);
        public static readonly TelvarenColor DarkYellow = new TelvarenColor(128, 128, 0);
        public static readonly TelvarenColor SteelGray = new TelvarenColor(64, 64, 80);
        public static readonly TelvarenColor DarkSteelGray = new TelvarenColor(49, 48, 57);
        public static readonly TelvarenColor Graphite = new TelvarenColor(57, 57, 66);
        public static readonly TelvarenColor BlueGray = new TelvarenColor(90, 98, 119);
        public static readonly TelvarenColor Pumpkin = new TelvarenColor(253, 184, 18);
        public static readonly TelvarenColor Amber = new TelvarenColor(255, 219, 66);
        public static readonly TelvarenColor FernGreen = new TelvarenColor(83, 119, 86);
        public static readonly TelvarenColor LightGoldenrodYellow = new TelvarenColor(250, 250, 210);
    }

    [CoverageExclude]
    [TelvarenSerializable]
    public struct TelvarenStringFormat
    {
        public TelvarenHorizontalAlignment HorizontalAlignment;
        public TelvarenVerticalAlignment VerticalAlignment;
        public TelvarenStringFormatFlags FormatFlags;

        public TelvarenStringFormat(TelvarenHorizontalAlignment horizontalAlignment, TelvarenVerticalAlignment verticalAlignment) : this(horizontalAlignment, verticalAlignment, TelvarenStringFormatFlags.None) { }
        public TelvarenStringFormat(TelvarenHorizontalAlignment horizontalAlignment, TelvarenVerticalAlignment verticalAlignment, TelvarenStringFormatFlags formatFlags)
        {
            HorizontalAlignment = horizontalAlignment;
            VerticalAlignment = verticalAlignment;
            FormatFlags = formatFlags;
        }

        /// <summary>
        /// All three fields at their enum zero values, the same as default(TelvarenStringFormat).
        /// </summary>
        public static TelvarenStringFormat Default
        {
            get { return new TelvarenStringFormat(); }
        }

        /// <summary>
        /// Returns a new value with one alignment replaced; the struct passed in is a copy and
        /// stays unchanged.
        /// </summary>
        public static TelvarenStringFormat ChangeHorizontalAlignment(TelvarenStringFormat format, TelvarenHorizontalAlignment newAlignment)
        {
            return new TelvarenStringFormat(newAlignment, format.VerticalAlignment, format.FormatFlags);
        }

        public static TelvarenStringFormat ChangeVerticalAlignment(TelvarenStringFormat format, TelvarenVerticalAlignment newVerticalAlignment)
        {
            return new TelvarenStringFormat(format.HorizontalAlignment, newVerticalAlignment, format.FormatFlags);
        }

        public static bool operator ==(TelvarenStringFormat a, TelvarenStringFormat b)
        {
            return a.HorizontalAlignment == b.HorizontalAlignment && a.VerticalAlignment == b.VerticalAlignment && a.FormatFlags == b.FormatFlags;
        }

        public static bool operator !=(TelvarenStringFormat a, TelvarenStringFormat b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return (obj is TelvarenStringFormat && (TelvarenStringFormat)obj == this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    [TelvarenSerializable]
    public struct TelvarenColor
    {
        /// <summary>
        /// Alpha sits in bits 24-31, then red, green and blue in the lower bytes; an alpha of 128
        /// or more makes the int negative.
        /// </summary>
        public int Argb;

        public TelvarenColor(int argb)
        {
            Argb = argb;
        }

        public TelvarenColor(byte a, byte r, byte g, byte b)
        {
            Argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public TelvarenColor(byte r, byte g, byte b)
        {
            // unchecked is needed because 0xFF000000 is above int.MaxValue as a literal; it fixes
            // alpha at 255.
            Argb = unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b;
        }

        public static implicit operator TelvarenColor(Color clr)
        {
            return new TelvarenColor(clr.ToArgb());
        }

        public static implicit operator Color(TelvarenColor clr)
        {
            return Color.FromArgb(clr.Argb);
        }

        [TelvarenNonSerialized]
        public byte A
        {
            // The shift copies the sign bit, but the byte cast keeps only the low 8 bits, so A is
            // right for negative Argb too.
            get { return (byte)(Argb >> 24); }
        }

        [TelvarenNonSerialized]
        public byte R
        {
            get { return (byte)(Argb >> 16); }
        }

        [TelvarenNonSerialized]
        public byte G
        {
            get { return (byte)(Argb >> 8); }
        }

        [TelvarenNonSerialized]
        public byte B
        {
            get { return (byte)Argb; }
        }

        [TelvarenNonSerialized]
        public byte Brightness
        {
            // The weights 77, 151 and 28 sum to 256, so >> 8 divides by the total; white gives
            // (256 * 255) >> 8 = 255.
            get { return (byte)((77 * R + 151 * G + 28 * B) >> 8); }
        }

        [TelvarenNonSerialized]
        public TelvarenColor Grayscale
        {
            // Alpha is kept; only the colour channels become the brightness.
            get { byte brightness = Brightness; return new TelvarenColor(A, brightness, brightness, brightness); }
        }

        /// <summary>
        /// Moves the colour step/(step+1) of the way toward white with rounding and keeps alpha;
        /// step 0 or below returns the colour unchanged. mix is step*256 plus half of weight for
        /// rounding.
        /// </summary>
        public TelvarenColor Brighten(int step)
        {
            if (step <= 0)
                return new TelvarenColor(Argb);
            int weight = step + 1;
            int r0 = R;
            int g0 = G;
            int b0 = B;
            int max = r0;
            if (max < g0)
                max = g0;
            if (max < b0)
                max = b0;
            int mix = step * 256 + weight / 2;
            // Black has no proportions to keep, so every channel becomes mix/weight: step 1 gives
            // 257/2 = 128.
            if (max == 0)
            {
                // Pure black
                byte v = (byte)(mix / weight);
                return new TelvarenColor(A, v, v, v);
            }
            else if (max < 255)
            {
                // The brightest channel is blended toward 256 and the others scaled by the same
                // ratio, keeping their proportions: (100,50,0) with step 1 gives max2 = 357/2 =
                // 178 and the result (178,89,0).
                int max2 = (max + mix) / weight;
                mix = max / 2;
                return new TelvarenColor(A, (byte)Math.Min(255, (r0 * max2 + mix) / max), (byte)Math.Min(255, (g0 * max2 + mix) / max), (byte)Math.Min(255, (b0 * max2 + mix) / max));
            }
            else
            {
                // A channel already at 255 cannot be raised by scaling, so each channel is blended
                // toward 256 on its own: (255,0,0) with step 1 gives (255,128,128) after clamping.
                return new TelvarenColor(A, (byte)Math.Min(255, (r0 + mix) / weight), (byte)Math.Min(255, (g0 + mix) / weight), (byte)Math.Min(255, (b0 + mix) / weight));
            }
        }

        /// <summary>
        /// Divides each colour channel by step+1 with rounding and leaves alpha: (200,100,0) with
        /// step 1 gives (100,50,0).
        /// </summary>
        public TelvarenColor Darken(int step)
        {
            if (step <= 0)
                return new TelvarenColor(Argb);
            int weight = step + 1;
            int mix = weight / 2;
            return new TelvarenColor(A, (byte)((R + mix) / weight), (byte)((G + mix) / weight), (byte)((B + mix) / weight));
        }

        /// <summary>
        /// Weighted average counting this colour step times and other once, alpha included; step 0
        /// or below gives other. Black merged with white at step 1 gives (0+255+1)/2 = 128 per
        /// channel.
        /// </summary>
        public TelvarenColor Merge(TelvarenColor other, int step)
        {
            if (step <= 0)
                return new TelvarenColor(other.Argb);
            int weight = step + 1;
            int mix = weight / 2;
            return new TelvarenColor((byte)((step * A + other.A + mix) / weight), (byte)((step * R + other.R + mix) / weight), (byte)((step * G + other.G + mix) / weight), (byte)((step * B + other.B + mix) / weight));
        }

        /// <summary>
        /// grayness weights the gray copy: 0 gives this colour back, 3 gives three parts gray to
        /// one part colour.
        /// </summary>
        public TelvarenColor Mute(int grayness)
        {
            TelvarenColor g = Grayscale;
            return g.Merge(this, grayness);
        }

        public override string ToString()
        {
            // Eight hex digits with alpha first, so opaque red gives "#FFFF0000".
            return "#" + Argb.ToString("X8");
        }

        private static Dictionary<int, string> __colorToName;
        private static Dictionary<string, int> __nameToColor;

        /// <summary>
        /// Accepts '#' plus hex, read by Convert.ToInt32 as two's complement so "#FFFF0000"
        /// round-trips, or a colour name in any letter case. Hex that fails to convert falls
        /// through to the name lookup, and a string matching neither throws InvalidCastException.
        /// </summary>
        public static TelvarenColor Parse(string str)
        {
            if (str == null)
                return TelvarenColors.Empty;
            if (str.Length > 0 && str[0] == '#') {
                try {
                    return new TelvarenColor(Convert.ToInt32(str.Substring(1), 16));
                } catch (OverflowException) {
                } catch (FormatException) {
                }
            }

            if (__nameToColor == null)
                CreateDictionaries();

            int c;
            if (__nameToColor.TryGetValue(str.ToLower(), out c))
                return new TelvarenColor(c);

            throw new InvalidCastException("Unable to convert to TelvarenColor: " + str);
        }

        /// <summary>
        /// Looks up the exact ARGB value, alpha included, so a semi-transparent colour gets its hex
        /// form instead of a name.
        /// </summary>
        public string GetName(IFormatProvider formatProvider)
        {
            if (__colorToName == null)
                CreateDictionaries();

            string s;
            if (!__colorToName.TryGetValue(Argb, out s))
                s = ToString();

            return s;
        }

        /// <summary>
        /// Locks on the TelvarenColor Type object while filling two local dictionaries, and assigns
        /// the fields only after both are filled.
        /// </summary>
        private static void CreateDictionaries()
        {
            Type t = typeof(TelvarenColor);
            Monitor.Enter(t);
            try {
                Dictionary<int, string> c = new Dictionary<int, string>();
                Dictionary<string, int> n = new Dictionary<string, int>();
                // System.Drawing's named colours go in before TelvarenColors, and the first entry
                // for a value or a name wins. On a clash the System.Drawing value is used, so
                // Parse("DarkGray") does not return TelvarenColors.DarkGray.
                foreach (PropertyInfo pi in typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public)) {
                    if (pi.PropertyType == typeof(Color)) {
                        Color clr = (Color)pi.GetValue(null, null);
                        int argb = clr.ToArgb();

                        if (!c.ContainsKey(argb))
                            c.Add(argb, pi.Name);

                        string name = pi.Name.ToLower();
                        if (!n.ContainsKey(name))
                            n.Add(name, argb);
                    }
                }

                foreach (FieldInfo fi in typeof(TelvarenColors).GetFields(BindingFlags.Static | BindingFlags.Public)) {
                    if (fi.FieldType == typeof(TelvarenColor)) {
                        TelvarenColor clr = (TelvarenColor)fi.GetValue(null);

                        if (!c.ContainsKey(clr.Argb))
                            c.Add(clr.Argb, fi.Name);

                        string name = fi.Name.ToLower();
                        if (!n.ContainsKey(name))
                            n.Add(name, clr.Argb);
                    }
                }

                __colorToName = c;
                __nameToColor = n;
            } finally {
                Monitor.Exit(t);
            }
        }

        public bool IsEmpty {
            // True only for ARGB 0, transparent black, not for other fully transparent colours.
            get { return this.Argb == 0; }
        }

        public override bool Equals(object obj) {
            return obj is TelvarenColor && ((TelvarenColor)obj).Argb == this.Argb;
        }

        public static bool operator ==(TelvarenColor a, TelvarenColor b) {
            return a.Argb == b.Argb;
        }

        public static bool operator !=(TelvarenColor a, TelvarenColor b) {
            return a.Argb != b.Argb;
        }

        [CoverageExclude]
        public override int GetHashCode() {
            return Argb;
        }

        /// <summary>
        /// Hue in degrees from 0 up to 360 on the usual six-sector colour wheel; grays, whose
        /// channels are equal, return 0 early, which also keeps diff nonzero below. Pure green has
        /// g as max, giving 2 + 0 = 2, times 60 = 120.
        /// </summary>
        public float GetHue() {
            if (R == G && R == B)
                return 0;

            float r = R / 255f;
            float g = G / 255f;
            float b = B / 255f;

            float max = r;
            if (max < g)
                max = g;
            if (max < b)
                max = b;

            float min = r;
            if (min > g)
                min = g;
            if (min > b)
                min = b;

            float diff = max - min;

            float hue = 0;

            if (r == max)
                hue = (g - b) / diff;
            else if (g == max)
                hue = 2 + (b - r) / diff;
            else if (b == max)
                hue = 4 + (r - g) / diff;

            hue *= 60;
            // Red-dominant colours with more blue than green come out negative, e.g. (255,0,128)
            // gives about -30 before 360 is added.
            if (hue < 0)
                hue += 360;
            return hue;
        }
    }
}
