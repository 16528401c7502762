using System;
using System.IO;
using System.Management;

namespace Cognex.Designer.VisionPro.Common
{
    /// <summary>
    /// The kind of disk the system drive is on, for the bootstrapper's hardware telemetry (written for BootStrapper,
    /// no part held it).
    /// </summary>
    internal static class DiskHelper
    {
        public enum DiskType
        {
            Unknown,
            HDD,
            SSD,
        }

        /// <summary>
        /// The media type of the physical disk that holds the system drive, as the storage provider reports it (3 a
        /// hard disk, 4 a solid-state disk); Unknown where it reports neither.
        /// </summary>
        public static DiskType GetDriveType()
        {
            string drive = Path.GetPathRoot(Environment.SystemDirectory).TrimEnd('\\', '/');
            var scope = new ManagementScope(@"\\.\root\Microsoft\Windows\Storage");
            using (var partitions = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT DiskNumber, DriveLetter FROM MSFT_Partition")).Get())
            {
                foreach (ManagementObject partition in partitions)
                {
                    if (drive != partition["DriveLetter"] + ":")
                        continue;
                    var query = new ObjectQuery("SELECT MediaType FROM MSFT_PhysicalDisk WHERE DeviceId = '" + partition["DiskNumber"] + "'");
                    using (var disks = new ManagementObjectSearcher(scope, query).Get())
                    {
                        foreach (ManagementObject disk in disks)
                        {
                            switch (Convert.ToInt32(disk["MediaType"]))
                            {
                                case 3: return DiskType.HDD;
                                case 4: return DiskType.SSD;
                            }
                        }
                    }
                }
            }
            return DiskType.Unknown;
        }
    }
}
