/*
 * Turns status enum values into display strings: each GetString overload switches on its enum and
 * returns the matching static string from OpcServer, and falls back to the enum's ToString for any
 * value without a case. The three overloads do not depend on one another.
 */
namespace Cognex.InSight.Opc.Server.Resources
{
    using System.Resources;
    using System.Reflection;

    /// <summary>
    /// The class is abstract, so it cannot be created directly, and all its members are static.
    /// </summary>
    internal abstract class GlobalResources
    {
        /// <summary>
        /// The base name is the executing assembly's simple name plus .Resources.OpcServer, looked
        /// up in that same assembly; ResourceManager loads the resources lazily on first lookup,
        /// and this field is created once when the class is first used.
        /// </summary>
        private static ResourceManager _Resources = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".Resources.OpcServer", Assembly.GetExecutingAssembly());

        public static string GetString(StatusSource source)
        {
            switch (source)
            {
                case StatusSource.Server:
                    return (OpcServer.Server);
                case StatusSource.ConfigFile:
                    return (OpcServer.ConfigFile);
                case StatusSource.OpcEventLog:
                    return (OpcServer.OpcEventLog);
                // This covers StatusSource.Application, whose ToString gives "Application", and
                // any undefined value cast to the enum, which prints as its number; for example,
                // (StatusSource)9 gives "9".
                default:
                    return (source.ToString());
            }
        }

        public static string GetString(OpcClientState state)
        {
            // Every defined state from 0 through 14 has its own case.
            switch (state)
            {
                case OpcClientState.Uninitialized:
                    return (OpcServer.Uninitialized);

                case OpcClientState.Initialized:
                    return (OpcServer.Initialized);

                case OpcClientState.LibraryFailed:
                    return (OpcServer.LibraryFailed);

                case OpcClientState.DnsResolutionFailed:
                    return (OpcServer.DnsResolutionFailed);

                case OpcClientState.IncorrectLogin:
                    return (OpcServer.IncorrectLogin);

                case OpcClientState.ConnectionRejected:
                    return (OpcServer.ConnectionRejected);

                case OpcClientState.ConnectionClosed:
                    return (OpcServer.ConnectionClosed);

                case OpcClientState.OpcChannelFailedToInitialize:
                    return (OpcServer.OpcChannelFailedToInitialize);

                case OpcClientState.LoginSuccessful:
                    return (OpcServer.LoginSuccessful);

                case OpcClientState.UnexpectedLoginResponse:
                    return (OpcServer.UnexpectedLoginResponse);

                case OpcClientState.OpcXmlError:
                    return (OpcServer.OpcXmlError);

                case OpcClientState.ConnectionEstablished:
                    return (OpcServer.ConnectionEstablished);

                case OpcClientState.NoResponseReceived:
                    return (OpcServer.NoResponseReceived);

                case OpcClientState.FailedToSendData:
                    return (OpcServer.FailedToSendData);

                case OpcClientState.ConnectionDropped:
                    return (OpcServer.ConnectionDropped);

                // This is reached by ConfiguredForOPC (15) and NotConfiguredForOPC (16), which
                // print their member names, and by undefined values, which print as numbers.
                default:
                    return (state.ToString());
            }
        }

        public static string GetString(StatusDetail reason)
        {
            // The cases are not in enum order, and Success, None and ConfigCleared have no case.
            switch (reason)
            {
                case StatusDetail.Suspending:
                    return (OpcServer.Suspending);

                case StatusDetail.ConfigAccess:
                    return (OpcServer.ConfigAccess);

                case StatusDetail.ConfigRead:
                    return (OpcServer.ConfigRead);

                // This case also matches the alias configuration_error, which has the same value.
                case StatusDetail.ConfigInvalid:
                    return (OpcServer.ConfigInvalid);

                case StatusDetail.ConfigNotFound:
                    return (OpcServer.ConfigNotFound);

                case StatusDetail.ConfigInUse:
                    return (OpcServer.ConfigInUse);

                // Three cases map to resource members with a StatusDetail_ prefix, unlike the
                // rest.
                case StatusDetail.ConfigNoSensors:
                    return (OpcServer.StatusDetail_ConfigNoSensors);

                case StatusDetail.ConfigNoTags:
                    return (OpcServer.StatusDetail_ConfigNoTags);

                case StatusDetail.ComServerFailed:
                    return (OpcServer.ComServerFailed);

                case StatusDetail.FailedToLoadTags:
                    return (OpcServer.StatusDetail_FailedToLoadTags);

                case StatusDetail.StartSuspended:
                    return (OpcServer.StartSuspended);

                case StatusDetail.StartedRunning:
                    return (OpcServer.StartedRunning);

                case StatusDetail.StartRunningFailed:
                    return (OpcServer.StartRunningFailed);

                case StatusDetail.SuspendedDisconnected:
                    return (OpcServer.SuspendedDisconnected);

                case StatusDetail.OfflineStillConnected:
                    return (OpcServer.OfflineStillConnected);

                case StatusDetail.ConfigWritten:
                    return (OpcServer.ConfigWritten);

                // This is reached by Success, ConfigCleared and None; None shares its value with
                // the alias ok, and .NET does not define which of two same-valued names ToString
                // returns, so the text may be None or ok.
                default:
                    return (reason.ToString());
            }
        }
    }
}
