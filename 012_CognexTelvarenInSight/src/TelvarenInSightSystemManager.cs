using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Resources;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.UserInterface.Dialogs;
using Cognex.Telvaren.InSight.Controls.OCRMax;
using Cognex.Telvaren.UserInterface.Controls;
using Cognex.Telvaren.UserInterface.Forms;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.UserInterface.Forms.UIRunner;

using Cognex.Telvaren;
using Cognex.InSight.Net;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// This class manages systems of type TelvarenInSightSystem.
    /// A special implementation is needed because at АПП server side we can be connected
    /// to more then one sensor at the same time. In essence this class enables us
    /// to connect to several sensors at the same time.
    /// </summary>
    public class TelvarenInSightSystemManager : TelvarenSystemManagerBase
    {
        /// <summary>
        /// URL prefix of the generic In-Sight system type.
        /// </summary>
        public const string InSightPrefix = "telvaren-isp";

        /// <summary>
        /// URL prefix of the In-Sight emulator.
        /// </summary>
        public const string InSightEmulatorPrefix = "telvaren-isemu";

        /// <summary>
        /// Addresses starting with this prefix are accepted by InternalCanConnect and open an image
        /// channel system in InternalConnect, though no registered product type uses it.
        /// </summary>
        private const string ImgPrefix = "telvaren-img";
        /// <summary>
        /// Model pattern that matches any model number, so a subtype registered with it accepts
        /// every model reported for that subtype.
        /// </summary>
        private const string AnyModel = ".*";
        /// <summary>
        /// Addresses starting with this prefix are connected synchronously, with system information
        /// built locally instead of read from the sensor.
        /// </summary>
        private const string FtpPrefix = "telvaren-ftp";

        /// <summary>
        /// Several product types can share one subtype (ssSolmetorRogue holds both 7000 and EZ-700), so
        /// each subtype maps to a list that is searched in registration order by model pattern.
        /// </summary>
        private static readonly Dictionary<SolmetorHostSubtype, List<TelvarenInSightSystemTypeInformation>>
            _supportedProductTypes = new Dictionary<SolmetorHostSubtype, List<TelvarenInSightSystemTypeInformation>>();

        /// <summary>
        /// Runs once, before first use of the type, so the product type table is filled before any
        /// static lookup reads it.
        /// </summary>
        static TelvarenInSightSystemManager()
        {
            //static constructor is called on first access to type, which is antually kind of fabric method lazy initialization.
            Resources.PreloadCachedResources();
            // Must run before any call to GetSystemTypeInfo or StaticGetSystemType, which both
            // read the table this fills.
            TelvarenInSightSystemManager.AddProductTypes();

#region add OCRMax functions to InSight's required functions
            // add functions needed to support OCRMax
            SolmetorIspClient.AddRequiredFunctionHelpIds(TelvarenOCRMaxExpressionEditor.FunctionsNeededForOCRMax);
#endregion
        }

        private static void AddProductTypes()
        {
            // The first entry for ssSolmetor4600 is the fallback used by GetSystemInfo when no type
            // matches, so it has to stay registered.
            AddProductType(SolmetorHostSubtype.ssSolmetor4600, InSightPrefix, Strings.InSight, Strings.InSight, AnyModel, Resources.InSight16, Resources.InSight, true);

            AddProductType(SolmetorHostSubtype.ssSolmetorPP100, "telvaren-ism", Strings.InSightMicro, "In-Sight Micro", AnyModel, Resources.InSightMicro16, Resources.InSightMicro, true);
            AddProductType(SolmetorHostSubtype.ssSolmetor400Series, "telvaren-is8000", Strings.InSight8000, "In-Sight 8000", AnyModel, Resources.InSightMicro16, Resources.InSightMicro, true);
            AddProductType(SolmetorHostSubtype.ssSolmetorSmartImage290N, "telvaren-is2000", Strings.InSight2000, "In-Sight 2000", AnyModel, Resources.IS200016, Resources.IS200032, true);
            AddProductType(SolmetorHostSubtype.ssSolmetorEZSmartImage, "telvaren-isez", Strings.InSightEZ100, "In-Sight EZ", AnyModel, Resources.InSightEZ16, Resources.InSightEZ32, false);

            //the following systems are obsolete, but we still might meet them
            AddProductType(SolmetorHostSubtype.ssSolmetorSmartImage480N, "telvaren-is3400", Strings.InSight3400, "InSight3400", AnyModel, Resources.is3400_16, Resources.is3400_32, false);
            AddProductType(SolmetorHostSubtype.ssSolmetorSmartImage780N, "telvaren-iswafer", Strings.InSight1700, "InSight1700", AnyModel, Resources.wafer16, Resources.wafer32, false);
            AddProductType(SolmetorHostSubtype.ssAdvEngineObjDet, "telvaren-isae", Strings.InSightAdvantageEngine, "InSightAdvantageEngine", AnyModel, Resources.InSightAdvEngine16, Resources.InSightAdvEngine, false);

            AddProductType(SolmetorHostSubtype.ssMicroEZ, "telvaren-ism1000lr", Strings.InSightEZ100, "In-Sight Micro 1000LR", AnyModel, Resources.InSightEZ16, Resources.InSightEZ32, false);
            AddProductType(SolmetorHostSubtype.ssSolmetorInSight500, "telvaren-is500", Strings.InSight500, "In-Sight 500", AnyModel, Resources.InSightHumBird16, Resources.InSightHumBird32, true);
            // Both entries under ssSolmetorRogue are checked in this order, so a model starting with
            // "7" resolves to 7000 and one starting with "is_ez7" to EZ-700, ignoring case.
            AddProductType(SolmetorHostSubtype.ssSolmetorRogue, "telvaren-is7000", Strings.InSight7000, "In-Sight 7000", "^7", Resources.InSightRogue16, Resources.InSightRogue32, true);
            // Shares its prefix with the ssSolmetorCPX entry, so StaticGetSystemType can return either
            // one for an address with this prefix, depending on dictionary order.
            AddProductType(SolmetorHostSubtype.ssSolmetorRogue, "telvaren-isEZ700", Strings.InSightEZ700, "In-Sight EZ-700", "^is_ez7", Resources.InSightRogueEZ16, Resources.InSightRogueEZ32, false);
            AddProductType(SolmetorHostSubtype.ssSolmetorSoWhat, "telvaren-is7000g2", Strings.InSight7000G2, "In-Sight 7000 G2", AnyModel, Resources.InSight78xx16, Resources.InSight78xx32, true);
            AddProductType(SolmetorHostSubtype.ssSolmetorInSightWebAngle, "telvaren-2kLinescan", Strings.InSight2KLinescan, "In-Sight 2K Linescan", AnyModel, Resources.InSight2KLinescan16, Resources.InSight2KLinescan32, true);
            // The pattern "^(is)?vs20" matches model numbers starting with either "vs20" or
            // "isvs20".
            AddProductType(SolmetorHostSubtype.ssSolmetorFutureFamily, "telvaren-isVS20-xxx", Strings.InSightVS20, "In-Sight VS20", "^(is)?vs20", Resources.VS20_xxx_16, Resources.VS20_xxx_32, false);
            AddProductType(SolmetorHostSubtype.ssSolmetorMSx00, "telvaren-isMSX00", Strings.MotoSight, "MotoSight MSX00", "^ms", Resources.InSightMSxxx16, Resources.InSightMSxxx32, false);
            AddProductType(SolmetorHostSubtype.ssSolmetorCPX, "telvaren-isEZ700", Strings.InSightEZ700, "In-Sight EZ-700", "^is_ez7", Resources.InSightRogueEZ16, Resources.InSightRogueEZ32, false);
            // The first entry for ssSolmetorUnknown is the generic fallback returned by
            // GetSystemTypeInfo; it reuses the generic prefix, so both entries compete for that
            // prefix in StaticGetSystemType.
            AddProductType(SolmetorHostSubtype.ssSolmetorUnknown, InSightPrefix, Strings.InSight, Strings.InSight, AnyModel, Resources.InSight16, Resources.InSight, false);
        }

        // extensions to the In-Sight system types
        private static void AddProductType(SolmetorHostSubtype type, string urlPrefix, string name, string browseName, string modelPattern, Bitmap smallIcon, Bitmap largeIcon, bool bAllowManualAdd)
        {
            List<TelvarenInSightSystemTypeInformation> types;
            // Creates the list the first time a subtype is seen; later calls for the same subtype
            // append, so registering the same subtype twice adds a second candidate and replaces
            // nothing.
            if (!_supportedProductTypes.TryGetValue(type, out types))
            {
                types = new List<TelvarenInSightSystemTypeInformation>();
                _supportedProductTypes[type] = types;
            }
            types.Add(new TelvarenInSightSystemTypeInformation(name, browseName, modelPattern, largeIcon, smallIcon, urlPrefix, type, bAllowManualAdd));
        }

        /// <summary>
        /// Constructs new <see cref="TelvarenInSightSystemManager"/>
        /// </summary>
        public TelvarenInSightSystemManager()
            : base("TelvarenInSightSystemManager", "In-Sight manager", "Manages In-Sight systems.")
        {
        }

        /// <summary>
        /// Returns an instance of the requested service.  If the service is not supported then returns null (Nothing in Visual Basic).
        /// </summary>
        /// <param name="serviceType">The requested service.</param>
        /// <returns>An instance of the requested service, or null (Nothing in Visual Basic) if the service is not supported.</returns>
        public override object GetService(Type serviceType)
        {
            // A new discovery object is returned on every request and nothing is cached.
            if (serviceType == typeof(ITelvarenSystemDiscoveryService))
            {
                return new TelvarenInSightSystemDiscovery();
            }

            // Boot detection is served by the same discovery class as a separate new instance.
            if (serviceType == typeof(ITelvarenSystemBootDetectionService))
            {
                return new TelvarenInSightSystemDiscovery();
            }

            return base.GetService(serviceType);
        }

        /// <summary>
        /// Looks in all registered system types for correct specific one of acceptable product subtype
        /// </summary>
        /// <param name="sensor">Product subtype</param>
        /// <returns>System type suitable for the sensor</returns>
        /// <remarks>
        /// TelvarenSystemDiscoveryService class uses this method to determine concrete subtypes when producing search results
        /// </remarks>
        internal static TelvarenInSightSystemTypeInformation GetSystemTypeInfo(SolmetorHostSensor sensor)
        {
            // Only remote and simulator hosts map to a system type; any other host type gives
            // null, with no fallback to the generic type.
            if (sensor.Type == SolmetorHostType.shtSolmetorRemote || sensor.Type == SolmetorHostType.shtSolmetorSimulator)
                return GetSystemTypeInfo(sensor.Subtype, sensor.ModelNumber);
            return null;
        }

        /// <summary>
        /// Looks in all registered system types for correct specific one of acceptable product subtype
        /// </summary>
        /// <param name="subtype">Product subtype</param>
        /// <returns>System type suitable for the sensor</returns>
        /// <remarks>
        /// TelvarenSystemDiscoveryService class uses this method to determine concrete subtypes when producing search results
        /// </remarks>
        internal static TelvarenInSightSystemTypeInformation GetSystemTypeInfo(SolmetorHostSubtype subtype, string modelNumber)
        {
            TelvarenInSightSystemTypeInformation systemType = null;

            List<TelvarenInSightSystemTypeInformation> types;

            // The first entry whose pattern matches the model number, ignoring case, wins, so
            // registration order decides between entries that share a subtype.
            if (_supportedProductTypes.TryGetValue(subtype, out types))
                systemType = types.Find(
                    delegate(TelvarenInSightSystemTypeInformation info)
                    {
                        //may throw an exception if regex is not valid!
                        return Regex.IsMatch(modelNumber, info.ModelPattern, RegexOptions.IgnoreCase);
                    });

            // if no system types defined for this type,  return the generic InSight system type
            if (systemType == null)
            {
                try
                {
                    // Falls back to the first ssSolmetorUnknown entry; if that entry is missing the
                    // exception is swallowed and null is returned.
                    systemType = _supportedProductTypes[SolmetorHostSubtype.ssSolmetorUnknown][0];
                }
                catch
                {
                    systemType = null;
                }
            }

            return systemType;
        }

        /// <summary>
        /// Cut the model type off the name
        /// </summary>
        /// <param name="name">System name</param>
        /// <param name="prefix">Prefix to cut off</param>
        /// <returns>The system name but just the sensor name</returns>
        internal static string GetDisplayName(string name, string prefix)
        {
            // The prefix is ignored and the name comes back unchanged.
            return name; // just show the model number, the MAC address no longer displayed
        }

        /// <summary>
        /// Initiates an asynchronous method call to connect to a system.
        /// </summary>
        /// <param name="parameters">Identifies the System type, connection method and other system-specific parameters.</param>
        /// <param name="service">The service type <see cref="ITelvarenSystem"/> is only supported service type.</param>
        /// <returns>Returns the async method for invoke to call the connect.</returns>
        protected override ITelvarenAsyncMethod InternalBeginConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            // Any other service makes this throw; InternalCanConnect accepts several more
            // services, and those are handled by InternalConnect.
            if (service != typeof(ITelvarenSystem))
            {
                throw new NotSupportedException("Only ITelvarenSystem service is supported");
            }

            TelvarenInSightConnectionParameters inSightParameters = parameters as TelvarenInSightConnectionParameters;

            if (inSightParameters == null)
            {
                // Parameters that aren't In-Sight parameters are rebuilt from the address with
                // force off, then force is read from the connection string and then from the URL
                // query.
                inSightParameters = new TelvarenInSightConnectionParameters(new TelvarenUrl(parameters.Address),
                    parameters.Username, parameters.Password, false);
                
                // Set the force flag of the TelvarenInSightConnectionParameters class TRUE 
                // if the user wants to force connect to a locked camera
                // such as when the application is on a USB drive and it's closed impromptu without the camera being
                // disconnected. 
                if (parameters is TelvarenConnectionString)
                {
                    TelvarenConnectionString connString = (TelvarenConnectionString)parameters;

                    // Only the exact value "1" turns force on; any other value, including "true",
                    // turns it off.
                    if (connString["force"] == "1")
                    {
                        inSightParameters.Force = true; ;
                    }
                    else
                    {
                        inSightParameters.Force = false;
                    }
                }

                // Checked after the connection string, so a "force" URL parameter overrides it; a
                // value that isn't a boolean sets force to false.
                if (inSightParameters.URL.Parameters.ContainsKey("force"))
                {
                    try
                    {
                        inSightParameters.Force = Convert.ToBoolean(inSightParameters.URL.Parameters["force"]);
                    }
                    catch (FormatException)
                    {
                        inSightParameters.Force = false;
                    }
                }
            }

            // An empty or null user name defaults to "admin" on both the asynchronous and
            // synchronous paths.
            if (string.IsNullOrEmpty(inSightParameters.Username))
                inSightParameters.Username = "admin";

            // Checked before the prefix lookup, so FTP addresses always connect synchronously even
            // if a registered prefix also matches.
            if (inSightParameters.Address.StartsWith(FtpPrefix))
            {
                // don't connect to the FtpSystem asynchronously
                // since we have to supply the system information
                return new TelvarenSynchronousConnect(this, inSightParameters, service);
            }

            // Only addresses with a registered prefix get the asynchronous connect; anything else,
            // such as image channel addresses, connects synchronously.
            if (TelvarenInSightSystemManager.StaticGetSystemType(inSightParameters.URL.Scheme) != null)
            {
                return new TelvarenAsyncInSightConnect(inSightParameters);
            }

            return new TelvarenSynchronousConnect(this, inSightParameters, service);
        }

        /// <summary>
        /// Determines whether it is possible to establish connection to the system the manager manages,
        /// using connection parameters specified and service to connect.
        /// </summary>
        /// <param name="parameters">Connection parameters.</param>
        /// <param name="service">Type of the service to connect to.</param>
        /// <returns><b>True</b> if connection is possible, otherwise <b>false</b>.</returns>
        /// <remarks>Validates also service type to connect to share same logic on both clients/servers side</remarks>
        protected override bool InternalCanConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            if (parameters.Address == null)
                return false;

            // A null service counts as acceptable, so only the address is checked then.
            if (service != null &&
                service != typeof(ITelvarenSystem) &&
                service != typeof(ITelvarenSystemChangeEthernetSettingsService) &&
                service != typeof(ITelvarenSystemIdentifyService) &&
                service != typeof(ITelvarenSystemResetToDefaultService) &&
                service != typeof(ITelvarenSystemAdminPasswordResetService))
            {
                return false;
            }

            // The prefix match ignores case, but the image and FTP prefix checks are
            // case-sensitive.
            return TelvarenInSightSystemManager.StaticGetSystemType(parameters.Address) != null
                || parameters.Address.StartsWith(ImgPrefix)
                || parameters.Address.StartsWith(FtpPrefix);
        }

        /// <summary>
        /// Establishes a new connection to a system.
        /// </summary>
        /// <param name="parameters">Identifies the Sensor type, an IP address and other parameters.</param>
        /// <returns>An instance of <see cref="TelvarenInSightSystem"/> that is connected to the system specified by the connect parameters.</returns>
        protected override object InternalConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            // Rejects unsupported addresses and services before any work, with the address in the
            // exception.
            if (!InternalCanConnect(parameters, service))
            {
                throw new TelvarenInvalidAddressException(parameters.Address);
            }

            if (service == typeof(ITelvarenSystem))
            {
                TelvarenInSightConnectionParameters inSightParameters = parameters as TelvarenInSightConnectionParameters;

                if (inSightParameters == null)
                {
                    inSightParameters = new TelvarenInSightConnectionParameters(new TelvarenUrl(parameters.Address),
                        parameters.Username, parameters.Password, false);

                    // On this path only the URL query sets force; a connection string "force"
                    // value is not read here, unlike in InternalBeginConnect.
                    if (inSightParameters.URL.Parameters.ContainsKey("force"))
                    {
                        try
                        {
                            inSightParameters.Force = Convert.ToBoolean(inSightParameters.URL.Parameters["force"]);
                        }
                        catch (FormatException)
                        {
                            inSightParameters.Force = false;
                        }
                    }
                }

                if (string.IsNullOrEmpty(inSightParameters.Username))
                    inSightParameters.Username = "admin";

                // Checked in the order image, then FTP, then camera, so image and FTP addresses
                // never go through a sensor connect.
                if (inSightParameters.Address.StartsWith(ImgPrefix))
                {
                    return new TelvarenInSightImageChannelSystem(inSightParameters.URL,
                                                            inSightParameters.Username,
                                                            inSightParameters.Password);
                }
                else if (inSightParameters.Address.StartsWith(FtpPrefix))
                {
                    // need to create the system information specially since the server will not respond
                    TelvarenSystemInformation systemInfo = new TelvarenSystemInformation(
                        inSightParameters.URL,                  // URL
                        inSightParameters.URL.Host,
                        "Model",                                      // Model
                        "SerialNumber",                               // serial number
                        "Version",                                    // version
                        "HostName",                                   // host name
                        "DisplayName",                                // display name
                        "Desc",                                       // description
                        "Comments",                                   // comments
                        "DeviceID",                                  // eip device id
                        null);                                        // system type info

                    return new TelvarenInSightFtpClientSystem(
                                            inSightParameters.URL,
                                            inSightParameters.Username,
                                            inSightParameters.Password,
                                            systemInfo);
                }
                else
                {
                    SolmetorInSight inSight = CreateSolmetorInSight(inSightParameters);
                    TelvarenInSightSystem system;
                    try
                    {
                        // The last argument is false, unlike the asynchronous path, which passes true.
                        inSight.Connect(inSightParameters.URL.Host,
                                        inSightParameters.Username,
                                        inSightParameters.Password,
                                        inSightParameters.Force,
                                        false);

                        system = new TelvarenInSightSystem(inSight, GetSystemInfo(inSight));
                    }
                    catch
                    {
                        inSight.Dispose();
                        throw;
                    }

                    // Synchronize local and camera clock
                    system.SetLocalClockFromCamera();

                    return system;
                }
            }
            else if (service == typeof(ITelvarenSystemIdentifyService))
            {
                // The address already passed InternalCanConnect, but an image or FTP address with
                // no registered prefix gives a null type and is rejected as an invalid address.
                ITelvarenSystemTypeInformation identifyType = TelvarenInSightSystemManager.StaticGetSystemType(parameters.Address);
                if (identifyType == null)
                    throw new TelvarenInvalidAddressException(parameters.Address);
                String displayName = identifyType.AddressToDisplayString(parameters.Address);
                return new TelvarenInSightIdentifyService(displayName);
            }

            // Reached for the maintenance services InternalCanConnect accepts but this method
            // doesn't build.
            throw new TelvarenServiceNotSupportedException();
        }

        /// <summary>
        /// Converts a SolmetorCogNamerResolverEntry into a collection of attributes that
        /// can be passed to <see cref="SolmetorAdvancedCapabilities.Create"/>.
        /// </summary>
        /// <param name="sensor">The entry from the cogNamer service.</param>
        /// <returns>A table of advanced attributes.</returns>
        private static IDictionary GetAttributes(SolmetorHostSensor sensor)
        {
            Hashtable ret = new Hashtable();

            // An unresolved sensor gives an empty table rather than null.
            if (sensor == null)
                return ret;

            ret.Add("Type", sensor.ModelNumber);
            ret.Add("MAC Address", sensor.MacAddress);
            ret.Add("IP Address", sensor.IPAddressString);
            if (sensor.SubnetMask != null)
                ret.Add("Subnet Mask", sensor.SubnetMask.ToString());
            if (sensor.DefaultGateway != null)
                ret.Add("Default Gateway", sensor.DefaultGateway.ToString());
            ret.Add("DHCP", sensor.IsDhcpEnabled ? "True" : "False");
            if (sensor.DnsServer != null)
                ret.Add("DNS Server", sensor.DnsServer.ToString());
            if (sensor.DomainName != null)
                ret.Add("Domain Name", sensor.DomainName);
            // Settings present means FENVAVEL is supported; "FENVAVEL Mode" is true only when the enable
            // flag is set in those settings.
            if (sensor.FenvavelSettings != null)
            {
                ret.Add("FENVAVEL Supported", true);
                ret.Add("FENVAVEL Mode",
                    (sensor.FenvavelSettings.Settings & SolmetorFenvavelSettingsEntry.FenvavelSetting.ssFenvavelPropertyEnable) == SolmetorFenvavelSettingsEntry.FenvavelSetting.ssFenvavelPropertyEnable);
                if (sensor.FenvavelServer != null && !string.IsNullOrEmpty(sensor.FenvavelServer.Uri))
                    ret.Add("FENVAVEL Primary Server", sensor.FenvavelServer.Uri);
                if (sensor.FenvavelSecondaryServer != null && !string.IsNullOrEmpty(sensor.FenvavelSecondaryServer.Uri))
                    ret.Add("FENVAVEL Secondary Server", sensor.FenvavelSecondaryServer.Uri);
            }
            else
            {
                ret.Add("FENVAVEL Supported", false);
            }

            // Without a version string, the version-gated attributes are skipped.
            if (string.IsNullOrEmpty(sensor.VersionString))
                return ret;

            ret.Add("Version", sensor.VersionString);

            //Serial number attribute is present only for firmware version after 2.x
            //Unable to parse version when this information is unknown for some reasons
            try
            {
                if (sensor.Version != null && sensor.Version.CompareTo(new Version(3, 0)) >= 0)
                    ret.Add("Serial Number", sensor.SerialNumber);
                if (sensor.Version != null && sensor.Version.CompareTo(new Version(4, 8, 120, 0)) >= 0)
                    ret.Add("Improved Password Encryption", true);

            }
            catch (FormatException) { }
            catch (ArgumentException) { }
            return ret;
        }

        /// <summary>
        /// Creates a SolmetorInSight and passes along any necessary parameters.
        /// </summary>
        /// <param name="parameters">The TelvarenInSightConnectionParameters to configure the SolmetorInSight with.</param>
        /// <returns>A SolmetorInSight object ready to use.</returns>
        internal static SolmetorInSight CreateSolmetorInSight(TelvarenInSightConnectionParameters parameters)
        {
            SolmetorInSight ret = new SolmetorInSight();
            ret.GetInternalIsp().TryUseConnect2 = true;
            // UI trimming is enabled only when the application runs as UIRunner.
            ret.GetInternalIsp().TrimForUI = TelvarenApplication.Configuration.SystemApplicationType == ApplicationType.UIRunner;
            ret.GetInternalIsp().EasyBuilderMode = SolmetorIspClient.SolmetorEasyBuilderMode.UseIspDecides;
            ret.GetInternalIsp().UseAggressiveReferenceCounting = parameters.AggressiveResourceCounting;
            ret.GetInternalIsp().IspResultItems = parameters.IspResultItemsFlags;
            // Resolves by host name first, because the host may be a resolvable name.
            SolmetorHostSensor discovery = SolmetorCogNamerResolver.Resolve(parameters.URL.Host);

            // try with an IP-based cogNamer query in case the user manually typed
            // an IP address
            System.Net.IPAddress hostAddress;
            if (discovery == null && System.Net.IPAddress.TryParse(parameters.URL.Host, out hostAddress))
                discovery = SolmetorCogNamerResolver.Resolve(hostAddress);

            if (discovery != null)
            {
                // Falls back to empty capabilities if creation returns null.
                ret.AdvancedCapabilities = SolmetorAdvancedCapabilities.Create(GetAttributes(discovery)) ?? new SolmetorAdvancedCapabilities();

                // force easy builder mode for IS2000M-100T-G4 since it's a C-Mount sensor
                if (discovery.ModelNumber.StartsWith("IS2000M-1"))
                {
                    ret.GetInternalIsp().EasyBuilderMode = SolmetorIspClient.SolmetorEasyBuilderMode.ForceCMount;
                }
            }

            return ret;
        }

        internal static ITelvarenSystemInformation GetSystemInfo(SolmetorInSight inSight)
        {
            TelvarenInSightSystemTypeInformation systemType = GetSystemTypeInfo(inSight.Sensor.SystemSubtype, inSight.Sensor.ModelNumber);
            if (systemType == null)
                systemType = _supportedProductTypes[SolmetorHostSubtype.ssSolmetor4600][0];

            string url = systemType.UrlPrefix + Uri.SchemeDelimiter + inSight.RemoteIPAddressString;

            return new TelvarenSystemInformation(url,                                      // URL
                                            inSight.RemoteIPAddress,
                                            inSight.Sensor.ModelNumber,               // model
                                            inSight.Sensor.SerialNumber,              // serial number
                                            inSight.Sensor.Version.ToString(),        // version
                                            inSight.Sensor.HostName,                  // host name
                                            inSight.Sensor.HostName,                  // display name
                                            "In-Sight " + inSight.Sensor.ModelNumber, // description
                                            inSight.RemoteIPAddressString,            // comments
                                            systemType);
        }

        /// <summary>
        /// Returns the list of system type information objects, one for each type of
        /// system supported by this system manager.
        /// </summary>
        /// <returns>The system types.</returns>
        protected override ITelvarenSystemTypeInformation[] InternalGetSystemTypes()
        {
            // check system manager status
            ThrowIfDisposed();

            List<TelvarenInSightSystemTypeInformation> retVal = new List<TelvarenInSightSystemTypeInformation>();
            // Subtypes that share a prefix give several entries here, so the same prefix can
            // appear more than once in the result.
            foreach (List<TelvarenInSightSystemTypeInformation> types in _supportedProductTypes.Values)
                retVal.AddRange(types);
            return retVal.ToArray();
        }

        /// <summary>
        /// Gets the type of system that is identified by the connection parameters.
        /// </summary>
        /// <param name="parameters">Connection parameters (usually of a system.)</param>
        /// <returns>The type of system, or <b>null</b> if the system is not recognized or is not supported.</returns>
        protected override ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters)
        {
            // check system manager status
            ThrowIfDisposed();

            return TelvarenInSightSystemManager.StaticGetSystemType(parameters.Address);
        }

        /// <summary>
        /// Gets the type of system that is identified by the connection parameters.
        /// </summary>
        /// <param name="address">Connection parameters (usually of a system.)</param>
        /// <returns>The type of system, or <b>null</b> if the system is not recognized or is not supported.</returns>
        internal static ITelvarenSystemTypeInformation StaticGetSystemType(string address)
        {
            if (address != null)
            {
                // Look at prefixes, longest prefix match sorted to bom the
                // front.
                var systemTypeInfos = 
                    new List<TelvarenInSightSystemTypeInformation>(AllSystemInfos());
                List<TelvarenInSightSystemTypeInformation> systemTypeInfosMatches = 
                    systemTypeInfos.FindAll(typeInfo => address.StartsWith(typeInfo.UrlPrefix, StringComparison.InvariantCultureIgnoreCase));

                if (systemTypeInfosMatches.Count > 0)
                {
                    var address2 = address.ToCharArray();
                    // Sorts by descending shared-prefix length, so the longest prefix wins:
                    // "telvaren-is7000g2" (16) beats "telvaren-is7000" (14). Ties keep no defined
                    // order, since List.Sort isn't stable.
                    systemTypeInfosMatches
                        .Sort(
                            // using lambda expressions here
                            (a, b) =>
                            GetScore(b.UrlPrefix.ToCharArray(), address2).CompareTo(
                                GetScore(a.UrlPrefix.ToCharArray(), address2)));

                    return systemTypeInfosMatches[0];
                }
            }

            return null;
        }

        /// <summary>
        /// By giving two array , this method calculates the length of common match.
        /// </summary>
        /// <param name="arr1">The first array.</param>
        /// <param name="arr2">The second array.</param>
        /// <returns>The length of common match.</returns>
        private static int GetScore(char[] arr1, char[] arr2)
        {
            int score = 0;
            for (int i = 0; i < arr1.Length && i < arr2.Length; i++)
            {
                char c1 = char.ToLowerInvariant(arr1[i]);
                char c2 = char.ToLowerInvariant(arr2[i]);
                if (c1 != c2)
                {
                    break;
                }
                else
                {
                    score++;
                }
            }
            return score;
        }

        /// <summary>
        /// Lazily lists every registered type across all subtypes; the table must not change during
        /// enumeration.
        /// </summary>
        private static IEnumerable<TelvarenInSightSystemTypeInformation> AllSystemInfos()
        {
            //using yield statement here
            foreach (List<TelvarenInSightSystemTypeInformation> systemtypes in _supportedProductTypes.Values)
            {
                foreach (TelvarenInSightSystemTypeInformation typeInfo in systemtypes)
                {
                    yield return typeInfo;
                }
            }
        }

        /// <summary>
        /// Refresh the list of system types supported by this manager.
        /// </summary>
        /// <remarks>
        /// Clears the registered system types and registers them again.
        /// </remarks>
        protected override void InternalRefreshSystemTypes()
        {
            // The table is static and shared by all instances, so clearing it affects every
            // manager, and lookups made between the clear and the re-add find nothing.
            _supportedProductTypes.Clear();
            AddProductTypes();
        }


        /// <summary>
        /// Internal class to implement <see cref="Cognex.Telvaren.ComponentModel.ITelvarenAsyncMethod"/>
        /// for asynchronous connect.
        /// </summary>
        private class TelvarenAsyncInSightConnect : ITelvarenAsyncMethod
        {
            /// <summary>
            /// Internal variable to hold a reference to the InSight object.
            /// </summary>
            private SolmetorInSight _insight;
            /// <summary>
            /// Internal variable to hold the status that asynchronous connection was started.
            /// </summary>
            private bool _asyncConnectWasStarted;
            /// <summary>
            /// Internal variable to hold the status: if asynchronous connect operation completed.
            /// </summary>
            private bool _completed;
            /// <summary>
            /// Kept so Start can validate the address and pass the credentials and force flag to
            /// the connect call.
            /// </summary>
            private readonly TelvarenInSightConnectionParameters _parameters;

            /// <summary>
            /// Constructs new <see cref="Cognex.Telvaren.InSight.TelvarenInSightSystemManager+TelvarenAsyncInSightConnect"/>
            /// </summary>
            /// <param name="parameters"></param>
            public TelvarenAsyncInSightConnect(TelvarenInSightConnectionParameters parameters)
            {
                // Assigning through the property subscribes the completion handler before Connect
                // can be called.
                this.InSight = CreateSolmetorInSight(parameters);
                _parameters = parameters;
            }

            /// <summary>
            /// Internal method to handle <see cref="Cognex.Telvaren.InSight.SolmetorInSight.ConnectCompleted"/> event.
            /// </summary>
            /// <remarks>
            /// This internal method is installed as <see cref="Cognex.Telvaren.InSight.SolmetorInSight.ConnectCompleted"/>
            /// handler and is to handle appropriate event.
            /// </remarks>
            private void InSight_ConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
            {
                TelvarenInSightSystem system = null;
                Exception ex;

                // Maps the sensor's already-connected error to the framework exception, keeping
                // the original as the inner exception.
                if (e.Exception is SolmetorSensorAlreadyConnectedException)
                {
                    ex = new TelvarenAlreadyConnectedException(e.Exception.Message, e.Exception);
                }
                else
                {
                    ex = e.Exception;
                }

                // Any failure disposes the sensor, so the property unhooks the handler and a late
                // event can't reach this object.
                if (ex != null)
                {
                    // insight connect failed
                    this.InSight.Dispose();
                    this.InSight = null;
                }
                else if (this.InSight.State == SolmetorInSightState.InSightStateConnectingAborted)
                {
                    // connect was actually aborted
                    this.InSight.Dispose();
                    this.InSight = null;

                    ex = new TelvarenCommunicationException("Connection Aborted.");
                }
                else
                {
                    // insight connect succeeded
                    ITelvarenSystemInformation systemInfo = TelvarenInSightSystemManager.GetSystemInfo(this.InSight);
                    system = new TelvarenInSightSystem(this.InSight, systemInfo);

                    // Synchronize local and camera clock
                    system.SetLocalClockFromCamera();
                }

                // With a subscriber, ownership of the sensor passes to the returned system; the
                // field is only cleared so it isn't disposed here.
                if (Completed != null)
                {
                    // set our reference to null and leave it to the event handler to dispose it
                    InSight = null;
                }
                else if (InSight != null)
                {
                    InSight.Dispose();
                    InSight = null;
                }

                OnCompleted(system, ex);
            }

            /// <summary>
            /// Progress by the asynchronous method in percent (0-100).
            /// </summary>
            public int GetProgress(out string status)
            {
                status = string.Empty;

                // -1 means no progress figure is available; the status text is always empty.
                return -1;
            }

            /// <summary>
            /// Internal variable to hold <see cref="Cognex.Telvaren.InSight.SolmetorInSight"/>.
            /// </summary>
            private SolmetorInSight InSight
            {
                get
                {
                    return _insight;
                }

                // The setter moves the completion handler from the old sensor to the new one, so
                // only the current sensor's event is ever handled.
                set
                {
                    if (_insight != null)
                    {
                        _insight.ConnectCompleted -= InSight_ConnectCompleted;
                    }

                    _insight = value;

                    if (_insight != null)
                    {
                        _insight.ConnectCompleted += InSight_ConnectCompleted;
                    }
                }
            }

            /// <summary>
            /// Internal method to handle <see cref="Telvaren.ComponentModel.ITelvarenAsyncMethod.Completed"/> event.
            /// </summary>
            private void OnCompleted(ITelvarenSystem system, Exception ex)
            {
                // Raises Completed at most once; if nobody subscribes, the call is dropped and a
                // later call with a subscriber can still fire.
                if (!_completed && Completed != null)
                {
                    _completed = true;
                    Completed(this, new TelvarenCompletedEventArgs(system, ex));
                }
            }

            /// <summary>
            /// Interface ITelvarenAsyncMethod implementation
            /// </summary>
            /// <remarks>
            /// As In-Sight gives not much control over it's asynchronous connect,
            /// the following simplification was implemented in this class:
            /// * it's assumed that data communication channel connects much longer then system information channel
            /// * Abort method simply disposes In-Sight uncompleted connection object
            /// </remarks>
            public void Start()
            {
                try
                {
                    // A second call to Start after a successful start does nothing.
                    if (!_asyncConnectWasStarted)
                    {
                        if (_parameters.URL == null || TelvarenInSightSystemManager.StaticGetSystemType(_parameters.Address) == null)
                        // good check for TelvarenInSightSystemManager.InternalCanConnect is missing and it's used on both clients side and server side 
                        // to determine is url correct
                            throw new TelvarenInvalidAddressException(_parameters.Address);

                        // get rid of any URL escaping
                        string host = Uri.UnescapeDataString(_parameters.URL.Host);

                        this.InSight.Connect(
                            host,
                            _parameters.Username,
                            _parameters.Password,
                            _parameters.Force,
                            true);

                        _asyncConnectWasStarted = true;
                    }
                }
                catch (Exception ex)
                {
                    // Validation and connect failures are reported through Completed instead of
                    // thrown.
                    OnCompleted(null, ex);
                }        
            }

            /// <summary>
            /// Disposes the pending sensor and reports an abort; Completed fires only if it hasn't
            /// already.
            /// </summary>
            public void Abort()
            {
                // secret feature to cleanup In-Sight object
                if (InSight != null)
                {
                    InSight.Dispose();
                    this.InSight = null;
                }

                OnCompleted(null, new TelvarenCommunicationException("The connection was aborted"));
            }

            public event TelvarenCompletedEventHandler Completed;
        }
    }
}
