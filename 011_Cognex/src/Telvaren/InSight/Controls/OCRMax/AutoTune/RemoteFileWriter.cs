using System;
using System.IO;
using System.Net;
using Cognex.InSight;
using Cognex.InSight.Ftp;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    /// <summary>
    /// Helper class to write a file to the camera or a local file system
    /// </summary>
    internal class RemoteFileWriter
    {
        public RemoteFileWriter(SolmetorInSight inSight)
        {
            InSight = inSight;
        }
        public SolmetorInSight InSight { get; private set; }

        public void WriteFile(string path, byte[] data)
        {
            string tempFilePath = null;
            try
            {
                if (path.StartsWith("ftp://"))
                {
                    // The temporary copy is written before the URL is parsed, so a URL with no
                    // slash after the host returns without uploading while finally still removes
                    // the copy.
                    tempFilePath = Path.GetTempFileName();
                    FileExtention.WriteAllBytes(tempFilePath, data);
                    string tail = path.Substring(6);
                    int i = tail.IndexOf('/');
                    if (i == -1) { return; }
                    string serverIP = tail.Substring(0, i);
                    string remoteFilePath = tail.Substring(i + 1);
                    using (SolmetorFtpClient ftpClient = new SolmetorFtpClient())
                    {
                        // IPAddress.Parse accepts only a numeric address, so a host name in the
                        // URL raises FormatException.
                        ftpClient.Connect(IPAddress.Parse(serverIP), InSight.Username, InSight.Password, InSight.Sensor.GetSettings().NetworkSettings.FtpSettings.LocalPort);
                        ftpClient.SendFileToInSight(tempFilePath, remoteFilePath);
                        ftpClient.Disconnect();
                    }
                }
                else
                {
                    FileExtention.WriteAllBytes(path, data);
                }
            }
            finally
            {
                try
                {
                    // tempFilePath stays null on the local branch, so only a created temporary
                    // file is deleted; delete errors are ignored so they cannot replace the
                    // write's outcome or exception.
                    if (!string.IsNullOrEmpty(tempFilePath))
                    {
                        File.Delete(tempFilePath);
                    }
                }
                catch { }
            }
        }
    }
}
