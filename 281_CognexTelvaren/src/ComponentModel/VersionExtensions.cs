using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.ComponentModel {
    /// <summary>
    /// Extension to Version class that adds an additional method to
    /// safely <c>Parse</c> a version string and create a new
    /// Version, as well as a <c>TryParse</c> method that returns a
    /// value (instead of an exception) indicating success or failure.
    /// </summary>
    public static class VersionExtensions {

        /// <include file='ExtensionMethods.docs.xml' path='extdoc/member[@name="VersionExtensions_Parse_string"]'/>
        public static Version Parse(string val) {
            // A null val throws NullReferenceException here, and TryParse turns that into false.
            List<string> pieces = new List<string>(val.Split(new [] { '.', '(', ')', ' ' }));

            // In general, the string looks like:
            // med.min.bugfix(build_number)
            // or med.min.bugfix.build number

            pieces.RemoveAll(s => string.IsNullOrEmpty(s));
            // For example, "1.2.3(45)" splits and loses its empty pieces to become [1,2,3,45], and
            // "1.2.3 45" gives the same result.
            pieces.TrimExcess();

            // Exactly three or four numeric parts are accepted. Two or five parts fall through to
            // FormatException.
            if (pieces.Count == 3) {
                // int.Parse follows the current culture and throws FormatException or
                // OverflowException on bad text.
                int med = int.Parse(pieces[0]);
                int min = int.Parse(pieces[1]);
                int bf = int.Parse(pieces[2]);

                // The missing build number becomes 0, so "1.2.3" parses as 1.2.3.0.
                return new Version(med, min, bf, 0);
            }else if (pieces.Count == 4) {
                int med = int.Parse(pieces[0]);
                int min = int.Parse(pieces[1]);
                int bf = int.Parse(pieces[2]);
                int bld = int.Parse(pieces[3]);

                // The Version constructor throws ArgumentOutOfRangeException on negative parts,
                // for example "1.-2.3".
                return new Version(med, min, bf, bld);
            }

            // This is reached for empty or whitespace-only input and for any count other than
            // three or four.
            throw new FormatException();
        }

        /// <include file='ExtensionMethods.docs.xml' path='extdoc/member[@name="VersionExtensions_TryParse_string_out"]'/>
        public static bool TryParse(string val, out Version version) {
            try {
                version = Parse(val);
                return true;
            } catch (Exception) {
                version = new Version(0, 0, 0, 0);
                return false;
            }
        }
    }
}
