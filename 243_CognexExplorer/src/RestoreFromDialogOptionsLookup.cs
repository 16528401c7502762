/*
 * Maps devices to options. Reading a device that has no entry yet creates, stores and returns
 * default options, so the getter does not return null for a new device and later reads return the
 * same object.
 */
using System.Collections.Generic;

namespace Cognex.Explorer
{
    public sealed class RestoreFromDialogOptionsLookup
    {
        public BackupRestoreOptions this[ISolmetorDevice key]
        {
            get
            {
                BackupRestoreOptions result;
                if (!this.mTable.TryGetValue(key, out result))
                {
                    result = new BackupRestoreOptions();
                    this.mTable[key] = result;
                }
                return result;
            }
            set { this.mTable[key] = value; }
        }
        private Dictionary<ISolmetorDevice, BackupRestoreOptions> mTable = new Dictionary<ISolmetorDevice, BackupRestoreOptions>();
    }
}
