namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    using System;
    using System.ComponentModel;
    using Core;
    using Core.Internal;

    /// <summary>
    /// This class allows tracking of a web page in the case that it is renamed.
    /// </summary>
    [TypeConverter(typeof(WebPageNameWrapperConverter))]
    public class WebPageNameWrapper
    {
        /// <summary>
        /// The reference is created with no register. The page is identified only through the
        /// Address set in the constructor.
        /// </summary>
        private readonly Reference<IApplicationComponent> reference = new Reference<IApplicationComponent>((IRegister)null);

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPageNameWrapper"/> class.
        /// The component is found via a <see cref="Reference{TSource}"/>.
        /// </summary>
        /// <param name="componentName">The component name.</param>
        public WebPageNameWrapper(string componentName)
        {
            this.reference.Address = "reference://" + componentName;
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance first looking up the <see cref="Reference{IApplicationComponent}.Source"/> and performing <see cref="object.ToString" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Reports the page's current short name, so the text follows renames. Returns an empty
            // string when the reference is not connected or the source has no handle.
            if (this.reference.IsConnected && this.reference.Source.Handle != null)
            {
                return (string)this.reference.Source.Handle.ShortName;
            }

            return string.Empty;
        }

        /// <summary>Indicates whether the current object is equal to another object.</summary>
        /// <returns>Indicates whether the current object is equal to another object.
        /// true if the current object is equal to the other parameter; otherwise, false.</returns>
        /// <param name="other">An object to compare with this object.</param>
        protected bool Equals(WebPageNameWrapper other)
        {
            // Compares the resolved sources, not the names. Two wrappers whose sources are both
            // null count as equal.
            return Equals(this.reference.Source, other.reference.Source);
        }

        /// <summary>
        /// Gets the source components hash code.
        /// If there is no source component, the default hash code of zero is returned.
        /// </summary>
        /// <returns>The hash code of the component.</returns>
        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing the source. The value changes once the source
            // resolves, so a wrapper should not be used as a hash key before then.
            return this.reference.Source != null ? this.reference.Source.GetHashCode() : 0;
        }

        /// <summary>
        /// Returns true if the parameter is a <see cref="WebPageNameWrapper"/> or a <see cref="string" />.
        /// Returns the result of the equality when the object is a <see cref="WebPageNameWrapper"/>.
        /// Returns the result of the <see cref="object.ToString"/> equality when the object is a <see cref="string" />.
        /// Returns false for any other type of object.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to check for equality with this <see cref="WebPageNameWrapper" />.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument matches neither pattern and returns false.
            if (obj is WebPageNameWrapper wrapper)
            {
                return this.Equals(wrapper);
            }

            if (obj is string stringComponentName)
            {
                // Matches the page's current name. For example, "Page1" equals a wrapper whose
                // page is currently named Page1, and an unresolved wrapper equals "". Only this
                // direction holds, because string.Equals knows nothing of the wrapper.
                return stringComponentName == this.ToString();
            }

            return false;
        }
    }
}
