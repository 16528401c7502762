using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net;
using System.Runtime.InteropServices;

using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor {

  /// <summary>
  /// Provides a collection of Cognex In-Sight sensors and other hosts.
  /// </summary>
  [Serializable()]
  [
   SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Semi-name change with respect to part of the API."),
   Guid("514A7EEA-09A1-430f-B0E6-7A8E34791E71")
  ]
  public sealed class SolmetorHostTableCollection : IEnumerable, ICloneable {
    /// <summary>
    /// Acceptable length for string fields.
    /// </summary>
    public const int MaxNameLength = 63;

    /// <summary>
    /// The maximum number of elements that this collection can contain.
    /// </summary>
    public const int MaxHostTableEntries = 32;

    /// <summary>
    /// Entries are kept sorted by ordinal Name order. This order is what WriteBinary writes.
    /// </summary>
    readonly ArrayList mHosts;

    /// <summary>
    /// Creates a new instance of the SolmetorHostTableCollection.
    /// </summary>
    public SolmetorHostTableCollection() {
      mHosts = new ArrayList();
    }

    /// <summary>
    /// Reads the sensor-list layout rather than the fixed host table; see ReadBinaryHostNames.
    /// </summary>
    internal SolmetorHostTableCollection(IspReader br) {
      mHosts = new ArrayList();
      ReadBinaryHostNames(br);
    }

    SolmetorHostTableCollection(SolmetorHostTableCollection original) {
      mHosts = new ArrayList();
      foreach (SolmetorHostTableEntry host in original)
        mHosts.Add(new SolmetorHostTableEntry(host));
    }

    /// <summary>
    /// Count of valid hosts in the collection.
    /// </summary>
    public int Count {
      get { return mHosts.Count; }
    }

    /// <summary>
    /// Returns the SolmetorHost at the specified index.
    /// </summary>
    public SolmetorHost this[int index] {
      get {
        // The index is passed straight to the ArrayList, so an out-of-range index throws.
        return (SolmetorHost) mHosts[index];
      }
    }

    /// <summary>
    /// Returns the SolmetorHost with the specified name.
    /// </summary>
    public SolmetorHostTableEntry this[String name] {
      get {
        // This lookup is case-insensitive. It throws on a null name, and the first match is
        // returned.
        name = name.ToLower(CultureInfo.InvariantCulture);
        for (int i = 0; i < mHosts.Count; i++) {
          SolmetorHostTableEntry host = (SolmetorHostTableEntry)mHosts[i];
          if (host != null &&
              host.Name.ToLower(CultureInfo.InvariantCulture).Equals(name))
            return host;
        }
        return null;
      }
    }

    /// <summary>
    /// Returns an enumerator that can iterate through the collection.
    /// </summary>
    public IEnumerator GetEnumerator() {
      return mHosts.GetEnumerator();
    }

    /// <summary>
    /// Adds a host to the collection.  This is the way to update the IP address in the host table collection.
    /// </summary>
    public void Add(SolmetorHost host) {

      if (host == null)
        throw new ArgumentNullException(Strings.NL("host"));

      if (host.Name == null || host.Name.Length == 0)
        throw new ArgumentException(Strings.InvalidHostName());

      int i;
      for (i = 0; i < mHosts.Count; i++) {
        // A host whose name matches case-insensitively is removed first, so adding the same name
        // again replaces the entry instead of duplicating it.
        if (((SolmetorHost)mHosts[i]).Matches(host)) {
          mHosts.RemoveAt(i);
          break;
        }
      }

      bool added = false;
      // Inserts before the first name that sorts after this one, which keeps the list ordered. The
      // comparison is culture-sensitive CompareTo, not the invariant match used above.
      for (int j = 0; j < mHosts.Count; j++) {
        if (((SolmetorHost)mHosts[j]).Name.CompareTo(host.Name) > 0) {
          mHosts.Insert(j, host);
          added = true;
          break;
        }
      }

      if (!added) {
        mHosts.Add(host);
      }
    }

    /// <summary>
    /// Adds a host to the collection.
    /// </summary>
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Add(object host) {
      Add((SolmetorHost)host);
    }

    /// <summary>
    /// Removes a host from the collection.
    /// </summary>
    public void Remove(SolmetorHost host) {
      mHosts.Remove(host);
    }

    /// <summary>
    /// Removes all hosts from the collection.
    /// </summary>
    public void Clear() {
      mHosts.Clear();
    }

    /// <summary>
    /// Returns a read-only copy of the collection.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SolmetorHost[] Items {
      get {
        SolmetorHost[] hostArray = new SolmetorHost[Count];
        mHosts.CopyTo(hostArray, 0);
        return hostArray;
      }
    }

    internal bool IsEqual(SolmetorHostTableCollection table) {
      if (table == null || table.Count != mHosts.Count)
        return false;

      for (int i = 0; i < mHosts.Count; i++) {
        // Entries are compared by position, so two tables with the same hosts are equal only if
        // they are in the same order.
        if (!((SolmetorHost)mHosts[i]).IsEqual(table[i]))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Layout: 32 name fields of 64 bytes, then 32 address fields of 16 bytes. Hosts past entry 32
    /// are not written.
    /// </summary>
    internal void WriteBinary(IspWriter bw) {
      SolmetorHost host;
      for (int i = 0; i < MaxHostTableEntries; i++) {
        if (i < mHosts.Count) {
          host = (SolmetorHost)(mHosts[i]);
          bw.Write(host.Name, SolmetorHost.MaxNameLengthWithNull);
        } else {
          bw.Write(Strings.NL("\0"), SolmetorHost.MaxNameLengthWithNull);
        }
      }

      for (int i = 0; i < MaxHostTableEntries; i++) {
        if (i < mHosts.Count) {
          host = (SolmetorHost)(mHosts[i]);
          if (host.IPAddress != null) {
            bw.Write(host.IPAddressString, 16);
          } else {
            bw.Write(Strings.NL("0.0.0.0"), 16);
          }
        } else {
          bw.Write(Strings.NL("\0"), 16);
        }
      }
    }

    internal void ReadBinary(IspReader br) {
      mHosts.Clear();
      string[] hostname = new string[MaxHostTableEntries];
      string[] ipaddress = new string[MaxHostTableEntries];
      int i;

      for (i = 0; i < MaxHostTableEntries; i++) {
        hostname[i] = br.ReadString(SolmetorHost.MaxNameLengthWithNull);
      }


      string addr = "";
      for (int j = 0; j < MaxHostTableEntries; j++) {
        addr = br.ReadString(16);

        addr = (addr.Equals(Strings.NL("0.0.0.0"))) ? "" : addr;
        ipaddress[j] = addr;
      }

      for (int j = 0; j < MaxHostTableEntries; j++) {
        if (hostname[j] != "") {
          try {
            if (ipaddress[j].Equals("")) {
              // Entries are added through Add, so they are re-sorted and duplicate names keep the
              // last one read. Entries that are invalid or unparsable are dropped silently.
              Add(new SolmetorHostTableEntry(hostname[j], null));
            } else {
              Add(new SolmetorHostTableEntry(hostname[j], IPAddress.Parse(ipaddress[j])));
            }
          } catch (Exception) {
            //do nothing w/ bad host entries
          }
        }
      }
    }

    void ReadBinaryHostNames(IspReader br) {
      // This 16-bit value is read only to skip it.
      br.ReadInt16();
      int hostCount = br.ReadInt32();
      for (int i = 0; i < hostCount; i++) {
        // One flag byte per record is skipped.
        br.ReadByte(); //flags;
        String address = br.ReadString(16);
        String name = br.ReadLabel();
        try {
          // Sensor entries with a bad name or address are skipped. A ReadString result that
          // IPAddress.Parse rejects throws FormatException, which is skipped as well.
          Add(new SolmetorHostTableEntry(name, IPAddress.Parse(address), SolmetorHostType.InSightSensor));
        } catch (ArgumentException) {
          continue;
        } catch (FormatException) {
          continue;
        }
      }
    }

    /// <summary>
    /// Creates a copy of the collection.
    /// </summary>
    public object Clone() {
      return new SolmetorHostTableCollection(this);
    }
  }
}
