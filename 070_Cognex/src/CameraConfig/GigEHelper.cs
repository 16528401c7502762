/*
 * Static helpers that a GigE camera configuration tool uses to inspect and change the Windows
 * host: an administrator-role check, console processes with redirected output, the shell Network
 * folder, IPv4 text validation, firewall service state, and OS and driver-folder checks. The
 * largest part walks the Windows network configuration COM API. UpdateINetCfg creates the CNetCfg
 * object, takes its write lock and initializes it, then runs UpdateNetCfgClassForAdapter for the
 * client, service and transport device classes in that order. That method hands each binding path
 * to UpdateNetCfgBindingPathForAdapter, which disables paths that reach the adapter, and the
 * changes are applied only when all three classes return 0. COM objects are released explicitly
 * once each step is finished, and each release is followed by a forced garbage collection.
 */
using Shell32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.ServiceProcess;
using NetFwTypeLib;
using Cognex.CameraConfig.NetCfg;
using Cognex.CameraConfig.COMInterop;

namespace Cognex.CameraConfig
{
    /// <summary>
    /// Mixes public static helpers with private instance methods; UpdateINetCfg and
    /// UpdateNetCfgClassForAdapter need an instance, while the binding-path helper is static.
    /// </summary>
    public class GigEHelper
    {
        #region Public Methods

        /// <summary>
        /// Tests the current process identity against the built-in Administrators role, so the
        /// result reflects the token the process actually runs with.
        /// </summary>
        public static bool IsAdmin()
        {
            return (new WindowsPrincipal(WindowsIdentity.GetCurrent())).IsInRole((WindowsBuiltInRole.Administrator));
        }


        /// <summary>
        /// Only configures the process and never starts it; pass the result to ExecuteCommand,
        /// which sets the arguments and calls Start. Shell execute has to be off for the standard
        /// streams to be redirected, and output is redirected so ExecuteCommand can read it.
        /// </summary>
        public static Process SetCommand(string command)
        {
            var cmdProcess = new Process();

            cmdProcess.EnableRaisingEvents = true;
            cmdProcess.StartInfo.FileName = command;
            cmdProcess.StartInfo.RedirectStandardOutput = true;
            cmdProcess.StartInfo.RedirectStandardInput = true;
            cmdProcess.StartInfo.UseShellExecute = false;
            cmdProcess.StartInfo.CreateNoWindow = true;

            return cmdProcess;
        }


        /// <summary>
        /// Starts the process and blocks, reading its output line by line until the child closes
        /// standard output; it does not wait for exit or dispose the process. With a null list the
        /// output is still drained but thrown away.
        /// </summary>
        public static void ExecuteCommand(Process command, string arg, List<string> cmd_output)
        {
            command.StartInfo.Arguments = arg;
            command.Start();

            string line;
            // ReadLine returns null only at end of stream, so this loop keeps the pipe from
            // filling and stalling the child.
            while ((line = command.StandardOutput.ReadLine()) != null)
            {
                // add command line output to the provided list
                if (cmd_output != null)
                    cmd_output.Add(line);
            }
        }

        /// <summary>
        ///     Returns an instance of the Windows Network folder
        /// </summary>
        public static Folder GetNetworkFolder()
        {
            // Late-bound lookup of the shell automation object by ProgID; the folder results are
            // then cast to the Shell32 Folder type.
            var shellAppType = Type.GetTypeFromProgID("Shell.Application");


            var shell = Activator.CreateInstance(shellAppType);
            // NameSpace with the desktop constant returns the desktop folder, which is the parent
            // that ParseName below resolves the Network item against.
            Folder windowsUtils =
                (Folder)shellAppType.InvokeMember("NameSpace", System.Reflection.BindingFlags.InvokeMethod, null,
                    shell, new object[] { ShellSpecialFolderConstants.ssfDESKTOP });

            // You don't have to pass this blindly ... it's a Guid representing the object Network which is unique
            // reference this object as per a path of the current folder(thats desktop) object as per
            // http://msdn.microsoft.com/en-us/library/windows/desktop/bb774096(v=vs.85).aspx
            var item = windowsUtils.ParseName("::{7007ACC7-3202-11D1-AAD2-00805FC1270E}");

            // Now you do need to cast to Folder ... but if you are using dynamic then you don't
            // Need to cast .. this is how I would have initialized the object otherwise.
            var folderObject = item.GetFolder;
            // The as cast yields null instead of throwing when GetFolder does not return a Folder.
            return folderObject as Folder;
        }

        /// <summary>
        ///     Determines if a string represents an IPv4 address.
        ///     http://msdn.microsoft.com/en-us/library/system.net.ipaddress.aspx
        /// </summary>
        /// <param name="address">The address to validate.</param>
        /// <returns>true if the address is IPv4; otherwise false.</returns>
        public static bool IsValidFormat(string address)
        {
            System.Net.IPAddress tmpAddress;
            return System.Net.IPAddress.TryParse(address, out tmpAddress) &&
                   tmpAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork &&
                   address.Split('.').Length == 4;
        }

        /// <summary>
        ///     Checks if windows firewall is running or not.
        ///     http://msdn.microsoft.com/en-us/library/aa366421(v=VS.85).aspx
        /// </summary>
        /// <returns>
        ///     -1 if the service is not running
        ///     0 if the service is running and the firewall is off or cannot be queried
        ///     1 if the service is running and the firewall is on
        /// </returns>
        public static int GetFirewallStatus()
        {
            Type objectType = null;
            INetFwMgr firewallManager = null;

            // Check if windows firewall is running or not
            var service = new ServiceController();
            service.ServiceName = "MpsSvc";
            ServiceControllerStatus status;
            // Reading Status throws if the service does not exist; the finally disposes the
            // controller, but the exception still leaves this method, so callers get a throw
            // rather than -1.
            try
            {
                status = service.Status;
            }
            finally
            {
                service.Dispose();
            }
            if (status == ServiceControllerStatus.Running)
            {
                // With throwOnError false, an unregistered ProgID gives a null type;
                // Activator.CreateInstance then throws on null, and the catch below turns that
                // into 0.
                objectType = Type.GetTypeFromProgID("HNetCfg.FwMgr", false);
                // Check if the type of windows firewall can be found
                try
                {
                    firewallManager = (INetFwMgr) Activator.CreateInstance(objectType);
                }
                catch
                {
                    //Unable to create an instance of the firewall
                    return 0;
                }

                //check if firewall is on
                if (!firewallManager.LocalPolicy.CurrentProfile.FirewallEnabled) return 0;

                return 1;
            }

            return -1;
        }

        /// <summary>
        ///     Checks if the current OS is a valid one.
        /// </summary>
        /// <returns>Returns false if the OS is useless</returns>
        public static bool IsSupportedOS()
        {
            // Major version 6 or later passes only if the driver folder exists under the common
            // program files folder. Failures write a message to standard error and return false,
            // and the caller has to do the terminating.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                // check if there is the pleora driver installed
                if (
                    !Directory.Exists(Environment.GetEnvironmentVariable("CommonProgramFiles") + @"\Pleora"))
                {
                    Console.Error.WriteLine(
                        "Error, GigE performance drivers were not found.\nYou must run the Cognex Driver Installer to install the GigE Vision performance drivers before you can configure these to run on an adapter.\nThe program will terminate.");
                    return false;
                }
            }
            else
            {
                Console.Error.WriteLine(
                    "This application does not support the current operating system.\nThe program will terminate.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disables the whole binding path if any interface on it has a lower component whose
        /// display name equals the adapter name. The loop ends on the first nonzero hr; the
        /// end-of-list result is returned as 0 and any other hr is returned as is.
        /// </summary>
        private static int UpdateNetCfgBindingPathForAdapter(ref INetCfgBindingPath netCfgBindingPath, Adapter adapter)
        {
            int hr = 0;
            int fetched = 256;
            object ig = null;
            // The result is an S_OK/S_FALSE-style HRESULT: 0 means success and the out object
            // holds the enumerator.
            hr = netCfgBindingPath.EnumBindingInterfaces(out ig);
            if (hr == 0 && ig != null)
            {
                IEnumNetCfgBindingInterface enumNetCfgBindingInterface = (IEnumNetCfgBindingInterface) ig;
                // Reset puts the enumerator at its first interface before Next is called one
                // element at a time.
                enumNetCfgBindingInterface.Reset();
                object tmp_ig = null;
                // Next returns 0 with an element, and 1 (S_FALSE) with no element once the list is
                // exhausted.
                hr = enumNetCfgBindingInterface.Next(1, out tmp_ig, out fetched);
                if (hr == 0 && tmp_ig != null)
                {
                    string displayName = string.Empty;
                    object oLower = null;
                    do
                    {
                        // Each interface on the path joins an upper and a lower component; only
                        // the lower component's display name is compared with the adapter name,
                        // using exact case-sensitive string equality.
                        hr = ((INetCfgBindingInterface) tmp_ig).GetLowerComponent(out oLower);
                        if (hr == 0 && oLower != null)
                        {
                            hr = ((INetCfgComponent) oLower).GetDisplayName(out displayName);
                            if (hr == 0)
                                if (displayName == adapter.AdapaterName)
                                {
                                    // Enable(false) turns off the whole path, not just this
                                    // interface. Interfaces after it are still visited, and a
                                    // failure here is only logged, because the next Next call
                                    // overwrites hr.
                                    hr = netCfgBindingPath.Enable(false);
                                    if (hr != 0)
                                        Console.Error.WriteLine("Error disabling NetCfg Binding for adapter {0}",
                                            adapter.AdapaterName);
                                }

                            // Each runtime callable wrapper is released as soon as it has been
                            // used so the COM reference does not wait for finalization.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(oLower);
                            oLower = null;
                        }

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(tmp_ig);
                        // Forced collection after each release, repeated throughout these NetCfg
                        // walks.
                        GC.Collect();
                        hr = enumNetCfgBindingInterface.Next(1, out tmp_ig, out fetched);
                    } while (tmp_ig != null && hr == 0);
                }

                // S_FALSE marks the end of the list.
                if (hr == 1)
                    hr = 0;

                System.Runtime.InteropServices.Marshal.ReleaseComObject(ig);
                ig = null;
                GC.Collect();
            }

            // Gives 0 after a normal end of list, otherwise the nonzero result of
            // EnumBindingInterfaces or of a failing Next.
            return hr;
        }

        /// <summary>
        /// Queries the INetCfgClass for one device class GUID and enumerates its components.
        /// Components not excluded by name have their binding paths enumerated, and each path goes
        /// to UpdateNetCfgBindingPathForAdapter; a nonzero result from that stops the paths of the
        /// current component only. Returns 0 once the component list is exhausted, otherwise the
        /// failing HRESULT.
        /// </summary>
        private int UpdateNetCfgClassForAdapter(ref INetCfg netcfg, ref Guid netCfgClassGuid, Adapter adapter)
        {
            int hr = 0;
            object oTmp = null;


            hr = netcfg.QueryNetCfgClass(ref netCfgClassGuid, ref INetCfg_Guid.IID_INetCfgClass, out oTmp);
            if (hr == 0 && oTmp != null)
            {
                INetCfgClass netCfgClass = (INetCfgClass) oTmp;

                object oTmp2 = null;
                hr = netCfgClass.EnumComponents(out oTmp2);
                IEnumNetCfgComponent enumNetCfgComponent = (IEnumNetCfgComponent) oTmp2;
                enumNetCfgComponent.Reset();

                object i = null;
                int fetched = 256;

                hr = enumNetCfgComponent.Next(1, out i, out fetched);
                if (hr == 0 && i != null)
                {
                    do
                    {
                        INetCfgComponent netCfgComponent = (INetCfgComponent) i;

                        string displayName = string.Empty;
                        netCfgComponent.GetDisplayName(out displayName);


                        // Components whose display names match one of these two strings exactly
                        // keep all their binding paths untouched.
                        if (displayName != "Internet Protocol Version 4(TCP/IPv4)" &&
                            displayName != "eBUS Universal Pro Driver")
                        {
                            INetCfgComponentBindings bindings = (INetCfgComponentBindings) netCfgComponent;

                            if (bindings != null)
                            {
                                object oTmp3 = null;
                                hr = bindings.EnumBindingPaths(2, out oTmp3);
                                // The bindings wrapper is released right after EnumBindingPaths,
                                // and the path enumerator it returned is used after that.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(bindings);


                                if (hr == 0 && oTmp3 != null)
                                {
                                    IEnumNetCfgBindingPath enumNetCfgBindingPath = (IEnumNetCfgBindingPath) oTmp3;
                                    enumNetCfgBindingPath.Reset();
                                    object oTmp4 = null;

                                    hr = enumNetCfgBindingPath.Next(1, out oTmp4, out fetched);
                                    if (hr == 0 && oTmp4 != null)
                                        do
                                        {
                                            INetCfgBindingPath netCfgBindingPath = (INetCfgBindingPath) oTmp4;
                                            // A nonzero result ends this path loop, but the
                                            // component loop continues, because hr is overwritten
                                            // by the next component Next call.
                                            hr = UpdateNetCfgBindingPathForAdapter(ref netCfgBindingPath, adapter);
                                            System.Runtime.InteropServices.Marshal.ReleaseComObject(oTmp4);
                                            oTmp4 = null;
                                            GC.Collect();
                                            if (hr == 0)
                                                hr = enumNetCfgBindingPath.Next(1, out oTmp4, out fetched);
                                        } while (oTmp4 != null && hr == 0);
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oTmp3);
                                }
                            }
                        }


                        System.Runtime.InteropServices.Marshal.ReleaseComObject(i);
                        i = null;
                        GC.Collect();

                        hr = enumNetCfgComponent.Next(1, out i, out fetched);
                        // A null component means the enumerator has nothing more, even if hr was
                        // 0.
                        if (i == null)
                            break;
                    } while (hr == 0);
                }

                // S_FALSE marks the end of the list.
                if (hr == 1)
                    hr = 0;

                // The component enumerator and the class object are released only on this branch,
                // after the walk has finished.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oTmp2);
                oTmp2 = null;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oTmp);
                oTmp = null;
                GC.Collect();
            }

            return hr;
        }

        /// <summary>
        /// Returns 0 when all three device classes were processed and applied, the HRESULT of the
        /// first class that failed, or -1 if any exception occurred. In the finally, Uninitialize
        /// runs before ReleaseWriteLock, and each runs only if its own step succeeded.
        /// </summary>
        private int UpdateINetCfg(Adapter adapter)
        {
            int hr = 0;
            object tmpOb = null;
            bool locked = false;
            bool initialized = false;
            try
            {
                // If creation fails, tmpOb stays null, the casts below succeed on null, and the
                // first call through netlock throws; the catch turns that into -1.
                hr = Ole32Methods.CoCreateInstance(ref INetCfg_Guid.CLSID_CNetCfg, null, Ole32Methods.CLSCTX_INPROC_SERVER, ref INetCfg_Guid.IID_INetCfg, out tmpOb);

                INetCfg netcfg = (INetCfg) tmpOb;
                // The lock interface is obtained from the same COM object, so the finally can
                // release both through tmpOb.
                INetCfgLock netlock = (INetCfgLock) netcfg;

                string pVersion = string.Empty;
                hr = netlock.IsWriteLocked(out pVersion);
                // Waits up to 1500 ms for the write lock and registers the given client name;
                // locked records whether the finally must release it.
                hr = netlock.AcquireWriteLock(1500, "GigEConfig", out pVersion);
                locked = hr == 0;

                // Initialize takes a reserved pointer that is passed as zero.
                hr = netcfg.Initialize(IntPtr.Zero);
                initialized = hr == 0;

                // NetClient
                hr = UpdateNetCfgClassForAdapter(ref netcfg, ref INetCfg_Guid.IID_DevClassNetClient, adapter);
                // Returning early skips Apply, so changes made for an earlier class are not
                // committed; the finally still cleans up.
                if (hr != 0)
                {
                    Console.Error.WriteLine("Failed to update NetCfg NetClient for adapter {0}",
                        adapter.AdapaterName);
                    return hr;
                }

                //NetService
                hr = UpdateNetCfgClassForAdapter(ref netcfg, ref INetCfg_Guid.IID_DevClassNetService, adapter);
                if (hr != 0)
                {
                    Console.Error.WriteLine("Failed to update NetCfg NetServices for adapter {0}",
                        adapter.AdapaterName);
                    return hr;
                }

                // NetTrans
                hr = UpdateNetCfgClassForAdapter(ref netcfg, ref INetCfg_Guid.IID_DevClassNetTrans, adapter);
                if (hr != 0)
                {
                    Console.Error.WriteLine("Failed to update NetCfg Protocols for adapter {0}",
                        adapter.AdapaterName);
                    return hr;
                }

                // Commits the binding changes; this line runs only after all three classes
                // returned 0.
                netcfg.Apply();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                // Any exception, including a null object from a failed creation, is printed and
                // turned into -1.
                return -1;
            }
            finally
            {
                if (tmpOb != null)
                {
                    if (initialized)
                        ((INetCfg) tmpOb).Uninitialize();
                    if (locked)
                        ((INetCfgLock) tmpOb).ReleaseWriteLock();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(tmpOb);
                    tmpOb = null;
                    GC.Collect();
                }
            }

            // On this path hr holds the transport-class result, which is 0.
            return hr;
        }

        #endregion Public Methods
    }
}
