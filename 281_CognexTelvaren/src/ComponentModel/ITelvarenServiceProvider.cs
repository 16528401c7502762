using System;

namespace Cognex.Telvaren.ComponentModel {
    /// <summary>
    /// Provides a mechanism for discovering and retrieving services.
    /// </summary>
    public interface ITelvarenServiceProvider {
        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        object GetService(Type serviceType);

        /// <summary>
        /// Raised when services are made available or are revoked.
        /// </summary>
        event EventHandler ServicesChanged;
    }
}
