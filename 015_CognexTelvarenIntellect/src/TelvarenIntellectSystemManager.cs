using System;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Intellect.Internal;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Intellect {
    /// <summary>
    /// Provides support for connecting to Intellect systems.
    /// </summary>
    public class TelvarenIntellectSystemManager : TelvarenSystemManagerBase {
        /// <summary>
        /// The emulator prefix begins with this prefix, so prefix checks must test the emulator
        /// prefix first.
        /// </summary>
        public const string IntellectAddressPrefix = "telvaren-intellect";
        public const string IntellectEmulatorAddressPrefix = "telvaren-intellect-emu";
        private static ITelvarenImage __icon;
        private static ITelvarenImage __smallIcon;
        private static ITelvarenImage __emulatorIcon;
        private static ITelvarenImage __smallEmulatorIcon;

        static TelvarenIntellectSystemManager() {
            __icon = new TelvarenImage(Resources.Intellect);
            __smallIcon = new TelvarenImage(Resources.Intellect16);
            __emulatorIcon = new TelvarenImage(Resources.emulatorOBVODEX32);
            __smallEmulatorIcon = new TelvarenImage(Resources.emulatorOBVODEX16);
            // The icons are built before AddProductTypes because each type-information constructor
            // adds a reference to all four of them.
            Resources.PreloadCachedResources();

            AddProductTypes();
        }

        private static void AddProductTypes() {
            // Index 0 is the camera type and index 1 is the emulator; StaticGetSystemType depends
            // on this order.
            _supportedProductTypes = new TelvarenIntellectSystemTypeInformation[2];
            _supportedProductTypes[1] = new TelvarenIntellectSystemTypeInformation(Strings.OBVODEXEmlulator, "OBVODEXEmulator", TelvarenIntellectSystemTypeInformation.ProductTypes.Emulator);
            _supportedProductTypes[0] = new TelvarenIntellectSystemTypeInformation(Cognex.Telvaren.Intellect.Internal.TelvarenIntellectResources.Text("OBVODEX"), Cognex.Telvaren.Intellect.Internal.TelvarenIntellectResources.Text("OBVODEX"), TelvarenIntellectSystemTypeInformation.ProductTypes.OBVODEX);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="TelvarenIntellectSystemManager" /> class.
        /// </summary>
        public TelvarenIntellectSystemManager()
            : base("TelvarenIntellectSystemManager", "Intellect System Manager", "Manages Intellect systems.") {
            // no op
        }

        public override object GetService(Type serviceType) {
            if (serviceType == typeof(ITelvarenSystemDiscoveryService))
                return new TelvarenIntellectSystemDiscovery();
            return base.GetService(serviceType);
        }

        /// <inheritdoc />
        /// <seealso cref="InternalConnect"/>
        protected override bool InternalCanConnect(ITelvarenConnectionParameters parameters, Type service) {
            // Null addresses are refused before any prefix check so StartsWith is never called on
            // null.
            if (parameters.Address == null) return false;

            if (!parameters.Address.StartsWith(IntellectAddressPrefix) && !parameters.Address.StartsWith("telvaren-intellect-emu"))
                return false;

            // Only requests for ITelvarenSystem are accepted; a null service is refused as well.
            if (service == null || service != typeof(ITelvarenSystem))
                return false;

            return true;
        }

        /// <inheritdoc />
        /// <seealso cref="InternalCanConnect"/>
        protected override object InternalConnect(ITelvarenConnectionParameters parameters, Type service) {
            ThrowIfDisposed();
            // Connect repeats the check so a direct call with an unsupported address throws
            // instead of connecting.
            if (!InternalCanConnect(parameters, service))
                throw new TelvarenInvalidAddressException(parameters.Address);

            string userName = parameters.Username;
            // An empty user name becomes "Administrator" and "Guest" becomes an empty name;
            // InternalBeginConnect applies the same mapping and the two must stay in step.
            if (string.IsNullOrEmpty(userName)) userName = "Administrator";
            else if (userName == "Guest") userName = String.Empty;
            // Every system created here shares the manager's browse client.
            var system = new TelvarenIntellectSystem(GetNetBrowseClient());
            system.Connect(parameters.Address, userName, parameters.Password);
            return system;
        }

        /// <summary>
        /// Asynchronously connect to the Intellect system at the specified address.
        /// </summary>
        /// <param name="parameters">Connection parameters.</param>
        /// <param name="service">Interface.</param>
        /// <returns>AsyncMethod object</returns>
        protected override ITelvarenAsyncMethod InternalBeginConnect(ITelvarenConnectionParameters parameters, Type service) {
            if (!InternalCanConnect(parameters, service)) {
                throw new TelvarenInvalidAddressException(parameters.Address);
            }
            var asyncConnect = new TelvarenIntellectAsyncConnect(GetNetBrowseClient());
            asyncConnect.Address = parameters.Address;
            // Same user name mapping as InternalConnect.
            if (String.IsNullOrEmpty(parameters.Username)) {
                asyncConnect.UserName = "Administrator";
            } else if (parameters.Username == "Guest") {
                asyncConnect.UserName = string.Empty;
            } else {
                asyncConnect.UserName = parameters.Username;
            }
            asyncConnect.Password = parameters.Password;

            return asyncConnect;
        }

        /// <summary>
        /// Gets the list of systems this manager can connect to. The list may have no entries (length 0).
        /// Never returns null.
        /// </summary>
        protected override ITelvarenSystemTypeInformation[] InternalGetSystemTypes() {
            ThrowIfDisposed();

            // The shared static array is returned directly, not a copy.
            return _supportedProductTypes;
        }

        /// <summary>
        /// Gets the applicable system type for a connection string.
        /// </summary>
        /// <param name="parameters">Connection parameters.</param>
        /// <returns>Type of system</returns>
        protected override ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters) {
            this.ThrowIfDisposed();
            return StaticGetSystemType(parameters.Address);
        }
        /// <summary>
        /// Static version of system type lookup, since this logic is needed for both the TelvarenIntellectSystemManager class
        /// and the discovery class, to help convert one to the other.
        /// </summary>
        /// <param name="address">address of the system</param>
        /// <returns>The system type</returns>
        internal static ITelvarenSystemTypeInformation StaticGetSystemType(string address) {
            if (address != null) {
                    // Tested before the general prefix because every emulator address also starts
                    // with "telvaren-intellect".
                    if (address.StartsWith("telvaren-intellect-emu"))
                    return _supportedProductTypes[1];
                if (address.StartsWith("telvaren-intellect")) return _supportedProductTypes[0];
            }
            return null;
        }

        /// <summary>
        /// Refreshes the list of supported system types without the overhead of disposing
        /// and recreating the manager.  Intended only for unit testing.
        /// </summary>
        protected override void InternalRefreshSystemTypes() {
            // Replaces the static array for all instances and adds another round of icon
            // references.
            AddProductTypes();
        }

        /// <summary>
        /// Disposes of the manager and releases all resources used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && _netBrowseClient != null) {
                _netBrowseClient.Dispose();
                // Set to null so GetNetBrowseClient would create a new client if called after
                // disposal.
                _netBrowseClient = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The client is created on first use and shared by all systems and connects made through
        /// this manager.
        /// </summary>
        private TelvarenIntellectNetBrowseClient GetNetBrowseClient() {
            if (_netBrowseClient == null)
                _netBrowseClient = new TelvarenIntellectNetBrowseClient();
            return _netBrowseClient;
        }

        private TelvarenIntellectNetBrowseClient _netBrowseClient;

        private static TelvarenIntellectSystemTypeInformation[] _supportedProductTypes;

        private class TelvarenIntellectSystemTypeInformation : Cognex.Telvaren.ComponentModel.Implementation.TelvarenSystemTypeInformation {
            public enum ProductTypes {
                OBVODEX = 0,
                Emulator = 2
            }

            private ProductTypes _type;

            public TelvarenIntellectSystemTypeInformation(string displayName, string browseName, ProductTypes type)
                : base(browseName, displayName, (string)null, (System.Drawing.Bitmap)null, "telvaren-intellect") {
                _type = type;
                ((ITelvarenReferenceCount)__icon).AddReference();
                ((ITelvarenReferenceCount)__smallIcon).AddReference();
                ((ITelvarenReferenceCount)__emulatorIcon).AddReference();
                ((ITelvarenReferenceCount)__smallEmulatorIcon).AddReference();
            }

            public override Cognex.Telvaren.Imaging.ITelvarenImage GetSystemIcon(Geometry.TelvarenVector2F desiredSize,
                                                                       Cognex.Telvaren.Imaging.TelvarenPixelFormat desiredFormat) {
                if (_type == ProductTypes.Emulator) {
                    // An empty size means no preference, so the large icon is returned.
                    if (!desiredSize.IsEmpty)
                        if ((desiredSize.X < __icon.Bounds.SizeX) || (desiredSize.Y < __icon.Bounds.SizeY))
                            return __smallEmulatorIcon;
                    return __emulatorIcon;
                }
                else {
                    if (!desiredSize.IsEmpty)
                        if ((desiredSize.X < __icon.Bounds.SizeX) || (desiredSize.Y < __icon.Bounds.SizeY))
                            return __smallIcon;
                    return __icon;
                }
            }

            /// <summary>
            /// True if this system type is an emulator.
            /// </summary>
            public override bool IsEmulator {
                // ProductTypes has no value 1, so only the value 2 is treated as an emulator.
                get { return _type == ProductTypes.Emulator; }
            }
        }
    }
}
//end of file
