using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Security;
using Microsoft.Win32;
using System.Threading;

namespace RegFix
{
    class Program
    {
        // =====================================================================
        #region Types and Constants

        // Define Result of Method
        private const int ERROR_SUCCESS = 0;

        // define Registry Hives
        private const UInt32 HKEY_CLASSES_ROOT = 0x80000000;
        private const UInt32 HKEY_CURRENT_USER = 0x80000001;
        private const UInt32 HKEY_LOCAL_MACHINE = 0x80000002;
        private const UInt32 HKEY_USERS = 0x80000003;

        // CABEXT registry entries
        private const string CABEXT_KEYNAME = "\\cabfile\\Shell\\Open\\Command";
        private const string CABEXT_VALNAME = "";
        private const string CABEXT_VAL = "\\Windows\\wceload.exe \"%1\"";

        // Init registry entries
        private const string INIT_KEYNAME = "\\init";
        private const string INIT_LAUNCH120 = "Launch120";
        private const string INIT_DEPEND120 = "Depend120";

        // RegFix version.
        private const string VERSION = "V15.00.00.00_01.00";

        #endregion
        // =====================================================================

        #region Incoming Imports

        /// <summary>
        /// This function flushes a key. Flushing the key makes certain that the changes you've made to it
        /// are physically recorded on the registry. RegCloseKey, and RegSetValueEx already call
        /// RegFlushKey, so Win32 programs shouldn't need to call RegFlushKey. However, RegFlushKey
        /// is there to make certain that the registry is in sync with itself. If you've been making a lot of
        /// changes to the registry, you may want to call RegFlushKey, especially if you're about to halt your
        /// application. You shouldn't need to call RegFlushKey except in situations where you've made
        /// many changes in a short period of time.
        /// </summary>
        /// <param name="hKey">Identifies a currently open key. This handle will be the hkey returned from other
        /// functions.
        /// </param>
        /// <returns>If the function succeeds, the return value is ERROR_SUCCESS. If the function fails,
        /// the return value is an error code. If hKey is invalid, the function returns ERROR_INVALID_HANDLE
        /// (6).
        /// </returns>
        [DllImport("coredll.dll")]
        public static extern int /*LONG*/ RegFlushKey(
            UInt32  /*HKEY*/ hKey                  // handle of open key
            );

        /// <summary>
        /// Page counts are passed by ref, and the page size is given in bytes per page.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetSystemMemoryDivision", SetLastError = true)]
        private static extern bool GetSystemMemoryDivision(
            ref UInt32 lpdwStorePages,
            ref UInt32 lpdwRamPages,
            ref UInt32 lpdwPageSize);

        [DllImport("coredll.dll", EntryPoint = "SetSystemMemoryDivision", SetLastError = true)]
        private static extern UInt32 SetSystemMemoryDivision(
            UInt32 dwStorePages);

        [DllImport("coredll.dll")]
        internal static extern void GlobalMemoryStatus(out MemoryStatus memoryStatus);

        /// <summary>
        /// SaveRamfiles is exported by the board support library, and nonzero is treated as
        /// success.
        /// </summary>
        [DllImport("bspio.dll")]
        public static extern int /*INT*/ SaveRamfiles();

        /// <summary>
        /// The fields follow the MEMORYSTATUS order that GlobalMemoryStatus fills in. Only
        /// dwMemoryLoad is read.
        /// </summary>
        internal struct MemoryStatus
        {
            public int dwLength { get; set; }

            public int dwMemoryLoad { get; set; }

            public int dwTotalPhys { get; set; }

            public int dwAvailPhys { get; set; }

            public int dwTotalPageFile { get; set; }

            public int dwAvailPageFile { get; set; }

            public int dwTotalVirtual { get; set; }

            public int dwAvailVirtual { get; set; }
        }

        #endregion
        // =====================================================================

        #region Functions

        static void Main(string[] args)
        /// <summary>
        /// Complete installation of .NETCF39 and registry fix.
        /// </summary>
        {
            Console.WriteLine("RegFix: Complete installation of .NETCF39 and registry, Version = {0}", VERSION);

            // Fix Microsoft registry error (CABEXT keyname)
            Console.WriteLine("RegFix: Registry fix {0}!", WriteRegistryKey(HKEY_CLASSES_ROOT, CABEXT_KEYNAME, CABEXT_VALNAME, CABEXT_VAL, RegistryValueKind.String) ? "successful" : "failed" );

            Thread.Sleep(100);

            // flush registry HKEY_CLASSES_ROOT (for cab file launch entry)
            Console.WriteLine("RegFix: Flush HKEY_CLASSES_ROOT {0}.", RegFlushKey(HKEY_CLASSES_ROOT) == ERROR_SUCCESS ? "successful" : "failed");
            Console.WriteLine("RegFix: Flush HKEY_LOCAL_MACHINE {0}.", RegFlushKey(HKEY_LOCAL_MACHINE) == ERROR_SUCCESS ? "successful" : "failed");

            Thread.Sleep(100);

            // save ram files, to make registry modifications permanent
            Console.WriteLine("RegFix: Save ram files {0}.", SaveRamfiles() != 0 ? "successful" : "failed");

            Thread.Sleep(400);

            // Delete Windows install.bat, because the tasks are already done
            TryDelete(@"\flash\dramstore\windows\StartUp\install.bat");

            Thread.Sleep(300);

            // Resize memory division in favour of the storage memory
            SetMemDivision();

            Thread.Sleep(200);

            // Flushes all root hk keys to permanent storage as a last failback
            Console.WriteLine("RegFix: Flush HKEY_CLASSES_ROOT {0}.", RegFlushKey(HKEY_CLASSES_ROOT) == ERROR_SUCCESS ? "successful" : "failed");
            Console.WriteLine("RegFix: Flush HKEY_LOCAL_MACHINE {0}.", RegFlushKey(HKEY_LOCAL_MACHINE) == ERROR_SUCCESS ? "successful" : "failed");
            Console.WriteLine("RegFix: Flush HKEY_CURRENT_USER {0}.", RegFlushKey(HKEY_CURRENT_USER) == ERROR_SUCCESS ? "successful" : "failed");
            Console.WriteLine("RegFix: Flush HKEY_USERS {0}.", RegFlushKey(HKEY_USERS) == ERROR_SUCCESS ? "successful" : "failed");
        }

        /// <summary>
        /// WriteRegistryKey
        /// </summary>
        static bool WriteRegistryKey(UInt32 theRoot, string theKeyName, string theValName, object theVal, RegistryValueKind theKind)
        {
            // Handles that are not recognized fall back to HKEY_CLASSES_ROOT, while RegFlushKey
            // below still receives the raw handle.
            RegistryKey iRoot = RootKey(theRoot);
            Console.WriteLine("RegFix: Try to open registry key {0}{1}", iRoot.Name, theKeyName);

            // The key is opened writable and is not created, so a missing key gives null and the
            // write is reported as failed. The name is taken relative to the root, without its leading backslash.
            using (RegistryKey keySlot = iRoot.OpenSubKey(theKeyName.TrimStart('\\'), true))
            {
                if (keySlot != null)
                {
                    Console.WriteLine("RegFix: Open registry key successful {0}.", theKeyName);
                    Console.WriteLine("RegFix: Try to write registry value {0}", theVal);

                    // The value is read back and compared as a string, so a kind whose stored form
                    // prints differently from theVal would be reported as a failed write.
                    keySlot.SetValue(theValName, theVal, theKind);
                    object iRetVal = keySlot.GetValue(theValName);
                    string iCheck = theVal.ToString();
                    string iRet = iRetVal.ToString();

                    if (iCheck == iRet)
                    {
                        Console.WriteLine("RegFix: Write operation checked and successful {0}.", iCheck);

                        // check if ram files are writeable
                        if (RegFlushKey(theRoot) == ERROR_SUCCESS)
                        {
                            Console.WriteLine("RegFix: {0} saved successfully.", iRoot.Name);
                        }
                        else
                        {
                            Console.WriteLine("RegFix: {0} save failed!", iRoot.Name);
                        }
                        return true;
                    }
                    else
                    {
                        Console.WriteLine("RegFix: Write operation and check failed!");
                        Console.WriteLine("RegFix: Expected value: {0}", theVal);
                        Console.WriteLine("RegFix: Returned value: {0}", iRetVal);
                        return false;
                    }
                }
                else
                {
                    Console.WriteLine("RegFix: Open registry key failed {0}!", theKeyName);
                }
                return false;
            }
        }

        /// <summary>
        /// Delete file, but only if no lock exists
        /// </summary>
        static void TryDelete(string thePath)
        {
            int iCountDown = 0;

            // The loop runs while the file still exists and gives up after at most 12 attempts,
            // which is about 2.4 seconds at 200 ms each.
            while (File.Exists(thePath))
            {
                Console.WriteLine("RegFix: File delete {0}, try {1}", thePath, iCountDown + 1);

                DeleteFile(thePath);

                Thread.Sleep(200);

                if (iCountDown > 10)
                {
                    Console.WriteLine("RegFix: File delete failed {0}", thePath);
                    return;
                }
                iCountDown++;
            }

            // Once the loop ends, the file is gone, and IsFileLocked reports a missing file as
            // locked.
            if (IsFileLocked(thePath))
            {
                Console.WriteLine("RegFix: File delete not possible {0}", thePath);
            }
            Console.WriteLine("RegFix: File delete successful {0}", thePath);
        }

        /// <summary>
        /// DeleteFile
        /// </summary>
        static void DeleteFile(string thePath)
        {
            // The file is deleted only if it can first be opened exclusively, so a file held open
            // by another process is skipped and tried again on the next pass.
            if (!IsFileLocked(thePath))
            {
                File.Delete(thePath);
                Console.WriteLine("RegFix: File delete {0}", thePath);
            }
            else
            {
                Console.WriteLine("RegFix: File delete not possible {0}", thePath);
            }
        }

        /// <summary>
        /// This doubles the store without checking the free memory, unlike SetMemDivision, and it
        /// always returns true.
        /// </summary>
        static bool CheckMemory()
        {
            UInt32 iStorePages = 0;
            UInt32 iRamPages = 0;
            UInt32 iPageSize = 0;

            // Get old sizes in Memory Divisions 
            GetSystemMemoryDivision(ref iStorePages, ref iRamPages, ref iPageSize);
            Console.WriteLine("RegFix: Old Storage memory = {0}, ram pages = {1}, page size = {2}", iStorePages, iRamPages, iPageSize);

            // double the storage pages
            SetSystemMemoryDivision(iStorePages * 2);

            // Get new sizes in Memory Divisions, to check 
            GetSystemMemoryDivision(ref iStorePages, ref iRamPages, ref iPageSize);
            Console.WriteLine("RegFix: Old Storage memory = {0}, ram pages = {1}, page size = {2}", iStorePages, iRamPages, iPageSize);

            return true;
        }

        /// <summary>
        /// This moves pages from program RAM to the object store. The result is always true,
        /// whatever the system calls returned.
        /// </summary>
        static bool SetMemDivision()
        {
            UInt32 iStorePages = 0;
            UInt32 iRamPages = 0;
            UInt32 iPageSize = 0;

            Console.WriteLine("RegFix: Resize memory division.");

            // Get old sizes in Memory Divisions 
            GetSystemMemoryDivision(ref iStorePages, ref iRamPages, ref iPageSize);
            Console.WriteLine("RegFix: Old storage memory = {0}, ram pages = {1}, page size = {2}", iStorePages, iRamPages, iPageSize);

            // Afterwards, the storage memory area requires at least twice its original size
            MemoryStatus iStatus;
            GlobalMemoryStatus(out iStatus);

            // This is the preferred target size, twice the current store pages.
            uint iStorePagesTwice = iStorePages * 2;

            uint iAvailPages = iRamPages + iStorePages;
            // dwMemoryLoad is a percentage from 0 to 100, so it is scaled to a fraction between 0
            // and 1 here.
            double iLoad = (double)iStatus.dwMemoryLoad * 0.01;
            // Free pages are estimated as all pages less the load share. For example, with 1000
            // RAM pages and 500 store pages at a 40% load, 1500 * (1 - 0.4) gives 900 pages.
            uint iAvailable = (uint)(iAvailPages * (1.0 - iLoad));

            // Doubling is used only if it fits under the free estimate. Otherwise the store grows
            // by half the gap, so with the numbers above, 1000 is not below 900, and the store
            // becomes 500 + 0.5 * (900 - 500) = 700 pages. With no gap the division stays as it is.
            if (iStorePagesTwice < iAvailable)
            {
                // store twice available
                SetSystemMemoryDivision(iStorePagesTwice);
            }
            else if (iAvailable > iStorePages)
            {
                // store extra available
                uint iSizeExtra = (uint)(iStorePages + 0.5 * (iAvailable - iStorePages));
                SetSystemMemoryDivision(iSizeExtra);
            }

            // Get new sizes in Memory Divisions, to check 
            GetSystemMemoryDivision(ref iStorePages, ref iRamPages, ref iPageSize);
            Console.WriteLine("RegFix: New storage memory = {0}, ram pages = {1}, page size = {2}", iStorePages, iRamPages, iPageSize);

            return true;
        }

        /// <summary>
        /// IsFileLocked
        /// </summary>
        static bool IsFileLocked(string thePath)
        {
            FileInfo iTestfile = new FileInfo(thePath);
            FileStream iStream = null;

            try
            {
                if (File.Exists(thePath))
                {
                    // Try to open file (if file is in use, this call throw an IOException)
                    iStream = iTestfile.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                }
                else
                {
                    Console.WriteLine("RegFix: File does not exist {0}", thePath);
                    // A missing file counts as locked, so callers never try to delete it.
                    return true;
                }
            }
            catch (IOException)
            {
                //Handle exception 
                Console.WriteLine("RegFix: File access IOException {0}", thePath);
                return true;
            }
            finally
            {
                // The test stream is closed in every case, so that this check does not itself
                // leave a lock on the file.
                if (iStream != null)
                    iStream.Close();
            }

            // File open for write possible

            //Handle file not locked
            Console.WriteLine("RegFix: File accessible {0}", thePath);

            return false;
        }

        /// <summary>
        /// RootKey derived from winreg.h
        /// #define HKEY_CLASSES_ROOT          (( HKEY ) (ULONG_PTR)((LONG)0x80000000) )
        /// #define HKEY_CURRENT_USER          (( HKEY ) (ULONG_PTR)((LONG)0x80000001) )
        /// #define HKEY_LOCAL_MACHINE         (( HKEY ) (ULONG_PTR)((LONG)0x80000002) )
        /// #define HKEY_USERS                 (( HKEY ) (ULONG_PTR)((LONG)0x80000003) )
        /// </summary>
        static RegistryKey RootKey(uint hKey)
        {
            switch (hKey)
            {
                case HKEY_CLASSES_ROOT:
                    return Microsoft.Win32.Registry.ClassesRoot;
                case HKEY_CURRENT_USER:
                    return Microsoft.Win32.Registry.CurrentUser;
                case HKEY_LOCAL_MACHINE:
                    return Microsoft.Win32.Registry.LocalMachine;
                case HKEY_USERS:
                    return Microsoft.Win32.Registry.Users;
                // Any value that is not one of the four predefined handles maps to ClassesRoot.
                default:
                    return Microsoft.Win32.Registry.ClassesRoot;
            }
        }

        /// <summary>
        /// DeleteRegistryKey
        /// </summary>
        static void DeleteRegistryKey(UInt32 theRoot, string theKeyName, string theValName)
        {
            RegistryKey iRoot = RootKey(theRoot);

            using (RegistryKey keyValue = iRoot.OpenSubKey(theKeyName, true))
            {
                if (keyValue != null)
                {
                    try
                    {

                        // Passing true makes a missing value throw, so it is logged as a failed
                        // delete. The flush in finally runs whether or not the delete succeeded.
                        keyValue.DeleteValue(theValName, true);
                        Console.WriteLine("RegFix: {0} deleted successfully.", theValName);
                    }

                    catch
                    {
                        Console.WriteLine("RegFix: {0} delete failed!", theValName);
                    }
                    finally
                    {
                        // check if ram files are writeable
                        if (RegFlushKey(theRoot) == ERROR_SUCCESS)
                        {
                            Console.WriteLine("RegFix: {0} saved successfully.", iRoot.Name);
                        }
                        else
                        {
                            Console.WriteLine("RegFix: {0} save failed!", iRoot.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// start dramstore.exe in Windows folder, and command parameter /backup
        /// </summary>
        static bool SaveDramstore()
        {
            string iCommand = @"\Windows\dramstore.exe";
            string iParams = @"/backup";

            // The tool waits at most one second. It returns false if dramstore is still running,
            // without stopping it.
            Process iTask = Process.Start(iCommand, iParams);
            return iTask.WaitForExit(1000);
        }
        #endregion
        // =====================================================================
    }
}
