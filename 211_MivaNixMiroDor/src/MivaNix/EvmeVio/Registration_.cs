/*
 * Loads two native libraries for the running OS and then registers managed wrapper types under
 * native type names with TypeSystem, all inside the static constructor. A flag checked before and
 * after taking a lock guards the work, and the flag is set only once the loads and every
 * registration call have returned. The libraries are loaded before any registration, and a load
 * failure throws out of the static constructor, which the runtime surfaces as a
 * TypeInitializationException. On Windows the DLLs are looked up beside this assembly, while other
 * platforms use dlopen's normal search.
 */
using MivaNix.MiroDor.Implementation;
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Cognex.Rbbt.Interop;
using System.IO;
using MivaNix;
using MivaNix.MiroDor;
namespace MivaNix.EvmeVio
{
	[Cognex.Rbbt.Interop.InitOnLoad]
	public static class Registration_
	{
		/// <summary>
		/// Stays false if any load or registration throws, because it is assigned only as the last
		/// step.
		/// </summary>
		private static bool registrationComplete_ = false;

		/// <summary>
		/// Serializes the registration block so two threads cannot both pass the inner flag check.
		/// </summary>
		private static object registrationLock_ = new object();
		
		/// <summary>
		/// FormatMessage option bits; GetLastErrorString combines only FROM_SYSTEM and
		/// IGNORE_INSERTS, which looks up system message text and leaves insert markers unexpanded.
		/// </summary>
		private enum FormatMessageFlags : uint {
			ALLOCATE_BUFFER = 0x00000100,
			IGNORE_INSERTS  = 0x00000200,
			FROM_SYSTEM     = 0x00001000,
			ARGUMENT_ARRAY  = 0x00002000,
			FROM_HMODULE    = 0x00000800,
			FROM_STRING     = 0x00000400,
		}

		[DllImport("kernel32.dll")]
        static extern bool SetDllDirectory(
            string directory
            );
			
		/// <summary>
		/// SetLastError = true makes the marshaller keep the Win32 error code, so
		/// Marshal.GetLastWin32Error in GetLastErrorString reports why this call failed.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern IntPtr LoadLibrary(
			[MarshalAs(UnmanagedType.LPStr)] string filename
			);
		
		[DllImport("kernel32.dll")]
		static extern uint GetLastError();
		
		/// <summary>
		/// Fills a caller-allocated StringBuilder, with nSize giving its capacity in characters.
		/// </summary>
		[DllImport("kernel32.dll")]
		static extern int FormatMessage(
			FormatMessageFlags dwFlags,
			IntPtr lpSource,
			int dwMessageId,
			uint dwLanguageId,
			System.Text.StringBuilder msgOut,
			int nSize,
			IntPtr Arguments
			);
		
		[DllImport("kernel32.dll")]
		static extern int FormatMessage(
			FormatMessageFlags dwFlags,
			IntPtr lpSource,
			int dwMessageId,
			uint dwLanguageId,
			out System.Text.StringBuilder msgOut,
			int nSize,
			IntPtr Arguments
			);
		
		/// <summary>
		/// With RTLD_NOW, dlopen resolves all symbols at load time, so an unresolved symbol makes
		/// dlopen fail here instead of on a later call.
		/// </summary>
		private const int RTLD_NOW = 2;
	  
		[DllImport("libdl", EntryPoint="dlopen")]
		static extern IntPtr dlopen(string filename, int flags);
	  
		[DllImport("libdl")]
		public static extern string dlerror();
		
		/// <summary>
		/// Returns the raw pointer, and the caller copies the message text with
		/// Marshal.PtrToStringAnsi.
		/// </summary>
		[DllImport("libdl", EntryPoint="dlerror")]
		private static extern IntPtr dlerrorPtr();
		
		private static bool Loaded
		{
			get
			{
				// Always reports true.
				bool complete = true;
				
				return complete;
			}
		}
		
		private static void LoadLibrariesWindows()
		{
			// Adds the folder containing this assembly to the DLL search path, so the bare file
			// names below resolve to DLLs placed next to it.
			SetDllDirectory(
				Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)
				);
			
			// The libraries load in this order; the first failure throws, so the second load is
			// never attempted.
			if (LoadLibrary("MivaNix.EvmeVio.Rttr.dll") == IntPtr.Zero) {
				string msg = GetLastErrorString();
				throw new Exception("Failed to load \"MivaNix.EvmeVio.Rttr.dll\". " + msg);
			}
					
			if (LoadLibrary("MivaNix.EvmeVio.ffi.dll") == IntPtr.Zero) {
				string msg = GetLastErrorString();
				throw new Exception("Failed to load \"MivaNix.EvmeVio.ffi.dll\". " + msg);
			}
		}
		
		private static string GetLastErrorString()
		{
			// Reads the code saved by the SetLastError import; a code of 0 yields an empty string,
			// leaving the exception message with just its prefix.
			int err = Marshal.GetLastWin32Error();
			if (err == 0) {
				return String.Empty;
			}
			
			// A message longer than 256 characters does not fit; the return value of FormatMessage
			// is ignored, so on failure the buffer stays empty.
			var sbuffer = new System.Text.StringBuilder(256);
			FormatMessage(
				FormatMessageFlags.IGNORE_INSERTS | FormatMessageFlags.FROM_SYSTEM,
				IntPtr.Zero,
				err,
				0,
				sbuffer,
				sbuffer.Capacity,
				IntPtr.Zero);
			
			// Trim strips the trailing line break that system messages end with.
			return sbuffer.ToString().Trim();
		}
		
		private static void LoadLibrariesLinux()
		{
			// The names contain no slash, so dlopen searches the standard library paths rather
			// than this assembly's folder.
			if (dlopen("libCognex.Vision.EvmeVio.Rttr.so", RTLD_NOW) == IntPtr.Zero) {
				string msg = Marshal.PtrToStringAnsi(dlerrorPtr());
				throw new Exception("Failed to load \"libCognex.Vision.EvmeVio.Rttr.so\". " + msg);
			}

			if (dlopen("libCognex.Vision.EvmeVio.ffi.so", RTLD_NOW) == IntPtr.Zero) {
				string msg = Marshal.PtrToStringAnsi(dlerrorPtr());
				throw new Exception("Failed to load \"libCognex.Vision.EvmeVio.ffi.so\". " + msg);
			}
		}

				

		static Registration_()
		{
			// The lock is taken only when the flag is still false, and the flag is re-checked
			// under the lock.
			if (!registrationComplete_) 
			{
				lock (registrationLock_) 
				{
					if (!registrationComplete_) 
					{
				
						// Every non-Windows platform takes the dlopen path.
						if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
							LoadLibrariesWindows();
						} else {	// Assume Linux.
							LoadLibrariesLinux();
						}

						// Element, result and tool types each get a factory lambda that builds the
						// wrapper from a native handle; the CollectionOf…Ptr and constants types
						// are registered by type only.
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassItem", typeof(ClassifyClassItem), (handle) => new ClassifyClassItem(handle));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyClassItemPtr", typeof(CollectionOfClassifyClassItemPtr));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassResult", typeof(ClassifyClassResult), (handle) => new ClassifyClassResult(handle));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyClassResultPtr", typeof(CollectionOfClassifyClassResultPtr));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageItem", typeof(ClassifyImageItem), (handle) => new ClassifyImageItem(handle));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyImageItemPtr", typeof(CollectionOfClassifyImageItemPtr));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageResult", typeof(ClassifyImageResult), (handle) => new ClassifyImageResult(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassResultCollection", typeof(ClassifyClassResultCollection), (handle) => new ClassifyClassResultCollection(handle));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyImageResultPtr", typeof(CollectionOfClassifyImageResultPtr));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTrainItem", typeof(ClassifyTrainItem), (handle) => new ClassifyTrainItem(handle));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::Implementation::CollectionOfClassifyTrainItemPtr", typeof(CollectionOfClassifyTrainItemPtr));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyClassItemCollection", typeof(ClassifyClassItemCollection), (handle) => new ClassifyClassItemCollection(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageItemCollection", typeof(ClassifyImageItemCollection), (handle) => new ClassifyImageItemCollection(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyImageResultCollection", typeof(ClassifyImageResultCollection), (handle) => new ClassifyImageResultCollection(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyResult", typeof(ClassifyResult), (handle) => new ClassifyResult(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTrainItemCollection", typeof(ClassifyTrainItemCollection), (handle) => new ClassifyTrainItemCollection(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTrainResult", typeof(ClassifyTrainResult), (handle) => new ClassifyTrainResult(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyPattern", typeof(ClassifyPattern), (handle) => new ClassifyPattern(handle));
						TypeSystem.RegisterFactory("Cognex::Vision::MiroDor::ClassifyTool", typeof(ClassifyTool), (handle) => new ClassifyTool(handle));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::ClassifyCurrentRecordConstants", typeof(ClassifyCurrentRecordConstants));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::ClassifyLastRunRecordDiagConstants", typeof(ClassifyLastRunRecordDiagConstants));
						TypeSystem.RegisterType("Cognex::Vision::MiroDor::ClassifyLastRunRecordConstants", typeof(ClassifyLastRunRecordConstants));

						// Set after every load and registration has returned without throwing.
						registrationComplete_ = true;
					}
				}
			}
		}
	}
}
