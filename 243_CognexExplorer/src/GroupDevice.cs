/*
 * Stands for a device group inside device lists. Its name and sensor ID come from the enumerator
 * passed to the constructor, and it reports no attributes, no actions and no allowed explorer
 * actions. It also reports false for the Fenvavel, secure and local storage support flags. Path
 * and the file, backup, restore, report, clone, properties and status members all throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Cognex.InSight;
using Cognex.InSight.UserAccess;

namespace Cognex.Explorer
{
    public class GroupDevice : ISolmetorDevice
    {
        /// <summary>
        /// The enumerator is the group's only state; GroupName is read on every access, so renaming
        /// the group changes Name and SensorID at once.
        /// </summary>
        private readonly ISolmetorDeviceEnumerator mDeviceEnumerator;

        internal GroupDevice(ISolmetorDeviceEnumerator deviceEnumerator)
        {
            mDeviceEnumerator = deviceEnumerator;
        }

        public ISolmetorDeviceEnumerator DeviceEnumerator
        {
            get { return mDeviceEnumerator; }
        }

        string ISolmetorDevice.Name
        {
            get { return mDeviceEnumerator.GroupName; }
        }

        IDictionary ISolmetorDevice.GetAttributes()
        {
            return new Hashtable();
        }

        Uri ISolmetorDevice.Path
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Combines a fixed label with the group name, so two groups produce the same SensorID only
        /// when their names match.
        /// </summary>
        string ISolmetorDevice.SensorID
        {
            get { return string.Format("{0} - {1}", "Phoenix(?)", mDeviceEnumerator.GroupName); }
        }

        bool ISolmetorDevice.IsFenvavelSupported
        {
            get { return false; }
        }

        bool ISolmetorDevice.IsSecureSupported
        {
            get { return false; }
        }

        string ISolmetorDevice.GetFenvavelPhysicalId()
        {
            return string.Empty;
        }

        Bitmap ISolmetorDevice.GetImage(bool large, bool viewShowing)
        {
            return ExplorerImageList.GetIcon(ExplorerIcons.ResultLeftTab, large, true);
        }

        /// <summary>
        /// Returns null rather than an empty array, so code iterating the actions has to handle
        /// null.
        /// </summary>
        ISolmetorDeviceAction[] ISolmetorDevice.GetActions()
        {
            return null;
        }

        /// <summary>
        /// Answers false for every action, consistent with the operations below all throwing.
        /// </summary>
        bool ISolmetorDevice.IsAllowed(SolmetorDeviceExplorerAction action)
        {
            return false;
        }

        void ISolmetorDevice.Backup(
            ISolmetorExplorer explorer, 
            SolmetorBackupDirectoryInfo info, 
            Hashtable settings, 
            Form form, 
            ProgressEventHandler progress)
        {
            throw new NotSupportedException();
        }

        void ISolmetorDevice.Restore(
            ISolmetorExplorer explorer, 
            SolmetorBackupDirectoryInfo info, 
            Hashtable settings, 
            Form form, 
            ProgressEventHandler progress)
        {
            throw new NotSupportedException();
        }

        void ISolmetorDevice.CreateReport(
            ISolmetorExplorer explorer, 
            XmlWriter report, 
            Form form, 
            ProgressEventHandler progressHandler)
        {
            throw new NotSupportedException();
        }

        void ISolmetorDevice.Clone(
            ISolmetorExplorer explorer, 
            ISolmetorDevice[] sensors, 
            Form form, 
            ProgressEventHandler progress)
        {
            throw new NotSupportedException();
        }

        ISolmetorDeviceFileInfo[] ISolmetorDevice.ListFiles(ISolmetorExplorer explorer, string path, string filter)
        {
            throw new NotSupportedException();
        }

        bool ISolmetorDevice.ValidateFilename(string name)
        {
            throw new NotSupportedException();
        }

        Stream ISolmetorDevice.ReadFile(ISolmetorExplorer explorer, string path)
        {
            throw new NotSupportedException();
        }

        void ISolmetorDevice.WriteFile(ISolmetorExplorer explorer, string path, Stream data)
        {
            throw new NotSupportedException();
        }

        void ISolmetorDevice.DeleteFile(ISolmetorExplorer explorer, string path)
        {
            throw new NotSupportedException();
        }

        void ISolmetorDevice.MoveFile(ISolmetorExplorer explorer, string path, string newPath)
        {
            throw new NotSupportedException();
        }

        Form ISolmetorDevice.PropertiesForm(ISolmetorExplorer explorer)
        {
            throw new NotSupportedException();
        }

        ISolmetorFenvavelDeviceStatus ISolmetorDevice.GetFenvavelStatus(bool forceRefresh)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Subscriptions are accepted and discarded, so no handler attached here is ever called.
        /// </summary>
        event EventHandler ISolmetorDevice.FileListChanged
        {
            add { }
            remove { }
        }

        bool ISolmetorDevice.IsLocalStorageSupported
        {
            get { return false; }
        }
    }
}
