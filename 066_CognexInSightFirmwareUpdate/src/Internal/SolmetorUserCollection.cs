using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// This class contains a collection of users accessible to an InSight sensor.
    /// </summary>
    [Serializable()]
    internal sealed class SolmetorUserCollection : IEnumerable
    {
        private const int USER_PROHIBIT_ONLINE_OFFLINE = 8;
        /// <summary>
        /// Maximum number of user configurations stored in a single sensor by the <see cref="SolmetorInSight"/> class.
        /// <para>The maximum is defined as 16.</para>
        /// </summary>
        [Obsolete("Use Cognex.InSight.Sensor.SolmetorSensor.MaxUserListLength instead.")]
        public const int MaxUserListLength = 16;
        internal const int MaxUserListLength_16 = 16; //Originally the MaxUserListLength, now deprecated
        internal static int MaxSensorUserListLength;
        internal static int UserListMsgHeaderLength;
        internal static int UserListMsgUserDataBlockLength;
        private readonly ArrayList mUserlist;
        /// <summary>
        /// Constructor for <see cref="SolmetorUserCollection"/> object.
        /// </summary>
        public SolmetorUserCollection()
        {
            mUserlist = new ArrayList();
        }
        #region Public methods
        /// <summary>
        /// Gets a <see cref="SolmetorUser"/> at the selected index.
        /// </summary>
        /// <param name="index">Index of the desired user.</param>
        /// <value>read-only</value>
        /// <returns>A <see cref="SolmetorUser"/> object.</returns>
        public SolmetorUser this[int index]
        {
            get { return (SolmetorUser)mUserlist[index]; }
        }
        /// <summary>
        /// Returns a <see cref="SolmetorUser"/> with the selected name from the collection.
        /// </summary>
        /// <param name="name">Name of <see cref="SolmetorUser"/>.</param>
        /// <value>Read-only</value>
        /// <returns>A <see cref="SolmetorUser"/> object.</returns>
        public SolmetorUser this[string name]
        {
            get
            {
                for (int i = 0; i < mUserlist.Count; i++)
                {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];
                    if (user.Name.Equals(name))
                        return user;
                }
                return null;
            }
        }
        /// <summary>
        /// Adds a <see cref="SolmetorUser"/> object to the collection, sorted
        /// by name with the "admin" user always first. If the user's name
        /// matches that of another user, the previous user is replaced.
        /// </summary>
        /// <param name="user">Object to add.</param>
        public void Add(SolmetorUser user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            if ((user.Name == null) || (user.Name.Length == 0))
            {
                throw new ArgumentException("InvalidUsername");
            }
            int cmp;
            int i = 0;

            if (user.Name.Equals("admin")) //Admin is ALWAYS first.
            {
                int adminIndex = IndexOf("admin");
                if (adminIndex >= 0)
                {
                    mUserlist.RemoveAt(adminIndex);
                }
                this.mUserlist.Insert(0, user);
                return;
            }
            foreach (SolmetorUser u in this)
            {
                string s2 = u.Name;
                cmp = user.Name.CompareTo(s2);
                if (s2.Equals("admin")) //Forcing sort to stop if we hit admin, because admin is always first.
                {
                    cmp = 1;
                }
                if (cmp == 0)
                {
                    mUserlist.RemoveAt(i);
                    break;
                }
                else if (cmp < 0)
                {
                    break;
                }
                i++;
            }
            mUserlist.Insert(i, user);
        }

        /// <summary>
        /// Removes the user at the specified zero-based index position.
        /// </summary>
        /// <param name="index">
        /// Zero-based index of the <see cref="SolmetorUser"/> to be removed.
        /// </param>
        public void RemoveAt(int index)
        {
            mUserlist.RemoveAt(index);
        }
        /// <summary>
        /// Removes all of the <see cref="SolmetorUser"/> objects from the collection.
        /// </summary>
        public void Clear()
        {
            mUserlist.Clear();
        }
        /// <summary>
        /// Gets the number of <see cref="SolmetorUser"/> objects in the collection.
        /// </summary>
        /// <value>Read-only.</value>
        /// <returns>Number of items in the collection.</returns>
        public int Count
        {
            get { return mUserlist.Count; }
        }
        /// <summary>
        /// Returns the zero-based index of the first occurrence of the specified
        /// <see cref="SolmetorUser"/> in the collection.
        /// </summary>
        /// <param name="user">Object to find.</param>
        /// <returns>Zero-based index.</returns>
        public int IndexOf(SolmetorUser user)
        {
            return mUserlist.IndexOf(user);
        }
        /// <summary>
        /// Returns the zero-based index of the <see cref="SolmetorUser"/> with the selected name.
        /// </summary>
        /// <param name="name">Name of <see cref="SolmetorUser"/>.</param>
        /// <returns>Zero-based index, or -1 if the user is not found.</returns>
        public int IndexOf(string name)
        {
            for (int i = 0; i < mUserlist.Count; i++)
            {
                SolmetorUser user = (SolmetorUser)mUserlist[i];
                if (user.Name.Equals(name))
                    return i;
            }
            return -1;
        }
        #endregion
        #region IEnumerable Members
        public IEnumerator GetEnumerator()
        {
            return mUserlist.GetEnumerator();
        }
        /// <summary>
        /// Returns an array of <see cref="SolmetorUser"/> objects that retrieves
        /// all of the items in the collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorUser[] Items
        {
            get
            {
                SolmetorUser[] items = new SolmetorUser[Count];
                ((ICollection)mUserlist).CopyTo(items, 0);
                return items;
            }
        }
        #endregion
        internal bool IsEqual(SolmetorUserCollection users)
        {
            if ((users == null) || (users.Count != mUserlist.Count))
            {
                return false;
            }
            for (int i = 0; i < mUserlist.Count; i++)
            {
                if (!((SolmetorUser)mUserlist[i]).IsEqual(users[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal void ReadBinary(IspReader br, bool largeUserListSupported)
        {
            Clear();

            string[] names = new string[SolmetorUser.MAX_NAME_LENGTH_W_NULL];
            string[] passwords = new string[SolmetorUser.MAX_NAME_LENGTH_W_NULL];
            int[] accesses = new int[SolmetorUser.MAX_NAME_LENGTH_W_NULL];
            bool[] ftpReads = new bool[SolmetorUser.MAX_NAME_LENGTH_W_NULL];
            bool[] ftpWrites = new bool[SolmetorUser.MAX_NAME_LENGTH_W_NULL];
            bool[] customViews = new bool[SolmetorUser.MAX_NAME_LENGTH_W_NULL];

            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                names[i] = br.ReadString(SolmetorUser.MAX_NAME_LENGTH_W_NULL);
            }
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                passwords[i] = br.ReadString(SolmetorUser.MAX_NAME_LENGTH_W_NULL);
            }

            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                accesses[i] = br.ReadByte();
            }
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                ftpReads[i] = br.ReadByte() != 0;
            }
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                ftpWrites[i] = br.ReadByte() != 0;
            }
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                customViews[i] = br.ReadByte() != 0;
            }

            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                if (names[i].Length > 0)
                {
                    SolmetorInSightSecurityAccess access = (SolmetorInSightSecurityAccess)((int)accesses[i] & (int)~USER_PROHIBIT_ONLINE_OFFLINE);
                    bool onlineOfflineEnabled = ((int)accesses[i] & USER_PROHIBIT_ONLINE_OFFLINE) == 0;
                    if (!largeUserListSupported)
                    {
                        this.Add(new SolmetorUser(
                                    names[i],
                                    passwords[i],
                                    access,
                                    ftpReads[i],
                                    ftpWrites[i],
                                    !customViews[i],
                                    onlineOfflineEnabled));
                    }
                }
            }
        }

        internal void WriteBinary(IspWriter bw, bool protectedUserOnlineOfflineSupported)
        {
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                if (i < mUserlist.Count)
                {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];
                    bw.Write(user.Name, SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                }
                else
                {
                    bw.Write("\0", SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                }
            }
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                if (i < mUserlist.Count)
                {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];
                    bw.Write(user.Password, SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                }
                else
                {
                    bw.Write("\0", SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                }
            }

            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                byte accessZ = 0;
                if (i < mUserlist.Count)
                {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];
                    accessZ = (byte)user.Access;
                    if (protectedUserOnlineOfflineSupported && (user.Access == SolmetorInSightSecurityAccess.Protected) && (user.OnlineOfflineEnabled == false))
                    {
                        accessZ |= USER_PROHIBIT_ONLINE_OFFLINE;
                    } 
                }
                bw.Write(accessZ);
            }

            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                if (i < mUserlist.Count)
                {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];                
                    bw.Write((Byte)(user.FtpReadEnabled ? 1 : 0));
                }
                else
                {
                    bw.Write((Byte)0);
                }
            }
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                if (i < mUserlist.Count)
                {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];
                    bw.Write((Byte)(user.FtpWriteEnabled ? 1 : 0));
                }
                else
                {
                    bw.Write((Byte)0);
                }
            }
            for (int i = 0; i < SolmetorUser.MAX_NAME_LENGTH_W_NULL; i++)
            {
                if (i < mUserlist.Count)
                {
                    SolmetorUser user = (SolmetorUser)mUserlist[i];
                    bw.Write((Byte)(user.CustomViewDefaultEnabled ? 0 : 1));
                }
                else
                {
                    bw.Write((Byte)0);
                }
            }
        }

        internal void ReadUserListBinary(IspReader br)
        {
            this.Clear();

            Int16 msgheaderlen = br.ReadInt16();
            Int16 maxusers = br.ReadInt16();
            Int16 actusers = br.ReadInt16();
            Int16 userlen = br.ReadInt16();
            MaxSensorUserListLength = maxusers;
            UserListMsgHeaderLength = msgheaderlen;
            UserListMsgUserDataBlockLength = userlen;

            for (int i = 0; i < actusers; i++)
            {
                string u, p;
                int a;
                bool fr, fw, su, oo, jo;
                u = br.ReadString(16); //username
                br.ReadBytes(48); // future capability gap
                p = br.ReadString(16); // password
                br.ReadBytes(48); // future capability gap
                a = br.ReadByte(); // access level
                fr = br.ReadByte() != 0;  // ftp read enable
                fw = br.ReadByte() != 0;  // ftp write enable
                su = br.ReadByte() == 0;  // startup view
                oo = br.ReadByte() != 0; // online/offline
                jo = br.ReadByte() != 0; // online job save
                br.ReadBytes(2); // future capability gap 
                this.Add(new SolmetorUser(u, p, (SolmetorInSightSecurityAccess)a, fr, fw, su, oo, jo));
            }
        }


        internal void WriteUserListBinary(IspWriter bw)
        {
            bw.Write((Byte)UserListMsgHeaderLength);
            bw.Write((Byte)(0));
            bw.Write((Byte)MaxSensorUserListLength);
            bw.Write((Byte)(0));
            bw.Write((Byte)mUserlist.Count);
            bw.Write((Byte)(0));
            bw.Write((Byte)UserListMsgUserDataBlockLength);
            bw.Write((Byte)(0));
            for (int i = 0; i < mUserlist.Count; i++)
            {
                SolmetorUser user = mUserlist[i] as SolmetorUser;
                byte[] cap_gap = new byte[48];
                bw.Write(user.Name, SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                bw.Write(cap_gap, 0, 48);
                bw.Write(user.Password, SolmetorUser.MAX_NAME_LENGTH_W_NULL);
                bw.Write(cap_gap, 0, 48);
                bw.Write((Byte)user.Access);
                bw.Write((Byte)(user.FtpReadEnabled ? 1 : 0));
                bw.Write((Byte)(user.FtpWriteEnabled ? 1 : 0));
                bw.Write((Byte)(user.CustomViewDefaultEnabled ? 0 : 1));
                bw.Write((Byte)(user.OnlineOfflineEnabled ? 1 : 0));
                bw.Write((Byte)(user.OnlineJobSaveEnabled ? 1 : 0));
                bw.Write(cap_gap, 0, 2);
            }
        }

        internal int UserDataLength
        {
            get
            {
                return(mUserlist.Count * UserListMsgUserDataBlockLength);
            }
        }

    }
}
