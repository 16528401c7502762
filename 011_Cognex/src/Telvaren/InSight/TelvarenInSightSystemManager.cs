/*
 * Keeps a table of camera product types, keyed by sensor icon type, each with a URL prefix, names
 * and icons, and uses it to recognise addresses and open connections. The static constructor fills
 * the table once, and InternalRefreshSystemTypes clears and refills it. StaticGetSystemType
 * resolves an address to the type with the longest matching prefix. InternalCanConnect gates
 * InternalConnect, which returns a connected system, an image or FTP channel, or a configurator or
 * identify service, depending on the requested service type. TelvarenAsyncInSightConnect runs the
 * same camera connect asynchronously and reports the result through its Completed event.
 */
using System;
using System.Collections.Generic;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Services;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net;
using System.Drawing;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Provides the In-Sight system manager.
    /// </summary>
    public class TelvarenInSightSystemManager : TelvarenSystemManagerBase
    {
        #region Member Variables

        /// <summary>
        /// The Generic and InSightMicro2100LR entries share this prefix, so both get equal scores
        /// in StaticGetSystemType.
        /// </summary>
        public const string InSightPrefix = "telvaren-isp";
        public const string InSightEmulatorPrefix = "telvaren-isemu";
        /// <summary>
        /// The image and FTP prefixes have no table entry, so InternalCanConnect and
        /// InternalConnect test them on their own with a case-sensitive StartsWith.
        /// </summary>
        private const string ImgPrefix = "telvaren-img";
        private const string FtpPrefix = "telvaren-ftp";

        /// <summary>
        /// Each icon type has at most one entry because it is the key, but several keys may share a
        /// URL prefix, strings or icons.
        /// </summary>
        private static readonly Dictionary<SolmetorSensorIconType, TelvarenInSightSystemTypeInformation>
            _supportedProductTypes;

        #endregion

        #region Constructors

        static TelvarenInSightSystemManager()
        {
            _supportedProductTypes =
                new Dictionary<SolmetorSensorIconType, TelvarenInSightSystemTypeInformation>();
            // This runs before AddProductTypes, which reads the icon bitmaps from Resources; an
            // exception here surfaces as a TypeInitializationException on first use of the class.
            Resources.PreloadCachedResources();

            AddProductTypes();
        }

        /// <summary>
        /// Only the key must be unique across these calls, and the last argument alone decides
        /// whether a type may be added manually.
        /// </summary>
        private static void AddProductTypes()
        {
            AddProductType(SolmetorSensorIconType.Generic,
                           InSightPrefix,
                           Strings.InSight,
                           Strings.InSight,
                           Resources.InSight16, Resources.InSight, true);

            AddProductType(SolmetorSensorIconType.InSightMicro,
                           "telvaren-ism", Strings.InSightMicro, "In-Sight Micro",
                           Resources.InSightMicro16, Resources.InSightMicro, true);

            AddProductType(SolmetorSensorIconType.InSightMicro2100LR,
                           InSightPrefix,
                           Strings.InSight,
                           "In-Sight",
                           Resources.InSightMicro16, Resources.InSightMicro, true);

            AddProductType(
                SolmetorSensorIconType.InSightEZ100,
                "telvaren-isez",
                Strings.InSightEZ100, "In-Sight EZ", Resources.InSightEZ16, Resources.InSightEZ32, false);

            AddProductType(
                SolmetorSensorIconType.InSight2000_xxx,
                "telvaren-is2000mini",
                Strings.InSight2000, "In-Sight 2000", Resources.is2000_110_16, Resources.is2000_110_32, false);

            AddProductType(
                SolmetorSensorIconType.InSight2100,
                "telvaren-is2000-xxx",
                Strings.InSight2000, "In-Sight 2000", Resources.is2000_xxx_16, Resources.is2000_xxx_32, false);

            AddProductType(
                SolmetorSensorIconType.InSight3400,
                "telvaren-is3400",
                Strings.InSight3400, "InSight3400", Resources.is3400_16, Resources.is3400_32, false);

            AddProductType(
                SolmetorSensorIconType.InSightWafer,
                "telvaren-iswafer",
                Strings.InSight1700, "InSight1700", Resources.wafer16, Resources.wafer32, false);

            AddProductType(
                SolmetorSensorIconType.InSightAdvantageEngine,
                "telvaren-ae",
                Strings.InSightAdvantageEngine, "InSightAdvantageEngine", Resources.InSightAdvEngine16, Resources.InSightAdvEngine, false);

            AddProductType(
                SolmetorSensorIconType.InSightAdvantage,
                "telvaren-isadv",
                Strings.InSightAdvantageEngine, "InSightAdvantageEngine", Resources.InSightDM6016, Resources.InSightDM6032, false);

            AddProductType(
                SolmetorSensorIconType.InSightAdvantageEngine2,
                "telvaren-isae",
                Strings.InSightAdvantageEngine, "InSightAdvantageEngine", Resources.InSightAdvEngine16, Resources.InSightAdvEngine, false);

            AddProductType(
                SolmetorSensorIconType.InSightMicro2100,
                "telvaren-ism1000lr",
                Strings.InSightEZ100, "In-Sight Micro 1000LR", Resources.InSightEZ16, Resources.InSightEZ32, false);

            AddProductType(
                SolmetorSensorIconType.InSight500,
                "telvaren-is500",
                Strings.InSight500, "In-Sight 500", Resources.InSightHumBird16, Resources.InSightHumBird32, true);

            AddProductType(
                SolmetorSensorIconType.InSight7000G2,
                "telvaren-is7000g2",
                Strings.InSight7000, "In-Sight 7000 G2", Resources.InSight78xx16, Resources.InSight78xx32, true);

            AddProductType(
                SolmetorSensorIconType.InSight9000Series,
                "telvaren-is9000",
                Strings.InSight7000, "In-Sight 9000", Resources.InSight2kLinescan16, Resources.InSight2kLinescan32, true);

            AddProductType(
                SolmetorSensorIconType.InSight7000,
                "telvaren-is7000",
                Strings.InSight7000, "In-Sight 7000", Resources.InSightRogue16, Resources.InSightRogue32, true);

            AddProductType(
                SolmetorSensorIconType.InSight7000EZ,
                "telvaren-isEZ700",
                Strings.InSightEZ700, "In-Sight EZ-700", Resources.InSightRogueEZ16, Resources.InSightRogueEZ32, false);

            AddProductType(
                SolmetorSensorIconType.InSightMotoSight,
                "telvaren-isMSX00",
                Strings.MotoSight, "MotoSight MSX00", Resources.InSightMSxxx16, Resources.InSightMSxxx32, true);

            AddProductType(
                SolmetorSensorIconType.InSightVS20Series,
                "telvaren-isVS20-xxx",
                Strings.InSightVS20, "In-Sight VS20", Resources.VS20_xxx_16, Resources.VS20_xxx_32, false);

            AddProductType(
                SolmetorSensorIconType.InSightVS70Series,
                "telvaren-isVS70-xxx",
                Strings.InSightVS70, "In-Sight VS70", Resources.VS70_xxx_16, Resources.VS70_xxx_32, false);

            AddProductType(
                SolmetorSensorIconType.InSightVS80Series,
                "telvaren-isVS80-xxx",
                Strings.InSightVS80, "In-Sight VS80", Resources.VS80_xxx_16, Resources.VS80_xxx_32, false);

            //for default emulated icon
            AddProductType(
                    SolmetorSensorIconType.InSightEmulator,
                    InSightEmulatorPrefix,
                    Strings.InSightEmulator, "InSightEmulator", Resources.emulatorInSight16, Resources.emulatorInSight32, true);

        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a repeated icon type, so re-adding without
        /// clearing the table fails; note that the constructor takes name before browseName.
        /// </summary>
        private static void AddProductType(SolmetorSensorIconType type,
                                           string urlPrefix,
                                           string name,
                                           string browseName,
                                           Bitmap smallIcon,
                                           Bitmap largeIcon,
                                           bool bAllowManualAdd)
        {
            _supportedProductTypes.Add(type,
                                       new TelvarenInSightSystemTypeInformation(name, browseName, largeIcon, smallIcon, urlPrefix, type, bAllowManualAdd));
        }

        public TelvarenInSightSystemManager()
            : base("TelvarenInSightSystemManager", "In-Sight manager", "Manages In-Sight systems.")
        {
        }


        /// <summary>
        /// Each request for discovery or boot detection gets a new TelvarenInSightSystemDiscovery,
        /// and the base class resolves every other service type.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITelvarenSystemDiscoveryService))
            {
                return new TelvarenInSightSystemDiscovery();
            }

            if (serviceType == typeof(ITelvarenSystemBootDetectionService))
            {
                return new TelvarenInSightSystemDiscovery();
            }

            return base.GetService(serviceType);
        }
        #endregion

        #region SystemTypeInfo Querying

        /// <summary>
        /// An unknown icon type falls back to the Generic entry; if Generic is missing too,
        /// TryGetValue leaves typeInfo null and null is returned.
        /// </summary>
        private static TelvarenInSightSystemTypeInformation GetSystemTypeInfo(SolmetorSensorIconType icon)
        {
            TelvarenInSightSystemTypeInformation typeInfo;
            if (_supportedProductTypes.TryGetValue(icon, out typeInfo) == false)
            {
                _supportedProductTypes.TryGetValue(SolmetorSensorIconType.Generic, out typeInfo);
            }
            return typeInfo;
        }

        internal static TelvarenInSightSystemTypeInformation GetSystemTypeInfo(SolmetorInSight inSight)
        {
            return GetSystemTypeInfo(SolmetorSensorIconTable.GetIconType(inSight));
        }

        /// <summary>
        /// Only sensor and emulator hosts map to a type, and every other host type yields null, so
        /// callers must check the result.
        /// </summary>
        internal static TelvarenInSightSystemTypeInformation GetSystemTypeInfo(SolmetorHostSensor sensor)
        {
            if (sensor.Type == SolmetorHostType.InSightSensor || sensor.Type == SolmetorHostType.InSightEmulator)
            {
                return GetSystemTypeInfo(SolmetorSensorIconTable.GetIconType(sensor));
            }
            return null;
        }

        internal static string GetDisplayName(string name, string prefix)
        {
            return name;
        }

        #endregion

        

        #region CanConnect / Connect

        protected override bool InternalCanConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            if (parameters.Address == null)
                return false;

            if (service != null)
            {
                if (service != typeof(ITelvarenSystem) &&
                    service != typeof(ITelvarenSystemChangeEthernetSettingsService) &&
                    service != typeof(ITelvarenSystemIdentifyService) &&
                    service != typeof(ITelvarenSystemResetToDefaultService) &&
                    service != typeof(ITelvarenSystemAdminPasswordResetService))
                {
                    return false;
                }
            }

            return (StaticGetSystemType(parameters.Address) != null ||
                parameters.Address.StartsWith(ImgPrefix) ||
                parameters.Address.StartsWith(FtpPrefix));
        }

        /// <summary>
        /// Rechecks InternalCanConnect, then branches on the service type, so each branch can
        /// assume a non-null address.
        /// </summary>
        protected override object InternalConnect(ITelvarenConnectionParameters parameters, Type service)
        {
            if (InternalCanConnect(parameters, service) == false)
            {
                throw new TelvarenInvalidAddressException(parameters.Address);
            }

            if (service == typeof(ITelvarenSystem))
            {
                // Generic parameters are rebuilt from the address, with Force defaulting to false.
                TelvarenInSightConnectionParameters inSightParameters =
                    parameters as TelvarenInSightConnectionParameters;
                if (inSightParameters == null)
                {
                    inSightParameters =
                        new TelvarenInSightConnectionParameters(new TelvarenUrl(parameters.Address),
                                                           parameters.Username,
                                                           parameters.Password, false);
                    // Force is read from a "force" URL parameter; a value that makes
                    // Convert.ToBoolean throw FormatException, such as "yes", leaves Force false.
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
                //CNXDEV-39651
                if (inSightParameters.Username == null || inSightParameters.Username == "")
                {
                    // A null or empty user name becomes "admin"; when the caller passed
                    // TelvarenInSightConnectionParameters, this changes the caller's own object.
                    inSightParameters.Username = "admin";
                }


                ITelvarenSystem system;

                // The image and FTP checks run before the generic camera path. A matching address
                // never reaches SolmetorInSight.Connect.
                if (inSightParameters.Address.StartsWith(ImgPrefix))
                {
                    system = new TelvarenInSightImageChannelSystem(inSightParameters.URL, inSightParameters.Username, inSightParameters.Password);
                }
                else if (inSightParameters.Address.StartsWith(FtpPrefix))
                {
                    // Address and IP come from the URL, the other descriptive fields are constant
                    // strings, and the final argument is null.
                    TelvarenSystemInformation ftpSystemInfo =
                        new TelvarenSystemInformation(inSightParameters.URL, inSightParameters.URL.Host,
                            "Model", "SerialNumber", "Version", "HostName", "DisplayName", "Desc", "Comments", "DeviceID", null);

                    system = new TelvarenInSightFtpClientSystem(inSightParameters.URL, inSightParameters.Username, inSightParameters.Password, ftpSystemInfo);
                }
                else
                {
                    // The sensor object is configured before Connect is called; its last argument
                    // is false here, where the asynchronous Start passes true.
                    SolmetorInSight insight = CreateSolmetorInSight(inSightParameters);
                    try
                    {
                        insight.Connect(inSightParameters.URL.Host, inSightParameters.Username, inSightParameters.Password, inSightParameters.Force, false);

                        ITelvarenSystemInformation systemInformation = GetSystemInfo(insight);

                        system = new TelvarenInSightSystem(insight, systemInformation);
                    }
                    catch
                    {
                        // A failure in Connect, GetSystemInfo or the system constructor disposes
                        // the sensor object before rethrowing; on success the new
                        // TelvarenInSightSystem holds it.
                        insight.Dispose();
                        throw;
                    }
                }                

                return system;
            }
            else if (service == typeof(ITelvarenSystemChangeEthernetSettingsService))
            {
                // use backdoor commands to change Ethernet settings
                return new TelvarenInSightNamerConfigurator(parameters.Address, parameters.Username, parameters.Password, false);
            }
            else if (service == typeof(ITelvarenSystemIdentifyService))
            {
                // Return a blink service
                ITelvarenSystemTypeInformation identifyType = StaticGetSystemType(parameters.Address);
                if (identifyType == null)
                {
                    throw new TelvarenInvalidAddressException(parameters.Address);
                }
                // The identify service receives the address as rendered by the matched type, not
                // the raw address.
                return new TelvarenInSightIdentifyService(identifyType.AddressToDisplayString(parameters.Address));
            }
            else if (service == typeof(ITelvarenSystemResetToDefaultService))
            {
                // use backdoor commands to restore default IP
                // Assume that username and password are both admin and <empty> respectively.
                return new TelvarenInSightNamerConfigurator(parameters.Address, "admin", string.Empty, true);
            }
            else if (service == typeof(ITelvarenSystemAdminPasswordResetService))
            {
                // use backdoor commands to restore default password
                // pass in forceDefaultIp as true since we must first connect with existing password but ...
                // ... afterward changes will be made to restore our IP default.
                // Also assume that username and password are both admin and <empty> respectively.
                //passing username of "admin" since EZs have no concept of username/login
                return new TelvarenInSightNamerConfigurator(parameters.Address, "admin", string.Empty, true);
            }

            // Only a null service reaches this point, since InternalCanConnect rejects every other
            // unlisted service type.
            throw new TelvarenServiceNotSupportedException();
        }

        /// <summary>
        /// InternalConnect and the async connect both use this, so they configure the sensor the
        /// same way; it only sets options and does not connect. TrimForUI is true only for the
        /// EasyBuilderType application type, and the flags value is cast straight to IspResultItem,
        /// so its bits must match that enum.
        /// </summary>
        internal static SolmetorInSight CreateSolmetorInSight(TelvarenInSightConnectionParameters parameters)
        {
            SolmetorInSight inSight = new SolmetorInSight();

            inSight.GetInternalIsp().TryUseConnect2 = true;
            inSight.GetInternalIsp().TrimForUI = TelvarenApplication.Configuration.SystemApplicationType == ApplicationType.EasyBuilderType; //CNXDEV-34564

            inSight.GetInternalIsp().SetEasyBuilderConnectionMode(Cognex.InSight.Internal.SolmetorEasyBuilderConnectionMode.Disabled);

            inSight.GetInternalIsp().UseAggressiveReferenceCounting = parameters.AggressiveResourceCounting;
            inSight.GetInternalIsp().IspResultItems = (Cognex.InSight.Internal.IspResultItem)parameters.IspResultItemsFlags;

            return inSight;
        }

        internal static ITelvarenSystemInformation GetSystemInfo(SolmetorInSight inSight)
        {
            TelvarenInSightSystemTypeInformation typeInfo = GetSystemTypeInfo(inSight);

            return
                new TelvarenSystemInformation(typeInfo.UrlPrefix + "://" + inSight.RemoteIPAddressString,
                                         inSight.RemoteIPAddress,
                                         inSight.Sensor.ModelNumber,
                                         inSight.Sensor.SerialNumber,
                                         inSight.Sensor.Version.ToString(),
                                         inSight.Sensor.HostName,
                                         inSight.Sensor.HostName,
                                         "In-Sight " + inSight.Sensor.ModelNumber,
                                         inSight.RemoteIPAddressString,
                                         typeInfo,
                                         inSight.GetInternalIsp().JobInfo.SheetContext.SheetNames);
        }

        /// <summary>
        /// Wraps one asynchronous sensor connect. Start begins it, the sensor's ConnectCompleted
        /// event drives InSight_ConnectCompleted, and Abort cancels it. In every case subscribers
        /// hear the outcome through Completed at most once.
        /// </summary>
        private class TelvarenAsyncInSightConnect : ITelvarenAsyncMethod
        {
            public TelvarenAsyncInSightConnect(TelvarenInSightConnectionParameters parameters)
            {
                // Assigning through the InSight property subscribes to ConnectCompleted before any
                // connect can start.
                InSight = CreateSolmetorInSight(parameters);
                _parameters = parameters;
            }


            public event TelvarenCompletedEventHandler Completed;
            private SolmetorInSight _insight;
            /// <summary>
            /// Keeps Start from issuing a second connect; it is set only after Connect returns
            /// without throwing.
            /// </summary>
            private bool _asyncConnectWasStarted = false;
            /// <summary>
            /// This is set only when Completed actually fires, so an outcome raised with no
            /// subscribers does not block a later one.
            /// </summary>
            private bool _completed = false;
            private readonly TelvarenInSightConnectionParameters _parameters;

            private void InSight_ConnectCompleted(Object sender, SolmetorConnectCompletedEventArgs e)
            {
                // Stays null on every failure path, so the event carries either a system or an
                // exception.
                TelvarenInSightSystem system = null;
                Exception completedException;
                // The sensor's already-connected error is wrapped as
                // TelvarenAlreadyConnectedException with the original as inner exception, and
                // other errors pass through unchanged.
                if (e.Exception is SolmetorSensorAlreadyConnectedException)
                {
                    completedException = new TelvarenAlreadyConnectedException(e.Exception.Message, e.Exception);
                }
                else
                {
                    completedException = e.Exception;
                }
                if (completedException != null)
                {
                    // Assigning null after Dispose also unsubscribes the handler, so the ownership
                    // checks below see null and do nothing.
                    InSight.Dispose();
                    InSight = null;
                }
                else if (InSight.State == SolmetorInSightState.Disconnected)
                {
                    // Here we have the scenario when the VisionPro disconnected before we were a able to complete the connection.
                    // This may occure if the VisionPro task requesting the connect has timedout and disconnect has been issued.
                    // Cleaning up the object
                    InSight.Dispose();
                    InSight = null;
                    // Completed an error will be retuned to the UI to let it know that the connect could not proceed.
                    completedException = new TelvarenCommunicationException("Connection Aborted.");
                }
                else
                {
                    // On success the new system takes the sensor object, and the code below
                    // settles who disposes it.
                    ITelvarenSystemInformation sysInfo = GetSystemInfo(InSight);
                    system = new TelvarenInSightSystem(InSight, sysInfo);
                }

                if (Completed != null)
                {
                    // Somebody subscribed to the completed event; the InSight object now belongs
                    // to the created system, so only detach it here without disposing.
                    InSight = null;
                }
                else if (InSight != null)
                {
                    // If nobody besides the connection service was registered with the event,
                    // then dispose of the InSight object here.  This will prevent anything
                    // set inside of the completed method from being disposed.
                    InSight.Dispose();
                    InSight = null;
                }

                // Without subscribers this raises nothing, so a system built above is dropped
                // after its sensor was disposed.
                OnCompleted(system, completedException);
            }

            /// <summary>
            /// Always returns -1 with an empty status, because progress is not tracked.
            /// </summary>
            public int GetProgress(out string status)
            {
                status = string.Empty;
                return -1;
            }



            /// <summary>
            /// The setter moves the ConnectCompleted subscription from the old object to the new
            /// one, so assigning null is how this class stops listening; it never disposes anything
            /// itself.
            /// </summary>
            private SolmetorInSight InSight
            {
                get
                {
                    return _insight;
                }
                set
                {
                    if (_insight != null)
                        _insight.ConnectCompleted -= InSight_ConnectCompleted;

                    _insight = value;

                    if (_insight != null)
                        _insight.ConnectCompleted += InSight_ConnectCompleted;
                }
            }

            /// <summary>
            /// Raises Completed only if there are subscribers at that moment, and at most once over
            /// the object's life.
            /// </summary>
            private void OnCompleted(ITelvarenSystem system, Exception ex)
            {
                if (!_completed)
                {
                    if (Completed != null)
                    {
                        _completed = true;
                        Completed(this, new TelvarenCompletedEventArgs(system, ex));
                    }
                }
            }

            public void Start()
            {
                try
                {
                    if (!_asyncConnectWasStarted)
                    {
                        // This rejects image and FTP addresses as well, because
                        // StaticGetSystemType has no entry for their prefixes.
                        if (_parameters.URL == null || StaticGetSystemType(_parameters.Address) == null)
                        {
                            throw new TelvarenInvalidAddressException(_parameters.Address);
                        }

                        // The host is percent-decoded before connecting, e.g. "cam%2D1" becomes
                        // "cam-1".
                        string hostname = Uri.UnescapeDataString(_parameters.URL.Host);
                        // Passing true requests the asynchronous connect, whose result arrives in
                        // InSight_ConnectCompleted.
                        InSight.Connect(hostname, _parameters.Username, _parameters.Password, _parameters.Force, true);
                        _asyncConnectWasStarted = true;
                    }
                }
                catch (Exception ex)
                {
                    // Validation and Connect errors are reported through Completed instead of
                    // being thrown; _asyncConnectWasStarted stays false, so Start can be called
                    // again.
                    OnCompleted(null, ex);
                }
            }

            /// <summary>
            /// Disposes and detaches the sensor, then reports an abort error, which OnCompleted
            /// ignores if Completed already fired. After a successful completion with subscribers,
            /// InSight is already null, so the delivered system's sensor is left alone.
            /// </summary>
            public void Abort()
            {
                if (InSight != null)
                {
                    InSight.Dispose();
                    InSight = null;
                }
                OnCompleted(null, new TelvarenCommunicationException("The connection was aborted"));
            }
        }

        #endregion

        #region GetSystemTypeInfo

        /// <summary>
        /// Returns a new array snapshot of every registered type, in dictionary enumeration order.
        /// </summary>
        protected override ITelvarenSystemTypeInformation[] InternalGetSystemTypes()
        {
            base.ThrowIfDisposed();

            List<TelvarenInSightSystemTypeInformation> systemTypes = new List<TelvarenInSightSystemTypeInformation>(AllSystemInfos());

            return systemTypes.ToArray();
        }

        protected override ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters)
        {
            base.ThrowIfDisposed();

            return StaticGetSystemType(parameters.Address);
        }

        internal static ITelvarenSystemTypeInformation StaticGetSystemType(string address)
        {
            if (address != null)
            {
                List<TelvarenInSightSystemTypeInformation> systemTypeInfos = new List<TelvarenInSightSystemTypeInformation>(AllSystemInfos());
                List<TelvarenInSightSystemTypeInformation> systemTypes =
                    systemTypeInfos.FindAll(delegate(TelvarenInSightSystemTypeInformation typeInfo)
                    {
                        return address.StartsWith(typeInfo.UrlPrefix, StringComparison.InvariantCultureIgnoreCase);
                    });

                if (systemTypes.Count > 0)
                {
                    if (systemTypes.Count > 1)
                    {
                        //find best matches
                        TelvarenInSightSystemTypeInformation bestMatch = null;
                        int score = -1;

                        for (int i = 0; i < systemTypes.Count; i++)
                        {
                            TelvarenInSightSystemTypeInformation typeInfo = systemTypes[i];
                            int newScore = GetScore(typeInfo.UrlPrefix, address);
                            if (newScore > score)
                            {
                                bestMatch = typeInfo;
                                score = newScore;
                            }
                        }

                        return bestMatch;
                    }
                    else
                    {
                        return systemTypes[0];
                    }
                }
            }

            return null;
        }

        private static int GetScore(string arr1, string arr2)
        {
            arr1 = arr1.ToLowerInvariant();
            arr2 = arr2.ToLowerInvariant();

            int score = 0;

            for (int i = 0; i < arr1.Length && i < arr2.Length; i++)
            {
                if ((arr1[i] == arr2[i]) == false)
                    break;

                score++;
            }
            return score;
        }

        /// <summary>
        /// Lazily yields the dictionary's values, and every caller copies them into a List before
        /// use.
        /// </summary>
        private static IEnumerable<TelvarenInSightSystemTypeInformation> AllSystemInfos()
        {
            foreach (TelvarenInSightSystemTypeInformation info in _supportedProductTypes.Values)
            {
                yield return info;
            }
        }

        /// <summary>
        /// Rebuilds the table with new type information objects, while objects handed out earlier
        /// keep their old values.
        /// </summary>
        protected override void InternalRefreshSystemTypes()
        {
            _supportedProductTypes.Clear();

            AddProductTypes();
        }


        #endregion
    }
}
