/*
 * Loads two native image-processing libraries for the current operating system, then registers
 * native type names with the interop TypeSystem, all inside one static constructor. On Windows the
 * folder holding this assembly is added to the DLL search path before LoadLibrary runs; on every
 * other system dlopen is called with bare file names and RTLD_NOW. A load failure becomes an
 * exception carrying the system's error text, from GetLastErrorString on Windows or from dlerror
 * elsewhere. Only after both libraries load does the constructor pair each native qualified name
 * with a managed type, passing a handle-taking factory for some of them, and then set
 * registrationComplete_.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Rbbt.Interop;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Static class with no instances; its work happens in the static constructor, which the
    /// runtime runs before the first access to any static member. Because the constructor is
    /// declared explicitly, the runtime does not run it early on its own, so the native loads and
    /// registrations happen at first use of the class.
    /// </summary>
    [Cognex.Rbbt.Interop.InitOnLoadAttribute()]
    public static class Registration_
    {
        #region Loading of native libraries

        /// <summary>
        /// Adds one directory to the process-wide Win32 DLL search path used by later LoadLibrary
        /// calls, returning false on failure. It is declared without SetLastError, and its failure
        /// path below adds no system error text.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool SetDllDirectory(string directory);

        /// <summary>
        /// Returns the module handle, or IntPtr.Zero on failure. SetLastError = true makes the
        /// marshaller save the Win32 error code right after the call, so Marshal.GetLastWin32Error
        /// in GetLastErrorString reads this call's code rather than one left by later runtime
        /// activity.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string filename);

        [DllImport("kernel32.dll")]
        static extern uint GetLastError();

        /// <summary>
        /// Bit values of the Win32 FormatMessage flags. The enum has no Flags attribute, but C#
        /// still allows its members to be combined with | as GetLastErrorString does.
        /// </summary>
        enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x00000100,
            /// <summary>
            /// Leaves %1-style insert markers in the message text untouched, needed because no
            /// argument array is supplied.
            /// </summary>
            IGNORE_INSERTS = 0x00000200,
            /// <summary>
            /// Takes the message text from the system's own message table, looked up by the error
            /// code.
            /// </summary>
            FROM_SYSTEM = 0x00001000,
            ARGUMENT_ARRAY = 0x00002000,
            FROM_HMODULE = 0x00000800,
            FROM_STRING = 0x00000400,
        }

        /// <summary>
        /// Writes the formatted message into msgOut, whose capacity nSize counts characters, and
        /// returns the number of characters written, or 0 on failure. No CharSet is given, so the
        /// StringBuilder is marshalled with the default ANSI rules.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int FormatMessage(FormatMessageFlags dwFlags,
                                                IntPtr lpSource,
                                                int dwMessageId,
                                                uint dwLanguageId,
                                                StringBuilder msgOut,
                                                int nSize,
                                                IntPtr Arguments);

        /// <summary>
        /// Windows path: first points the DLL search path at this assembly's folder, then loads the
        /// Rttr DLL and then the ffi DLL by bare file name. Setting the directory first lets those
        /// bare names resolve against that folder, and the DLLs they import are also searched
        /// there. Each failure throws at once, so when the first load fails the second is never
        /// tried.
        /// </summary>
        private static void LoadLibrariesWindows()
        {
            // Assembly.Location is the full path of this managed assembly file, and
            // GetDirectoryName strips the file name, so a location of C:\app\bin\X.dll gives
            // C:\app\bin. The setting replaces any earlier SetDllDirectory value for the whole
            // process.
            if (SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) == false)
            {
                // Failing here stops the constructor before any library is loaded or any type
                // registered. The exception leaves the static constructor, so callers see it
                // wrapped in a TypeInitializationException.
                throw new Exception("Failed to set Dll Load Directory");
            }

            // finally load the libraries themselves
            if (LoadLibrary("MivaNix.ImageProcessing.Rttr.dll") == IntPtr.Zero)
            {
                // failed to load the dll.  Grab the error code and print out a nice string explanation
                string error = GetLastErrorString();
                // The error text follows a period and a space; when no text is available the
                // message ends with that trailing space. On success the returned handle is not
                // kept, and nothing in this class frees the module.
                throw new Exception("Failed to load \"MivaNix.ImageProcessing.Rttr.dll\". " + error);
            }

            // Tried only after the Rttr DLL loaded, and resolved through the same search
            // directory.
            if (LoadLibrary("MivaNix.ImageProcessing.ffi.dll") == IntPtr.Zero)
            {
                // failed to load the dll.  Grab the error code and print out a nice string explanation
                string error = GetLastErrorString();
                // Same message shape as the first failure, naming the second file. When this
                // throws, the Rttr DLL stays loaded even though the type initializer fails.
                throw new Exception("Failed to load \"MivaNix.ImageProcessing.ffi.dll\". " + error);
            }
        }


        /// <summary>
        /// Turns the Win32 error code saved after the last SetLastError P/Invoke into readable
        /// text, or returns an empty string when no code was recorded. Both LoadLibrary failure
        /// paths call it.
        /// </summary>
        private static string GetLastErrorString()
        {
            // Returns the value the marshaller saved after LoadLibrary, not the live thread value,
            // so runtime work done since that call does not change it.
            int error_number = Marshal.GetLastWin32Error();
            // A code of 0 means no error was recorded, so nothing is formatted and the caller's
            // message simply ends without system text.
            if (error_number == 0)
            {
                return string.Empty;
            }

            // The buffer holds 0x100 = 256 characters, and its Capacity is passed below as nSize
            // so FormatMessage knows the limit.
            StringBuilder sb = new StringBuilder(0x100);
            // Arguments is IntPtr.Zero, which is why IGNORE_INSERTS is paired with FROM_SYSTEM; a
            // language id of 0 lets the system choose the language by its own fallback order. The
            // returned count is ignored, so a failed lookup leaves sb empty and the method returns
            // an empty string.
            FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS,
                          IntPtr.Zero,
                          error_number,
                          0,
                          sb,
                          sb.Capacity,
                          IntPtr.Zero);

            // System messages end with a carriage return and line feed; Trim removes them so the
            // text fits at the end of a one-line exception message. For error 2 the result is "The
            // system cannot find the file specified." with no line break.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// dlopen flag that resolves every undefined symbol of the library during the call itself,
        /// so a missing dependency fails here with a dlerror message instead of at the first native
        /// call.
        /// </summary>
        const int RTLD_NOW = 2;

        /// <summary>
        /// Imported from libdl. Returns a library handle, or IntPtr.Zero when the library or one of
        /// its dependencies cannot be loaded.
        /// </summary>
        [DllImport("libdl")]
        static extern IntPtr dlopen(string filename, int flags);

        /// <summary>
        /// Returns a pointer to text describing the latest dynamic-linking failure, or null when
        /// there is none. The text belongs to the linker, so it is copied into a managed string
        /// right away.
        /// </summary>
        [DllImport("libdl")]
        static extern IntPtr dlerror();

        /// <summary>
        /// Non-Windows path: loads the Rttr shared object and then the ffi shared object by bare
        /// file name. No search directory is added here, so the dynamic linker's normal search
        /// rules decide where each is found. The same order and stop-on-first-failure behaviour as
        /// on Windows apply.
        /// </summary>
        private static void LoadLibrariesLinux()
        {
            // A name without a slash is looked up through the linker's search path, such as
            // LD_LIBRARY_PATH and the system cache, not relative to the working directory.
            if (dlopen("libCognex.Vision.ImageProcessing.Rttr.so", RTLD_NOW) == IntPtr.Zero)
            {
                // Read right after the failed call. If dlerror returned null, PtrToStringAnsi
                // gives null and the concatenation below adds nothing after the period and space.
                var error = Marshal.PtrToStringAnsi(dlerror());
                // Same message shape as on Windows, with the linker's text in place of the Win32
                // text.
                throw new Exception("Failed to load \"libCognex.Vision.ImageProcessing.Rttr.so\". " + error);
            }

            // Reached only when the first shared object loaded; its handle is discarded and never
            // closed here.
            if (dlopen("libCognex.Vision.ImageProcessing.ffi.so", RTLD_NOW) == IntPtr.Zero)
            {
                var error = Marshal.PtrToStringAnsi(dlerror());
                // When this throws, the first shared object stays loaded in the process while the
                // type initializer fails.
                throw new Exception("Failed to load \"libCognex.Vision.ImageProcessing.ffi.so\". " + error);
            }
        }


        /// <summary>
        /// Always true. Reading it first runs the static constructor, as with any static member of
        /// this class, so a successful read means loading and registration finished; a failed run
        /// surfaces as TypeInitializationException instead.
        /// </summary>
        static bool Loaded { get { return true; } }
        #endregion

        /// <summary>
        /// Set to true only as the constructor's last step, after both libraries loaded and every
        /// registration call returned. It stays false if any step throws.
        /// </summary>
        private static bool registrationComplete_ = false;
        /// <summary>
        /// Static field initializers run before the static constructor body, so this object is
        /// assigned and never null when the constructor locks on it.
        /// </summary>
        private static object registrationLock_ = new object();

        /// <summary>
        /// The runtime runs this once per type in an application domain; the flag and lock wrap the
        /// same work in a second check. The order matters: native libraries first, then type names,
        /// then the flag, so no name is registered when a library fails to load.
        /// </summary>
        static Registration_()
        {
            // Unlocked read of the flag; when it is already true the lock is skipped entirely.
            if (registrationComplete_ == false)
            {
                // Only one thread at a time can enter the load-and-register block.
                lock (registrationLock_)
                {
                    // Checked again under the lock, so a thread that waited while another finished
                    // the work sees true and does nothing.
                    if (registrationComplete_ == false)
                    {
                        // The platform is chosen by a runtime OS check; every system that is not
                        // Windows takes the dlopen path, including systems other than Linux.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows) == true)
                        {
                            // Throws on failure, which leaves the flag false and registers
                            // nothing.
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            // Also throws on failure, before any registration has run.
                            LoadLibrariesLinux();
                        }

                        // Register types
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IIPOneImageOperator", typeof(IIPOneImageOperator));
                        // RegisterType entries pair a native qualified name with a managed type
                        // only, while RegisterFactory entries also pass a delegate that builds the
                        // managed wrapper from an InteropHandle. The native names use ::
                        // separators and a namespace path that differs from the managed
                        // namespaces, so each string is written out in full and is not updated
                        // when a managed type is renamed.
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::Implementation::CollectionOfIIPOneImageOperatorPtr", typeof(CollectionOfIIPOneImageOperatorPtr));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IMaskCreatorArea", typeof(IMaskCreatorArea));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::Implementation::CollectionOfIMaskCreatorAreaPtr", typeof(CollectionOfIMaskCreatorAreaPtr));
                        // Each factory lambda only calls the wrapper's handle constructor and is
                        // handed to TypeSystem without being run here. A wrapper type registered
                        // this way therefore needs a constructor taking one InteropHandle that is
                        // accessible from this class.
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageGreyMorphology3x3Element", typeof(IPOneImageGreyMorphology3x3Element), (InteropHandle handle) => { return new IPOneImageGreyMorphology3x3Element(handle); });
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::Implementation::CollectionOfIPOneImageGreyMorphology3x3ElementPtr", typeof(CollectionOfIPOneImageGreyMorphology3x3ElementPtr));
                        // These two Implementation types are registered by type only, so this code
                        // gives TypeSystem no delegate for building them from a handle.
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::Implementation::IPTwoImageOperatorBase", typeof(IPTwoImageOperatorBase));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::Implementation::IPTwoImageToolBase", typeof(IPTwoImageToolBase));
                        // The following entries form one block of factory registrations, each
                        // pairing a native name with its same-named managed wrapper under the
                        // native prefix.
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::AffineTransform", typeof(AffineTransform), (InteropHandle handle) => { return new AffineTransform(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::AffineTransformTool", typeof(AffineTransformTool), (InteropHandle handle) => { return new AffineTransformTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::CopyRegionResult", typeof(CopyRegionResult), (InteropHandle handle) => { return new CopyRegionResult(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::CopyRegion", typeof(CopyRegion), (InteropHandle handle) => { return new CopyRegion(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::CopyRegionTool", typeof(CopyRegionTool), (InteropHandle handle) => { return new CopyRegionTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::HistogramResult", typeof(HistogramResult), (InteropHandle handle) => { return new HistogramResult(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::Histogram", typeof(Histogram), (InteropHandle handle) => { return new Histogram(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::HistogramTool", typeof(HistogramTool), (InteropHandle handle) => { return new HistogramTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageAverage", typeof(ImageAverage), (InteropHandle handle) => { return new ImageAverage(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageAverageTool", typeof(ImageAverageTool), (InteropHandle handle) => { return new ImageAverageTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageConvertRunParams", typeof(ImageConvertRunParams), (InteropHandle handle) => { return new ImageConvertRunParams(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageConvertTool", typeof(ImageConvertTool), (InteropHandle handle) => { return new ImageConvertTool(handle); });
                        // Receives a factory like the tool and result types, so the exception
                        // wrapper is registered the same way as the other handle-backed wrappers.
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageProcessingException", typeof(ImageProcessingException), (InteropHandle handle) => { return new ImageProcessingException(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageSharpness", typeof(ImageSharpness), (InteropHandle handle) => { return new ImageSharpness(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageSharpnessTool", typeof(ImageSharpnessTool), (InteropHandle handle) => { return new ImageSharpnessTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageStitch", typeof(ImageStitch), (InteropHandle handle) => { return new ImageStitch(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageAddSubtractConstant", typeof(IPOneImageAddSubtractConstant), (InteropHandle handle) => { return new IPOneImageAddSubtractConstant(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageConvolve3x3", typeof(IPOneImageConvolve3x3), (InteropHandle handle) => { return new IPOneImageConvolve3x3(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageConvolveNxM", typeof(IPOneImageConvolveNxM), (InteropHandle handle) => { return new IPOneImageConvolveNxM(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageEqualize", typeof(IPOneImageEqualize), (InteropHandle handle) => { return new IPOneImageEqualize(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageExpand", typeof(IPOneImageExpand), (InteropHandle handle) => { return new IPOneImageExpand(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageFill", typeof(IPOneImageFill), (InteropHandle handle) => { return new IPOneImageFill(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageFlipRotate", typeof(IPOneImageFlipRotate), (InteropHandle handle) => { return new IPOneImageFlipRotate(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageGaussSampler", typeof(IPOneImageGaussSampler), (InteropHandle handle) => { return new IPOneImageGaussSampler(handle); });
                        // Collection wrappers in this block get factories, unlike the
                        // Implementation collection types registered by type only earlier.
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageGreyMorphology3x3ElementCollection", typeof(IPOneImageGreyMorphology3x3ElementCollection), (InteropHandle handle) => { return new IPOneImageGreyMorphology3x3ElementCollection(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageGreyMorphology", typeof(IPOneImageGreyMorphology), (InteropHandle handle) => { return new IPOneImageGreyMorphology(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageGreyMorphologyNxM", typeof(IPOneImageGreyMorphologyNxM), (InteropHandle handle) => { return new IPOneImageGreyMorphologyNxM(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageHighPassFilter", typeof(IPOneImageHighPassFilter), (InteropHandle handle) => { return new IPOneImageHighPassFilter(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageMedian3x3", typeof(IPOneImageMedian3x3), (InteropHandle handle) => { return new IPOneImageMedian3x3(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageMedianNxM", typeof(IPOneImageMedianNxM), (InteropHandle handle) => { return new IPOneImageMedianNxM(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageMultiplyConstant", typeof(IPOneImageMultiplyConstant), (InteropHandle handle) => { return new IPOneImageMultiplyConstant(handle); });
                        // Same pattern for the operator collection: native name, managed type, and
                        // a lambda that wraps the handle.
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageOperatorCollection", typeof(IPOneImageOperatorCollection), (InteropHandle handle) => { return new IPOneImageOperatorCollection(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImagePelSet", typeof(IPOneImagePelSet), (InteropHandle handle) => { return new IPOneImagePelSet(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImagePixelMap", typeof(IPOneImagePixelMap), (InteropHandle handle) => { return new IPOneImagePixelMap(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageQuantize", typeof(IPOneImageQuantize), (InteropHandle handle) => { return new IPOneImageQuantize(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageSampleConvolve", typeof(IPOneImageSampleConvolve), (InteropHandle handle) => { return new IPOneImageSampleConvolve(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageSubSampler", typeof(IPOneImageSubSampler), (InteropHandle handle) => { return new IPOneImageSubSampler(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPOneImageTool", typeof(IPOneImageTool), (InteropHandle handle) => { return new IPOneImageTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPTwoImageAdd", typeof(IPTwoImageAdd), (InteropHandle handle) => { return new IPTwoImageAdd(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPTwoImageAddTool", typeof(IPTwoImageAddTool), (InteropHandle handle) => { return new IPTwoImageAddTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPTwoImageMinMax", typeof(IPTwoImageMinMax), (InteropHandle handle) => { return new IPTwoImageMinMax(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPTwoImageMinMaxTool", typeof(IPTwoImageMinMaxTool), (InteropHandle handle) => { return new IPTwoImageMinMaxTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPTwoImageSubtract", typeof(IPTwoImageSubtract), (InteropHandle handle) => { return new IPTwoImageSubtract(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::IPTwoImageSubtractTool", typeof(IPTwoImageSubtractTool), (InteropHandle handle) => { return new IPTwoImageSubtractTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::MaskCreatorAreas", typeof(MaskCreatorAreas), (InteropHandle handle) => { return new MaskCreatorAreas(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::MaskCreatorResult", typeof(MaskCreatorResult), (InteropHandle handle) => { return new MaskCreatorResult(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::MaskCreator", typeof(MaskCreator), (InteropHandle handle) => { return new MaskCreator(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::MaskCreatorRegion", typeof(MaskCreatorRegion), (InteropHandle handle) => { return new MaskCreatorRegion(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::MaskCreatorTool", typeof(MaskCreatorTool), (InteropHandle handle) => { return new MaskCreatorTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::PixelMapComputeParams", typeof(PixelMapComputeParams), (InteropHandle handle) => { return new PixelMapComputeParams(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::PixelMapHistogramStatResult", typeof(PixelMapHistogramStatResult), (InteropHandle handle) => { return new PixelMapHistogramStatResult(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::PixelMapOperator", typeof(PixelMapOperator), (InteropHandle handle) => { return new PixelMapOperator(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::PixelMapTool", typeof(PixelMapTool), (InteropHandle handle) => { return new PixelMapTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::PolarUnwrap", typeof(PolarUnwrap), (InteropHandle handle) => { return new PolarUnwrap(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::PolarUnwrapTool", typeof(PolarUnwrapTool), (InteropHandle handle) => { return new PolarUnwrapTool(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::SobelEdgeResult", typeof(SobelEdgeResult), (InteropHandle handle) => { return new SobelEdgeResult(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::SobelEdge", typeof(SobelEdge), (InteropHandle handle) => { return new SobelEdge(handle); });
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::SobelEdgeTool", typeof(SobelEdgeTool), (InteropHandle handle) => { return new SobelEdgeTool(handle); });
                        // Last factory entry. A new wrapper type needs one line in this block,
                        // with its exact native name and handle-constructor lambda, ahead of the
                        // flag assignment.
                        TypeSystem.RegisterFactory("Cognex::Vision::ImageProcessing::ImageUtils", typeof(ImageUtils), (InteropHandle handle) => { return new ImageUtils(handle); });

                        // The remaining entries, whose names end in Constants or Codes, are
                        // registered by type only. They still run before the flag is set, so a
                        // failure in any of them also leaves registrationComplete_ false.
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageMorphologyPositionConstants", typeof(IPOneImageMorphologyPositionConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageMorphology3x3ElementTypeConstants", typeof(IPOneImageMorphology3x3ElementTypeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageSpaceTreeModeConstants", typeof(IPTwoImageSpaceTreeModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::AffineTransformClipModeConstants", typeof(AffineTransformClipModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::AffineTransformSamplingModeConstants", typeof(AffineTransformSamplingModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::AffineTransformCurrentRecordConstants", typeof(AffineTransformCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::AffineTransformLastRunRecordDiagConstants", typeof(AffineTransformLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::AffineTransformLastRunRecordConstants", typeof(AffineTransformLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::CopyRegionOutputImageTypeConstants", typeof(CopyRegionOutputImageTypeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::CopyRegionSpaceTreeModeConstants", typeof(CopyRegionSpaceTreeModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::CopyRegionCurrentRecordConstants", typeof(CopyRegionCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::CopyRegionLastRunRecordDiagConstants", typeof(CopyRegionLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::CopyRegionLastRunRecordConstants", typeof(CopyRegionLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::HistogramResultGraphicConstants", typeof(HistogramResultGraphicConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::HistogramBinModeConstants", typeof(HistogramBinModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::HistogramCurrentRecordConstants", typeof(HistogramCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::HistogramLastRunRecordDiagConstants", typeof(HistogramLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::HistogramLastRunRecordConstants", typeof(HistogramLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageAverageCurrentRecordConstants", typeof(ImageAverageCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageAverageLastRunRecordDiagConstants", typeof(ImageAverageLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageAverageLastRunRecordConstants", typeof(ImageAverageLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageConvertRunModeConstants", typeof(ImageConvertRunModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageConvertCurrentRecordConstants", typeof(ImageConvertCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageConvertLastRunRecordDiagConstants", typeof(ImageConvertLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageConvertLastRunRecordConstants", typeof(ImageConvertLastRunRecordConstants));
                        // Registered by type only, unlike ImageProcessingException above, which
                        // has a factory.
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageProcessingExceptionCodes", typeof(ImageProcessingExceptionCodes));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageSharpnessModeConstants", typeof(ImageSharpnessModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageSharpnessCurrentRecordConstants", typeof(ImageSharpnessCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageSharpnessLastRunRecordDiagConstants", typeof(ImageSharpnessLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::ImageSharpnessLastRunRecordConstants", typeof(ImageSharpnessLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageAddSubtractConstantOverflowModeConstants", typeof(IPOneImageAddSubtractConstantOverflowModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageConvolve3x3PositionConstants", typeof(IPOneImageConvolve3x3PositionConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageBoundaryModeConstants", typeof(IPOneImageBoundaryModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageFillModeConstants", typeof(IPOneImageFillModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageFlipRotateOperationConstants", typeof(IPOneImageFlipRotateOperationConstants));
                        // Entries like this one, whose names lack a tool prefix, are registered
                        // once here, under a single native name each.
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPComputationPolicyConstants", typeof(IPComputationPolicyConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPIntermediateImageMaskSelectConstants", typeof(IPIntermediateImageMaskSelectConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageOutputSelectConstants", typeof(IPOneImageOutputSelectConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageMorphologyOperationConstants", typeof(IPOneImageMorphologyOperationConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageHighPassFilterProcessingModeConstants", typeof(IPOneImageHighPassFilterProcessingModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageMultiplyConstantOverflowModeConstants", typeof(IPOneImageMultiplyConstantOverflowModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImagePelSetOperationConstants", typeof(IPOneImagePelSetOperationConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageQuantizeLevelConstants", typeof(IPOneImageQuantizeLevelConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageCurrentRecordConstants", typeof(IPOneImageCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageLastRunRecordDiagConstants", typeof(IPOneImageLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageLastRunRecordConstants", typeof(IPOneImageLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageAddOverflowModeConstants", typeof(IPTwoImageAddOverflowModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageAddCurrentRecordConstants", typeof(IPTwoImageAddCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageAddLastRunRecordDiagConstants", typeof(IPTwoImageAddLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageAddLastRunRecordConstants", typeof(IPTwoImageAddLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageMinMaxOperationConstants", typeof(IPTwoImageMinMaxOperationConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageMinMaxCurrentRecordConstants", typeof(IPTwoImageMinMaxCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageMinMaxLastRunRecordDiagConstants", typeof(IPTwoImageMinMaxLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageMinMaxLastRunRecordConstants", typeof(IPTwoImageMinMaxLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageSubtractOverflowModeConstants", typeof(IPTwoImageSubtractOverflowModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageSubtractCurrentRecordConstants", typeof(IPTwoImageSubtractCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageSubtractLastRunRecordDiagConstants", typeof(IPTwoImageSubtractLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPTwoImageSubtractLastRunRecordConstants", typeof(IPTwoImageSubtractLastRunRecordConstants));
                        // Registered by type only, like the other constants entries in this block.
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::MaskValueConstants", typeof(MaskValueConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::MaskCreatorCurrentRecordConstants", typeof(MaskCreatorCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::MaskCreatorLastRunRecordDiagConstants", typeof(MaskCreatorLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::MaskCreatorLastRunRecordConstants", typeof(MaskCreatorLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PixelMapAlgorithmConstants", typeof(PixelMapAlgorithmConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PixelMapOutputRangeConstants", typeof(PixelMapOutputRangeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PixelMapImageDepthConstants", typeof(PixelMapImageDepthConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PixelMapCurrentRecordConstants", typeof(PixelMapCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PixelMapLastRunRecordDiagConstants", typeof(PixelMapLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PixelMapLastRunRecordConstants", typeof(PixelMapLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PolarUnwrapSamplingModeConstants", typeof(PolarUnwrapSamplingModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PolarUnwrapCurrentRecordConstants", typeof(PolarUnwrapCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PolarUnwrapLastRunRecordDiagConstants", typeof(PolarUnwrapLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::PolarUnwrapLastRunRecordConstants", typeof(PolarUnwrapLastRunRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::SobelEdgePostProcessModeConstants", typeof(SobelEdgePostProcessModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::SobelEdgeCurrentRecordConstants", typeof(SobelEdgeCurrentRecordConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::SobelEdgeLastRunRecordDiagConstants", typeof(SobelEdgeLastRunRecordDiagConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::SobelEdgeLastRunRecordConstants", typeof(SobelEdgeLastRunRecordConstants));
                        // The last three constants entries follow the same RegisterType pattern,
                        // placed after the per-tool groups.
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageMissingPixelDirectionConstants", typeof(IPOneImageMissingPixelDirectionConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageMissingPixelGlobalValueModeConstants", typeof(IPOneImageMissingPixelGlobalValueModeConstants));
                        TypeSystem.RegisterType("Cognex::Vision::ImageProcessing::IPOneImageMissingPixelValueComputationConstants", typeof(IPOneImageMissingPixelValueComputationConstants));
                        // Written while the lock is still held, so any thread that re-checks under
                        // the lock sees true. Reached only when every registration above returned
                        // without throwing.
                        registrationComplete_ = true;
                    }
                }
            }
        }
    }
}
