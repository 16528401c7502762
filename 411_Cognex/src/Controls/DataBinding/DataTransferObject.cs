namespace Cognex.Controls.DataBinding
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using System.Annotations;

    /// <summary>
    /// Not intended for direct use.
    /// </summary>
    public abstract class DataTransferObject : INotifyPropertyChanged
    {
        /// <summary>
        /// Internal constructor restricts derivation to this assembly, so outside types must go
        /// through DataTransferObject&lt;T&gt;.
        /// </summary>
        internal DataTransferObject() { }

        /// <summary>
        /// Fired when a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the INPC framework to notify subscribers that a property has been changed.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        [NotifyPropertyChangedInvocator]
        [SuppressMessage("ReSharper", "RedundantNameQualifier"), SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        protected internal virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first avoids a null call if the last subscriber detaches
            // between the check and the invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Intended to be used as a storage object for UI components, 
    /// generates a class that implements propertychanged to automatically
    /// notify bound properties.
    /// </summary>
    /// <typeparam name="T">Generation type provided to ensure proper return type for creation.</typeparam>
    public abstract class DataTransferObject<T> : DataTransferObject where T : DataTransferObject<T>, new()
    {

        /// <summary>
        /// Generates a DTO
        /// </summary>
        /// <returns>Generated DTO</returns>
        public static T Create()
        {
            // Returns an instance of a runtime subclass of T, not T itself; a sealed T is rejected
            // by the builder.
            return DtoNotifyPropertyChangedBuilder.NewProxyOf<T>();
        }
    }
}
