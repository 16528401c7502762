namespace Cognex.Telvaren.UserInterface
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Class representing a UI property binding.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1036:OverrideMethodsOnComparableTypes", Justification = "This class represents a serializable string-like property.")]
    public class TelvarenUIBinding
    {
        /// <summary>
        /// A serialized binding has the form "{Binding Path=" + path + "}", for example "{Binding
        /// Path=A.B}".
        /// </summary>
        internal const string BindingPrefix = "{Binding Path=";
        private string _path;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenUIBinding"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public TelvarenUIBinding(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return BindingPrefix + _path + "}";
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes only the path, matching Equals; a null path throws here.
            return _path.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            TelvarenUIBinding other = obj as TelvarenUIBinding;
            // Two bindings are equal when their paths are equal, so two separate instances with
            // the same path compare equal.
            return other != null && other._path == _path;
        }

        /// <summary>
        /// Parse a string that represents a binding expression, and return the binding.
        /// </summary>
        /// <param name="str">Binding string.</param>
        /// <returns>TelvarenUIBinding.</returns>
        public static TelvarenUIBinding FromString(string str)
        {
            // Anything that lacks the prefix or the closing brace gives null rather than throwing.
            if (str != null && str.StartsWith(BindingPrefix) && str.EndsWith("}"))
            {
                // Takes the text between prefix and final brace; for "{Binding Path=X}" (16 chars)
                // that is Substring(14, 1), giving "X".
                return new TelvarenUIBinding(
                    str.Substring(
                        BindingPrefix.Length,
                        str.Length - BindingPrefix.Length - 1));
            }

            return null;
        }

        /// <summary>
        /// Gets/Sets the binding path.
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
    }
}
