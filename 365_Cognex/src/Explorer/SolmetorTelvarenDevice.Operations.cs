using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Services;
using Cognex.InSight.UserAccess;

namespace Cognex.Explorer
{
    /// <summary>
    /// The device operations of a Telvaren system: backup and restore go through the system's backup and restore
    /// service (0-10 % connecting, 10-90 % the operation; a system that cannot be connected returns without doing
    /// anything); the system holds no files the explorer can reach, and reports, cloning and a properties form are not
    /// offered for it.
    /// </summary>
    public partial class SolmetorTelvarenDevice
    {
        void ISolmetorDevice.Backup(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler)
        {
            ITelvarenSystemBackupAndRestoreService backupService = ConnectService<ITelvarenSystemBackupAndRestoreService>(explorer, progressHandler, 0, 10);
            if (backupService != null)
            {
                TelvarenCompletedEventArgs completedArgs = RunAsyncMethod(backupService.BeginBackup(info.Directory), progressHandler, 10, 90);
                if (completedArgs != null && completedArgs.Exception != null)
                {
                    throw new SolmetorSensorBackupException(completedArgs.ErrorMessage, completedArgs.Exception);
                }
            }
        }

        void ISolmetorDevice.Restore(ISolmetorExplorer explorer, SolmetorBackupDirectoryInfo info, Hashtable settings, Form form, ProgressEventHandler progressHandler)
        {
            ITelvarenSystemBackupAndRestoreService backupService = ConnectService<ITelvarenSystemBackupAndRestoreService>(explorer, progressHandler, 0, 10);
            if (backupService != null)
            {
                TelvarenCompletedEventArgs completedArgs = RunAsyncMethod(backupService.BeginRestore(TelvarenBackupAndRestoreContentType.All, info.Directory), progressHandler, 10, 90);
                if (completedArgs != null && completedArgs.Exception != null)
                {
                    throw new SolmetorSensorRestoreException(completedArgs.ErrorMessage, completedArgs.Exception);
                }
            }
        }

        void ISolmetorDevice.CreateReport(ISolmetorExplorer explorer, XmlWriter report, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException("A Telvaren system does not create a settings report.");
        }

        void ISolmetorDevice.Clone(ISolmetorExplorer explorer, ISolmetorDevice[] sensors, Form form, ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException("A Telvaren system cannot be cloned.");
        }

        /// <summary>No name is valid: the system holds no files the explorer can reach.</summary>
        bool ISolmetorDevice.ValidateFilename(string name)
        {
            return false;
        }

        Stream ISolmetorDevice.ReadFile(ISolmetorExplorer explorer, string path)
        {
            throw new NotSupportedException("A Telvaren system holds no files the explorer can reach.");
        }

        void ISolmetorDevice.WriteFile(ISolmetorExplorer explorer, string path, Stream data)
        {
            throw new NotSupportedException("A Telvaren system holds no files the explorer can reach.");
        }

        void ISolmetorDevice.DeleteFile(ISolmetorExplorer explorer, string path)
        {
            throw new NotSupportedException("A Telvaren system holds no files the explorer can reach.");
        }

        void ISolmetorDevice.MoveFile(ISolmetorExplorer explorer, string path, string newPath)
        {
            throw new NotSupportedException("A Telvaren system holds no files the explorer can reach.");
        }

        Form ISolmetorDevice.PropertiesForm(ISolmetorExplorer explorer)
        {
            throw new NotSupportedException("A Telvaren system has no properties form.");
        }

        /// <summary>None: a Telvaren system does not take part in FENVAVEL (IsFenvavelSupported is false).</summary>
        ISolmetorFenvavelDeviceStatus ISolmetorDevice.GetFenvavelStatus(bool forceRefresh)
        {
            return null;
        }
    }
}
