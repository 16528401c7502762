using System.Drawing;

namespace Cognex.Telvaren.PlugIn.TestRun.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.5.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static object _internalSyncObject;
        /// <summary>
        /// Object which synchronizes creation of the resource manager.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (global::System.Object.ReferenceEquals(_internalSyncObject, null))
                {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Cognex.Telvaren.PlugIn.TestRun.Properties.Resources", typeof(Resources).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(Cognex.Telvaren.PlugIn.TestRun.Properties.Resources.InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        private static global::System.Globalization.CultureInfo _resourceCulture;

       /// <summary>
        /// Allows overriding the culture for this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }


        public class ResourceNames
        {
        public const string ArrowDown = "ArrowDown";
        public const string ArrowUp = "ArrowUp";
        public const string BlueCaret = "BlueCaret";
        public const string BoxCheck = "BoxCheck";
        public const string CheckMark = "CheckMark";
        public const string DiamondPlate = "DiamondPlate";
        public const string DiamondPlateDark = "DiamondPlateDark";
        public const string DiamondPlateLight = "DiamondPlateLight";
        public const string FailRepaired = "FailRepaired";
        public const string GoldDiamond = "GoldDiamond";
        public const string QuestionMark = "QuestionMark";
        public const string RepairIcon = "RepairIcon";
        public const string TestRunIcon = "TestRunIcon";
        public const string TestRunStart = "TestRunStart";
        public const string TestRunStop = "TestRunStop";
        public const string Unavailable = "Unavailable";
        public const string XMark = "XMark";
        }

        private static System.Drawing.Bitmap __ArrowDown;
        public static System.Drawing.Bitmap ArrowDown
        {
            get
            {
                if (__ArrowDown == null)
                {
                    __ArrowDown = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.ArrowDown, _resourceCulture)));
                }
                return __ArrowDown;
            }
        }

        private static System.Drawing.Bitmap __ArrowUp;
        public static System.Drawing.Bitmap ArrowUp
        {
            get
            {
                if (__ArrowUp == null)
                {
                    __ArrowUp = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.ArrowUp, _resourceCulture)));
                }
                return __ArrowUp;
            }
        }

        private static System.Drawing.Bitmap __BlueCaret;
        public static System.Drawing.Bitmap BlueCaret
        {
            get
            {
                if (__BlueCaret == null)
                {
                    __BlueCaret = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.BlueCaret, _resourceCulture)));
                }
                return __BlueCaret;
            }
        }

        private static System.Drawing.Bitmap __BoxCheck;
        public static System.Drawing.Bitmap BoxCheck
        {
            get
            {
                if (__BoxCheck == null)
                {
                    __BoxCheck = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.BoxCheck, _resourceCulture)));
                }
                return __BoxCheck;
            }
        }

        private static System.Drawing.Bitmap __CheckMark;
        public static System.Drawing.Bitmap CheckMark
        {
            get
            {
                if (__CheckMark == null)
                {
                    __CheckMark = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.CheckMark, _resourceCulture)));
                }
                return __CheckMark;
            }
        }

        private static System.Drawing.Bitmap __DiamondPlate;
        public static System.Drawing.Bitmap DiamondPlate
        {
            get
            {
                if (__DiamondPlate == null)
                {
                    __DiamondPlate = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.DiamondPlate, _resourceCulture)));
                }
                return __DiamondPlate;
            }
        }

        private static System.Drawing.Bitmap __DiamondPlateDark;
        public static System.Drawing.Bitmap DiamondPlateDark
        {
            get
            {
                if (__DiamondPlateDark == null)
                {
                    __DiamondPlateDark = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.DiamondPlateDark, _resourceCulture)));
                }
                return __DiamondPlateDark;
            }
        }

        private static System.Drawing.Bitmap __DiamondPlateLight;
        public static System.Drawing.Bitmap DiamondPlateLight
        {
            get
            {
                if (__DiamondPlateLight == null)
                {
                    __DiamondPlateLight = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.DiamondPlateLight, _resourceCulture)));
                }
                return __DiamondPlateLight;
            }
        }

        private static System.Drawing.Bitmap __FailRepaired;
        public static System.Drawing.Bitmap FailRepaired
        {
            get
            {
                if (__FailRepaired == null)
                {
                    __FailRepaired = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.FailRepaired, _resourceCulture)));
                }
                return __FailRepaired;
            }
        }

        private static System.Drawing.Bitmap __GoldDiamond;
        public static System.Drawing.Bitmap GoldDiamond
        {
            get
            {
                if (__GoldDiamond == null)
                {
                    __GoldDiamond = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.GoldDiamond, _resourceCulture)));
                }
                return __GoldDiamond;
            }
        }

        private static System.Drawing.Bitmap __QuestionMark;
        public static System.Drawing.Bitmap QuestionMark
        {
            get
            {
                if (__QuestionMark == null)
                {
                    __QuestionMark = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.QuestionMark, _resourceCulture)));
                }
                return __QuestionMark;
            }
        }

        private static System.Drawing.Bitmap __RepairIcon;
        public static System.Drawing.Bitmap RepairIcon
        {
            get
            {
                if (__RepairIcon == null)
                {
                    __RepairIcon = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.RepairIcon, _resourceCulture)));
                }
                return __RepairIcon;
            }
        }

        private static System.Drawing.Bitmap __TestRunIcon;
        public static System.Drawing.Bitmap TestRunIcon
        {
            get
            {
                if (__TestRunIcon == null)
                {
                    __TestRunIcon = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.TestRunIcon, _resourceCulture)));
                }
                return __TestRunIcon;
            }
        }

        private static System.Drawing.Bitmap __TestRunStart;
        public static System.Drawing.Bitmap TestRunStart
        {
            get
            {
                if (__TestRunStart == null)
                {
                    __TestRunStart = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.TestRunStart, _resourceCulture)));
                }
                return __TestRunStart;
            }
        }

        private static System.Drawing.Bitmap __TestRunStop;
        public static System.Drawing.Bitmap TestRunStop
        {
            get
            {
                if (__TestRunStop == null)
                {
                    __TestRunStop = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.TestRunStop, _resourceCulture)));
                }
                return __TestRunStop;
            }
        }

        private static System.Drawing.Bitmap __Unavailable;
        public static System.Drawing.Bitmap Unavailable
        {
            get
            {
                if (__Unavailable == null)
                {
                    __Unavailable = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.Unavailable, _resourceCulture)));
                }
                return __Unavailable;
            }
        }

        private static System.Drawing.Bitmap __XMark;
        public static System.Drawing.Bitmap XMark
        {
            get
            {
                if (__XMark == null)
                {
                    __XMark = ((System.Drawing.Bitmap)(ResourceManager.GetObject(ResourceNames.XMark, _resourceCulture)));
                }
                return __XMark;
            }
        }

        
        public static bool PreloadCachedResources()
        {
            bool fSuccess = true;
            if ((ArrowDown == null)) {fSuccess = false;}
            if ((ArrowUp == null)) {fSuccess = false;}
            if ((BlueCaret == null)) {fSuccess = false;}
            if ((BoxCheck == null)) {fSuccess = false;}
            if ((CheckMark == null)) {fSuccess = false;}
            if ((DiamondPlate == null)) {fSuccess = false;}
            if ((DiamondPlateDark == null)) {fSuccess = false;}
            if ((DiamondPlateLight == null)) {fSuccess = false;}
            if ((FailRepaired == null)) {fSuccess = false;}
            if ((GoldDiamond == null)) {fSuccess = false;}
            if ((QuestionMark == null)) {fSuccess = false;}
            if ((RepairIcon == null)) {fSuccess = false;}
            if ((TestRunIcon == null)) {fSuccess = false;}
            if ((TestRunStart == null)) {fSuccess = false;}
            if ((TestRunStop == null)) {fSuccess = false;}
            if ((Unavailable == null)) {fSuccess = false;}
            if ((XMark == null)) {fSuccess = false;}
            return fSuccess;
        }
    }
}
