/*
 * Converts version text into System.Version. Parse accepts three or four numeric parts separated
 * by dots or spaces, also treating parentheses as separators when one is present, and throws
 * FormatException for other counts. TryParse wraps Parse and reports failure instead of throwing.
 * TryParseInSightVersion reads a major.minor[.patch] (build) form with culture-invariant number
 * parsing and returns false rather than throwing on bad text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Utility methods related to version parsing
    /// </summary>
    public static class TelvarenVersionExtensions
    {
        /// <summary>
        /// Parse version info from a string.
        /// 
        /// Accepts versions in the following formats:
        /// MMM.MM.II.B
        /// MMM.mm.II+bbb
        /// </summary>
        /// <param name="val">The string to parse</param>
        /// <returns>The parsed version info</returns>
        public static Version Parse(String val)
        {
            // In the parenthesized form, "8.3 (45)" splits into 8, 3 and 45 and gives 8.3.45.0.
            // Empty pieces left between adjacent separators are dropped first.
            if (val.IndexOf('(') > -1)
            {
                var components = new List<String>(val.Split(new[] { '.', '(', ')', ' ' }));
                components.RemoveAll(s => String.IsNullOrEmpty(s));
                components.TrimExcess();

                if (components.Count == 3)
                {
                    int builtmajor = int.Parse(components[0]);
                    int builtminor = int.Parse(components[1]);
                    int buildnum = int.Parse(components[2]);
                    return new Version(builtmajor, builtminor, buildnum, 0);
                }
                else if (components.Count == 4)
                {
                    // The third and fourth parts trade places, so "5.3.0 (123)" yields major 5,
                    // minor 3, build 123 and revision 0.
                    var major = int.Parse(components[0]);
                    var minor = int.Parse(components[1]);
                    var build = int.Parse(components[2]);
                    var revision = int.Parse(components[3]);
                    return new Version(major, minor, revision, build);
                }
                else
                {
                    throw new FormatException();
                }
            }
            else
            {
                // Version String like: 8.3.00
                var components = new List<String>(val.Split(new[] { '.', ' ' }));
                components.RemoveAll(s => String.IsNullOrEmpty(s));
                components.TrimExcess();

                if (components.Count == 3)
                {
                    int builtmajor = int.Parse(components[0]);
                    int builtminor = int.Parse(components[1]);
                    int buildnum = int.Parse(components[2]);
                    return new Version(builtmajor, builtminor, buildnum, 0);
                }
                else if (components.Count == 4)
                {
                    var major = int.Parse(components[0]);
                    var minor = int.Parse(components[1]);
                    var build = int.Parse(components[2]);
                    var revision = int.Parse(components[3]);
                    return new Version(major, minor, build, revision);
                }
                else
                {
                    throw new FormatException();
                }
            }
        }
        /// <summary>
        /// Parse version info from a string
        /// </summary>
        /// <param name="val">The string to parse</param>
        /// <param name="version">The parsed version info</param>
        /// <returns>true if successful</returns>
        public static bool TryParse(String val, out Version version)
        {
            try
            {
                version = TelvarenVersionExtensions.Parse(val);
                return true;
            }
            catch (Exception)
            {
                version = new Version(0, 0, 0, 0);
                return false;
            }
        }

        public static bool TryParseInSightVersion(string text, out Version ver)
        {
            ver = null;
            text = text ?? "";
			// Splits on single spaces, so repeated inner spaces create empty tokens that count
			// toward the limit of three.
			string[] versionParts = text.Trim().Split(new char[] { ' ' });
			if ((versionParts.Length <= 0) || (versionParts.Length > 3))
			{
				return false;
			}
			string[] numericVersionParts = versionParts[0].Split(new char[] { '.' });
			// Needs two to four dotted parts; a fourth part is accepted but never read.
			if ((numericVersionParts.Length <= 1) || (numericVersionParts.Length > 4))
			{
				return false;
			}
			// Non-numeric or out-of-range parts, for example "a.b", make this method return false.
			int major, minor, patch = 0;
			if (!int.TryParse(numericVersionParts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out major) ||
				!int.TryParse(numericVersionParts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out minor) ||
				(numericVersionParts.Length > 2 && !int.TryParse(numericVersionParts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out patch)))
			{
				return false;
			}
			int buildnum = 0;
			if (versionParts.Length > 1)
			{
				// Only the last token is considered, and only when it is wrapped in parentheses.
				// "6.1 beta" keeps build 0, while "(x)" makes the method return false.
				string buildnumpart = versionParts[versionParts.Length - 1];
				if (buildnumpart.StartsWith("(") && buildnumpart.EndsWith(")"))
				{
					if (!int.TryParse(buildnumpart.Substring(1, buildnumpart.Length - 2), NumberStyles.Integer, CultureInfo.InvariantCulture, out buildnum))
					{
						return false;
					}
				}
			}

			// Patch goes into Revision and the build number into Build, so "6.1.2 (1234)" becomes
			// 6.1.1234.2.
			ver = new Version(major, minor, buildnum, patch);
			return true;
        }
    }
}
