using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Globalization;

namespace Cognex.InSight.UserAccess.Internal
{
    /// <summary>
    /// BasePrivilege can represent either an EntityAccess or UserGroup object depending on parameters passed to XmlPrivilegeService.GetAccess.
    /// </summary>
    [DataContract(Name = "BasePrivilege", Namespace = "http://cognex.insight.internal.useraccess")]
    [ComVisible(false)]
    public abstract class BasePrivilege
    {
        /// <summary>
        /// Gets the privlege name.
        /// </summary>
        /// <value>The name.</value>
        public abstract string Name { get; }

        /// <summary>
        /// Gets or sets the privlege name.
        /// </summary>
        [DataMember]
        public virtual Dictionary<string, string> PrivilegeNames { get; protected set; }

        /// <summary>
        /// Gets or sets the privileges description.
        /// </summary>
        /// <value>The description.</value>
        [DataMember]
        public virtual Dictionary<string, string> PrivilegeDescriptions { get; protected set; }

        /// <summary>
        /// Determines whether the specified dictionaries are equal.
        /// </summary>
        /// <param name="a">Dictionary a.</param>
        /// <param name="b">Dictionary b.</param>
        /// <returns></returns>
        protected static bool AreEqual(Dictionary<string, string> a, Dictionary<string, string> b)
        {
            // Dictionaries of different sizes can never match, so this check lets the loop look
            // only one way, from a into b.
            if (a.Count != b.Count)
            {
                return false;
            }

            foreach (var entry in a)
            {
                string str;
                // A key present in a but missing from b makes the two unequal.
                if (!b.TryGetValue(entry.Key, out str))
                {
                    return false;
                }
                // Values are compared case-sensitively with invariant culture, so "Run" and "run"
                // count as different.
                if (string.Compare(entry.Value, str, false, CultureInfo.InvariantCulture) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the best localized value.
        /// </summary>
        /// <param name="dicts">The dictionaries.</param>
        /// <param name="c">The culture.</param>
        /// <returns></returns>
        protected virtual string GetBestValue(Dictionary<string, string> dicts, CultureInfo c = null)
        {
            // With no culture given, the calling thread's UI culture decides the language.
            c = (c != null ? c : System.Threading.Thread.CurrentThread.CurrentUICulture);
            string name = null;
            if (dicts != null && dicts.Count > 0)
            {
                // Only the two-letter language is used, so "fr-CA" and "fr-FR" both look up the
                // key "fr".
                var language = c.TwoLetterISOLanguageName;
                //Get the exact culture first.
                string str;
                if (dicts.TryGetValue(language, out str))
                {
                    return str;
                }

                //Try to use English if that didn't work
                if (!string.Equals("en", language) && dicts.TryGetValue("en", out str))
                {
                    return str;
                }

                //use the first entry if that didn't work.
                name = dicts.Values.FirstOrDefault();
            }

            //if all that failed, use the ASCII name instead as a last resort.
            if (string.IsNullOrEmpty(name))
            {
                // Falls back to Name when there is no dictionary, it is empty, or the chosen entry
                // is null or empty.
                name = this.Name;
            }

            // Never returns null; a null Name becomes an empty string.
            return name ?? string.Empty;
        }

        /// <summary>
        /// Gets the best localized name.
        /// </summary>
        /// <param name="c">The culture to use.</param>
        /// <returns>The best name from the collection</returns>
        public virtual string GetBestLocalizedName(CultureInfo c = null)
        {
            return GetBestValue(this.PrivilegeNames, c);
        }

        /// <summary>
        /// Gets the best localized description.
        /// </summary>
        /// <param name="c">The culture to use.</param>
        /// <returns>The best description from the collection</returns>
        public virtual string GetBestLocalizedDescription(CultureInfo c = null)
        {
            return GetBestValue(this.PrivilegeDescriptions, c);
        }
    }
}
