namespace Cognex.Telvaren.Intellect {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.5.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        public class ResourceNames {

            public const string arrowDown = "arrowDown";

            public const string arrowUp = "arrowUp";

            public const string CheckMark = "CheckMark";

            public const string DiamondPlate = "DiamondPlate";

            public const string DiamondPlateDark = "DiamondPlateDark";

            public const string DiamondPlateLight = "DiamondPlateLight";

            public const string Emulator16 = "Emulator16";

            public const string Emulator32 = "Emulator32";

            public const string emulatorDVT16 = "emulatorDVT16";

            public const string emulatorDVT32 = "emulatorDVT32";

            public const string Intellect = "Intellect";

            public const string Intellect16 = "Intellect16";

            public const string XMark = "XMark";
        }

        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;


        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Resources() {
        }

        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(
                        ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(
                                ref _resourceManager, new global::System.Resources.ResourceManager("Cognex.Telvaren.Intellect.Properties.Resources", typeof(Resources).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        private static global::System.Drawing.Bitmap __arrowDown;
        public static global::System.Drawing.Bitmap arrowDown {
            get {
                if (__arrowDown == null) {
                    __arrowDown = (System.Drawing.Bitmap)(ResourceManager.GetObject("arrowDown", _resourceCulture));
                }
                return __arrowDown;
            }
        }

        private static global::System.Drawing.Bitmap __arrowUp;
        public static global::System.Drawing.Bitmap arrowUp {
            get {
                if (__arrowUp == null) {
                    __arrowUp = (System.Drawing.Bitmap)(ResourceManager.GetObject("arrowUp", _resourceCulture));
                }
                return __arrowUp;
            }
        }

        private static global::System.Drawing.Bitmap __CheckMark;
        public static global::System.Drawing.Bitmap CheckMark {
            get {
                if (__CheckMark == null) {
                    __CheckMark = (System.Drawing.Bitmap)(ResourceManager.GetObject("CheckMark", _resourceCulture));
                }
                return __CheckMark;
            }
        }

        private static global::System.Drawing.Bitmap __DiamondPlate;
        public static global::System.Drawing.Bitmap DiamondPlate {
            get {
                if (__DiamondPlate == null) {
                    __DiamondPlate = (System.Drawing.Bitmap)(ResourceManager.GetObject("DiamondPlate", _resourceCulture));
                }
                return __DiamondPlate;
            }
        }

        private static global::System.Drawing.Bitmap __DiamondPlateDark;
        public static global::System.Drawing.Bitmap DiamondPlateDark {
            get {
                if (__DiamondPlateDark == null) {
                    __DiamondPlateDark = (System.Drawing.Bitmap)(ResourceManager.GetObject("DiamondPlateDark", _resourceCulture));
                }
                return __DiamondPlateDark;
            }
        }

        private static global::System.Drawing.Bitmap __DiamondPlateLight;
        public static global::System.Drawing.Bitmap DiamondPlateLight {
            get {
                if (__DiamondPlateLight == null) {
                    __DiamondPlateLight = (System.Drawing.Bitmap)(ResourceManager.GetObject("DiamondPlateLight", _resourceCulture));
                }
                return __DiamondPlateLight;
            }
        }

        private static global::System.Drawing.Bitmap __Emulator16;
        public static global::System.Drawing.Bitmap Emulator16 {
            get {
                if (__Emulator16 == null) {
                    __Emulator16 = (System.Drawing.Bitmap)(ResourceManager.GetObject("Emulator16", _resourceCulture));
                }
                return __Emulator16;
            }
        }

        private static global::System.Drawing.Bitmap __Emulator32;
        public static global::System.Drawing.Bitmap Emulator32 {
            get {
                if (__Emulator32 == null) {
                    __Emulator32 = (System.Drawing.Bitmap)(ResourceManager.GetObject("Emulator32", _resourceCulture));
                }
                return __Emulator32;
            }
        }

        private static global::System.Drawing.Bitmap __emulatorDVT16;
        public static global::System.Drawing.Bitmap emulatorDVT16 {
            get {
                if (__emulatorDVT16 == null) {
                    __emulatorDVT16 = (System.Drawing.Bitmap)(ResourceManager.GetObject("emulatorDVT16", _resourceCulture));
                }
                return __emulatorDVT16;
            }
        }

        private static global::System.Drawing.Bitmap __emulatorDVT32;
        public static global::System.Drawing.Bitmap emulatorDVT32 {
            get {
                if (__emulatorDVT32 == null) {
                    __emulatorDVT32 = (System.Drawing.Bitmap)(ResourceManager.GetObject("emulatorDVT32", _resourceCulture));
                }
                return __emulatorDVT32;
            }
        }

        private static global::System.Drawing.Bitmap __Intellect;
        public static global::System.Drawing.Bitmap Intellect {
            get {
                if (__Intellect == null) {
                    __Intellect = (System.Drawing.Bitmap)(ResourceManager.GetObject("Intellect", _resourceCulture));
                }
                return __Intellect;
            }
        }

        private static global::System.Drawing.Bitmap __Intellect16;
        public static global::System.Drawing.Bitmap Intellect16 {
            get {
                if (__Intellect16 == null) {
                    __Intellect16 = (System.Drawing.Bitmap)(ResourceManager.GetObject("Intellect16", _resourceCulture));
                }
                return __Intellect16;
            }
        }

        private static global::System.Drawing.Bitmap __XMark;
        public static global::System.Drawing.Bitmap XMark {
            get {
                if (__XMark == null) {
                    __XMark = (System.Drawing.Bitmap)(ResourceManager.GetObject("XMark", _resourceCulture));
                }
                return __XMark;
            }
        }

        public static bool PreloadCachedResources()
        {
            bool result = true;
            if (arrowDown == null) result = false;
            if (arrowUp == null) result = false;
            if (CheckMark == null) result = false;
            if (DiamondPlate == null) result = false;
            if (DiamondPlateDark == null) result = false;
            if (DiamondPlateLight == null) result = false;
            if (Emulator16 == null) result = false;
            if (Emulator32 == null) result = false;
            if (emulatorDVT16 == null) result = false;
            if (emulatorDVT32 == null) result = false;
            if (Intellect == null) result = false;
            if (Intellect16 == null) result = false;
            if (XMark == null) result = false;
            return result;
        }
    }
}
