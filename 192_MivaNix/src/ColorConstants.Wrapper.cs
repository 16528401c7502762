/*
 * Exposes a fixed set of named Color32 values whose contents live entirely in native code. Each
 * static property getter calls its matching import in the nested InteropSupport class, checks the
 * returned status, and only then returns the color written through the out parameter. Nothing is
 * cached or shared between calls, so each read is a fresh native call and no call order is
 * required. The managed side never builds or changes a color itself.
 */
namespace MivaNix {
    using System.Runtime;
    using System.Runtime.InteropServices;

    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// The class is static and has no fields, so there is no setup step and no state to keep in
    /// sync. Each read of a property returns whatever the native getter writes at that moment, and
    /// no managed copy is kept between reads.
    /// </summary>
    public static class ColorConstants {

        public static Color32 Black {
            get { 
                // The native call returns a status object and writes the color through the out
                // argument; the color is not returned until the status has been checked on the
                // next line.
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Black(out Color32 _OutResult_);
                // If the status reports an error, the throw leaves the getter before the return,
                // so a failed call never yields the out value. Every getter below follows this
                // same call, check, return order.
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 DarkRed {
            get { 
                // Same pattern as Black, bound to its own entry point. Adding a color means adding
                // both a getter like this and a matching import in InteropSupport with the same
                // name suffix.
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_DarkRed(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Red {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Red(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 DarkGreen {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_DarkGreen(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Orange {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Orange(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Green {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Green(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Yellow {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Yellow(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Each grey is read from its own entry point; nothing in this class relates one grey to
        /// another.
        /// </summary>
        public static Color32 DarkGrey {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_DarkGrey(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Grey {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Grey(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 LightGrey {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_LightGrey(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Blue {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Blue(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Purple {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Purple(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Magenta {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Magenta(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 Cyan {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_Cyan(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        public static Color32 White {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_White(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// None is read exactly like the named colors; the value it carries is decided only by the
        /// native getter, not by this class.
        /// </summary>
        public static Color32 None {
            get { 
                var result = InteropSupport.MivaNix_ColorConstants_Member_Get_None(out Color32 _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Holds one extern binding per property. P/Invoke resolves the library and each entry
        /// point on first call, so a missing library or a misspelled name shows up as an exception
        /// on the first read of the affected property, not when the class loads.
        /// </summary>
        private class InteropSupport {
            /// <summary>
            /// The entry point is looked up by the method name, and the out Color32 is marshaled by
            /// its managed layout, so both the name and the Color32 layout must match the native
            /// side.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Black(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_DarkRed(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Red(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_DarkGreen(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Orange(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Green(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Yellow(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_DarkGrey(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Grey(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_LightGrey(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Blue(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Purple(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Magenta(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_Cyan(
                out Color32 _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_White(
                out Color32 _OutResult_);

            /// <summary>
            /// Keep this name in step with the None getter above, since a mismatch only fails at
            /// run time.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_ColorConstants_Member_Get_None(
                out Color32 _OutResult_);

        }
    }
}
