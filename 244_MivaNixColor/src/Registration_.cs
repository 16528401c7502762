/*
 * Loads the color module's native libraries into the process and then records, for each native
 * type name, the managed type that wraps it. Most types also get a factory that builds the wrapper
 * from an InteropHandle. All of this happens in the static constructor, which the runtime runs
 * once, the first time the class is used. The Windows path uses SetDllDirectory and LoadLibrary,
 * and every other platform uses dlopen. Both paths load the Rttr library first and the ffi library
 * second, throw with the loader's error text if a load fails, and reach registration only after
 * both loads succeed.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace MivaNix.Color
{
    using Cognex.Rbbt.Interop;

    [InitOnLoad]
    public static class Registration_
    {
        /// <summary>
        /// Set to true only at the end of the constructor, after every library load and
        /// registration has succeeded, so a thrown load leaves it false.
        /// </summary>
        private static bool registrationComplete_;
        private static object registrationLock_;
        /// <summary>
        /// Win32 FormatMessage flag bits. GetLastErrorString combines FROM_SYSTEM with
        /// IGNORE_INSERTS, so the text comes from the system message table and any insert
        /// placeholders stay as written, since no arguments are passed.
        /// </summary>
        private enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x00000100,
            IGNORE_INSERTS  = 0x00000200,
            FROM_SYSTEM     = 0x00001000,
            ARGUMENT_ARRAY  = 0x00002000,
            FROM_HMODULE    = 0x00000800,
            FROM_STRING     = 0x00000400,
        }

        /// <summary>
        /// SetLastError is false here, so a failure carries no saved error code, and
        /// LoadLibrariesWindows throws a fixed message instead of calling GetLastErrorString.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="SetDllDirectory", CharSet = CharSet.Unicode, SetLastError = false)]
        extern static private bool SetDllDirectory(string directory);

        /// <summary>
        /// SetLastError = true makes the marshaller save the Win32 error right after the call, and
        /// that saved value is what Marshal.GetLastWin32Error in GetLastErrorString reads back.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint="LoadLibrary", CharSet = CharSet.Unicode, SetLastError = true)]
        extern static private IntPtr LoadLibrary(string filename);

        [DllImport("kernel32.dll")]
        extern static private uint GetLastError();

        [DllImport("kernel32.dll")]
        extern static private int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId, uint dwLanguageId, System.Text.StringBuilder msgOut, int nSize, IntPtr Arguments);

        [DllImport("libdl", EntryPoint="dlopen")]
        extern static private IntPtr dlopen(string filename, int flags);
        /// <summary>
        /// RTLD_NOW resolves all undefined symbols while dlopen runs, so a library with unresolved
        /// dependencies fails at load time rather than at its first call.
        /// </summary>
        private const int RTLD_NOW = 2;
        
        [DllImport("libdl", EntryPoint="dlerror")]
        extern static private IntPtr dlerror();

        private static bool Loaded { get { return true; } }

        /// <summary>
        /// Adds the folder of this assembly to the DLL search path, then loads the two native
        /// libraries by bare file name so the loader can find them in that folder.
        /// </summary>
        private static void LoadLibrariesWindows()
        {
            // GetDirectoryName keeps only the folder part of the running assembly's file path,
            // dropping the file name itself.
            if (!SetDllDirectory(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)))
            {
                throw new Exception("Failed to set Dll Load Directory");
            }
                        
            // Rttr is loaded before ffi; once both are loaded by name, later DllImport calls
            // naming "MivaNix.Color.ffi.dll" resolve to the module already in the process.
            if ((IntPtr)0 == LoadLibrary("MivaNix.Color.Rttr.dll"))
            {
                // LoadLibrary returns a null handle on failure, and the saved Win32 error is
                // turned into text and appended to the exception message.
                string msg = GetLastErrorString();
                throw new Exception("Failed to load \"MivaNix.Color.Rttr.dll\". " + msg);
            }
            if ((IntPtr)0 == LoadLibrary("MivaNix.Color.ffi.dll"))
            {
                string msg = GetLastErrorString();
                throw new Exception("Failed to load \"MivaNix.Color.ffi.dll\". " + msg);
            }
        }

        /// <summary>
        /// Turns the Win32 error saved by the last SetLastError = true import into system message
        /// text. It returns an empty string when the code is 0, so the thrown message then ends
        /// right after the file name.
        /// </summary>
        private static string GetLastErrorString()
        {
            int errorCode = Marshal.GetLastWin32Error();
            if (errorCode == 0)
            {
                return string.Empty;
            }
            // FormatMessage may write up to nSize characters, which here is the builder's capacity
            // of 256. If the call produces nothing, the builder stays empty and an empty string is
            // returned.
            System.Text.StringBuilder sb=new System.Text.StringBuilder(256);

            // Passing language id 0 lets FormatMessage choose the message language itself.
            FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, errorCode, 0, sb, sb.Capacity, (IntPtr)0);
            // System messages usually end with a line break, and Trim removes it so the text sits
            // cleanly at the end of the exception message.
            return sb.ToString().Trim();
        }

        
        /// <summary>
        /// Loads the same two libraries under their lib-prefixed .so names with dlopen. Because
        /// only bare file names are given, dlopen searches the platform's usual library paths.
        /// </summary>
        private static void LoadLibrariesLinux()
        {
            // Same order as on Windows: the Rttr library is loaded before the ffi library.
            if((IntPtr)0 == dlopen("libCognex.Vision.Color.Rttr.so", RTLD_NOW)) 
            {
                // dlerror returns the text of the most recent dlopen failure as a native C string,
                // which is read here as ANSI.
                string msg = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception("Failed to load \"libCognex.Vision.Color.Rttr.so\". " + msg);
            }
            if((IntPtr)0 == dlopen("libCognex.Vision.Color.ffi.so", RTLD_NOW)) 
            {
                string msg = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception("Failed to load \"libCognex.Vision.Color.ffi.so\". " + msg);
            }
        }
        
        /// <summary>
        /// If any load throws, the exception surfaces as a TypeInitializationException, and every
        /// later use of this class fails the same way.
        /// </summary>
        static Registration_()
        {
            registrationComplete_ = false;
            registrationLock_ = new object();

            if( ! registrationComplete_ )
            {
                // The flag is checked again inside the lock so that only one thread performs the
                // loading and registration.
                lock (registrationLock_)
                {
                    if( ! registrationComplete_ )
                    {
                        // Any platform other than Windows takes the dlopen path.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            LoadLibrariesLinux();
                        }
                    

                        // Each RegisterFactory call pairs a native type name with a managed type
                        // and a lambda that wraps a native handle. For example, this one calls the
                        // internal ColorMatchResult constructor, which only stores the handle.
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorMatchResult", typeof(ColorMatchResult), (InteropHandle handle) =>
                        {
                            return new ColorMatchResult(handle);
                        });
                        // RegisterType records the name-to-type pairing without a factory. It is
                        // used here for the collection implementation types and further down for
                        // the constants types.
                        TypeSystem.RegisterType("Cognex::Vision::Color::Implementation::ReadOnlyCollectionOfColorMatchResultPtr", typeof(Implementation.ReadOnlyCollectionOfColorMatchResultPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorRange", typeof(ColorRange), (InteropHandle handle) =>
                        {
                            return new ColorRange(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::PlaneRange", typeof(PlaneRange), (InteropHandle handle) =>
                        {
                            return new PlaneRange(handle);
                        });
                        TypeSystem.RegisterType("Cognex::Vision::Color::Implementation::CollectionOfColorRangePtr", typeof(Implementation.CollectionOfColorRangePtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::CompositeColorItem", typeof(CompositeColorItem), (InteropHandle handle) =>
                        {
                            return new CompositeColorItem(handle);
                        });
                        TypeSystem.RegisterType("Cognex::Vision::Color::Implementation::CollectionOfCompositeColorItemPtr", typeof(Implementation.CollectionOfCompositeColorItemPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::CompositeColorMatchResult", typeof(CompositeColorMatchResult), (InteropHandle handle) =>
                        {
                            return new CompositeColorMatchResult(handle);
                        });
                        TypeSystem.RegisterType("Cognex::Vision::Color::Implementation::ReadOnlyCollectionOfCompositeColorMatchResultPtr", typeof(Implementation.ReadOnlyCollectionOfCompositeColorMatchResultPtr));
                        TypeSystem.RegisterType("Cognex::Vision::Color::Implementation::CollectionOfSimpleColorPtr", typeof(Implementation.CollectionOfSimpleColorPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorMatchResultSet", typeof(ColorMatchResultSet), (InteropHandle handle) =>
                        {
                            return new ColorMatchResultSet(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::SimpleColorCollection", typeof(SimpleColorCollection), (InteropHandle handle) =>
                        {
                            return new SimpleColorCollection(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::CompositeColorCollection", typeof(CompositeColorCollection), (InteropHandle handle) =>
                        {
                            return new CompositeColorCollection(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorMatch", typeof(ColorMatch), (InteropHandle handle) =>
                        {
                            return new ColorMatch(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorMatchTool", typeof(ColorMatchTool), (InteropHandle handle) =>
                        {
                            return new ColorMatchTool(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorRangeCollection", typeof(ColorRangeCollection), (InteropHandle handle) =>
                        {
                            return new ColorRangeCollection(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorSegmenter", typeof(ColorSegmenter), (InteropHandle handle) =>
                        {
                            return new ColorSegmenter(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::ColorSegmenterTool", typeof(ColorSegmenterTool), (InteropHandle handle) =>
                        {
                            return new ColorSegmenterTool(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::CompositeColorMatchResultSet", typeof(CompositeColorMatchResultSet), (InteropHandle handle) =>
                        {
                            return new CompositeColorMatchResultSet(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::CompositeColorMatchPattern", typeof(CompositeColorMatchPattern), (InteropHandle handle) =>
                        {
                            return new CompositeColorMatchPattern(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::CompositeColorMatchRunParams", typeof(CompositeColorMatchRunParams), (InteropHandle handle) =>
                        {
                            return new CompositeColorMatchRunParams(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::CompositeColorMatchTool", typeof(CompositeColorMatchTool), (InteropHandle handle) =>
                        {
                            return new CompositeColorMatchTool(handle);
                        });
                        TypeSystem.RegisterFactory("Cognex::Vision::Color::SimpleColorUtils", typeof(SimpleColorUtils), (InteropHandle handle) =>
                        {
                            return new SimpleColorUtils(handle);
                        });
                        // The constants classes are registered by type only, in the same way as
                        // the collection types.
                        TypeSystem.RegisterType("Cognex::Vision::Color::ColorMatchScoreMetricTypeConstants", typeof(ColorMatchScoreMetricTypeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::ColorMatchCurrentRecordConstants", typeof(ColorMatchCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::ColorMatchLastRunRecordDiagConstants", typeof(ColorMatchLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::ColorMatchLastRunRecordConstants", typeof(ColorMatchLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::ColorSegmenterCurrentRecordConstants", typeof(ColorSegmenterCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::ColorSegmenterLastRunRecordDiagConstants", typeof(ColorSegmenterLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::ColorSegmenterLastRunRecordConstants", typeof(ColorSegmenterLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::CompositeColorMatchCurrentRecordConstants", typeof(CompositeColorMatchCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::CompositeColorMatchLastRunRecordDiagConstants", typeof(CompositeColorMatchLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Color::CompositeColorMatchLastRunRecordConstants", typeof(CompositeColorMatchLastRunRecordConstants));

                        // Reached only when both libraries loaded and every registration call
                        // returned without throwing.
                        registrationComplete_ = true;
                    }
                }
            }
        }
    }
}
