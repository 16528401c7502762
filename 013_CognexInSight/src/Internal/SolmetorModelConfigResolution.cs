/*
 * Holds an image size parsed from text of the form WIDTHxHEIGHT and rebuilds its Display string
 * from the parsed numbers. Equality and hashing use Display, so two values with the same width and
 * height match no matter how their source text was written.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorModelConfigResolution : IEquatable<SolmetorModelConfigResolution>
    {
        /// <summary>
        /// Produces a 0x0 resolution whose Display is "0x0".
        /// </summary>
        public SolmetorModelConfigResolution()
            : this(0, 0)
        { }

        private SolmetorModelConfigResolution(int width, int height)
        {
            this.Width = width;
            this.Height = height;
            this.Display = string.Format("{0}x{1}", width, height);
        }

        /// <summary> Image width in pixels. </summary>
        public int Width { get; private set; }
        /// <summary> Image height in pixels. </summary>
        public int Height { get; private set; }
        /// <summary> String display represenation of image dimensions. </summary>
        public string Display { get; private set; }

        private static bool TryParseInt32(string text, out int value)
        {
            return Int32.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// Splits on lower-case 'x' only and needs exactly two invariant-culture integers, which
        /// may carry a sign or surrounding whitespace. "640x480" gives 640 by 480, while "640X480",
        /// "640x" and "1x2x3" return false and leave value null.
        /// </summary>
        public static bool TryParse(string text, out SolmetorModelConfigResolution value)
        {
            value = null;
            if (string.IsNullOrEmpty(text))
                return false;

            string[] k = text.Split('x');
            if (k.Length != 2)
                return false;

            int width;
            if (!TryParseInt32(k[0], out width))
                return false;

            int height;
            if (!TryParseInt32(k[1], out height))
                return false;

            try
            {
                value = new SolmetorModelConfigResolution(width, height);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the formatted text, so " 640x480" and "640x480" parse to equal values.
        /// </summary>
        private bool IsEqual(SolmetorModelConfigResolution other)
        {
            return this.Display.Equals(other.Display);
        }

        public override bool Equals(object obj)
        {
            var other = obj as SolmetorModelConfigResolution;
            if (other == null)
                return false;
            return this.IsEqual(other);
        }

        public override string ToString()
        {
            return this.Display;
        }

        public override int GetHashCode()
        {
            return this.Display.GetHashCode();
        }

        bool IEquatable<SolmetorModelConfigResolution>.Equals(SolmetorModelConfigResolution other)
        {
            if (other == null)
                return false;
            return IsEqual(other);
        }
    }
}
