namespace Cognex.InSight.Sensor
{
	using System;
	using System.ComponentModel;
	using System.Net;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;

	using Cognex.InSight.Internal;
	using Cognex.InSight.Resources;

	/// <summary>
	/// Encapsulates a host table entry.
	/// </summary>
	[Serializable]
	[Guid("2274D7A5-81A6-447a-99AC-2523447EBF8D")]
	public class SolmetorHostTableEntry : SolmetorHost, ICloneable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorHostTableEntry"/> class.
		/// </summary>
		public SolmetorHostTableEntry() : base("", IPAddress.Parse("127.0.0.1"), SolmetorHostType.HostTableEntry)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorHostTableEntry"/> class.
		/// </summary>
		/// <param name="name">The host name.</param>
		/// <param name="address">The host IP address.</param>
		public SolmetorHostTableEntry(string name, IPAddress address) : this(name, address, SolmetorHostType.HostTableEntry)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorHostTableEntry"/> class.
		/// </summary>
		/// <param name="name">The host name.</param>
		/// <param name="address">The host IP address.</param>
		/// <param name="type">The host type.</param>
		public SolmetorHostTableEntry(string name, IPAddress address, SolmetorHostType type) : base(name, address, type)
		{
		}

		/// <summary>
		/// Copies the icon and auto-resolve flags, which the base copy constructor does not take.
		/// </summary>
		internal SolmetorHostTableEntry(SolmetorHostTableEntry original) : base(original)
		{
			this.IconType = original.IconType;
			this.AutoResolve = original.AutoResolve;
		}

		internal override object InternalClone()
		{
			return new SolmetorHostTableEntry(this);
		}

		internal override bool IsEqual(object obj)
		{
			// Needs the exact runtime type, so an entry never counts as equal to a plain SolmetorHost
			// or to a subclass.
			if ((obj == null) || (GetType() != obj.GetType()))
			{
				return false;
			}

			return (base.IsEqual((SolmetorHost) obj));
		}

		/// <summary>
		/// Sets the name of the host.
		/// </summary>
		/// <param name="name">The host name.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// <para><paramref name="name"/>is null.</para>
		/// </exception>
		/// <exception cref="T:System.ArgumentException">
		/// <para><paramref name="name"/> exceeds the maximum allowable length.</para>
		/// <para>-or-</para>
		/// <para><paramref name="name"/> contains invalid characters.</para>
		/// </exception>
		public void SetName(string name)
		{
			InternalSetName(name);
		}

		/// <summary>
		/// Sets the IP address.
		/// </summary>
		/// <param name="ipAddress">The host IP address.</param>
		/// <exception cref="T:System.ArgumentException">
		/// <para><paramref name="ipAddress"/>is not a valid IP address.</para>
		/// </exception>
		[ComVisible(false)]
		public void SetIPAddress(IPAddress ipAddress)
		{
			InternalSetIPAddress(ipAddress);
		}

		/// <summary>
		/// Sets the IP address.
		/// </summary>
		/// <param name="ipAddress">The host IP address.</param>
		/// <exception cref="T:System.FormatException">
		/// <para><paramref name="ipAddress"/>represents an host IP address that is invalid.</para>
		/// </exception>
		public void SetIPAddressString(string ipAddress)
		{
			// Null or empty clears the address; anything else must parse, or IPAddress.Parse
			// throws FormatException.
			if ((ipAddress == null) || (ipAddress.Length == 0))
			{
				InternalSetIPAddress(null);
			}
			else
			{
				InternalSetIPAddress(IPAddress.Parse(ipAddress));
			}
		}

		/// <summary>
		/// Gets or sets the name of the host.
		/// </summary>
		/// <value>The name of the host.</value>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("Name")]
		public string InternalName
		{
			// XML serialization goes through the setter, so a name read from XML is checked the
			// same way SetName checks it.
			get
			{
				return Name;
			}
			set
			{
				SetName(value);
			}
		}

		/// <summary>
		/// Gets or sets the IP address. The IP address represented as a string.
		/// </summary>
		/// <value>The IP address of the host represented as a string.</value>
		/// <exception cref="T:System.FormatException">
		/// <para><paramref name="value"/>represents an host IP address that is invalid.</para>
		/// </exception>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("IPAddress")]
		public string InternalIPAddress
		{
			get
			{
				return (IPAddressString);
			}
			// Routed through SetIPAddressString, so an empty XML element gives a null address.
			set
			{
				SetIPAddressString(value);
			}
		}

		/// <summary>
		/// Gets or sets the icon type.
		/// </summary>
		/// <value>A <see cref="SolmetorSensorIconType"/> that represents the icon.</value>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("Icon")]
		public SolmetorSensorIconType IconType
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether the host name of this entry is resolved automatically.
		/// </summary>
		/// <value>True to resolve the host name automatically; false (default) otherwise.</value>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		[XmlElement("AutoResolve")]
		public bool AutoResolve
		{
			get;
			set;
		}
	}
}
