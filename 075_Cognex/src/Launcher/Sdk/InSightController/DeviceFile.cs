using System;

using Newtonsoft.Json;

using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk.InSightController
{
    public class DeviceFile
    {
        private readonly string fullPath;
        private readonly DeviceModel device;
    
        public DeviceFile(DeviceModel device, string path)
        {
            // Null becomes an empty path and trailing slashes are dropped, so "/a/b/" and "/a/b"
            // give the same Filename and DirectoryOf.
            this.fullPath = (path ?? string.Empty).TrimEnd('/');
            this.device = device;
        }
    
        /// <summary>
        /// Copies every settable property as well as the path, so a copy keeps discovery results
        /// and flags.
        /// </summary>
        public DeviceFile(DeviceFile copy)
        {
            this.fullPath = copy.fullPath;
            this.device = copy.Device;
            this.DiscoveredPath = copy.DiscoveredPath;
            this.LastWriteTime = copy.LastWriteTime;
            this.IsProject = copy.IsProject;
            this.IsDirectory = copy.IsDirectory;
        }
    
        /// <summary>
        /// The parent directory of this DeviceFile
        /// </summary>
        public DeviceFile Parent
        {
            // DirectoryOf keeps its trailing slash, but the constructor trims it, so the parent of
            // "/a/b" has path "/a".
            get { return new DeviceFile(device, DirectoryOf); }
        }
    
        /// <summary>
        /// The path of the file or directory on the controller
        /// </summary>
        public string Path
        {
            get { return this.fullPath; }
        }
    
        /// <summary>
        /// The path of the file or directory including the host
        /// </summary>
        public string FullPath
        {
            get { return "http://" + DeviceFile.Combine(this.Device.IPAddress.ToString(), this.fullPath); }
        }
    
        /// <summary>
        /// The discovered path of the file or directory including the host
        /// </summary>
        public string FullDiscoveredPath
        {
            get { return "http://" + DeviceFile.Combine(this.Device.IPAddress.ToString(), this.DiscoveredPath); }
        }
    
        /// <summary>
        /// The InSightDevice where the file resides
        /// </summary>
        public DeviceModel Device
        {
            get { return this.device; }
        }
    
        /// <summary>
        /// The filename of the file or directory on the remote device
        /// </summary>
        public string Filename
        {
            // With no slash, LastIndexOf gives -1 and the whole path is returned; "/a/b.txt" gives
            // "b.txt".
            get { return this.fullPath.Substring(this.fullPath.LastIndexOf('/') + 1); }
        }
    
        /// <summary>
        /// The name of the file without any extensions or path.
        /// </summary>
        public string BaseName
        {
            // Directories keep dots in their names, since only files are treated as having an
            // extension.
            get { return this.IsDirectory ? this.Filename : System.IO.Path.GetFileNameWithoutExtension(this.Filename); }
        }
    
        /// <summary>
        /// The directory containing this file or directory
        /// </summary>
        public string DirectoryOf
        {
            // Includes the trailing slash; "/a/b.txt" gives "/a/", and a path with no slash gives
            // an empty string.
            get { return this.fullPath.Substring(0, this.fullPath.LastIndexOf('/') + 1); }
        }
    
        /// <summary>
        /// The extension of the file
        /// </summary>
        public string Extension
        {
            get
            {
                var filename = this.Filename;
                // No dot gives -1, so the +1 makes the start 0, which the check below treats as no
                // extension; "a.tar.gz" gives "gz".
                var extension_start = filename.LastIndexOf('.') + 1;
                if (extension_start <= 0)
                    return string.Empty;
                return filename.Substring(extension_start);
            }
        }
    
        /// <summary>
        /// The write time of the file or directory on the InSight Device.
        /// </summary>
        public DateTime LastWriteTime { get; set; }
    
        public string DiscoveredPath { get; set; }
    
        public bool IsDirectory { get; set; }
        public bool IsProject { get; set; }
    
        /// <summary>
        /// Folds left, two parts at a time; null or blank parts are skipped, so "x/", "/y" gives
        /// "x/y".
        /// </summary>
        public static string Combine(string path1, string path2, string path3 = null, string path4 = null)
        {
            return DeviceFile.Combine(DeviceFile.Combine(DeviceFile.Combine(path1, path2), path3), path4);
        }
    
        /// <summary>
        /// Exactly one slash joins the parts, however many they had at the seam.
        /// </summary>
        private static string Combine(string b, string c)
        {
            if (string.IsNullOrWhiteSpace(b))
                return c;
            if (string.IsNullOrWhiteSpace(c))
                return b;
            return b.TrimEnd('/') + "/" + c.TrimStart('/');
        }
    }
}
