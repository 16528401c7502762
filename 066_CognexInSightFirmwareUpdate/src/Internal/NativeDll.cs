using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Extracts, loads and unloads the embedded native library.
    /// </summary>
    internal static class NativeDll
    {
        /// <summary>
        /// The file name of the embedded native library.
        /// </summary>
        public const string Name = "Cognex.InSight.FirmwareUpdate.Internal.dll";

        /// <summary>
        /// The namespace of the embedded resources.
        /// </summary>
        public const string ResourceNamespace = "Cognex.InSight.FirmwareUpdate";

        /// <summary>
        /// The folder name is created once per process and includes a new GUID, so concurrent
        /// processes extract to separate folders.
        /// </summary>
        private static string sFolder = null;
        private static object sSyncRoot = new object();
        private static IntPtr sNativeDllHandle = IntPtr.Zero;

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(
            IntPtr hModule,
            String lpProcName);

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Gets the memory address of a function in dll
        /// </summary>
        /// <param name="funcName">is the function name</param>
        /// <returns>The function's address in memory.</returns>
        public static IntPtr GetFunction(string funcName)
        {
            if (string.IsNullOrEmpty(funcName))
            {
                // An empty name also throws ArgumentNullException, not ArgumentException.
                throw new ArgumentNullException();
            }

            // If the library was never loaded, the handle is zero and the lookup returns zero
            // rather than throwing.
            return GetProcAddress(NativeDll.sNativeDllHandle, funcName);
        }

        /// <summary>
        /// Extracts the native library to a temporary folder and loads it.
        /// </summary>
        /// <returns>true if the library is loaded.</returns>
        public static bool ExtractAndLoad()
        {
            // The lock serialises cleanup, extraction and loading, so two callers cannot write the
            // same file at the same time.
            lock (sSyncRoot)
            {
                // Cleanup runs before this process's folder exists. It removes earlier extractions
                // that share this assembly's name and version.
                try
                {
                    // Remove any older resource extracts first...
                    CleanupExisting();
                }
                catch (Exception)
                {
                    // This exception can occur if the file can't be deleted, this isn't
                    // an error though and we just don't track that we've got it loaded
                }

                try
                {
                    // GDAPI Dll...
                    if (NativeDll.sNativeDllHandle == IntPtr.Zero)
                    {
                        // LoadLibrary returns zero on failure without throwing, and the method
                        // returns false in that case, as it does for exceptions from the resource
                        // or the file writes.
                        sNativeDllHandle = LoadNativeDll(NativeDll.Name);
                    }

                    return sNativeDllHandle != IntPtr.Zero;
                }
                catch (Exception)
                {
                    // Try to keep track of things even if we fail...
                    sNativeDllHandle = IntPtr.Zero;
                    return false;
                }
            }
        }

        /// <summary>
        /// Frees the native library and removes its temporary folder.
        /// </summary>
        /// <returns>true if the library was unloaded.</returns>
        public static bool FreeAndUnload()
        {
            bool success = false;

            lock (sSyncRoot)
            {
                try
                {
                    if (sNativeDllHandle != IntPtr.Zero) 
                    {
                        // The handle is cleared even if unloading reports failure, so a later
                        // ExtractAndLoad loads again into a new folder.
                        success = UnloadDll(sNativeDllHandle, NativeDll.Name);
                        sNativeDllHandle = IntPtr.Zero;
                    }
                }
                catch (Exception)
                {
                    sNativeDllHandle = IntPtr.Zero;
                }
            }

            return success;
        }

        private static Stream ExtractDll(
            string dllName)
        {
            // Resources get their own namespace inside the expansion
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(
                String.Format("{0}.{1}", ResourceNamespace, dllName));
        }

        private static void CopyStream(
            Stream destination,
            Stream source)
        {
            // The file is copied in 4 KB chunks until Read returns 0.
            byte[] buffer = new byte[4096];
            int bytesRead = 0;

            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, bytesRead);
            }
        }

        private static void WriteStream(
            string destinationPath,
            Stream sourceStream)
        {
            // File.Create overwrites any existing file at this path.
            using (FileStream outputStream = File.Create(destinationPath))
            {
                CopyStream(outputStream, sourceStream);
            }
        }

        private static string GetFolder()
        {
            if (String.IsNullOrEmpty(sFolder))
            {
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                AssemblyName assemblyName = currentAssembly.GetName();
                string folderName = String.Format(
                    "{0}.x86.{1}.{2}", assemblyName.Name, assemblyName.Version, Guid.NewGuid().ToString());
                sFolder = Path.Combine(Path.GetTempPath(), folderName);
            }

            return sFolder;
        }

        private static void CleanupExisting()
        {
            // Find the parent folder of all our expansions...
            string rootFolder = Path.GetDirectoryName(NativeDll.GetFolder());
            // Every folder in the temp directory that matches "<name>.x86.<version>*" is deleted,
            // including folders in use by other running instances. A folder whose library is still
            // loaded fails to delete, and that error is ignored.
            if (Directory.Exists(rootFolder))
            {
                // Then locate any that match our particular name and version...
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                AssemblyName assemblyName = currentAssembly.GetName();
                string[] folders = Directory.GetDirectories(
                    rootFolder,
                    String.Format(
                        "{0}.x86.{1}*", assemblyName.Name, assemblyName.Version));

                foreach (string folder in folders)
                {
                    // Ignore any errors, these will be located/deleted at next startup...
                    try { Directory.Delete(folder, true); }
                    catch { }
                }
            }
        }

        private static IntPtr LoadNativeDll(
            string dllName)
        {
            string folder = NativeDll.GetFolder();
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            string dllPath = Path.Combine(folder, dllName);
            using (Stream dllResource = NativeDll.ExtractDll(dllName))
            {
                NativeDll.WriteStream(dllPath, dllResource);
            }

            return NativeDll.LoadLibrary(dllPath);
        }

        private static bool UnloadDll(
            IntPtr modulePtr,
            string dllName)
        {
            bool success = false;

            // Try to release up to 3 times since we don't know if anything is going to try and
            // grab the library without getting a proper reference
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    // Release the DLL...
                    if (modulePtr != IntPtr.Zero)
                    {
                        if (!FreeLibrary(modulePtr))
                        {
                            // This should always work since we have a valid pointer, but in
                            // rare cases it might not actually close the library file
                            // in which case we're going to get an error deleting the directory
                            int error = Marshal.GetLastWin32Error();
                            Thread.Sleep(100);
                        }

                        // The pointer is cleared after FreeLibrary, so retries never
                        // free the same handle twice and only retry deleting the folder.
                        modulePtr = IntPtr.Zero;
                    }

                    // Cleanup temp directory if present...
                    string folder = GetFolder();
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }

                    // Success means the folder delete did not throw. It is reported even when
                    // FreeLibrary itself failed.
                    success = true;
                }
                catch (Exception)
                {
                    // Sleep here to allow operations to complete on process that has the
                    // dll open so that we can have a chance at deleting the directory on retry
                    Thread.Sleep(100);

                    continue;
                }

                break;
            }

            return success;
        }
    }
}
