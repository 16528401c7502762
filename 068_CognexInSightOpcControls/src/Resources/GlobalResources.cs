/*
 * Turns OPC server and client enum values into localized display text and parses two kinds of that
 * text back into enum values. A static constructor builds one ResourceManager over the executing
 * assembly, and the text itself comes from the OpcControls properties. Each GetString overload
 * switches on its enum and, for any value it does not list, falls back to the enum's ToString
 * name. The two FromString methods compare against the same OpcControls texts that the matching
 * GetString overloads return, so text produced by GetString parses back to the value it came from
 * as long as those texts do not change between the calls.
 */
using System;
using System.Reflection;
using System.Resources;

using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls.Resources
{
    /// <summary>
    /// Provides convenient access to the Resources next to the assembly.
    /// </summary>
    public abstract class GlobalResources
    {
        /// <summary>
        /// Created once in the static constructor; its base name is the assembly's simple name
        /// followed by ".Resources.OpcServer", so an assembly named Foo looks up
        /// "Foo.Resources.OpcServer".
        /// </summary>
        private static ResourceManager _Resources;

        /// <summary>
        /// The runtime runs this once, before the first use of any static member; the class is
        /// abstract and holds only static members, so it is never instantiated.
        /// </summary>
        static GlobalResources()
        {
            // get the default assembly (the one where this class appears)
            // this must be before the resource manager, since it will use this assembly to get the resources
            // from it
            Assembly assembly = Assembly.GetExecutingAssembly();
            // the name of the assembly is embedded inside the resources, since they are not local
            _Resources = new ResourceManager(assembly.GetName().Name + ".Resources.OpcServer", Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Three sources have resource text; any other value, including an undefined cast such as
        /// (StatusSource)99, drops to the ToString fallback, which yields the name or, for
        /// undefined values, the number such as "99".
        /// </summary>
        public static string GetString(StatusSource source)
        {
            switch (source)
            {
                case StatusSource.Server: return OpcControls.Server;
                case StatusSource.ConfigFile: return OpcControls.ConfigFile;
                case StatusSource.OpcEventLog: return OpcControls.OpcEventLog;
            }
            return source.ToString();
        }

        /// <summary>
        /// Each listed client state has a resource property of the same name; adding a state to the
        /// enum without a case here shows its raw enum name instead of localized text.
        /// </summary>
        public static string GetString(OpcClientState state)
        {
            switch (state)
            {
                case OpcClientState.Uninitialized: return OpcControls.Uninitialized;
                case OpcClientState.Initialized: return OpcControls.Initialized;
                case OpcClientState.LibraryFailed: return OpcControls.LibraryFailed;
                case OpcClientState.DnsResolutionFailed: return OpcControls.DnsResolutionFailed;
                case OpcClientState.IncorrectLogin: return OpcControls.IncorrectLogin;
                case OpcClientState.ConnectionRejected: return OpcControls.ConnectionRejected;
                case OpcClientState.ConnectionClosed: return OpcControls.ConnectionClosed;
                case OpcClientState.OpcChannelFailedToInitialize: return OpcControls.OpcChannelFailedToInitialize;
                case OpcClientState.LoginSuccessful: return OpcControls.LoginSuccessful;
                case OpcClientState.UnexpectedLoginResponse: return OpcControls.UnexpectedLoginResponse;
                case OpcClientState.OpcXmlError: return OpcControls.OpcXmlError;
                case OpcClientState.ConnectionEstablished: return OpcControls.ConnectionEstablished;
                case OpcClientState.NoResponseReceived: return OpcControls.NoResponseReceived;
                case OpcClientState.FailedToSendData: return OpcControls.FailedToSendData;
                case OpcClientState.ConnectionDropped: return OpcControls.ConnectionDropped;
            }
            return state.ToString();
        }

        /// <summary>
        /// Default gets its own resource text like the named languages, rather than being resolved
        /// to any culture here.
        /// </summary>
        public static string GetString(Language language)
        {
            switch (language)
            {
                case Language.Default: return OpcControls.Default;
                case Language.English: return OpcControls.English;
                case Language.Japanese: return OpcControls.Japanese;
                case Language.German: return OpcControls.German;
                case Language.French: return OpcControls.French;
                case Language.Spanish: return OpcControls.Spanish;
                case Language.Chinese: return OpcControls.Chinese;
                case Language.Korean: return OpcControls.Korean;
            }
            return language.ToString();
        }

        /// <summary>
        /// Unlike the other overloads, the resource keys here carry an "Opc" prefix, so Running
        /// reads OpcRunning and Suspended reads OpcSuspended; the key is not simply the enum name.
        /// </summary>
        public static string GetString(OpcServerState state)
        {
            switch (state)
            {
                case OpcServerState.Running: return OpcControls.OpcRunning;
                case OpcServerState.OpcFailed: return OpcControls.OpcFailed;
                case OpcServerState.OpcNoConfig: return OpcControls.OpcNoConfig;
                case OpcServerState.Suspended: return OpcControls.OpcSuspended;
                case OpcServerState.OpcTest: return OpcControls.OpcTest;
                case OpcServerState.OpcDisconnected: return OpcControls.OpcDisconnected;
            }
            return state.ToString();
        }

        /// <summary>
        /// Uses string ==, an exact, case-sensitive ordinal match against the current resource
        /// texts; any other input, including null, empty or a differently cased spelling, returns
        /// Invalid.
        /// </summary>
        internal static OpcTag.DataType DataTypeFromString(string type)
        {
            if (type == OpcControls.Float) return OpcTag.DataType.Float;
            if (type == OpcControls.String) return OpcTag.DataType.String;
            if (type == OpcControls.Integer) return OpcTag.DataType.Integer;
            if (type == OpcControls.Boolean) return OpcTag.DataType.Boolean;
            return OpcTag.DataType.Invalid;
        }

        /// <summary>
        /// Invalid has its own text here, and DataTypeFromString still returns Invalid for it
        /// because that text matches none of the four checks and reaches the final return.
        /// </summary>
        public static string GetString(OpcTag.DataType dataType)
        {
            switch (dataType)
            {
                case OpcTag.DataType.Invalid : return OpcControls.Invalid;
                case OpcTag.DataType.Boolean: return OpcControls.Boolean;
                case OpcTag.DataType.String: return OpcControls.String;
                case OpcTag.DataType.Integer: return OpcControls.Integer;
                case OpcTag.DataType.Float: return OpcControls.Float;
            }
            return dataType.ToString();
        }

        /// <summary>
        /// Unlike DataTypeFromString, unmatched input, including null or empty text, returns Read
        /// rather than a distinct invalid value, so a caller cannot tell bad text from a real Read.
        /// The checks run in order, so if two resource texts were identical, the earlier check
        /// would win.
        /// </summary>
        internal static OpcAccessRights AccessRightsFromString(string rights)
        {
            if (rights == OpcControls.ReadWrite) return OpcAccessRights.ReadWrite;
            if (rights == OpcControls.Read) return OpcAccessRights.Read;
            if (rights == OpcControls.Write) return OpcAccessRights.Write;
            return OpcAccessRights.Read;
        }

        public static string GetString(OpcAccessRights rights)
        {
            switch (rights)
            {
                case OpcAccessRights.Read: return OpcControls.Read;
                case OpcAccessRights.Write: return OpcControls.Write;
                case OpcAccessRights.ReadWrite: return OpcControls.ReadWrite;
            }
            return rights.ToString();
        }

        /// <summary>
        /// Maps each listed quality to the resource property of the same name; unlisted values show
        /// their enum name.
        /// </summary>
        public static string GetString(OpcQuality quality)
        {
            switch (quality)
            {
                case OpcQuality.Uncertain: return OpcControls.Uncertain;
                case OpcQuality.Bad: return OpcControls.Bad;
                case OpcQuality.Good: return OpcControls.Good;
                case OpcQuality.ConfigurationError: return OpcControls.ConfigurationError;
                case OpcQuality.BadNotConnected: return OpcControls.BadNotConnected;
                case OpcQuality.BadDeviceFailure: return OpcControls.BadDeviceFailure;
                case OpcQuality.BadSensorFailure: return OpcControls.BadSensorFailure;
                case OpcQuality.BadLastKnown: return OpcControls.BadLastKnown;
                case OpcQuality.BadCommFailure: return OpcControls.BadCommFailure;
                case OpcQuality.BadOutOfService: return OpcControls.BadOutOfService;
            }
            return quality.ToString();
        }

        /// <summary>
        /// The parameter is named reason, and each listed detail maps to the resource property of
        /// the same name.
        /// </summary>
        public static string GetString(StatusDetail reason)
        {
            switch (reason)
            {
                case StatusDetail.Suspending: return OpcControls.Suspending;
                case StatusDetail.ConfigAccess: return OpcControls.ConfigAccess;
                case StatusDetail.ConfigRead: return OpcControls.ConfigRead;
                case StatusDetail.ConfigInvalid: return OpcControls.ConfigInvalid;
                case StatusDetail.ConfigNotFound: return OpcControls.ConfigNotFound;
                case StatusDetail.ConfigInUse: return OpcControls.ConfigInUse;
                case StatusDetail.ComServerFailed: return OpcControls.ComServerFailed;
                case StatusDetail.StartSuspended: return OpcControls.StartSuspended;
                case StatusDetail.StartedRunning: return OpcControls.StartedRunning;
                case StatusDetail.StartRunningFailed: return OpcControls.StartRunningFailed;
                case StatusDetail.SuspendedDisconnected: return OpcControls.SuspendedDisconnected;
                case StatusDetail.OfflineStillConnected: return OpcControls.OfflineStillConnected;
                case StatusDetail.ConfigWritten: return OpcControls.ConfigWritten;
            }
            // Reached only for values with no case above; it returns the enum name, or the number
            // for an undefined value.
            return reason.ToString();
        }
    }
}
