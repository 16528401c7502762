using System;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenSystemManager : ITelvarenComponent, ITelvarenNamedItem, IDisposable, ITelvarenServiceProvider
    {
        bool CanConnect(ITelvarenConnectionParameters parameters, Type service);

        /// <summary>
        /// Recognizes a connection string/
        /// </summary>
        /// <param name="connectionString">A system-specific connection string</param>
        /// <remarks>
        /// This method returns true if the specified connection string is recognized as valid by
        /// the plugin implementing the interface.  This method should not attempt to create the
        /// connection, only determine if the connection string is valid for this Plugin.
        /// </remarks>
        bool RecognizeSystem(string connectionString);

        /// <summary>
        /// Use RecognizeSystem first to pick the manager whose plugin accepts this connection
        /// string.
        /// </summary>
        ITelvarenSystem GetSystem(string connectionString);

        /// <summary>
        /// service names the interface wanted from the connection; BeginConnect is the form that
        /// reports progress through ITelvarenAsyncMethod.
        /// </summary>
        object Connect(ITelvarenConnectionParameters parameters, Type service);

        ITelvarenAsyncMethod BeginConnect(ITelvarenConnectionParameters parameters, Type service);

        ITelvarenSystemTypeInformation[] GetSystemTypes();

        ITelvarenSystemTypeInformation GetSystemType(ITelvarenConnectionParameters parameters);
    }
}
