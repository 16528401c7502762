using System;
using System.IO;
using System.Net;
using Cognex.InSight;
using Cognex.InSight.Ftp;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    /// <summary>
    /// Helper class to read a file from the camera or a local file system
    /// </summary>
    internal class RemoteFileReader
    {
        public RemoteFileReader(SolmetorInSight inSight)
        {
            InSight = inSight;
        }
        public SolmetorInSight InSight { get; private set; }

        public byte[] ReadFile(string path)
        {
            bool shouldDeleteFile = false;
            try
            {
                if (path.StartsWith("ftp://"))
                {
                    // Substring(6) drops the six-character prefix; for a tail such as
                    // host/dir/f.bin, the host is everything before the first slash and dir/f.bin
                    // is the remote path.
                    string tail = path.Substring(6);

                    int i = tail.IndexOf('/');
                    // Without a slash after the host there is no remote path, so null is returned
                    // instead of throwing.
                    if (i == -1) { return null; }
                    string serverIP = tail.Substring(0, i);
                    string remoteFilePath = tail.Substring(i + 1);
                    // From here on, path names the local copy, so the shared read below and the
                    // cleanup in finally both use it.
                    path = Path.GetTempFileName();
                    shouldDeleteFile = true;
                    using (SolmetorFtpClient ftpClient = new SolmetorFtpClient())
                    {
                        // IPAddress.Parse accepts only a numeric address, so a host name in the
                        // URL raises FormatException.
                        ftpClient.Connect(IPAddress.Parse(serverIP), InSight.Username, InSight.Password, InSight.Sensor.GetSettings().NetworkSettings.FtpSettings.LocalPort);
                        ftpClient.GetFileFromInSight(path, remoteFilePath);
                        ftpClient.Disconnect();
                    }
                }
                return FileExtention.ReadAllBytes(path);
            }
            finally
            {
                // Only the downloaded temporary file is deleted, never a caller's local file, and
                // delete errors are swallowed so they cannot replace the result or the original
                // exception.
                if (shouldDeleteFile)
                {
                    try
                    {
                        File.Delete(path);
                    }
                    catch { }
                }
            }
        }
    }    
}
