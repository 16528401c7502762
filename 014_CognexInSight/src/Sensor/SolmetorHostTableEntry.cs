using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor {

  /// <summary>
  /// Defines a host name and address pair in the host tables.
  /// </summary>
  [Serializable]
  [Guid("2274D7A5-81A6-447a-99AC-2523447EBF8D")]
  public class SolmetorHostTableEntry : SolmetorHost, ICloneable {

    /// <summary>
    /// Creates an instance of a host table entry with localhost set as the defaults.
    /// </summary>
    public SolmetorHostTableEntry()
      : base("", IPAddress.Parse(Strings.NL("127.0.0.1")), SolmetorHostType.HostTableEntry) {
    }

    /// <summary>
    /// Creates an instance of a host table entry for the supplied host name and host address.
    /// </summary>
    public SolmetorHostTableEntry(string name, IPAddress address)
      : base(name, address, SolmetorHostType.HostTableEntry) {
    }

    /// <summary>
    /// Creates an instance of a host table entry for the supplied host name, host address and host type.
    /// </summary>
    public SolmetorHostTableEntry(string name, IPAddress address, SolmetorHostType type)
      : base(name, address, type) {
    }

    /// <summary>
    /// The copy constructor shares the IPAddress reference; the subtype is not copied.
    /// </summary>
    internal SolmetorHostTableEntry(SolmetorHostTableEntry original)
      : base(original) {
    }

    internal override Object InternalClone() {
      return new SolmetorHostTableEntry(this);
    }

    internal override bool IsEqual(object obj) {
      if (obj == null || GetType() != obj.GetType())
        return false;

      // The exact-type check here means an entry is never equal to a plain SolmetorHost with the same
      // fields.
      return base.IsEqual((SolmetorHost)obj);
    }

    /// <summary>
    /// Sets the host name.
    /// </summary>
    public void SetName(String name) {
      InternalSetName(name);
    }

    /// <summary>
    /// Sets the host IP address from a valid IPAddress object.
    /// </summary>
    [ComVisible(false)]
    public void SetIPAddress(IPAddress ipAddress) {
      InternalSetIPAddress(ipAddress);
    }

    /// <summary>
    /// Sets the host IP address from a valid IP address string.
    /// </summary>
    public void SetIPAddressString(string ipAddress) {
      // A null or empty string clears the address. A malformed string throws from IPAddress.Parse.
      if (ipAddress == null || ipAddress.Length == 0) {
        InternalSetIPAddress(null);
      } else {
        InternalSetIPAddress(IPAddress.Parse(ipAddress));
      }
    }

    /// <summary>
    /// XML serialization reads and writes the name through this property, so deserialized names go
    /// through the same validation as SetName.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlElement("Name")]
    [ComVisible(false)]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This is used for serialization only.")]
    [SuppressMessage("Microsoft.Globalization", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This is used for serialization only.")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "This is used for serialization only.")]
    public string InternalName {
      get { return Name; }
      set { SetName(value); }
    }

    /// <summary>
    /// An empty string is written for a null address, and reading it back sets the address to null.
    /// </summary>
    [XmlElement("IPAddress")]
    [ComVisible(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "This is used for serialization only.")]
    public string InternalIPAddress {
      get { return IPAddressString; }
      set { SetIPAddressString(value); }
    }
  }
}
