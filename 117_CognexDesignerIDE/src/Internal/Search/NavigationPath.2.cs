using System;
using System.Windows.Media;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    ///     Defines the NavigationParameter Class.
    /// </summary>
    [TypeName("NavigationParameter")]
    public class NavigationParameter
    {
        /// <summary>
        /// Key and value are fixed at construction; the type exposes no setters.
        /// </summary>
        string key;

        object value;

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="key">Dictionary key.</param>
        /// <param name="value">Parameter value.</param>
        public NavigationParameter(string key, object value)
        {
            this.key = key;

            this.value = value;
        }

        /// <summary>
        /// Dictionary key.
        /// </summary>
        public string Key
        {
            get
            {
                return key;
            }
        }

        /// <summary>
        /// Parameter value.
        /// </summary>
        public object Value
        {
            get
            {
                return value;
            }
        }
    }

    /// <summary>
    /// Defines <code>NavigationParameterDictionary</code> class.
    /// </summary>
    [TypeName("NavigationParameterDictionary")]
    public class NavigationParameterDictionary : System.Collections.Generic.Dictionary<string, object>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NavigationParameterDictionary() : base() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="existingDictionary">Another dictionary.</param>
        public NavigationParameterDictionary(System.Collections.Generic.Dictionary<string, object> existingDictionary) : base()
        {
            // Entries are copied, so later changes to the source dictionary do not affect this
            // one. A null argument throws, and so does a duplicate key only if Add is given one,
            // which a source dictionary cannot contain.
            foreach (var kvPair in existingDictionary)
            {
                this.Add(kvPair.Key, kvPair.Value);
            }
        }
    }

    /// <summary>
    ///     Defines the NavigationPath Class.
    /// </summary>
    public class NavigationPath : IComparable
    {
        /// <summary>
        /// The dictionary instance never changes, but its contents can, since callers receive it
        /// through Parameters and may add entries.
        /// </summary>
        readonly NavigationParameterDictionary parameters;
        string description;
        ImageSource icon;
        string path;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="path">Path to navigate to.</param>
        /// <param name="description">Path's description.</param>
        /// <param name="icon">Path's icon.</param>
        public NavigationPath(string path, string description = "", ImageSource icon = null)
        {
            // The path is not validated and may be null; ToString and CompareTo then pass null
            // along.
            this.Path = path;

            this.Description = description;

            this.Icon = icon;

            this.parameters = new NavigationParameterDictionary();
        }

        /// <summary>
        ///     Description Property.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            private set
            {
                description = value;
            }
        }

        /// <summary>
        ///     Icon Property.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return icon;
            }
            private set
            {
                icon = value;
            }
        }

        /// <summary>
        ///     Path Property.
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
            private set
            {
                path = value;
            }
        }

        /// <summary>
        /// Navigation parameters.
        /// </summary>
        public NavigationParameterDictionary Parameters
        {
            get
            {
                return parameters;
            }
        }

        /// <summary>
        ///     Returns a string that represents the current object.
        /// </summary>
        /// <returns>Returns a string that represents the current object.</returns>
        public override string ToString()
        {
            return Path;
        }

        /// <inheritdoc />
        public int CompareTo(object obj)
        {
            // Ordering uses the path alone, ordinal and case-sensitive, so description, icon and
            // parameters never affect order. A non-NavigationPath argument throws
            // InvalidCastException; a null one throws NullReferenceException instead of sorting
            // first.
            return string.Compare(this.Path, ((NavigationPath)obj).Path, StringComparison.Ordinal);
        }
    }
}
