/*
 * Loads the native display libraries for the current operating system and then registers native
 * type names with the interop type system, all inside the static constructor, so the work runs
 * before any static member of the class is first used. On Windows the assembly's folder is added
 * to the DLL search path and both libraries are loaded with LoadLibrary; on other platforms they
 * are loaded with dlopen. Each load failure throws with the library name and the operating
 * system's error text, and this stops the sequence before any type is registered.
 * registrationComplete_ is set only after every registration has succeeded.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

namespace MivaNix.Display.Core {
	/// <summary>
	/// Registration class invoked on interop DLL load
	/// </summary>
	[Cognex.Rbbt.Interop.InitOnLoad]
	public static class Registration_ {
		/// <summary>
		/// Stays false until the whole load-and-register sequence finishes; an exception at any
		/// step leaves it false.
		/// </summary>
		private static bool registrationComplete_ = false;
		/// <summary>
		/// Lock for the double-checked test in the static constructor; only the second check, made
		/// while holding the lock, decides whether the work runs.
		/// </summary>
		private static object registrationLock_ = new object();

		// Win32/Kernel functions
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		static extern bool SetDllDirectory(string directory);

		/// <summary>
		/// SetLastError = true makes the runtime capture the Win32 error after each call, which
		/// GetLastErrorString reads back through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		static extern IntPtr LoadLibrary(string filename);

		[DllImport("kernel32.dll", SetLastError = false)]
		static extern uint GetLastError();

		/// <summary>
		/// Win32 FORMAT_MESSAGE_* values; only FROM_SYSTEM and IGNORE_INSERTS are combined here, so
		/// the text goes into a buffer supplied by the caller instead of one allocated by the
		/// system.
		/// </summary>
		enum FormatMessageFlags : uint {
			ALLOCATE_BUFFER = 0x00000100,
			IGNORE_INSERTS = 0x00000200,
			FROM_SYSTEM = 0x00001000,
			ARGUMENT_ARRAY = 0x00002000,
			FROM_HMODULE = 0x00000800,
			FROM_STRING = 0x00000400
		};

		[DllImport("kernel32.dll", SetLastError = false)]
		static extern int FormatMessage(FormatMessageFlags dwFlags, IntPtr lpSource, int dwMessageId, uint dwLanguageId, System.Text.StringBuilder msgOut, int nSize, IntPtr Arguments);

		// POSIX functions
		[DllImport("libdl", CharSet = CharSet.Ansi)]
		static extern IntPtr dlopen(string filename, int flags);
		/// <summary>
		/// Resolves every undefined symbol at load time, so a library whose dependencies are
		/// missing fails here in dlopen instead of at a later call.
		/// </summary>
		const int RTLD_NOW = 2;

		[DllImport("libdl", CharSet = CharSet.Ansi)]
		static extern IntPtr dlerror();

		static bool Loaded { get { return true; } }

		/// <summary>
		/// Throws on the first failure, so if the Rttr library cannot be loaded, loading the ffi
		/// library is never attempted.
		/// </summary>
		static void LoadLibrariesWindows() {
			// We need to load the DLLs in a specific order: MivaNix.Display.Core.Rttr.dll, then MivaNix.Display.Core.ffi.dll.
			// The AppDomain directory is not always in the DLL search path, so we set it explicitly.
			if (!SetDllDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))) {
				// No OS error text is appended here, unlike the LoadLibrary failures below.
				throw new Exception("Failed to set Dll Load Directory");
			}

			if (LoadLibrary("MivaNix.Display.Core.Rttr.dll") == IntPtr.Zero) {
				// Read straight after the failed call, so no other P/Invoke call can overwrite the
				// captured error first.
				string lastError = GetLastErrorString();
				throw new Exception("Failed to load \"MivaNix.Display.Core.Rttr.dll\". " + lastError);
			}

			if (LoadLibrary("MivaNix.Display.Core.ffi.dll") == IntPtr.Zero) {
				string lastError = GetLastErrorString();
				throw new Exception("Failed to load \"MivaNix.Display.Core.ffi.dll\". " + lastError);
			}
		}

		// Consults the last Win32 error and returns a human-readable string set by the operating system.
		static string GetLastErrorString() {
			int err = Marshal.GetLastWin32Error();
			// Zero means no error was recorded, and the exception message then ends with the
			// library name alone.
			if (err == 0)
				return string.Empty;

			// The builder's capacity, 256 characters, is passed as nSize, so FormatMessage writes
			// at most that many characters; language 0 lets the system choose the language.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
			FormatMessage(FormatMessageFlags.FROM_SYSTEM | FormatMessageFlags.IGNORE_INSERTS, IntPtr.Zero, err, 0, sb, sb.Capacity, IntPtr.Zero);
			// Trim removes the trailing line break that system messages end with, so the text sits
			// cleanly at the end of the exception message.
			return sb.ToString().Trim();
		}

		static void LoadLibrariesLinux() {
			// Linux uses RPATH to find dependencies, and needs to load both libraries. 
			// P/Invokes may not cause the dynamic library to be loaded, so we do it here.
			if (dlopen("libCognex.Vision.Display.Core.Rttr.so", RTLD_NOW) == IntPtr.Zero) {
				// dlerror returns the text of the most recent dynamic-linking error, which here is
				// the error from the failed dlopen.
				string error = Marshal.PtrToStringAnsi(dlerror());
				throw new Exception("Failed to load \"libCognex.Vision.Display.Core.Rttr.so\". " + error);
			}

			if (dlopen("libCognex.Vision.Display.Core.ffi.so", RTLD_NOW) == IntPtr.Zero) {
				string error = Marshal.PtrToStringAnsi(dlerror());
				throw new Exception("Failed to load \"libCognex.Vision.Display.Core.ffi.so\". " + error);
			}
		}

		// An assembly may have multiple implementations of Registration_. Guard against duplicate execution.
		static Registration_() {
			// Double-checked test: the outer check skips the lock once registration is done, and
			// the inner check keeps a caller that waited on the lock from repeating the work.
			if (!registrationComplete_) {
				lock(registrationLock_) {
					if (!registrationComplete_) {
						// Every platform other than Windows takes the dlopen path, which uses the
						// .so file names.
						if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
							LoadLibrariesWindows();
						} else {
							LoadLibrariesLinux();
						}

						// Register all the types so we can create ref-types and return enums by value.
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::Internal::PolarizedShapeHelper", typeof(MivaNix.Display.Internal.PolarizedShapeHelper));
						// Each factory lets the interop layer wrap a native handle in a new
						// managed object of the mapped class; the enum types further down are
						// registered by name only, with no factory.
						Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::Display::InteractiveGraphicsContainer", typeof(MivaNix.Display.InteractiveGraphicsContainer), delegate(Cognex.Rbbt.Interop.InteropHandle handle) {
							return new MivaNix.Display.InteractiveGraphicsContainer(handle);
						});
						Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::Display::MouseEventArgs", typeof(MivaNix.Display.MouseEventArgs), delegate(Cognex.Rbbt.Interop.InteropHandle handle) {
							return new MivaNix.Display.MouseEventArgs(handle);
						});
						Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::Display::KeyEventArgs", typeof(MivaNix.Display.KeyEventArgs), delegate(Cognex.Rbbt.Interop.InteropHandle handle) {
							return new MivaNix.Display.KeyEventArgs(handle);
						});
						Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::Display::KeyPressEventArgs", typeof(MivaNix.Display.KeyPressEventArgs), delegate(Cognex.Rbbt.Interop.InteropHandle handle) {
							return new MivaNix.Display.KeyPressEventArgs(handle);
						});
						Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::Display::ShapeEventArgs", typeof(MivaNix.Display.ShapeEventArgs), delegate(Cognex.Rbbt.Interop.InteropHandle handle) {
							return new MivaNix.Display.ShapeEventArgs(handle);
						});
						Cognex.Rbbt.Interop.TypeSystem.RegisterFactory("Cognex::Vision::Display::DisplayConfiguration", typeof(MivaNix.Display.DisplayConfiguration), delegate(Cognex.Rbbt.Interop.InteropHandle handle) {
							return new MivaNix.Display.DisplayConfiguration(handle);
						});
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayZOrderConstants", typeof(MivaNix.Display.DisplayZOrderConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::MouseButtonConstants", typeof(MivaNix.Display.MouseButtonConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::KeyStateConstants", typeof(MivaNix.Display.KeyStateConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayColorMapPredefinedConstants", typeof(MivaNix.Display.DisplayColorMapPredefinedConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayPanAnchorConstants", typeof(MivaNix.Display.DisplayPanAnchorConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayScalingMethodConstants", typeof(MivaNix.Display.DisplayScalingMethodConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayMouseModeConstants", typeof(MivaNix.Display.DisplayMouseModeConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayMouseWheelModeConstants", typeof(MivaNix.Display.DisplayMouseWheelModeConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayMouseCursorConstants", typeof(MivaNix.Display.DisplayMouseCursorConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayContentBitmapConstants", typeof(MivaNix.Display.DisplayContentBitmapConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::DisplayFitModeConstants", typeof(MivaNix.Display.DisplayFitModeConstants));
						Cognex.Rbbt.Interop.TypeSystem.RegisterType("Cognex::Vision::Display::ImageFileFormatConstants", typeof(MivaNix.Display.ImageFileFormatConstants));

						// Set last, so a failure while loading or during any registration leaves
						// the flag false.
						registrationComplete_ = true;
					}
				}
			}
		}
	} // end class Registration_
} // end namespace MivaNix.Display.Core
