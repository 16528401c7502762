/*
 * Loads the native libraries that the wrapper classes bind to, then maps native type names to
 * their managed types. The static constructor picks the platform: on Windows it points the DLL
 * search at this assembly's folder and uses LoadLibrary; elsewhere it uses dlopen. Either loader
 * throws with the system's error text as soon as one library fails. Registration runs only after
 * both libraries load, and a guarded flag records that the whole sequence finished.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Text;
using Cognex.Rbbt.Interop; 
 
 
 
 
 
 
 
namespace MivaNix.ELCore
{
    [InitOnLoadAttribute]
    public static class Registration_
    {
        /// <summary>
        /// Set only after both libraries have loaded and every type is registered, so a failure
        /// part-way through leaves it false.
        /// </summary>
        static bool registrationComplete_ = false;
        static object registrationLock_ = new object();

        static private bool Loaded
        {
            get
            {
                return true;
            }
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern bool SetDllDirectory(string directory);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern IntPtr LoadLibrary(string filename);

        [DllImport("kernel32.dll")]
        static extern UInt32 GetLastError();

        /// <summary>
        /// The message buffer is passed as a StringBuilder, and the result is trimmed before
        /// it is returned.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource,
           int dwMessageId, uint dwLanguageId, System.Text.StringBuilder msgOut, int nSize, IntPtr Arguments);

        [Flags]
        private enum FormatMessageFlags : uint
        {
            ALLOCATE_BUFFER = 0x00000100,
            IGNORE_INSERTS = 0x00000200,
            FROM_SYSTEM = 0x00001000,
            ARGUMENT_ARRAY = 0x00002000,
            FROM_HMODULE = 0x00000800,
            FROM_STRING = 0x00000400
        }

        [DllImport("libdl")]
        static extern IntPtr dlopen(string filename, int flags);

        [DllImport("libdl")]
        static extern IntPtr dlerror();

        /// <summary>
        /// Flag passed to dlopen to request that symbols are bound immediately.
        /// </summary>
        private const int RTLD_NOW = 0x00002;

        private static void LoadLibrariesWindows()
        {
            // Points the Windows DLL search at the folder holding this assembly, so the
            // LoadLibrary calls below, given bare file names, find libraries placed beside it.
            if (!SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
            {
                throw new Exception("Failed to set Dll Load Directory");
            }

            // The two libraries load in this order and the first failure throws, so the second is
            // never tried once the first has failed.
            if (LoadLibrary("MivaNix.ELCore.Rttr.dll") == IntPtr.Zero)
            {
                var lastError = GetLastErrorString();
                throw new Exception(String.Format("Failed to load \"MivaNix.ELCore.Rttr.dll\". {0}", lastError));
            }

            if (LoadLibrary("MivaNix.ELCore.ffi.dll") == IntPtr.Zero)
            {
                var lastError = GetLastErrorString();
                throw new Exception(String.Format("Failed to load \"MivaNix.ELCore.ffi.dll\". {0}", lastError));
            }

        }

        private static String GetLastErrorString()
        {
            // Reads the code saved after LoadLibrary, which is declared with SetLastError. A value
            // of 0 means no code was saved and gives empty text, so the exception message then
            // ends right after the file name and period.
            int errorCode = Marshal.GetLastWin32Error();
            if (errorCode == 0)
            {
                return String.Empty;
            }

            StringBuilder sb = new StringBuilder(256);
            // Asks the system for the message text of the code, written into a 256-character
            // buffer, with inserts ignored because no arguments are passed.
            FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, errorCode, 0, sb, sb.Capacity, IntPtr.Zero);
            // Trim removes surrounding whitespace, such as the line break that system message text
            // can end with.
            return sb.ToString().Trim();
        }

        private static void LoadLibrariesLinux()
        {
            // RTLD_NOW resolves every symbol at load time, so an unresolved dependency fails here
            // with a dlerror message rather than on a later call.
            if (dlopen("libCognex.Vision.ELCore.Rttr.so", RTLD_NOW) == IntPtr.Zero)
            {
                // dlerror returns a pointer to text describing the latest dlopen failure, read
                // here as an ANSI string.
                var lastError = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception(String.Format("Failed to load \"libCognex.Vision.ELCore.Rttr.so\". {0}", lastError));
            }

            if (dlopen("libCognex.Vision.ELCore.ffi.so", RTLD_NOW) == IntPtr.Zero)
            {
                var lastError = Marshal.PtrToStringAnsi(dlerror());
                throw new Exception(String.Format("Failed to load \"libCognex.Vision.ELCore.ffi.so\". {0}", lastError));
            }

        }

        /// <summary>
        /// The runtime already runs a static constructor once per type, and the flag and lock add a
        /// double check around the same work. An exception thrown here reaches callers as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        static Registration_()
        {
            if (!registrationComplete_)
            {
                lock (registrationLock_)
                {
                    if (!registrationComplete_)
                    {
                        // Every platform other than Windows takes the dlopen path.
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            LoadLibrariesWindows();
                        }
                        else
                        {
                            LoadLibrariesLinux();
                        }

                        // Each entry maps a native type name to a managed type. RegisterFactory
                        // entries also supply a function that wraps a native handle in a new
                        // managed object, such as the internal ClassItem constructor; RegisterType
                        // entries supply no such function.
                        TypeSystem.RegisterType("Cognex::Vision::ELCore::IClassItem", typeof(MivaNix.ELCore.IClassItem));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::ClassItem", typeof(MivaNix.ELCore.ClassItem), handle => new ClassItem(handle));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::Implementation::ReadOnlyCollectionOfClassItemPtr", typeof(MivaNix.ELCore.Implementation.ReadOnlyCollectionOfClassItemPtr));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::Implementation::CollectionOfClassItemPtr", typeof(MivaNix.ELCore.Implementation.CollectionOfClassItemPtr));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::ClassItemToShapeAssignment", typeof(MivaNix.ELCore.ClassItemToShapeAssignment), handle => new ClassItemToShapeAssignment(handle));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::Implementation::ReadOnlyCollectionOfClassItemToShapeAssignmentPtr", typeof(MivaNix.ELCore.Implementation.ReadOnlyCollectionOfClassItemToShapeAssignmentPtr));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::Implementation::CollectionOfClassItemToShapeAssignmentPtr", typeof(MivaNix.ELCore.Implementation.CollectionOfClassItemToShapeAssignmentPtr));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::TrainData", typeof(MivaNix.ELCore.TrainData), handle => new TrainData(handle));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::ClassItemToShapeAssignmentCollection", typeof(MivaNix.ELCore.ClassItemToShapeAssignmentCollection), handle => new ClassItemToShapeAssignmentCollection(handle));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::Implementation::ReadOnlyCollectionOfTrainDataPtr", typeof(MivaNix.ELCore.Implementation.ReadOnlyCollectionOfTrainDataPtr));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::ISegmentResult", typeof(MivaNix.ELCore.ISegmentResult));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::Implementation::ReadOnlyCollectionOfISegmentResultPtr", typeof(MivaNix.ELCore.Implementation.ReadOnlyCollectionOfISegmentResultPtr));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::Implementation::CollectionOfISegmentResultPtr", typeof(MivaNix.ELCore.Implementation.CollectionOfISegmentResultPtr));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::TrainDataCollection", typeof(MivaNix.ELCore.TrainDataCollection), handle => new TrainDataCollection(handle));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::ITrainDatabaseVerifier", typeof(MivaNix.ELCore.ITrainDatabaseVerifier));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::TrainDataDatabase", typeof(MivaNix.ELCore.TrainDataDatabase), handle => new TrainDataDatabase(handle));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::DatabaseItemsChangedEventArgs", typeof(MivaNix.ELCore.DatabaseItemsChangedEventArgs), handle => new DatabaseItemsChangedEventArgs(handle));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::ClassItemCollection", typeof(MivaNix.ELCore.ClassItemCollection), handle => new ClassItemCollection(handle));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::ISegment", typeof(MivaNix.ELCore.ISegment));
                            TypeSystem.RegisterFactory("Cognex::Vision::ELCore::SegmentResults", typeof(MivaNix.ELCore.SegmentResults), handle => new SegmentResults(handle));
                            TypeSystem.RegisterType("Cognex::Vision::ELCore::TrainDataVerificationStatusConstants", typeof(MivaNix.ELCore.TrainDataVerificationStatusConstants));
                        // Reached only when neither library load nor any registration threw.
                        registrationComplete_ = true;
                    }
                }
            }
        }
    }
}
