using System;
using System.Collections;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.IO;
using System.Reflection;

namespace Cognex.VisionPro.QuickBuild.IO
{
        /// <summary>
        /// Base for device lists. It holds separate ArrayLists per device kind and raises change
        /// events with the Sf flags below.
        /// </summary>
        [Serializable]
        public abstract class CogIODeviceList : CogSerializableChangedEventBase
        {
                /// <summary>
                /// The base constructor leaves all four lists null. Creating them is left to
                /// derived classes, and several members below read them without a null check.
                /// </summary>
                protected ArrayList discreteList;
                protected ArrayList serialList;
                protected ArrayList ipList;
                protected ArrayList otherList;

                /// <summary>
                /// The flags are distinct powers of two so that they can be OR-ed into one state
                /// mask.
                /// </summary>
                private const long Sf0 = 1;
                public const long SfAddDiscreteDevice = 1;
                public const long SfRemoveDiscreteDevice = 2;
                public const long SfAddTCPIPDevice = 4;
                public const long SfRemoveTCPIPDevice = 8;
                /// <summary>
                /// The first free bit after this class's flags. Derived classes start their own
                /// flags here so that they do not collide with the ones above.
                /// </summary>
                protected const long SfNextSf = 16;

                /// <summary>
                /// Format arguments: {0} is the host and {1} is the port number.
                /// </summary>
                private static readonly string TCPIPDeviceIsAlreadyExist =
                    "A TCP/IP device with host = '{0}' and port number = '{1}' is already exist.";

                private static readonly string TCPIPDeviceDoesNotExist =
                    "A TCP/IP device with host = '{0}' and port number = '{1}' doesn't exist.";

                /// <summary>
                /// Standard Constructor.
                /// </summary>
                protected CogIODeviceList()
                {
                    discreteList = null;
                    serialList = null;
                    ipList = null;
                    otherList = null;
                }

                protected CogIODeviceList(SerializationInfo info, StreamingContext ctxt)
                    : base(info, ctxt)
                { }

                /// <summary>
                /// Returns no. of existing discrete device in the device list.
                /// </summary>
                public int DiscreteDeviceCount
                {
                    get
                    {
                        // Unlike DiscreteDevices, this reads discreteList directly without a null
                        // check.
                        return discreteList.Count;
                    }
                }

                /// <summary>
                /// Array of discrete device added to the device list.
                /// </summary>
                public CogIODiscreteDevice[] DiscreteDevices
                {
                    get
                    {
                        if (discreteList == null)
                        {
                            // A null list is reported as an empty array rather than null.
                            return new CogIODiscreteDevice[0];
                        }
                        else
                        {
                            // Returns a copy. Changing the array does not change the list.
                            return (CogIODiscreteDevice[])discreteList.ToArray(typeof(CogIODiscreteDevice));
                        }
                    }
                }

                /// <summary>
                /// Returns the device with the specified index from the discrete devie list.
                /// </summary>
                /// <param name="listIndex">Index of the device to retrieve starting from 0.</param>
                /// <returns>The device with the specified index from the discrete device list</returns>
                public CogIODiscreteDevice GetDiscreteDevice(int listIndex)
                {
                    // The bounds check runs before the lock is taken, so the count may change
                    // before the read.
                    if (listIndex < 0 || listIndex >= discreteList.Count)
                    {
                        throw new ArgumentOutOfRangeException("listIndex");
                    }
                    lock (discreteList.SyncRoot)
                    {
                        return discreteList[listIndex] as CogIODiscreteDevice;
                    }
                }

                /// <summary>
                /// Returns the device with the specified name and index from the discrete device list.
                /// </summary>
                /// <param name="deviceTypeName">Name of the device to retrieve.</param>
                /// <param name="boardIndex">Device index to retrieve.</param>
                public CogIODiscreteDevice GetDiscreteDevice(string deviceTypeName, int boardIndex)
                {
                    if (boardIndex < 0) { throw new ArgumentOutOfRangeException("boardIndex"); }
                    if (deviceTypeName == null) { throw new ArgumentNullException("deviceTypeName"); }
                    if (deviceTypeName == "") { throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkInvalidDeviceTypeName")); }
                    // A device matches only when both the name and the board index are equal. The
                    // name comparison is ordinal and case-sensitive. The first match wins.
                    lock (discreteList.SyncRoot)
                    {
                        for (int i = 0; i < discreteList.Count; i++)
                        {
                            CogIODiscreteDevice device = discreteList[i] as CogIODiscreteDevice;
                            if (device.DeviceName == deviceTypeName && device.DeviceIndex == boardIndex)
                            {
                                return device;
                            }
                        }
                        return null;
                    }
                }

                // Description:
                //      Convert the string type of device type name into enum.
                // Parameter:
                //      deviceTypeName    [in] device file name
                // Return Value: 
                //      0 ~ CogIODeviceType.DeviceTypeNameLength - 1 if the device name can be converted
                //      Throw exception if the device name can't be converted.
                /// <summary>
                /// Convert the string type of device type name into enum.
                /// </summary>
                /// <param name="deviceTypeName">device file name</param>
                /// <returns> 0 ~ CogIODeviceType.DeviceTypeNameLength - 1 if the device name can be converted
                ///   Throw exception if the device name can't be converted.</returns>
                private CogIODeviceType DeviceTypeFromDeviceName(string deviceTypeName)
                {
                    // Scans every enum value from 0 up to DeviceTypeNameLength - 1 and compares
                    // its display name exactly, case included.
                    for (int i = 0; i < (int)CogIODeviceName.DeviceTypeNameLength; i++)
                    {
                        if (CogIODeviceName.DeviceTypeName((CogIODeviceType)i) == deviceTypeName)
                        {
                            return (CogIODeviceType)i;
                        }
                    }
                    // An unknown name throws here, so AddDiscreteDevice never reaches its switch
                    // with an unrecognised name.
                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkDeviceTypeFromDeviceName"), deviceTypeName));
                }

                /// <summary>
                /// Adds a discrete device to the discrete device list. To use
                /// the CogIOLine with succeed, it's valid that added on 
                /// the device must be inented to be deleted wnen the last CogIOLine
                /// refer to it is destroyed
                //  Please refer the remerk section.
                /// </summary>
                /// <param name="deviceTypeName">Name of the device to add to the device list.</param>
                /// <param name="boardIndex">Board index of the device to add to the device list.</param>
                /// <remarks>IF the device is automatically found on the computer, it is automatically added to the discrete device list. You have to add devices manually if they are not found automatically.</remarks>
                public void AddDiscreteDevice(string deviceTypeName, int boardIndex)
                {
                    if (boardIndex < 0) { throw new ArgumentOutOfRangeException("boardIndex"); }
                    if (deviceTypeName == null) { throw new ArgumentNullException("deviceTypeName"); }
                    if (deviceTypeName == "") { throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkInvalidDeviceTypeName")); }
                    // Rejects an exact name-and-index duplicate first. The per-family checks below
                    // then also reject a different model of the same family on the same board
                    // index.
                    if (discreteList.Count > 0 && GetDiscreteDevice(deviceTypeName, boardIndex) != null)
                    {
                        throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkAddDiscreteDeviceAlreadyExists"), deviceTypeName, boardIndex));
                    }
                    CogIODevice device = null;
                    CogIODeviceType deviceType = DeviceTypeFromDeviceName(deviceTypeName);
                    switch (deviceType)
                    {
                        case CogIODeviceType.Cognex8501:
                        case CogIODeviceType.Cognex8511:
                        case CogIODeviceType.Cognex8511e:
                            // 8501, 8511 and 8511e all create a CogIO8501. Any existing CogIO8501
                            // on this board index blocks the add, whatever its name.
                            lock (discreteList.SyncRoot)
                            {
                                for (int i = 0; i < this.DiscreteDeviceCount; i++)
                                {
                                    CogIODiscreteDevice a8500 = discreteList[i] as CogIODiscreteDevice;
                                    if (a8500 is CogIO8501 && a8500.DeviceIndex == boardIndex)
                                    {
                                        throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkAddDiscreteDeviceInvalid"), deviceTypeName));
                                    }
                                }
                            }
                            device = new CogIO8501(deviceTypeName, boardIndex);
                            break;
                        case CogIODeviceType.Cognex8500Le:
                            device = new CogIO8500Le(deviceTypeName, boardIndex);
                            break;
                        case CogIODeviceType.Cognex8504:
                        case CogIODeviceType.Cognex8504e:
                        case CogIODeviceType.Cognex8514:
                        case CogIODeviceType.Cognex8514e:
                            // The 8504 family shares one board index space in the same way, tested
                            // by CogIO8504 type.
                            lock (discreteList.SyncRoot)
                            {
                                for (int i = 0; i < this.DiscreteDeviceCount; i++)
                                {
                                    CogIODiscreteDevice a8504 = discreteList[i] as CogIODiscreteDevice;
                                    if (a8504 is CogIO8504 && a8504.DeviceIndex == boardIndex)
                                    {
                                        throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkAddDiscreteDeviceInvalid"), deviceTypeName));
                                    }
                                }
                            }
                            device = new CogIO8504(deviceTypeName, boardIndex);
                            break;
                        case CogIODeviceType.Cognex8601:
                        case CogIODeviceType.Cognex8602:
                        case CogIODeviceType.Cognex8602e:
                            // The 8601 and 8602 models share one board index space, tested by
                            // CogIO8600 type.
                            lock (discreteList.SyncRoot) 
                            {
                                for (int i = 0; i < this.DiscreteDeviceCount; i++)
                                {
                                    CogIODiscreteDevice a8600 = discreteList[i] as CogIODiscreteDevice;
                                    if (a8600 is CogIO8600 && a8600.DeviceIndex == boardIndex)
                                    {
                                        throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkAddDiscreteDeviceInvalid"), deviceTypeName));
                                    }
                                }
                            }
                            device = new CogIO8600(deviceTypeName, boardIndex);
                            break;

                        case CogIODeviceType.PCIDIO24:
                        case CogIODeviceType.PCIDIO24S:
                        case CogIODeviceType.USB1024LS:
                            // Here the family is recognised by a "PCI-" or "USB-" substring in the
                            // name, not by type. A PCI and a USB board therefore cannot share a
                            // board index.
                            for (int i = 0; i < this.DiscreteDeviceCount; i++)
                            {
                                CogIODiscreteDevice a6600 = discreteList[i] as CogIODiscreteDevice;
                                if ((a6600.DeviceName.Contains("PCI-") == true && a6600.DeviceIndex == boardIndex) ||
                                   ((a6600.DeviceName.Contains("USB-") == true && a6600.DeviceIndex == boardIndex)))
                                {
                                    throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkAddDiscreteDeviceInvalid"), deviceTypeName));
                                }
                            }
                            device = new CogIOMCB(deviceTypeName, boardIndex);
                            break;
                        // A known type that has no discrete implementation, such as TCPIP, ends up
                        // here.
                        default:
                            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkAddDiscreteDeviceInvalid"), deviceTypeName));
                    }

                    // The Changed event is raised after the lock is released, so handlers do not
                    // run while the list is locked.
                    lock (discreteList.SyncRoot)
                    {
                        discreteList.Add(device);
                    }

                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfAddDiscreteDevice, device));
                }

                /// <summary>
                /// Adds a discrete device to the discrete device list. To use
                /// the CogIOLine with succeed, it's valid that added on 
                /// the device must be inented to be deleted wnen the last CogIOLine
                /// </summary>
                /// <param name="discrete">The discrete device to add to the discrete device list.</param>
                public void AddDiscreteDevice(CogIODiscreteDevice discrete)
                {
                    if (discrete == null)
                    {
                        throw new ArgumentNullException("discrete");
                    }
                    lock (discreteList.SyncRoot)
                    {
                        // Rejects the same instance, and also a different instance with the same
                        // name and index. GetDiscreteDevice takes the same SyncRoot again, which
                        // Monitor allows on the same thread.
                        if (discreteList.Contains(discrete) || (discreteList.Count > 0 && GetDiscreteDevice(discrete.DeviceName, discrete.DeviceIndex) != null))
                        {
                            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkAddDiscreteDeviceAlreadyExists"), discrete.DeviceName, discrete.DeviceIndex));
                        }
                        discreteList.Add(discrete);
                    }
                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfAddDiscreteDevice, discrete));
                }

                /// <summary>
                /// Removing I/O device from the discrete device list.
                /// </summary>
                /// <param name="discrete">Instance of the device to remove</param>
                public void RemoveDiscreteDevice(CogIODiscreteDevice discrete)
                {
                    if (discrete == null)
                    {
                        throw new ArgumentNullException("discrete");
                    }

                    lock (discreteList.SyncRoot)
                    {
                        // Removal is by reference through Contains and Remove, so an equal but
                        // different instance is not found.
                        if (!discreteList.Contains(discrete))
                        {
                            throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkDeviceDoesNotExist1"), discrete.DeviceName));
                        }
                        discreteList.Remove(discrete);
                    }
                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfRemoveDiscreteDevice, discrete)); ;
                }

                /// <summary>
                /// Removing I/O device from the discrete device list when specified The I/O
                /// Device Name and Type is passed as an argument.
                /// </summary>
                /// <param name="deviceTypeName">Name of the device to remove from the discrete device list.</param>
                /// <param name="boardIndex">Board index of the device to be removed.</param>
                public void RemoveDiscreteDevice(string deviceTypeName, int boardIndex)
                {
                    if (boardIndex < 0) { throw new ArgumentOutOfRangeException("boardIndex"); }
                    if (deviceTypeName == null) { throw new ArgumentNullException("deviceTypeName"); }
                    if (deviceTypeName == "") { throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkInvalidDeviceTypeName")); }
                    CogIODiscreteDevice device = null;
                    bool found = false;
                    lock (discreteList.SyncRoot)
                    {
                        // Every entry matching the name and index is removed. The last one removed
                        // is reported in the event.
                        for (int i = 0; i < discreteList.Count; i++)
                        {
                            CogIODiscreteDevice discreteDevice = discreteList[i] as CogIODiscreteDevice;
                            if (discreteDevice.DeviceName == deviceTypeName && discreteDevice.DeviceIndex == boardIndex)
                            {
                                device = discreteList[i] as CogIODiscreteDevice;
                                discreteList.RemoveAt(i);
                                found = true;
                            }
                        }
                    }
                    // The event is raised only after something was removed. Otherwise an exception
                    // is thrown.
                    if (!found) { throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.IO.Resources.CogResourceKeys), "RkDeviceDoesNotExist2"), deviceTypeName, boardIndex)); }
                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfRemoveDiscreteDevice, device));
                }

                /// <summary>
                /// Please don't use this method, this is  not supported in the present version.
                /// </summary>
                /// <param name="devName">N/A</param>
                /// <param name="devIndex">N/A</param>
                /// <returns></returns>
                public bool IsAnotherDeviceNamePresent(string devName, int devIndex)
                {
                    // Returns true only when hardware reports a different board name at devIndex.
                    // Any error while probing is treated as false.
                    if (devName.StartsWith("Cognex"))
                    {
                        // Only the 8504 and 860x families are checked among "Cognex" names. Other
                        // Cognex names return false at once.
                        if (!devName.StartsWith("Cognex 8504") && !devName.StartsWith("Cognex 860"))
                        {
                            return false;
                        }
                        else
                        {
                            try
                            {
                                CogFrameGrabbers grabbers = new CogFrameGrabbers();
                                // Compares against the family prefix, so another model of the same
                                // family on the same index counts as a different device.
                                string message = (devName.StartsWith("Cognex 8504")) ? "Cognex 8504" : "Cognex 860";
                                for (int i = 0; i < grabbers.Count; i++)
                                {
                                    if (grabbers[i].Name.StartsWith(message))
                                    {
                                        if ((grabbers[i].Name != devName) && (grabbers[i].Index == devIndex))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                return false;
                            }
                            return false;
                        }
                    }
                    else
                    {
                        if (CogIOMCB.IsMCBPresent(devIndex) == true)
                        {
                            try
                            {
                                object board = CogMCBAPI.CreateGalsarenBoard(devIndex);
                                PropertyInfo pi = board.GetType().GetProperty("BoardName");
                                String str = (String)pi.GetValue(board, null);
                                // The board name may come back padded with NULs or spaces, which
                                // are stripped before comparing.
                                str = str.TrimEnd(new char[] { ('\0'), (' ') });                                
                                return (str != devName) ? true : false;
                            }
                            catch
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                /// <summary>
                /// Please don't use this method, this is not supported in the present version.
                /// </summary>
                protected void FindAllDiscreteDevices()
                {
                    // Errors from enumerating frame grabbers are swallowed, so the MCB scan below
                    // still runs.
                    try
                    {
                        CogFrameGrabbers grs = new CogFrameGrabbers();
                        for (int i = 0; i < grs.Count; i++)
                        {
                            try
                            {
                                AddDiscreteDevice(grs[i].Name, grs[i].Index);
                            }
                            catch
                            {
                                // When the typed add fails, 860x and 8504 boards are added
                                // directly as instances. That path skips the family index checks
                                // and only tests name and index.
                                if (grs[i].Name.Contains("Cognex 860"))
                                {
                                    CogIODiscreteDevice discreteDevice = GetDiscreteDevice(grs[i].Name, grs[i].Index);
                                    if (discreteDevice == null)
                                    {
                                        AddDiscreteDevice(new CogIO8600(grs[i].Name, grs[i].Index));
                                    }
                                }
                                else if (grs[i].Name.Contains("Cognex 8504"))
                                {
                                    CogIODiscreteDevice discreteDevice = GetDiscreteDevice(grs[i].Name, grs[i].Index);
                                    if (discreteDevice == null)
                                    {
                                        AddDiscreteDevice(new CogIO8504(grs[i].Name, grs[i].Index));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }

                    // Probes board indices 0 through 19 only. Boards whose name is blank after
                    // trimming are skipped.
                    for (int i = 0; i < 20; i++)
                    {
                        if (CogIOMCB.IsMCBPresent(i) == true)
                        {
                            try
                            {
                                object board = CogMCBAPI.CreateGalsarenBoard(i);
                                PropertyInfo pi = board.GetType().GetProperty("BoardName");
                                String str = (String)pi.GetValue(board, null);
                                str = str.TrimEnd(new char[] { ('\0'), (' ') });
                                if (str != "")
                                {
                                    // Failures here are ignored, including a duplicate already
                                    // added above.
                                    AddDiscreteDevice(new CogIOMCB(str, i));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                /// <summary>
                /// Please don't use this method, this is not supported in the present version.
                /// </summary>
                protected void FindAllDevices()
                {
                    FindAllDiscreteDevices();
                }


                /// <summary>
                /// Adds a TCP/IP device to the serial device list with specific mode and
                /// host name. This method automatically generates an unique port number.
                /// The uniqueness of port number is checked the specific mode and
                /// host name. 
                /// </summary>
                /// <param name="mode">Specifies whether the device will be a server or a client.</param>
                /// <param name="hostName">Host name of the TCP/IP device. The device is created in the specified host.
                ///                             Host name default value is  "LocalHost".
                /// </param>
                public CogIOTCPIP AddTCPIPDevice(Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP.DeviceMode mode, string hostName)
                {
                    // The default when no device on this host exists yet.
                    int defPortNumber = 5001;
                    int[] portArray = new int[ipList.Count];
                    for (int i = 0; i < portArray.GetLength(0); i++)
                    {
                        // Unused slots hold 65535 so that they sort after every real port and are
                        // never read, because the loops stop at count.
                        portArray[i] = 65535;
                    }
                    int count = 0;

                    // Hosts match case-insensitively after trimming, and "localhost" counts as the
                    // same host as this machine's name. Mode is ignored here, so servers and
                    // clients on one host share a port sequence.
                    foreach (CogIOTCPIP device in ipList)	// Cognex Wintel host is made "Localhost"
                    {
                        if (device.Host.Trim().ToUpper().Equals(hostName.Trim().ToUpper()) ||
                            (device.Host.Trim().ToUpper().Equals("LOCALHOST") && System.Environment.MachineName.Trim().ToUpper().Equals(hostName.Trim().ToUpper())) ||
                            (device.Host.Trim().ToUpper().Equals(System.Environment.MachineName.Trim().ToUpper()) && hostName.Trim().ToUpper().Equals("LOCALHOST")))
                        {
                            portArray[count++] = device.PortNumber;
                        }
                    }

                    Array.Sort(portArray);
                    // Picks the first gap above the smallest used port. For example, with ports
                    // 5001, 5002 and 5005 this yields 5003; with only 5005 it yields 5006. Gaps
                    // below the smallest port are never used.
                    if (count > 0)
                    {
                        defPortNumber = portArray[0] + 1;
                    }

                    for (int i = 1; i < count; i++)
                    {
                        if (defPortNumber < portArray[i])
                        {
                            break;
                        }
                        else
                        {
                            defPortNumber = portArray[i] + 1;
                        }
                    }

                    // The overload still checks for a duplicate. Its check compares host names
                    // literally, without the localhost equivalence used above.
                    return (AddTCPIPDevice(mode, hostName, defPortNumber));
                }


                /// <summary>
                /// Adds a TCP/IP device with the specified port number, mode and host name
                /// to the serial device list. No two devices can have
                /// the same port number and mode and host  name but they can have the same port
                /// number and same mode and different host name.
                /// </summary>
                ///<param name="mode">Specifies whether the device will be a server or a client.</param>
                /// <param name="hostName">Host name of the TCP/IP device. The device is created in the specified host.
                ///                             Host name default value is  "LocalHost".
                /// </param>
                /// <param name="portNumber">Port number of the device.In TCP/IP port number specifies whether the
                ///                          device will be a client or server.</param>
                public CogIOTCPIP AddTCPIPDevice(Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP.DeviceMode mode, string hostName, int portNumber)
                {
                    // Duplicates are defined by mode, trimmed case-insensitive host and port
                    // together. The same port with a different mode or host is allowed.
                    if (GetTCPIPDevice(mode, hostName, portNumber) != null)
                    {
                        throw new ArgumentException(string.Format(TCPIPDeviceIsAlreadyExist, hostName, portNumber));
                    }

                    // Every device created this way is named "TCPIP". Identity rests on mode, host
                    // and port, not on the name.
                    CogIOTCPIP device = new CogIOTCPIP("TCPIP", mode);
                    device.Host = hostName;
                    device.PortNumber = portNumber;
                    lock (ipList.SyncRoot)
                    {
                        ipList.Add(device);
                    }
                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfAddTCPIPDevice, device));
                    return (device);
                }



                /// <summary>
                /// Adds a TCP/IP device having a unique port number to the
                /// discrete device list. No two devices can have
                /// the same port number and mode and host name but they 
                /// can have the same port number and same mode but different host name.
                /// </summary>
                /// <param name="device">The serial device to add to the serial device list.</param>
                public void AddTCPIPDevice(CogIOTCPIP device)
                {
                    // A null device throws inside IsAnotherDevicePresent before anything is added.
                    if (IsAnotherDevicePresent(device))
                    {
                        throw new ArgumentException(string.Format(TCPIPDeviceIsAlreadyExist, device.Host, device.PortNumber));
                    }
                    lock (ipList.SyncRoot)
                    {
                        ipList.Add(device);
                    }
                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfAddTCPIPDevice, device));
                }

                /// <summary>
                /// Removes a TCP/IP device with the specified port number, mode and host name from the serial device list.
                /// </summary>
                /// <param name="mode">Specifies whether the device will be a server or a client.</param>
                /// <param name="hostName">Name of the host of the TCP/IP device to remove.</param>
                /// <param name="portNumber">Port number of the device to remove.</param>
                public void RemoveTCPIPDevice(Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP.DeviceMode mode, string hostName, int portNumber)
                {
                    // Looks the device up by its key and removes the stored instance that matches.
                    CogIOTCPIP device = GetTCPIPDevice(mode, hostName, portNumber);
                    if (device == null)
                    {
                        throw new ArgumentException(string.Format(TCPIPDeviceDoesNotExist, hostName, portNumber));
                    }
                    lock (ipList.SyncRoot)
                    {
                        ipList.Remove(device);
                    }
                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfRemoveTCPIPDevice, device));
                }

                /// <summary>
                /// Removes a TCP/IP device from the serial device list.
                /// </summary>
                /// <param name="device">The serial device to remove from the serial device list.</param>
                public void RemoveTCPIPDevice(CogIOTCPIP device)
                {
                    if (device == null)
                    {
                        throw new ArgumentNullException("device");
                    }
                    // Existence is checked by key, and the stored instance with that key is the
                    // one removed, so an equal but different instance also works.
                    CogIOTCPIP stored = GetTCPIPDevice(device.Mode, device.Host, device.PortNumber);
                    if (stored == null)
                    {
                        throw new ArgumentException(string.Format(TCPIPDeviceDoesNotExist, device.Host, device.PortNumber));
                    }
                    lock (ipList.SyncRoot)
                    {
                        ipList.Remove(stored);
                    }
                    OnChanged(new CogIODeviceChangedEventArgs(Cognex.VisionPro.QuickBuild.IO.CogIODeviceList.SfRemoveTCPIPDevice, stored));
                }

                /// <summary>
                /// Checks whether a TCP/IP device with specified port number, mode and host name already exists in the device list.
                /// </summary>
                /// <param name="device">Instance of the device for searching.</param>
                /// <returns>True if a TCP/IP device with the specified port number already exists in the device list; false otherwise.</returns>
                public bool IsAnotherDevicePresent(Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP device)
                {
                    return (GetTCPIPDevice(device.Mode, device.Host, device.PortNumber) != null);
                }

                /// <summary>
                /// Checks whether a device with the specified type already exists in the device list.
                /// </summary>
                /// <param name="deviceType">Type of the device for searching.</param>
                /// <param name="deviceProperties">
                /// 'CogIOTCPIP' device: The array which have the following objects.
                /// object 1 - _deviceMode property 
                /// object 2 - Hostname property
                /// object 3 - portNumber
                /// </param>
                /// <returns>True if a device with the specified type already exists in the device list; false otherwise.</returns>
                public bool IsAnotherDevicePresent(CogIODeviceType deviceType, params object[] deviceProperties)
                {
                    bool result = false;
                    if (deviceType == CogIODeviceType.TCPIP)
                    {
                        // TCPIP requires exactly three values: mode, host and port, in that order.
                        // The casts throw when the types do not match.
                        if ((deviceProperties == null) || ((deviceProperties != null) && (deviceProperties.GetLength(0) != 3)))
                        {
                            throw new ArgumentException("Invalid number of arguments.", "deviceProperties");
                        }
                        CogIOTCPIP.DeviceMode mode = (CogIOTCPIP.DeviceMode)deviceProperties[0];
                        string host = deviceProperties[1] as string;
                        int portNumber = (int)deviceProperties[2];
                        result = (GetTCPIPDevice(mode, host, portNumber) != null);
                    }
                    // Any type other than TCPIP returns false without looking at the lists.
                    return result;
                }
                /// <summary>
                /// Returns the total no. of in the device list.
                /// </summary>
                public int TCPIPDeviceCount
                {
                    get
                    {
                        if (ipList == null)
                        {
                            return 0;
                        }
                        return ipList.Count;
                    }
                }

                /// <summary>
                /// Returns the TCP/IP device with the specified index.
                /// </summary>
                /// <param name="index">Index of the device to retrieve.Index starts from 0.</param>
                public CogIOTCPIP GetTCPIPDevice(int index)
                {
                    // An index out of range throws from ArrayList. A null list throws as well.
                    return (CogIOTCPIP)ipList[index];
                }

                /// <summary>
                /// Returns the TCP/IP device with the specified mode, host name and port number.
                /// </summary>
                /// <param name="mode">Specifies whether the device is a server or a client.</param>
                /// <param name="portNumber">Port number of the device to retrieve.</param>
                /// <param name="host">Host name of the device to retrieve.</param>
                /// <returns>The TCP/IP type device with the specified port number.
                ///          Returns null if a device with the specified portNumber does not exist. </returns> 
                public CogIOTCPIP GetTCPIPDevice(Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP.DeviceMode mode, string host, int portNumber)
                {
                    // The host comparison is case-insensitive after trimming but does not treat
                    // "localhost" as this machine's name. Mode must match exactly.
                    if (ipList != null)
                    {
                        foreach (CogIOTCPIP device in ipList)
                        {
                            if ((device.Mode == mode) &&
                                device.Host.Trim().ToUpper().Equals(host.Trim().ToUpper()) &&
                                device.PortNumber == portNumber)
                            {
                                return device;
                            }
                        }
                    }
                    return null;
                }

                /// <summary>
                /// Retrieves the collection of TCP/IP devices.
                /// </summary>
                public Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP[] TCPIPDevices
                {
                    get
                    {
                        if (ipList == null)
                        {
                            return new CogIOTCPIP[0];
                        }
                        else
                        {
                            // Returns a copy of the list, the same way DiscreteDevices does.
                            return (CogIOTCPIP[])ipList.ToArray(typeof(CogIOTCPIP));
                        }
                    }
                }
        }
}
