/*
 * Parses dash-separated model configuration text into a model name, an optional resolution and a
 * list of recognised attributes, and keeps the raw value alongside. The static constructor builds
 * two tables: a case-insensitive name-to-attribute table used during parsing, and a display-name
 * table used by GetResolutionText. Items compare equal and hash by the original text only.
 */
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorModelConfigItem : IEquatable<SolmetorModelConfigItem>
    {
        private static readonly Dictionary<SolmetorModelConfigAttribute, string> sAttributeDisplay;
        private static readonly Dictionary<string, SolmetorModelConfigAttribute> sAttributes;
        private readonly string mValue;
        private readonly string mKey;
        private readonly string mModel;
        private readonly SolmetorModelConfigResolution mResolution;
        private readonly SolmetorModelConfigAttribute[] mAttributes;

        /// <summary>
        /// Registers every enum member under its own name, ignoring case, so a text token "llm"
        /// matches LLM.
        /// </summary>
        static SolmetorModelConfigItem()
        {
            sAttributes = new Dictionary<string, SolmetorModelConfigAttribute>(StringComparer.OrdinalIgnoreCase);
            foreach (var attribute in Enum.GetValues(typeof(SolmetorModelConfigAttribute)).OfType<SolmetorModelConfigAttribute>())
            {
                sAttributes[attribute.ToString()] = attribute;
            }

            sAttributeDisplay = new Dictionary<SolmetorModelConfigAttribute, string>();
            sAttributeDisplay[SolmetorModelConfigAttribute.Is2000ImageMagnification] = Resources.InSight.ImageMagnification;
            sAttributeDisplay[SolmetorModelConfigAttribute.LLM] = Resources.InSight.LowLightMode;
        }

        /// <summary>
        /// Example: text "M1-640x480-LLM" gives model "M1", resolution 640x480 and attributes
        /// [LLM]. For "M1-LLM" the resolution parse fails, so index stays 1 and LLM is read as an
        /// attribute. Unknown tokens are skipped.
        /// </summary>
        private SolmetorModelConfigItem(SolmetorHostSubtype subtype, string value, string text)
        {
            mValue = value;
            mKey = text;

            // Even an empty text splits into one element, so k[0] always exists; a null text
            // throws here.
            string[] k = text.Split('-');
            mModel = k[0];

            SolmetorModelConfigResolution resolution;
            int index = 1;
            if (index < k.Length && SolmetorModelConfigResolution.TryParse(k[index], out resolution))
            {
                ++index;
            }
            else
            {
                resolution = null;
            }
            mResolution = resolution;

            List<SolmetorModelConfigAttribute> attributes = new List<SolmetorModelConfigAttribute>();
            for (; index < k.Length; ++index)
            {
                SolmetorModelConfigAttribute attribute;
                if (sAttributes.TryGetValue(k[index], out attribute))
                {
                    attributes.Add(attribute);
                }
            }

            // Special-case parsing "800x600 for all 2000 images.
            if (subtype.IsBasedOn2000Series() && value.Contains("800x600"))
                attributes.Add(SolmetorModelConfigAttribute.Is2000ImageMagnification);

            // Attributes keep the order they have in the text, with the magnification flag from
            // the value check appended last; a token repeated in the text appears twice.
            mAttributes = attributes.ToArray();
        }

        public string Value
        {
            get { return mValue; }
        }

        public string Model
        {
            get { return mModel; }
        }

        public SolmetorModelConfigResolution Resolution
        {
            get { return mResolution; }
        }

        public SolmetorModelConfigAttribute[] Attributes
        {
            get { return mAttributes; }
        }

        /// <summary>
        /// Compares the text key ordinally; items with the same text but different values or
        /// subtypes are equal.
        /// </summary>
        private bool IsEqual(SolmetorModelConfigItem other)
        {
            return other.mKey.Equals(mKey);
        }

        /// <summary>
        /// Returns an empty string when there is no resolution, even if attributes exist. Otherwise
        /// the result is, for example, "640x480" followed by " (", the comma-joined display names
        /// and ")". Each attribute present needs an entry in sAttributeDisplay, which holds only
        /// the magnification and low-light names, or the lookup throws KeyNotFoundException.
        /// </summary>
        public string GetResolutionText()
        {
            StringBuilder buffer = new StringBuilder();
            if (mResolution != null)
            {
                buffer.Append(mResolution);

                if (mAttributes != null && mAttributes.Length > 0)
                {
                    string[] names = mAttributes.Select(a => sAttributeDisplay[a]).ToArray();
                    buffer.AppendFormat(" ({0})", string.Join(",", names));
                }
            }
            return buffer.ToString();
        }

        public override int GetHashCode()
        {
            return mKey.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as SolmetorModelConfigItem;
            if (other == null)
                return false;
            return this.IsEqual(other);
        }

        bool IEquatable<SolmetorModelConfigItem>.Equals(SolmetorModelConfigItem other)
        {
            return IsEqual(other);
        }

        /// <summary>
        /// The only way to create an item from outside the class; the private constructor does all
        /// the parsing.
        /// </summary>
        internal static SolmetorModelConfigItem Parse(SolmetorHostSubtype subtype, string value, string text)
        {
            return new SolmetorModelConfigItem(subtype, value, text);
        }
    }
}
