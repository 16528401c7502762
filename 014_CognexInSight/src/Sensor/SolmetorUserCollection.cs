using System;
using System.Collections;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;
using System.ComponentModel;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// A list of users, each with password and access level specifications,
    /// iterable by index and by indexing by the user's name.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    [ Serializable ]
    [ Guid("532D39C2-4EF8-4549-B356-0F42A9A68927") ]
    public sealed class SolmetorUserCollection : IEnumerable
    {
        [ Obsolete("Use Cognex.InSight.Sensor.SolmetorSensor.MaxUserListLength instead.") ]
        public const int MaxUserListLength = MaxUserListLength_16;
        internal const int MaxUserListLength_16 = 16;
        /// <summary>
        /// This bit in the access byte marks a user who is barred from switching online or offline.
        /// It is masked off to recover the access level.
        /// </summary>
        private const int USER_PROHIBIT_ONLINE_OFFLINE = 8;
        internal static int MaxSensorUserListLength;

        internal static int UserListMsgHeaderLength;
        internal static int UserListMsgUserDataBlockLength;

        private readonly ArrayList mUserlist = null;


        /// <summary>
        /// Create a default SolmetorUserCollection object.
        /// </summary>
        public SolmetorUserCollection()
        {
            mUserlist = new ArrayList();
        }


        /// <summary>
        /// Get a user at the given zero-based index. User list will be sorted alphabetically, inclusive of
        /// case sensitivity, with 'admin' being listed first.
        /// </summary>
        /// <param name="index">An zero-based index of a user in the user collection.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">The index is not the inclusive
        /// range [0, Count-1].</exception>
        public SolmetorUser this[int index] {
            get {
                return (SolmetorUser) mUserlist[index];
            }
        }


        /// <summary>
        /// Get the user of the given name or null if there is no user with this name.
        /// </summary>
        /// <param name="name">The name of a user. Names are case sensitive.</param>
        /// <exception cref="System.ArgumentNullException">The name is null.</exception>
        public SolmetorUser this[string name] {
            get {
                for (int i = 0; i < mUserlist.Count; i++) {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];
                    if (user.Name.Equals(name)) {
                        return user;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Add the given user to this collection. If the user already exists, the settings
        /// are overwritten. User list will be sorted alphabetically, inclusive of case
        /// sensitivity, with 'admin' being listed first.
        /// </summary>
        /// <param name="user">The user to add.</param>
        /// <exception cref="System.ArgumentNullException">The user is null.</exception>
        /// <exception cref="System.ArgumentException">The user's name is null, zero-length or
        /// all whitespace.</exception>
        public void Add(SolmetorUser user) {
            if (user == null) {
                throw new ArgumentNullException("user");
            } else if (user.Name == null || user.Name.Length == 0) {
                throw new ArgumentException(Strings.InvalidUsername());
            }

            int i;
            int count = 0;

            // "admin" is kept at index 0. Any existing admin is replaced, and the sorted insert
            // below is skipped.
            if (user.Name.Equals("admin"))
            {
                int existingAdmin = IndexOf("admin");
                if (existingAdmin >= 0)
                {
                    mUserlist.RemoveAt(existingAdmin);
                }
                mUserlist.Insert(0, user);
                return;
            }


            // The enumeration breaks out of the loop before the list is modified, so the
            // enumerator is never used after RemoveAt.
            foreach (SolmetorUser existingUser in this)
            {
                string existingUserName = existingUser.Name;
                // Names are compared with the culture-sensitive string.CompareTo, not ordinal
                // comparison.
                i = user.Name.CompareTo(existingUserName);

                // Forcing a positive result makes every new user sort after admin.
                if (existingUserName.Equals("admin"))
                    i = 1; // admin = always first

                // A user with the same name is removed and the new one is inserted at that same
                // sorted position. This overwrites the old settings without creating a duplicate.
                if (i == 0)
                {
                    mUserlist.RemoveAt(count);
                    break;
                }
                else if (i < 0)
                {
                    break;
                }

                ++count;
            }

            mUserlist.Insert(count, user);
        }

        /// <summary>
        /// Remove a user at the given zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index of the user to remove.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">The index is not in the
        /// range between zero and the total count minus one.</exception>
        public void RemoveAt(int index) {
            mUserlist.RemoveAt(index);
        }


        /// <summary>
        /// Removes all of the users from the collection.
        /// </summary>
        public void Clear() {
            mUserlist.Clear();
        }


        /// <summary>
        /// Get the total number of users in the collection.
        /// </summary>
        public int Count {
            get {
                return mUserlist.Count;
            }
        }


        /// <summary>
        /// Gets the zero-based index of the given user or -1 if the user is not
        /// in the collection. User list will be sorted alphabetically, inclusive of
        /// case sensitivity, with 'admin' being listed first.
        /// </summary>
        /// <param name="user">The user to find the index of.</param>
        public int IndexOf(SolmetorUser user) {
            // This matches by reference, so an equal but separate SolmetorUser object is not found.
            return mUserlist.IndexOf(user);
        }


        /// <summary>
        ///  Gets the zero-based index of the given user or -1 if the user is not
        ///  in the collection. Name matching is case-sensitive.
        /// </summary>
        /// <param name="name">The name to find the index for.</param>
        /// <exception cref="System.ArgumentNullException">The name is null.</exception>
        public int IndexOf(string name) {
            for (int i = 0; i < mUserlist.Count; i++) {
                SolmetorUser user = (SolmetorUser)mUserlist[i];
                if (user.Name.Equals(name)) {
                    return i;
                }
            }
            return -1;
        }


        /// <summary>
        /// Allows the collection to support the enhanced for-each syntax. Returns an instance
        /// of IEnumerator of SolmetorUser, which allows iteration over the elements of this
        /// collection in their native order.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return mUserlist.GetEnumerator();
        }


        /// <summary>
        /// Create a zero-based array of the users (in native order) in this collection and return it.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Never) ]
        public SolmetorUser[] Items {
            get {
                SolmetorUser[] wrap = new SolmetorUser[Count];
                mUserlist.CopyTo(wrap, 0);
                return wrap;
            }
        }


        /// <summary>
        /// Utility method to determine if the user collections are same.
        /// </summary>
        /// <param name="users">Compare with the user collection</param>
        /// <returns>True if the settings are the same.</returns>
        internal bool IsEqual(SolmetorUserCollection users)
        {
            // The lists are compared position by position, so the same users in a different order
            // are not equal.
            if( users == null || users.Count != mUserlist.Count )
                return false;
            
            for( int i = 0; i < mUserlist.Count; i ++)
            {
                if(!((SolmetorUser)mUserlist[i]).IsEqual(users[i]))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Read user settings from the sensor.
        /// </summary>
        /// <param name="br">Binary reader for reading settings.</param>
        /// <param name="largeUserListSupported">True if supports large user lists.</param>
        internal void ReadBinary(IspReader br, bool largeUserListSupported)
        {
            // With large lists this block is read only to advance the stream. The users come from
            // ReadUserListBinary instead. The collection is cleared here in both cases.
            Clear();

            // The block holds 16 fixed slots for each field, stored column by column: all names
            // first, then all passwords, and so on. WriteBinary must use the same layout.
            string[] userNames = new string[16];
            string[] passwords = new string[16];
            int[] accesses = new int[16];
            bool[] ftpReadEnableds = new bool[16];
            bool[] ftpWriteEnableds = new bool[16];
            bool[] customViewDefaultEnableds = new bool[16];

            for (int i = 0; i < 16; i++)
                userNames[i] = br.ReadString(16);
            for (int i = 0; i < 16; i++)
                passwords[i] = br.ReadString(16);
            for (int i = 0; i < 16; i++)
                accesses[i] = br.ReadByte();
            for (int i = 0; i < 16; i++)
                ftpReadEnableds[i] = (br.ReadByte() != 0);
            for (int i = 0; i < 16; i++)
                ftpWriteEnableds[i] = (br.ReadByte() != 0);
            for (int i = 0; i < 16; i++)
                customViewDefaultEnableds[i] = (br.ReadByte() != 0);

            SolmetorInSightSecurityAccess userAccess;
            bool userOnlineOfflineEnabled;
            for (int i = 0; i < 16; i++)
            {
                // Slots with an empty name are unused and are skipped.
                if (userNames[i].Length > 0)
                {
                    userAccess = (SolmetorInSightSecurityAccess)(accesses[i] & (~USER_PROHIBIT_ONLINE_OFFLINE));
                    userOnlineOfflineEnabled = ((accesses[i] & USER_PROHIBIT_ONLINE_OFFLINE) == 0);

                    if(!largeUserListSupported)
                    {
                        this.Add(new SolmetorUser(userNames[i], passwords[i], userAccess,
                            ftpReadEnableds[i], ftpWriteEnableds[i], !customViewDefaultEnableds[i], userOnlineOfflineEnabled));
                    }
                }
            }
        }

        /// <summary>
        /// Write the user settings in binary format to the give binary writer.
        /// </summary>
        /// <param name="bw">Binary writer for writing the binary settings.</param>
        /// <param name="protectedUserOnlineOfflineSupported">Whether to include online/offline settings or not.</param>
        internal void WriteBinary(IspWriter bw, bool protectedUserOnlineOfflineSupported)
        {
            int permLen = 16;
            // Exactly 16 slots are always written. Users beyond the sixteenth are not written, and
            // unused slots are padded with empty values.
            int numUsers = MaxUserListLength_16;
            SolmetorUser user;

            // Write the ascii name (fixed-length array).
            for (int i = 0; i < numUsers; i++)
            {
                if (i < mUserlist.Count)
                {
                    user = (SolmetorUser)mUserlist[i];
                    bw.Write(user.Name, permLen);
                }
                else
                {
                    bw.Write(Strings.NL("\0"), permLen);
                }
            }

            // Write the ascii password (fixed-length array).
            for (int i = 0; i < numUsers; i++)
            {
                if (i < mUserlist.Count)
                {
                    user = (SolmetorUser)mUserlist[i];
                    bw.Write(user.Password, permLen);
                }
                else
                {
                    bw.Write(Strings.NL("\0"), permLen);
                }
            }
      
            for (int i = 0; i < numUsers; i++)
            {
                byte userSettings = 0;

                if (i < mUserlist.Count)
                {
                    user = (SolmetorUser)mUserlist[i];
                    // The prohibit bit is added only for Protected users and only when the device
                    // supports it. Otherwise the access byte is written as it stands.
                    userSettings = (byte)user.Access;

                    // If user is protected, we may need to prohibit online/offline access
                    if (protectedUserOnlineOfflineSupported
                        && user.Access == SolmetorInSightSecurityAccess.Protected
                        && !user.OnlineOfflineEnabled)
                        userSettings |= USER_PROHIBIT_ONLINE_OFFLINE;
                }

                bw.Write(userSettings);
            }
            for (int i = 0; i < numUsers; i++)
            {
                if (i < mUserlist.Count)
                {
                    user = (SolmetorUser)mUserlist[i];
                    bw.Write((byte)(user.FtpReadEnabled ? 1 : 0));
                }
                else
                {
                    bw.Write((byte)0);
                }
            }
            for (int i = 0; i < numUsers; i++)
            {
                if (i < mUserlist.Count)
                {
                    user = (SolmetorUser)mUserlist[i];
                    bw.Write((byte)(user.FtpWriteEnabled ? 1 : 0));
                }
                else
                {
                    bw.Write((byte)0);
                }
            }
            for (int i = 0; i < numUsers; i++)
            {
                if (i < mUserlist.Count)
                {
                    user = (SolmetorUser)mUserlist[i];
                    // The value is inverted to match ReadBinary, so an enabled user is written as
                    // 0.
                    bw.Write((byte)(user.CustomViewDefaultEnabled ? 0 : 1));
                }
                else
                {
                    bw.Write((byte)0);
                }
            }
        }


        /// <summary>
        /// Reads user settings from an IspReader instance.
        /// </summary>
        /// <param name="br">An IspReader instance.</param>
        internal void ReadUserListBinary(IspReader br)
        {
            Clear();

            // The header values are stored in static fields and reused by WriteUserListBinary. The
            // last list read therefore sets the header for every later write.
            short headerLength = br.ReadInt16();
            short maxUsers = br.ReadInt16();
            short userCount = br.ReadInt16();
            short userDataBlockLength = br.ReadInt16();

            MaxSensorUserListLength = maxUsers;
            UserListMsgHeaderLength = headerLength;
            UserListMsgUserDataBlockLength = userDataBlockLength;

            for (int i = 0; i < userCount; i++)
            {
                string name = br.ReadString(SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                // Each name and password slot is 4 × 16 bytes: 16 bytes of string followed by 48
                // bytes of padding.
                br.ReadBytes(SolmetorUser.MAX_NAME_LENGTH_W_NULL * 3);
                string pwd = br.ReadString(SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                br.ReadBytes(SolmetorUser.MAX_NAME_LENGTH_W_NULL * 3);
                SolmetorInSightSecurityAccess access = (SolmetorInSightSecurityAccess)br.ReadByte();
                bool ftpEnabled = (br.ReadByte() != 0);
                bool ftpWriteEnabled = (br.ReadByte() != 0);
                // The custom view flag is inverted here too, so 0 means enabled.
                bool customView = (br.ReadByte() == 0);
                bool onlineOfflineEnabled = (br.ReadByte() != 0);
                bool onlineJobSaveEnabled = (br.ReadByte() != 0);
                // Two padding bytes end each user record.
                br.ReadBytes(2);

                // Each user goes through Add, so the records are re-sorted with admin first. Their
                // order can therefore differ from the order on the device.
                this.Add(new SolmetorUser(name, pwd, access, ftpEnabled, ftpWriteEnabled, customView,
                    onlineOfflineEnabled, onlineJobSaveEnabled));
            }
        }


        /// <summary>
        /// Writes user settings to an IspWriter instance.
        /// </summary>
        /// <param name="bw">An IspWriter instance.</param>
        internal void WriteUserListBinary(IspWriter bw)
        {
            // Each 16-bit header field is written as a low byte followed by a zero high byte, the
            // reverse of the ReadInt16 calls. Values above 255 are truncated.
            bw.Write((byte)SolmetorUserCollection.UserListMsgHeaderLength);
            bw.Write((byte)0);
            bw.Write((byte)SolmetorUserCollection.MaxSensorUserListLength);
            bw.Write((byte)0);

            bw.Write((byte)mUserlist.Count);
            bw.Write((byte)0);

            bw.Write((byte)SolmetorUserCollection.UserListMsgUserDataBlockLength);
            bw.Write((byte)0);

            for (int i = 0; i < mUserlist.Count; i++)
            {
                SolmetorUser user = mUserlist[i] as SolmetorUser;
                byte[] padBuf = new byte[SolmetorUser.MAX_NAME_LENGTH_W_NULL * 3];
                bw.Write(user.Name, SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                bw.Write(padBuf, 0, padBuf.Length);
                bw.Write(user.Password, SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                bw.Write(padBuf, 0, padBuf.Length);
                bw.Write((byte)user.Access);
                bw.Write((byte)(user.FtpReadEnabled ? 1 : 0));
                bw.Write((byte)(user.FtpWriteEnabled ? 1 : 0));
                bw.Write((byte)(user.CustomViewDefaultEnabled ? 0 : 1));
                // The computed property is written, so Full access always writes 1 and Locked
                // always writes 0, whatever flag was stored.
                bw.Write((byte)(user.OnlineOfflineEnabled ? 1 : 0));
                bw.Write((byte)(user.OnlineJobSaveEnabled ? 1 : 0));
                bw.Write(padBuf, 0, 2);
            }
        }
        internal int UserDataLength
        {
            // This is the user count times the block length from the last header read. It is 0 if
            // no list has been read.
            get { return mUserlist.Count * UserListMsgUserDataBlockLength; }
        }
    }
}
