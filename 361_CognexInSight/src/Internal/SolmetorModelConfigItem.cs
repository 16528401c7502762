/*
 * Parses a model option text into its model name, an optional resolution and attribute flags, and
 * gives those items value equality. SolmetorModelConfigItem splits the text on dashes and hands
 * the second piece to SolmetorModelConfigResolution.TryParse. Its static tables map attribute
 * names to enum values and a few attributes to display text. SolmetorModelConfigResolution parses
 * and formats "WIDTHxHEIGHT" text, and both classes base equality and hash codes on one string:
 * the item key or the resolution display text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorModelConfigItem : IEquatable<SolmetorModelConfigItem>
    {
        /// <summary>
        /// Display text used by GetResolutionText; the static constructor fills it for only two
        /// attributes.
        /// </summary>
        private static readonly Dictionary<SolmetorModelConfigAttribute, string> sAttributeDisplay;
        /// <summary>
        /// Case-insensitive lookup from enum member name to attribute, so text pieces such as "llm"
        /// and "LLM" both match.
        /// </summary>
        private static readonly Dictionary<string, SolmetorModelConfigAttribute> sAttributes;

        private readonly string mValue;
        private readonly string mKey;
        private readonly string mModel;
        private readonly SolmetorModelConfigResolution mResolution;
        private readonly SolmetorModelConfigAttribute[] mAttributes;

        static SolmetorModelConfigItem()
        {
            sAttributes =
                new Dictionary<string, SolmetorModelConfigAttribute>(StringComparer.OrdinalIgnoreCase);

            var values =
                ((SolmetorModelConfigAttribute[])Enum.GetValues(typeof(SolmetorModelConfigAttribute))).Cast<SolmetorModelConfigAttribute>();

            foreach (var v in values)
            {
                sAttributes[v.ToString()] = v;
            }

            sAttributeDisplay = new Dictionary<SolmetorModelConfigAttribute, string>();
            sAttributeDisplay[SolmetorModelConfigAttribute.Is2000ImageMagnification] = Cognex.InSight.Resources.InSight.ImageMagnification;
            sAttributeDisplay[SolmetorModelConfigAttribute.LLM] = Cognex.InSight.Resources.InSight.LowLightMode;
        }

        /// <summary>
        /// Piece 0 is always the model. Piece 1 becomes the resolution only if it parses; otherwise
        /// it is checked as an attribute, and later pieces that name no attribute are dropped. For
        /// "M-640x480-LLM" the model is "M", the resolution is 640x480 and the attributes are
        /// [LLM]. For "M-LLM" the resolution is null and LLM is still found. For 2000-series
        /// subtypes the value, not the text, decides the extra magnification attribute.
        /// </summary>
        private SolmetorModelConfigItem(SolmetorHostSubtype subtype, string value, string text)
        {
            mValue = value;
            mKey = text;

            // Text with no dash gives a single piece, so the whole text becomes the model, with no
            // resolution or attributes.
            string[] parts = text.Split('-');

            mModel = parts[0];

            var index = 1;
            SolmetorModelConfigResolution resolution;
            if (((index < parts.Length)) &&
                 (SolmetorModelConfigResolution.TryParse(parts[index], out resolution)))
            {
                index++;
            }
            else
            {
                resolution = null;
            }
            mResolution = resolution;


            var attributes = new List<SolmetorModelConfigAttribute>();
            for (; index < parts.Length; index++)
            {
                SolmetorModelConfigAttribute a;
                if (sAttributes.TryGetValue(parts[index], out a))
                {
                    attributes.Add(a);
                }
            }

            // This is added after the parsed attributes, so it comes last in Attributes and in the
            // resolution text.
            if (subtype.IsBasedOn2000Series() && (value.Contains("800x600")))
            {
                attributes.Add(SolmetorModelConfigAttribute.Is2000ImageMagnification);
            }

            mAttributes = attributes.ToArray();
        }

        public string Value
        {
            get
            {
                return mValue;
            }
        }

        public string Model
        {
            get
            {
                return mModel;
            }
        }

        public SolmetorModelConfigResolution Resolution
        {
            get
            {
                return mResolution;
            }
        }

        public SolmetorModelConfigAttribute[] Attributes
        {
            get
            {
                return mAttributes;
            }
        }

        /// <summary>
        /// Equality rests on the key text alone, compared ordinally and case-sensitively, so two
        /// items with different values but the same text are equal.
        /// </summary>
        private bool IsEqual(SolmetorModelConfigItem other)
        {
            return other.mKey.Equals(mKey);
        }

        /// <summary>
        /// Builds text such as "640x480 (A,B)", where A and B are the display texts of the
        /// attributes. Returns an empty string when there is no resolution, even if attributes
        /// exist.
        /// </summary>
        public string GetResolutionText()
        {
            var sb = new StringBuilder();
            if (mResolution != null)
            {
                sb.Append(mResolution);

                if (mAttributes != null && mAttributes.Length > 0)
                {
                    var attributeText = mAttributes.Select(a => sAttributeDisplay[a]).ToArray();
                    sb.AppendFormat(" ({0})", string.Join(",", attributeText));
                }
            }

            return sb.ToString();
        }



        #region IEquatable<SolmetorModelConfigItem> Members

        public override int GetHashCode()
        {
            return mKey.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as SolmetorModelConfigItem;

            if (other == null)
            {
                return false;
            }

            return IsEqual(other);
        }

        bool IEquatable<SolmetorModelConfigItem>.Equals(SolmetorModelConfigItem other)
        {
            return IsEqual(other);
        }

        internal static SolmetorModelConfigItem Parse(SolmetorHostSubtype subtype, string value, string text)
        {
            return new SolmetorModelConfigItem(subtype, value, text);
        }

        #endregion
    }

    [ComVisible(false)]
    public class SolmetorModelConfigResolution : IEquatable<SolmetorModelConfigResolution>
    {
        /// <summary>
        /// The public parameterless constructor gives 0x0, which the JSON converter uses when a
        /// resolution cannot be parsed.
        /// </summary>
        public SolmetorModelConfigResolution()
            : this(0, 0)
        {
        }


        private SolmetorModelConfigResolution(int width, int height)
        {
            Width = width; Height = height;
            Display = $"{width}x{height}";
        }

        public int Width
        {
            get;
            private set;
        }

        public int Height
        {
            get;
            private set;
        }

        public string Display
        {
            get;
            private set;
        }

        private static bool TryParseInt32(string text, out int value)
        {
            return
                Int32.TryParse(
                    text,
                    NumberStyles.Integer,
                    CultureInfo.InvariantCulture,
                    out value);
        }

        /// <summary>
        /// Accepts exactly one lowercase 'x' between two invariant-culture integers: "640x480"
        /// succeeds, while "640X480", "640" and "1x2x3" fail. NumberStyles.Integer allows
        /// surrounding spaces and a sign, so " 640x-1" succeeds, and Display is rebuilt from the
        /// numbers as "640x-1".
        /// </summary>
        public static bool TryParse(string text, out SolmetorModelConfigResolution value)
        {
            value = null;
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            var parts = text.Split('x');
            if (parts.Length != 2)
            {
                return false;
            }

            int width;
            if (!TryParseInt32(parts[0], out width))
            {
                return false;
            }

            int height;
            if (!TryParseInt32(parts[1], out height))
            {
                return false;
            }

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
        /// Equality and hash codes both use Display, so resolutions parsed from " 640x480" and
        /// "640x480" compare equal.
        /// </summary>
        private bool IsEqual(SolmetorModelConfigResolution other)
        {
            return Display.Equals(other.Display);
        }

        #region IEquatable<SolmetorModelConfigResolution> Members

        public override bool Equals(object obj)
        {
            var other = obj as SolmetorModelConfigResolution;

            if (other == null)
            {
                return false;
            }

            return IsEqual(other);
        }

        #endregion

        #region Object Override

        public override string ToString()
        {
            return Display;
        }

        public override int GetHashCode()
        {
            return Display.GetHashCode();
        }

        /// <summary>
        /// Returns false when other is null, like Equals(object).
        /// </summary>
        bool IEquatable<SolmetorModelConfigResolution>.Equals(SolmetorModelConfigResolution other)
        {
            if (other == null)
                return false;
            return IsEqual(other);
        }


        #endregion
    }
}
