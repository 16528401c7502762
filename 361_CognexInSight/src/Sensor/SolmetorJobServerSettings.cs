using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// The remote job server a sensor loads its jobs from: an FTP location, and whether it is used.
    /// The sensor reports the location as one path, ftp://user:password@host:port/directory.
    /// </summary>
    public sealed class SolmetorJobServerSettings
    {
        public bool Enabled { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string HostName { get; set; }

        public int Port { get; set; }

        public string Directory { get; set; }

        /// <summary>
        /// Reads the job server path that the sensor sends in its reply.
        /// </summary>
        internal void ReadBinary(IspReader reader, int msgLen)
        {
            string path = reader.ReadString(msgLen).TrimEnd('\0');
            Uri uri;
            if (!Uri.TryCreate(path, UriKind.Absolute, out uri))
                return;
            string[] user = uri.UserInfo.Split(new[] { ':' }, 2);
            Username = Uri.UnescapeDataString(user[0]);
            Password = user.Length > 1 ? Uri.UnescapeDataString(user[1]) : string.Empty;
            HostName = uri.Host;
            Port = uri.Port;
            Directory = Uri.UnescapeDataString(uri.AbsolutePath.TrimStart('/'));
        }
    }
}
