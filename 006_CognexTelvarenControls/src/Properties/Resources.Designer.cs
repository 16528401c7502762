namespace Cognex.Telvaren.Controls.Properties {
    using System;
    using System.CodeDom.Compiler;
    using System.Threading;
    
    
    [GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.5.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        private static global::System.Drawing.Bitmap __BlueCaret;
        
        private static global::System.Drawing.Bitmap __CheckMark;
        
        private static global::System.Drawing.Bitmap __Folder;
        
        private static global::System.Drawing.Bitmap __FolderUp;
        
        private static global::System.Drawing.Bitmap __Freeze;
        
        private static global::System.Drawing.Bitmap __More;
        
        private static global::System.Drawing.Bitmap __Offline20;
        
        private static global::System.Drawing.Bitmap __Online20;
        
        private static global::System.Drawing.Bitmap __Pause20;
        
        private static global::System.Drawing.Bitmap __Retry;
        
        private static global::System.Drawing.Bitmap __XMark;

        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Cognex.Telvaren.Controls.Properties.Resources", typeof(Resources).Assembly));
                        }
                    }
                    finally {
                        Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return Cognex.Telvaren.Controls.Properties.Resources._resourceCulture;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources._resourceCulture = value;
            }
        }

        public static global::System.Drawing.Bitmap BlueCaret {
            get {
                if ((__BlueCaret == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__BlueCaret = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BlueCaret", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__BlueCaret;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__BlueCaret = value;
            }
        }
        
        public static global::System.Drawing.Bitmap CheckMark {
            get {
                if ((__CheckMark == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__CheckMark = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CheckMark", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__CheckMark;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__CheckMark = value;
            }
        }
        
        public static global::System.Drawing.Bitmap Folder {
            get {
                if ((__Folder == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__Folder = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Folder", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__Folder;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__Folder = value;
            }
        }
        
        public static global::System.Drawing.Bitmap FolderUp {
            get {
                if ((__FolderUp == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__FolderUp = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FolderUp", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__FolderUp;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__FolderUp = value;
            }
        }
        
        public static global::System.Drawing.Bitmap Freeze {
            get {
                if ((__Freeze == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__Freeze = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Freeze", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__Freeze;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__Freeze = value;
            }
        }

        public static global::System.Drawing.Bitmap More {
            get {
                if ((__More == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__More = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("More", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__More;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__More = value;
            }
        }
        
        public static global::System.Drawing.Bitmap Offline20 {
            get {
                if ((__Offline20 == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__Offline20 = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Offline20", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__Offline20;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__Offline20 = value;
            }
        }
        
        public static global::System.Drawing.Bitmap Online20 {
            get {
                if ((__Online20 == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__Online20 = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Online20", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__Online20;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__Online20 = value;
            }
        }

        public static global::System.Drawing.Bitmap Pause20 {
            get {
                if ((__Pause20 == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__Pause20 = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Pause20", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__Pause20;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__Pause20 = value;
            }
        }

        public static global::System.Drawing.Bitmap Retry {
            get {
                if ((__Retry == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__Retry = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Retry", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__Retry;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__Retry = value;
            }
        }

        public static global::System.Drawing.Bitmap XMark {
            get {
                if ((__XMark == null)) {
                    Cognex.Telvaren.Controls.Properties.Resources.__XMark = ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("XMark", _resourceCulture)));
                }
                return Cognex.Telvaren.Controls.Properties.Resources.__XMark;
            }
            set {
                Cognex.Telvaren.Controls.Properties.Resources.__XMark = value;
            }
        }
        
        public static System.Boolean PreloadCachedResources() {
			bool retVal = true;
			
			if (null == Cognex.Telvaren.Controls.Properties.Resources.BlueCaret)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.CheckMark)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.Folder)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.FolderUp)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.Freeze)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.More)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.Offline20)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.Online20)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.Pause20)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.Retry)
				retVal = false;

			if (null == Cognex.Telvaren.Controls.Properties.Resources.XMark)
				retVal = false;

		    return retVal;
		}


		public class ResourceNames
		{
    		public const string BlueCaret = @"BlueCaret";
    		public const string CheckMark = @"CheckMark";
    		public const string Folder = @"Folder";
    		public const string FolderUp = @"FolderUp";
    		public const string Freeze = @"Freeze";
    		public const string More = @"More";
    		public const string Offline20 = @"Offline20";
    		public const string Online20 = @"Online20";
    		public const string Pause20 = @"Pause20";
    		public const string Retry = @"Retry";
    		public const string XMark = @"XMark";
		}
    }
}
