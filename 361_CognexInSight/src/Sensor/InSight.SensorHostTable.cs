namespace Cognex.InSight.Sensor
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Net;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Xml.Serialization;

	using Cognex.InSight.Internal;
	using Cognex.InSight.Resources;

	/// <summary>
	/// Encapsulates a collection of host table entries.
	/// </summary>
	/// <remarks>
	/// A host table collection stores all of the host table entries. Each host table
	/// entry represents an individual sensor.
	/// </remarks>
	[Serializable]
	[Guid("514A7EEA-09A1-430f-B0E6-7A8E34791E71")]
	public sealed class SolmetorHostTableCollection : IEnumerable, ICloneable
	{
		/// <summary>
		/// Kept sorted by name through Add, and WriteBinary depends on that order.
		/// </summary>
		private readonly ArrayList mHosts;

		/// <summary>
		/// The maximum length of any host name.
		/// </summary>
		public const int MaxNameLength = 63;

		/// <summary>
		/// The maximum number of hosts a host table collection can store.
		/// </summary>
		public const int MaxHostTableEntries = 32;

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorHostTableCollection"/> class.
		/// </summary>
		public SolmetorHostTableCollection()
		{
			mHosts = new ArrayList();
		}

		internal SolmetorHostTableCollection(IspReader br)
		{
			mHosts = new ArrayList();
			ReadBinaryHostNames(br);
		}

		/// <summary>
		/// Deep copy: each entry is rebuilt, so changing the clone leaves the original alone.
		/// </summary>
		SolmetorHostTableCollection(SolmetorHostTableCollection original)
		{
			mHosts = new ArrayList();
			foreach (SolmetorHostTableEntry entry in original)
			{
				mHosts.Add(new SolmetorHostTableEntry(entry));
			}
		}

		/// <summary>
		/// Gets the number of hosts in the host table.
		/// </summary>
		/// <value>
		/// The numbers of hosts in the host table.
		/// </value>
		public int Count
		{
			get { return mHosts.Count; }
		}

		/// <summary>
		/// Gets the host at the specified location in the host table.
		/// </summary>
		/// <value>
		/// The host at the specified location.
		/// </value>
		/// <param name="index">The zero-based index of the host to get.</param>
		public SolmetorHost this[int index]
		{
			get
			{
				return ((SolmetorHost) mHosts[index]);
			}
		}

		/// <summary>
		/// Get a host table entry by name.
		/// </summary>
		/// <value>
		/// the host table entry. <b>null</b> -- no host table entries for the name.
		/// </value>
		/// <param name="name">The name of the host to get.</param>
		public SolmetorHostTableEntry this[string name]
		{
			get
			{
				// Lower-cased with the invariant culture so the lookup ignores case the same way
				// on every machine.
				name = name.ToLower(CultureInfo.InvariantCulture);
				for (int i = 0; i < mHosts.Count; ++i)
				{
					SolmetorHostTableEntry entry = (SolmetorHostTableEntry) mHosts[i];
					// The name comparison is case-insensitive here, but Add sorts with a
					// culture-sensitive CompareTo, so lookup and ordering can treat names
					// differently.
					if ((entry != null) && entry.Name.ToLower(CultureInfo.InvariantCulture).Equals(name))
					{
						return entry;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through the
		/// <see cref="SolmetorHostTableCollection"/> collection.
		/// </summary>
		/// <returns>
		/// An <see cref="IEnumerator"/> objects that can be used to iterate
		/// through the collection.
		/// </returns>
		public IEnumerator GetEnumerator()
		{
			return mHosts.GetEnumerator();
		}

		/// <summary>
		/// Adds a host to the host table collection.
		/// </summary>
		/// <param name="host">The host to add.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// <para><paramref name="host"/>is null.</para>
		/// </exception>
		public void Add(SolmetorHost host)
		{
			if (host == null)
			{
				throw new ArgumentNullException("host");
			}
			// Rejected because an empty name would be written as a blank slot, which ReadBinary
			// skips.
			if ((host.Name == null) || (host.Name.Length == 0))
			{
				throw new ArgumentException(InSight.InvalidHostName);
			}

			// Removes at most one existing host that Matches the new one, so re-adding a host
			// replaces it instead of making a duplicate.
			for (int i = 0; i < mHosts.Count; ++i)
			{
				if (((SolmetorHost) mHosts[i]).Matches(host))
				{
					mHosts.RemoveAt(i);
					break;
				}
			}

			bool added = false;
			// Inserts before the first name that sorts after the new one, which keeps the list
			// sorted; equal names go after the existing ones.
			for (int i = 0; i < mHosts.Count; ++i)
			{
				if (((SolmetorHost) mHosts[i]).Name.CompareTo(host.Name) > 0)
				{
					mHosts.Insert(i, host);
					added = true;
					break;
				}
			}
			if (added == false)
			{
				mHosts.Add(host);
			}
		}

		/// <summary>
		/// Adds a host to the host table collection.
		/// </summary>
		/// <param name="host">The <see cref="SolmetorHost"/> object to add to the host table collection.</param>
		/// <exception cref="T:System.ArgumentNullException">
		/// <para><paramref name="host"/>is null.</para>
		/// </exception>
		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void Add(object host)
		{
			Add((SolmetorHost) host);
		}

		/// <summary>
		/// Removes the specified host from the collection.
		/// </summary>
		/// <param name="host">The host to remove from the collection.</param>
		public void Remove(SolmetorHost host)
		{
			mHosts.Remove(host);
		}

		/// <summary>
		/// Removes all elements from the host table collection.
		/// </summary>
		public void Clear()
		{
			mHosts.Clear();
		}

		/// <summary>
		/// Gets an array containing a copy of the elements in the <see cref="SolmetorHostTableCollection"/>.
		/// </summary>
		/// <value>
		/// A array of <see cref="SolmetorHost"/> elements.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorHost[] Items
		{
			get
			{
				SolmetorHost[] items = new SolmetorHost[Count];
				mHosts.CopyTo(items, 0);
				return items;
			}
		}

		internal bool IsEqual(SolmetorHostTableCollection table)
		{
			if ((table == null) || (table.Count != mHosts.Count))
			{
				return false;
			}

			for (int i = 0; i < mHosts.Count; ++i)
			{
				if (!((SolmetorHost) mHosts[i]).IsEqual(table[i]))
				{
					return false;
				}
			}

			return true;
		}

		internal void WriteBinary(IspWriter bw)
		{
			SolmetorHost host;

			// Fixed layout: 32 name slots of 64 bytes each, followed by 32 address slots of 16
			// bytes each, so the block is always 2560 bytes and hosts past the 32nd are not
			// written.
			for (int i = 0; i < MaxHostTableEntries; i++)
			{
				if (i < mHosts.Count)
				{
					host = ((SolmetorHost)mHosts[i]);
					bw.Write(host.Name, 64);
				}
				else
				{
					bw.Write("\0", 64);
				}
			}

			for (int i = 0; i < MaxHostTableEntries; i++)
			{
				if (i < mHosts.Count)
				{
					host = ((SolmetorHost)mHosts[i]);
					if (host.IPAddress != null)
					{
						bw.Write(host.IPAddressString, 16);
					}
					else
					{
						bw.Write("0.0.0.0", 16);
					}
				}
				else
				{
					bw.Write("\0", 16);
				}
			}
		}

		// just hosts, no attributes
		internal void ReadBinary(IspReader br)
		{
			string[] fields1 = new string[SolmetorHostTableCollection.MaxHostTableEntries];
			string[] fields2 = new string[SolmetorHostTableCollection.MaxHostTableEntries];

			// The table is cleared before reading, so it holds only what the block contains, and
			// the block is read in full even when parsing fails.
			mHosts.Clear();

			for (int i = 0; i < SolmetorHostTableCollection.MaxHostTableEntries; i++)
			{
				fields1[i] = br.ReadString(64);
			}

			string ipAddress = "";
			for (int i = 0; i < SolmetorHostTableCollection.MaxHostTableEntries; i++)
			{
				ipAddress = br.ReadString(16);
				ipAddress = (ipAddress.Equals("0.0.0.0")) ? "" : ipAddress;
				fields2[i] = ipAddress;
			}

			// Slots with blank names are skipped. Entries that fail to parse are dropped silently,
			// so a bad record does not stop the read.
			for (int i = 0; i < SolmetorHostTableCollection.MaxHostTableEntries; ++i)
			{
				if (fields1[i] != "")
				{
					try
					{
						if (fields2[i].Equals(""))
						{
							this.Add(new SolmetorHostTableEntry(fields1[i], null));
						}
						else
						{
							this.Add(new SolmetorHostTableEntry(fields1[i], IPAddress.Parse(fields2[i])));
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		// no padding between name and IP, no DNS names
		void ReadBinaryHostNames(IspReader br)
		{
			// Two-byte header value that is read and ignored; the 32-bit count that follows sets
			// how many records come next.
			br.ReadInt16();
			int nr = br.ReadInt32();
			for (int i = 0; i < nr; i++)
			{
				// The type byte is consumed to stay aligned with the stream, but every entry is
				// created as an InSightSensor.
				int type = br.ReadByte();
				string ip = br.ReadString(16);
				string name = br.ReadLabel();
				try
				{
					this.Add(new SolmetorHostTableEntry(name, IPAddress.Parse(ip), SolmetorHostType.InSightSensor));
				}
				catch (ArgumentException)
				{
				}
				catch (FormatException)
				{
				}
			}
		}

		/// <summary>
		/// Creates a copy of the host table.
		/// </summary>
		/// <returns>A copy of the host table.</returns>
		public object Clone()
		{
			return new SolmetorHostTableCollection(this);
		}
	}
}
