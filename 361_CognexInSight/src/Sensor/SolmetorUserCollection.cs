using System;
using System.Collections.Generic;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Cognex.InSight.Sensor
{
#pragma warning disable 1591  // missing XML comment for publicly visible type or member

  /// <summary>
  /// The Sensor's user collection
  /// </summary>
  /// <remarks>The maximum number of users in the list is specified by SolmetorSensor.MaxUserListLength
  /// and is dependent on the firmware version of the sensor.</remarks>
  [Guid("532D39C2-4EF8-4549-B356-0F42A9A68927")]
#if XML_DOCS
  /// <exclude />
#endif
  [Serializable]
  public sealed class SolmetorUserCollection : IEnumerable
  {
    /// <summary>
    /// The maximum number of user names and passwords allowed on the sensor.
    /// </summary>
    /// <remarks>Use Cognex.InSight.Sensor.SolmetorSensor.MaxUserListLength instead.</remarks>
    [Obsolete("Use Cognex.InSight.Sensor.SolmetorSensor.MaxUserListLength instead.")]
    public const int MaxUserListLength = 16;
    internal const int MaxUserListLength_16 = 16;

    internal static int MaxSensorUserListLength = 0;
    internal static int UserListMsgHeaderLength = 0;
    internal static int UserListMsgUserDataBlockLength = 0;

    private const int USER_PROHIBIT_ONLINE_OFFLINE = 8;

    private readonly ArrayList mUserlist;

    /// <summary>
    /// Default Constructor
    /// </summary>
    public SolmetorUserCollection()
    {
      mUserlist = new ArrayList();
    }


    /// <summary>
    /// User at the specified index
    /// </summary>
    public SolmetorUser this[int index]
    {
      get { return (SolmetorUser)mUserlist[index]; }
    }

    /// <summary>
    /// User with the specified name
    /// </summary>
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
    /// Add a new user
    /// </summary>
    public void Add(SolmetorUser user)
    {
      if (user == null)
        throw new ArgumentNullException("user");

      if (user.Name == null || user.Name.Length == 0)
        throw new ArgumentException(Resources.InSight.InvalidUsername);

      int i, n = 0;
      if (user.Name.Equals("admin"))
      {
        int adminIndex = IndexOf("admin");
        if (adminIndex >= 0)
          mUserlist.RemoveAt(adminIndex);
        mUserlist.Insert(0, user);
      }
      else
      {
        String uname;
        IEnumerator ie = GetEnumerator();
        while (ie.MoveNext())
        {
          uname = ((SolmetorUser)ie.Current).Name;
          i = user.Name.CompareTo(uname);
          if (uname.Equals("admin"))
            i = 1;
          if (i == 0)
          {
            mUserlist.RemoveAt(n);
            break;
          }

          if (i < 0)
            break;

          n++;
        }

        mUserlist.Insert(n, user);
      }
    }


    /// <summary>
    /// Remove a user a specified index
    /// </summary>
    public void RemoveAt(int index)
    {
      mUserlist.RemoveAt(index);
    }

    /// <summary>
    /// Clear the SolmetorUserCollection
    /// </summary>
    public void Clear()
    {
      mUserlist.Clear();
    }

    /// <summary>
    /// Number of users
    /// </summary>
    public int Count
    {
      get { return mUserlist.Count; }
    }

    /// <summary>
    /// Find index of user
    /// </summary>
    public int IndexOf(SolmetorUser user)
    {
      return mUserlist.IndexOf(user);
    }

    /// <summary>
    /// Find index of user
    /// </summary>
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

    /// <summary>
    /// Get an Enumerator
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      return mUserlist.GetEnumerator();
    }

    /// <summary>
    /// Get a strongly typed array of the users stored in the collection
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorUser[] Items
    {
      get
      {
        SolmetorUser[] users = new SolmetorUser[this.Count];
        ((ICollection)mUserlist).CopyTo(users, 0);
        return users;
      }
    }

    internal bool IsEqual(SolmetorUserCollection users)
    {
      if (users == null || users.Count != mUserlist.Count)
      {
        return false;
      }
      for (int i = 0; i < mUserlist.Count; ++i)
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

      string[] names = new string[MaxUserListLength_16];
      string[] passwd = new string[MaxUserListLength_16];
      int[] flags = new int[MaxUserListLength_16];
      bool[] ftpReadOnly = new bool[MaxUserListLength_16];
      bool[] ftpWriteEnabled = new bool[MaxUserListLength_16];
      bool[] customViewDefaultEnabled = new bool[MaxUserListLength_16];

      int i;
      for (i = 0; i < MaxUserListLength_16; i++)
        names[i] = br.ReadString(16);

      for (i = 0; i < MaxUserListLength_16; i++)
        passwd[i] = br.ReadString(16);

      for (i = 0; i < MaxUserListLength_16; i++)
        flags[i] = (int)br.ReadByte();

      for (i = 0; i < MaxUserListLength_16; i++)
        ftpReadOnly[i] = (br.ReadByte() != 0);

      for (i = 0; i < MaxUserListLength_16; i++)
        ftpWriteEnabled[i] = (br.ReadByte() != 0);

      for (i = 0; i < MaxUserListLength_16; i++)
        customViewDefaultEnabled[i] = (br.ReadByte() != 0);

      for (i = 0; i < MaxUserListLength_16; i++)
      {
        if (names[i].Length > 0)
        {
          var access = (SolmetorInSightSecurityAccess)(flags[i] & ~USER_PROHIBIT_ONLINE_OFFLINE);
          var onlineOfflineEnabled = ((flags[i] & USER_PROHIBIT_ONLINE_OFFLINE) == 0);
          if (!largeUserListSupported)
          {
            Add(new SolmetorUser(
                  names[i],
                  passwd[i],
                  access,
                  ftpReadOnly[i],
                  ftpWriteEnabled[i],
                  !customViewDefaultEnabled[i],
                  onlineOfflineEnabled));
          }
        }
      }
    }

    internal void WriteBinary(IspWriter bw, bool protectedUserOnlineOfflineSupported)
    {
      SolmetorUser user;

      for (int i = 0; i < MaxUserListLength_16; i++)
      {
        if (i < mUserlist.Count)
        {
          user = (SolmetorUser)mUserlist[i];
          bw.Write(user.Name, 16);
        }
        else
        {
          bw.Write("\0", 16);
        }
      }


      for (int i = 0; i < MaxUserListLength_16; i++)
      {
        if (i < mUserlist.Count)
        {
          user = (SolmetorUser)mUserlist[i];
          bw.Write(user.Password, 16);
        }
        else
        {
          bw.Write("\0", 16);
        }
      }

      for (int i = 0; i < MaxUserListLength_16; i++)
      {
        byte flag = 0;

        if (i < mUserlist.Count)
        {
          user = (SolmetorUser)mUserlist[i];
          flag = (byte)user.Access;

          if (protectedUserOnlineOfflineSupported &&
              user.Access == SolmetorInSightSecurityAccess.Protected &&
              !user.OnlineOfflineEnabled)
          {
            flag |= USER_PROHIBIT_ONLINE_OFFLINE;
          }
        }

        bw.Write(flag);
      }

      for (int i = 0; i < MaxUserListLength_16; i++)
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

      for (int i = 0; i < MaxUserListLength_16; i++)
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

      for (int i = 0; i < MaxUserListLength_16; i++)
      {
        if (i < mUserlist.Count)
        {
          user = (SolmetorUser)mUserlist[i];
          bw.Write((byte)(user.CustomViewDefaultEnabled ? 0 : 1));
        }
        else
        {
          bw.Write((byte)0);
        }
      }
    }

    internal void ReadUserListBinary(IspReader br)
    {
      Clear();

      short lenMsgHeader = br.ReadInt16();
      short lenMsgUserListLength = br.ReadInt16();
      short numUsers = br.ReadInt16();
      short lenUserData = br.ReadInt16();

      MaxSensorUserListLength = (int)lenMsgUserListLength;
      UserListMsgHeaderLength = (int)lenMsgHeader;
      UserListMsgUserDataBlockLength = (int)lenUserData;

      for (int i = 0; i < numUsers; i++)
      {
        var userName = br.ReadString(16);
        br.ReadBytes(48);
        var password = br.ReadString(16);
        br.ReadBytes(48);
        var access = (int)br.ReadByte();
        bool ftpReadEnabled = br.ReadByte() != 0;
        bool ftpWriteEnabled = br.ReadByte() != 0;
        bool customViewDefaultEnabled = br.ReadByte() == 0;
        bool onlineOfflineEnabled = br.ReadByte() != 0;
        bool onlineJobSaveEnabled = br.ReadByte() != 0;
        br.ReadBytes(2);

        Add(new SolmetorUser(userName, password, (SolmetorInSightSecurityAccess)access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled, onlineOfflineEnabled, onlineJobSaveEnabled));
      }
    }

    internal void WriteUserListBinary(IspWriter bw)
    {
      bw.Write((byte)UserListMsgHeaderLength);
      bw.Write((byte)0);
      bw.Write((byte)MaxSensorUserListLength);
      bw.Write((byte)0);
      bw.Write((byte)mUserlist.Count);
      bw.Write((byte)0);
      bw.Write((byte)UserListMsgUserDataBlockLength);
      bw.Write((byte)0);

      for (int i = 0; i < mUserlist.Count; i++)
      {
        SolmetorUser user = mUserlist[i] as SolmetorUser;
        byte[] padOutHashEntry = new byte[48];

        bw.Write(user.Name, 16);
        bw.Write(padOutHashEntry, 0, 48);
        bw.Write(user.Password, 16);
        bw.Write(padOutHashEntry, 0, 48);
        bw.Write((byte)user.Access);
        bw.Write((byte)(user.FtpReadEnabled ? 1 : 0));
        bw.Write((byte)(user.FtpWriteEnabled ? 1 : 0));
        bw.Write((byte)(user.CustomViewDefaultEnabled ? 0 : 1));
        bw.Write((byte)(user.OnlineOfflineEnabled ? 1 : 0));
        bw.Write((byte)(user.OnlineJobSaveEnabled ? 1 : 0));
        bw.Write(padOutHashEntry, 0, 2);
      }
    }

    internal int UserDataLength
    {
      get { return mUserlist.Count * UserListMsgUserDataBlockLength; }
    }
  }

#pragma warning restore 1591
}
