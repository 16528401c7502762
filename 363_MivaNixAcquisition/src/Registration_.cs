/*
 * Loads two native acquisition libraries for the current operating system, then registers managed
 * wrapper types with the interop type system. All of this runs in a static constructor, so it
 * happens once, before any member of the class is used. On Windows the DLL search directory is
 * first set to the folder holding this assembly, and LoadLibrary is called after that. On any
 * other platform dlopen is used with the dynamic linker's normal search rules. In both cases the
 * dependency library loads before the FFI module library, and a failure throws with the operating
 * system's error text attached. Only after both loads succeed does the constructor map each
 * double-colon native type name to a managed type, supplying a handle-to-object factory where the
 * managed type is built from a native handle.
 */
#region Interop registration for Acquisition interop module
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using MivaNix.Acquisition;

namespace MivaNix.Acquisition
{
    /// <summary>
    /// The class is static, and its only state is the completion flag and lock further down. If the
    /// static constructor throws, the failure surfaces as a TypeInitializationException on that
    /// access and on every later use of the class.
    /// </summary>
    [InitOnLoad()]
    public static class Registration_
    {
        /// <summary>
        /// These are Win32 FormatMessage flag bits. GetLastErrorString combines FROM_SYSTEM, which
        /// takes text from the system message table, with IGNORE_INSERTS, which leaves %1-style
        /// placeholders unexpanded because no argument array is passed.
        /// </summary>
        private enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x00000100,
            IGNORE_INSERTS = 0x00000200,
            FROM_SYSTEM = 0x00001000,
            ARGUMENT_ARRAY = 0x00002000,
            FROM_HMODULE = 0x00000800,
            FROM_STRING = 0x00000400,
        }

        // IMPORTANT: On Windows, the default DLL load path includes the program's
        // working directory. Therefore, to guarantee that our DLLs can be loaded with
        // their custom dependency structure, we must first set the DLL search path
        // to the location in which this class belongs.
        [DllImport("kernel32.dll", SetLastError = false, CharSet = CharSet.Unicode, EntryPoint = "SetDllDirectory")]
        private static extern bool SetDllDirectory(string directory);

        /// <summary>
        /// SetLastError = true makes the marshaller save the thread's Win32 error code right after
        /// the call, and that saved code is what Marshal.GetLastWin32Error returns in
        /// GetLastErrorString. A zero handle return means the load failed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "LoadLibrary")]
        private static extern IntPtr LoadLibrary(string filename);
        /// <summary>
        /// This reads the live thread error value directly, unlike Marshal.GetLastWin32Error, which
        /// returns the code the marshaller saved after a SetLastError = true import.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
        private static extern uint GetLastError();
        /// <summary>
        /// No CharSet is given, so default Ansi marshalling applies. The runtime therefore binds
        /// the ANSI form of the function and marshals the StringBuilder as ANSI text, with nSize
        /// counting characters of that buffer.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "FormatMessage")]
        private static extern int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId,
                                                    uint dwLanguageId, System.Text.StringBuilder msgOut,
                                                    int nSize, IntPtr Arguments);

        // POSIX DLOPEN
        private const int RTLD_NOW = 0x002;
        /// <summary>
        /// RTLD_NOW asks the dynamic linker to resolve every undefined symbol during the dlopen
        /// call, so a missing symbol fails here with a null handle instead of failing at first use.
        /// The file name is passed as an ANSI string because no CharSet is set.
        /// </summary>
        [DllImport("libdl", SetLastError = false, EntryPoint = "dlopen")]
        private static extern IntPtr dlopen(string filename, int flags);
        /// <summary>
        /// Returns a pointer to a text description of the most recent dl failure, or null if there
        /// is none. The C library owns that text and clears the error on reading, so callers copy
        /// it into a managed string immediately after the failed call.
        /// </summary>
        [DllImport("libdl", SetLastError = false, EntryPoint = "dlerror")]
        private static extern IntPtr dlerror();

        /// <summary>
        /// Returns true without checking anything. A static constructor runs before the first
        /// access to any static member, so reading this property means the loading and registration
        /// have already finished, or that access throws instead.
        /// </summary>
        private static bool Loaded
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This is the Windows branch and runs before any registration. SetDllDirectory comes first
        /// so that both LoadLibrary calls, and the loader's search for those libraries' own
        /// dependencies, look in this assembly's folder. GetDirectoryName strips the file name from
        /// Assembly.Location to get that folder. The directory setting is process-wide and stays in
        /// place after this method returns. Any failure throws a plain Exception out of the static
        /// constructor.
        /// </summary>
        private static void LoadLibrariesWindows()
        {
            // Define where to search for the binaries. 
            if (!SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
            {
                // SetDllDirectory is imported without SetLastError, so no system error text is
                // attached to this message.
                throw new Exception($"Failed to set Dll Load Directory");
            }

            // Load the dependency library.
            if (LoadLibrary("MivaNix.Acquisition.Rttr.dll") == IntPtr.Zero)
            {
                // The error text is fetched before anything else can run. GetLastErrorString
                // returns empty text when the saved code is zero, so the message then ends after
                // the file name.
                var lastError = GetLastErrorString();
                throw new Exception($"Failed to load \"MivaNix.Acquisition.Rttr.dll\". {lastError}");
            }

            // Load the FFI module library.
            if (LoadLibrary("MivaNix.Acquisition.ffi.dll") == IntPtr.Zero)
            {
                // The saved error now comes from this second LoadLibrary call, so the text
                // describes the FFI module failure and not the earlier dependency load.
                var lastError = GetLastErrorString();
                throw new Exception($"Failed to load \"MivaNix.Acquisition.ffi.dll\". {lastError}");
            }
        }

        /// <summary>
        /// Converts the Win32 error code saved after the most recent SetLastError = true import
        /// into readable text. A code of 0 returns string.Empty, leaving the caller's message with
        /// nothing after the file name. Otherwise FormatMessage fills a 256-character builder from
        /// the system table for the default language (dwLanguageId 0). Trim then removes the
        /// trailing line break that system messages carry.
        /// </summary>
        private static string GetLastErrorString()
        {
            // Here the saved code comes from whichever LoadLibrary call just failed, because that
            // is the only import in this class marked SetLastError = true.
            var errorCode = Marshal.GetLastWin32Error();
            if (errorCode == 0)
            {
                return string.Empty;
            }

            var message = new System.Text.StringBuilder(256);
            // message.Capacity is passed as nSize, so FormatMessage writes no more than the
            // builder's 256-character buffer.
            FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, errorCode, 0, message, message.Capacity, IntPtr.Zero);
            return message.ToString().Trim();
        }

        /// <summary>
        /// This is the non-Windows counterpart of LoadLibrariesWindows and has no search-directory
        /// step. Each bare file name contains no slash, so the dynamic linker finds it through its
        /// usual search: the library path variables, its cache and the default directories, not
        /// this assembly's folder. The dependency library opens before the FFI module library, and
        /// nothing in this class closes either handle.
        /// </summary>
        private static void LoadLibrariesLinux()
        {
            // Load the dependency library.
            if (dlopen("libCognex.Vision.Acquisition.Rttr.so", RTLD_NOW) == IntPtr.Zero)
            {
                // dlerror is read straight after the failed call. PtrToStringAnsi turns a null
                // pointer into null, which interpolates as empty text.
                var lastError = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception($"Failed to load \"libCognex.Vision.Acquisition.Rttr.so\". {lastError}");
            }

            // Load the FFI module library.
            if (dlopen("libCognex.Vision.Acquisition.ffi.so", RTLD_NOW) == IntPtr.Zero)
            {
                // The same pattern applies here, and the message now reflects the FFI module
                // failure.
                var lastError = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception($"Failed to load \"libCognex.Vision.Acquisition.ffi.so\". {lastError}");
            }
        }

        /// <summary>
        /// This flag is set to true only after every load and registration call has returned. If
        /// any of them throws, it stays false.
        /// </summary>
        static bool registrationComplete_ = false;
        /// <summary>
        /// A private lock object, held only around the one-time setup.
        /// </summary>
        static object registrationLock_ = new object();
        /// <summary>
        /// This type initializer does all the setup. The flag is checked once without the lock and
        /// again inside it, so a thread that waited on the lock finds the work already done. The
        /// runtime also runs a static constructor only once per type and makes other threads wait
        /// until it finishes. An exception escaping here makes later uses of the class throw
        /// TypeInitializationException.
        /// </summary>
        static Registration_()
        {
            if (!registrationComplete_)
            {
                lock (registrationLock_)
                {
                    if (!registrationComplete_)
                    {
                        // Any platform that is not Windows, macOS included, takes the dlopen path
                        // with the .so file names.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            LoadLibrariesLinux();
                        }
            
                        // Registration starts only after both native libraries have loaded.
                        // RegisterType pairs a double-colon native type name with a managed type.
                        // This first group covers the frame grabber and the per-transport access
                        // interfaces.
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IFrameGrabber", typeof(MivaNix.Acquisition.IFrameGrabber));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IGenTLAccess", typeof(MivaNix.Acquisition.IGenTLAccess));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IGigEAccess", typeof(MivaNix.Acquisition.IGigEAccess));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IImagingDeviceAccess", typeof(MivaNix.Acquisition.IImagingDeviceAccess));

                        // Interfaces for setting info, the FIFO, and its brightness, contrast,
                        // custom property, exposure, buffer, transport, region and trigger facets.
                        // The last segment of each native name matches the managed type's name.
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqSettingInfo", typeof(MivaNix.Acquisition.IAcqSettingInfo));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqFifo", typeof(MivaNix.Acquisition.IAcqFifo));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqBrightness", typeof(MivaNix.Acquisition.IAcqBrightness));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqContrast", typeof(MivaNix.Acquisition.IAcqContrast));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqCustomProperties", typeof(MivaNix.Acquisition.IAcqCustomProperties));
                        // RegisterFactory also passes a delegate that builds the managed object
                        // from a native handle. Each type registered this way is created with new,
                        // so it must be a non-abstract class with a constructor taking the handle.
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::AcqCustomProperty", typeof(MivaNix.Acquisition.AcqCustomProperty), handle => new MivaNix.Acquisition.AcqCustomProperty(handle));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::CollectionOfAcqCustomPropertyPtr", typeof(MivaNix.Acquisition.Implementation.CollectionOfAcqCustomPropertyPtr));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::AcqCustomPropertyCollection", typeof(MivaNix.Acquisition.AcqCustomPropertyCollection), handle => new MivaNix.Acquisition.AcqCustomPropertyCollection(handle));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqExposure", typeof(MivaNix.Acquisition.IAcqExposure));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqGenTLBuffers", typeof(MivaNix.Acquisition.IAcqGenTLBuffers));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqGigEVisionTransport", typeof(MivaNix.Acquisition.IAcqGigEVisionTransport));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqROI", typeof(MivaNix.Acquisition.IAcqROI));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IAcqTrigger", typeof(MivaNix.Acquisition.IAcqTrigger));

                        // The three event-argument classes also get handle factories.
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::CompleteEventArgs", typeof(MivaNix.Acquisition.CompleteEventArgs), handle => new MivaNix.Acquisition.CompleteEventArgs(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::MovePartEventArgs", typeof(MivaNix.Acquisition.MovePartEventArgs), handle => new MivaNix.Acquisition.MovePartEventArgs(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::OverrunEventArgs", typeof(MivaNix.Acquisition.OverrunEventArgs), handle => new MivaNix.Acquisition.OverrunEventArgs(handle));

                        // These eight Base types are registered without a factory, so no handle
                        // delegate exists for them. The transport-specific classes further down
                        // each get one.
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::FrameGrabberBase", typeof(MivaNix.Acquisition.Implementation.Internal.FrameGrabberBase));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::AcqFifoBase", typeof(MivaNix.Acquisition.Implementation.Internal.AcqFifoBase));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::AcqBrightnessBase", typeof(MivaNix.Acquisition.Implementation.Internal.AcqBrightnessBase));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::AcqContrastBase", typeof(MivaNix.Acquisition.Implementation.Internal.AcqContrastBase));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::AcqCustomPropertiesBase", typeof(MivaNix.Acquisition.Implementation.Internal.AcqCustomPropertiesBase));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::AcqExposureBase", typeof(MivaNix.Acquisition.Implementation.Internal.AcqExposureBase));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::AcqROIBase", typeof(MivaNix.Acquisition.Implementation.Internal.AcqROIBase));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::Internal::AcqTriggerBase", typeof(MivaNix.Acquisition.Implementation.Internal.AcqTriggerBase));
                        // The GenTL buffer class and the frame grabber collection implementation
                        // get factories. The read-only collection of frame grabber pointers
                        // between them is registered by type only.
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::Implementation::Internal::AcqGenTLBuffers", typeof(MivaNix.Acquisition.Implementation.Internal.AcqGenTLBuffers), handle => new MivaNix.Acquisition.Implementation.Internal.AcqGenTLBuffers(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::Implementation::Internal::FrameGrabberReadOnlyCollectionImpl", typeof(MivaNix.Acquisition.Implementation.Internal.FrameGrabberReadOnlyCollectionImpl), handle => new MivaNix.Acquisition.Implementation.Internal.FrameGrabberReadOnlyCollectionImpl(handle));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::Implementation::ReadOnlyCollectionOfIFrameGrabberPtr", typeof(MivaNix.Acquisition.Implementation.ReadOnlyCollectionOfIFrameGrabberPtr));
                        // GigE classes: one factory for each of the same eight facets as the Base
                        // types above, followed by a transport class, an access class and a
                        // read-only collection.
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::FrameGrabberGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.FrameGrabberGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.FrameGrabberGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcqFifoGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcqFifoGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcqFifoGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcqBrightnessGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcqBrightnessGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcqBrightnessGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcqContrastGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcqContrastGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcqContrastGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcqCustomPropertiesGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcqCustomPropertiesGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcqCustomPropertiesGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcqExposureGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcqExposureGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcqExposureGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcqROIGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcqROIGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcqROIGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcqTriggerGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcqTriggerGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcqTriggerGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::AcdorroVikTransportGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.AcdorroVikTransportGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.AcdorroVikTransportGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::Implementation::Internal::GigEAccessGigE", typeof(MivaNix.Acquisition.GigE.Implementation.Internal.GigEAccessGigE), handle => new MivaNix.Acquisition.GigE.Implementation.Internal.GigEAccessGigE(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GigE::FrameGrabberGigEReadOnlyCollection", typeof(MivaNix.Acquisition.GigE.FrameGrabberGigEReadOnlyCollection), handle => new MivaNix.Acquisition.GigE.FrameGrabberGigEReadOnlyCollection(handle));
                        // The ImagingDevice classes repeat the same eight facets, then add an
                        // access class and a read-only collection.
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::FrameGrabberImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.FrameGrabberImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.FrameGrabberImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::AcqFifoImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::AcqBrightnessImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqBrightnessImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqBrightnessImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::AcqContrastImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqContrastImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqContrastImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::AcqCustomPropertiesImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqCustomPropertiesImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqCustomPropertiesImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::AcqExposureImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqExposureImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqExposureImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::AcqROIImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqROIImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqROIImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::AcqTriggerImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqTriggerImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqTriggerImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::Implementation::Internal::ImagingDeviceAccessImagingDevice", typeof(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.ImagingDeviceAccessImagingDevice), handle => new MivaNix.Acquisition.ImagingDevice.Implementation.Internal.ImagingDeviceAccessImagingDevice(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::ImagingDevice::FrameGrabberImagingDeviceReadOnlyCollection", typeof(MivaNix.Acquisition.ImagingDevice.FrameGrabberImagingDeviceReadOnlyCollection), handle => new MivaNix.Acquisition.ImagingDevice.FrameGrabberImagingDeviceReadOnlyCollection(handle));
                        // The GenTL classes follow the same layout of eight facets, then an access
                        // class and a read-only collection.
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::FrameGrabberGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.FrameGrabberGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.FrameGrabberGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::AcqFifoGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.AcqFifoGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::AcqBrightnessGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.AcqBrightnessGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.AcqBrightnessGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::AcqContrastGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.AcqContrastGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.AcqContrastGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::AcqCustomPropertiesGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.AcqCustomPropertiesGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.AcqCustomPropertiesGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::AcqExposureGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.AcqExposureGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.AcqExposureGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::AcqROIGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.AcqROIGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.AcqROIGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::AcqTriggerGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.AcqTriggerGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.AcqTriggerGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::Implementation::Internal::GenTLAccessGenTL", typeof(MivaNix.Acquisition.GenTL.Implementation.Internal.GenTLAccessGenTL), handle => new MivaNix.Acquisition.GenTL.Implementation.Internal.GenTLAccessGenTL(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::GenTL::FrameGrabberGenTLReadOnlyCollection", typeof(MivaNix.Acquisition.GenTL.FrameGrabberGenTLReadOnlyCollection), handle => new MivaNix.Acquisition.GenTL.FrameGrabberGenTLReadOnlyCollection(handle));
                        // Public concrete classes close this group: the FIFO tool, setting info,
                        // the exception type and the general frame grabber collection, each built
                        // from a handle like those above.
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::AcqFifoTool", typeof(MivaNix.Acquisition.AcqFifoTool), handle => new MivaNix.Acquisition.AcqFifoTool(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::AcqSettingInfo", typeof(MivaNix.Acquisition.AcqSettingInfo), handle => new MivaNix.Acquisition.AcqSettingInfo(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::AcquisitionException", typeof(MivaNix.Acquisition.AcquisitionException), handle => new MivaNix.Acquisition.AcquisitionException(handle));
                        TypeSystem.RegisterFactory("Cognex::Vision::Acquisition::FrameGrabberReadOnlyCollection", typeof(MivaNix.Acquisition.FrameGrabberReadOnlyCollection), handle => new MivaNix.Acquisition.FrameGrabberReadOnlyCollection(handle));
                        
                        // The module interface, the constants types and the exception-code type
                        // are registered by type alone, with no factory.
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::IFrameGrabberModule", typeof(MivaNix.Acquisition.IFrameGrabberModule));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::CustomPropertyTypeConstants", typeof(MivaNix.Acquisition.CustomPropertyTypeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::ScalarPropertyConstants", typeof(MivaNix.Acquisition.ScalarPropertyConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::ImagePixelFormatConstants", typeof(MivaNix.Acquisition.ImagePixelFormatConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::AcqROIModeConstants", typeof(MivaNix.Acquisition.AcqROIModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::AcqTriggerModelConstants", typeof(MivaNix.Acquisition.AcqTriggerModelConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::AcqVideoFormatOptionConstants", typeof(MivaNix.Acquisition.AcqVideoFormatOptionConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::FrameGrabberStatusConstants", typeof(MivaNix.Acquisition.FrameGrabberStatusConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::AcqFifoCurrentRecordConstants", typeof(MivaNix.Acquisition.AcqFifoCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::AcqFifoLastRunRecordDiagConstants", typeof(MivaNix.Acquisition.AcqFifoLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::AcqFifoLastRunRecordConstants", typeof(MivaNix.Acquisition.AcqFifoLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::Acquisition::AcquisitionExceptionCodes", typeof(MivaNix.Acquisition.AcquisitionExceptionCodes));

                        // The flag is set last and inside the lock, so it reports completion only
                        // once every load and registration has succeeded.
                        registrationComplete_ = true;
                    }
                }
            }
        }
    }
}
#endregion
