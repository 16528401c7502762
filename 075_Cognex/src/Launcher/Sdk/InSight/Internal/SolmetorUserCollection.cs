using System;
using System.Collections.Generic;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// The user list of the network settings as the fixed settings record carries it.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorUserCollection
    {
        private const int MaxUsers = 16;
        private const int NameLength = 16;
        private readonly List<string> mNames = new List<string>();
        private readonly List<int> mAccess = new List<int>();

        internal SolmetorUserCollection()
        {
        }

        /// <summary>
        /// Reads the 16 user slots (names, passwords, access bytes, FTP read, FTP write and view
        /// bytes, each block in turn) and keeps the named users with their access byte. When the
        /// device supports the large user list that list comes in its own message, so the fixed
        /// record only clears this one.
        /// </summary>
        internal void ReadBinary(IspReader br, bool largeUserListSupported)
        {
            var names = new string[MaxUsers];
            var access = new int[MaxUsers];
            for (int i = 0; i < MaxUsers; i++)
                names[i] = br.ReadString(NameLength);
            for (int i = 0; i < MaxUsers; i++)
                br.ReadString(NameLength); // passwords are not kept
            for (int i = 0; i < MaxUsers; i++)
                access[i] = br.ReadByte();
            br.ReadBytes(3 * MaxUsers);

            mNames.Clear();
            mAccess.Clear();
            if (largeUserListSupported)
                return;
            for (int i = 0; i < MaxUsers; i++)
            {
                if (names[i].Length > 0)
                {
                    mNames.Add(names[i]);
                    mAccess.Add(access[i]);
                }
            }
        }
    }
}
