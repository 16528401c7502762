using System;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Pairs a type with a construction method for creating the UIActionProvider
    /// </summary>
    internal sealed class UIActionProviderKey
    {
        /// <summary>
        /// Gets the type key
        /// </summary>
        public Type Key
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the construction method
        /// </summary>
        public Func<object, UIActionProvider> Provider
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the UIActionProviderKey class from the type key and construction method
        /// </summary>
        public UIActionProviderKey(Type key, Func<object, UIActionProvider> provider)
        {
            // Key is compared with both equality and IsSubclassOf in UIAction, so it should be a
            // class type that the wrapped controls derive from.
            Key = key;
            // The factory receives the wrapped object as object and must cast it to the type given
            // in Key.
            Provider = provider;
        }
    }
}
