/*
 * Defines a color map as an ordered list of from/to color pairs with its own binary format, an
 * entry struct that compares by ARGB value, and two tag-data classes that live under fixed keys in
 * a SolmetorTag, plus a capabilities object built from an attribute dictionary. Both tag classes
 * work the same way. FromTag finds the stored value under the class key. A raw SolmetorTagReader
 * found there is parsed once by the reader constructor and stored back under the same key, so
 * later lookups return that same parsed instance. Output goes through ShouldWrite and Write, which
 * emit the named fields that the reader constructor reads back.
 */
namespace Cognex.InSight
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Cognex.InSight.Internal;
    using System.Drawing;
    using System.IO;

	[Serializable]
    [System.Runtime.InteropServices.Guid("2FF1C775-CE10-4508-999F-4BBE1AD16ABD")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorColorMap : ICollection<SolmetorColorMapEntry>
    {
        /// <summary>
        /// Entries keep insertion order and Add does no duplicate check. This order is what
        /// WriteBinary emits and ReadBinary restores.
        /// </summary>
        private readonly List<SolmetorColorMapEntry> mEntries = new List<SolmetorColorMapEntry>();

        public SolmetorColorMap()
        {
        }

        internal SolmetorColorMap(BinaryReader reader)
        {
	        ReadBinary(reader);
        }

        public void Add(SolmetorColorMapEntry item)
        {
            mEntries.Add(item);
        }

        public void Add(Color from, Color to)
        {
            mEntries.Add(new SolmetorColorMapEntry {From=from, To=to});
        }

        public void Clear()
        {
            mEntries.Clear();
        }

        /// <summary>
        /// List lookup uses the entry's IEquatable implementation, so Contains and Remove match
        /// entries by ARGB numbers, not by Color identity or name.
        /// </summary>
        public bool Contains(SolmetorColorMapEntry item)
        {
            return mEntries.Contains(item);
        }

        public void CopyTo(SolmetorColorMapEntry[] array, int arrayIndex)
        {
            mEntries.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get {return mEntries.Count; }
        }

        /// <summary>
        /// This is an explicit implementation, so it is visible only through the interface; it is
        /// always false because every mutator is open.
        /// </summary>
        bool ICollection<SolmetorColorMapEntry>.IsReadOnly
        {
            get {return false; }
        }

        public bool Remove(SolmetorColorMapEntry item)
        {
            return mEntries.Remove(item);
        }

        public IEnumerator<SolmetorColorMapEntry> GetEnumerator()
        {
            return mEntries.GetEnumerator();
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return mEntries.GetEnumerator();
        }

	    /// <summary>
	    /// The format is an Int32 count followed by that many pairs of Int32 ARGB values. Entries
	    /// are appended to existing ones, not replaced. A count of zero or a negative count reads
	    /// nothing more, because count-- &gt; 0 fails at once. A count of 2 reads four more ints.
	    /// </summary>
	    internal void ReadBinary(BinaryReader reader)
	    {
		    var count = reader.ReadInt32();
		    while (count-- > 0)
		    {
				// FromArgb yields an unnamed color, and the alpha is kept.
				var key = Color.FromArgb(reader.ReadInt32());
		   		var value = Color.FromArgb(reader.ReadInt32());
		   		Add(key, value);
	    	}
	    }

		/// <summary>
		/// This mirrors ReadBinary byte for byte and writes 4 + 8 × Count bytes, so three entries
		/// take 28 bytes.
		/// </summary>
		internal void WriteBinary(BinaryWriter writer)
		{
			writer.Write(mEntries.Count);
			foreach (var entry in mEntries)
			{
				writer.Write(entry.From.ToArgb());
				writer.Write(entry.To.ToArgb());
			}
		}
	}

	[Serializable]
	[System.Runtime.InteropServices.Guid("A49B29F4-77B8-4B0D-A5BC-7CB8D0BEBED5")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public struct SolmetorColorMapEntry : IEquatable<SolmetorColorMapEntry>
	{
		/// <summary>
		/// These are public mutable fields. A default entry holds Color.Empty twice, which is ARGB
		/// 0.
		/// </summary>
		public Color From;
		public Color To;

		/// <summary>
		/// Only ARGB values are compared. Color.Red and Color.FromArgb(Color.Red.ToArgb()) count as
		/// equal here even though Color.Equals would differ, which keeps equality consistent with
		/// GetHashCode.
		/// </summary>
		private bool IsEqual(SolmetorColorMapEntry other)
		{
			var val = From.ToArgb();
			var otherVal = other.From.ToArgb();
			if (val != otherVal)
			{
				return false;
			}
			val = To.ToArgb();
			otherVal = other.To.ToArgb();
			return val == otherVal;
		}

		public override bool Equals(object obj)
		{
			// The nullable 'as' yields no value for null or any other type, which gives false. A
			// boxed entry unboxes and is compared.
			var other = obj as SolmetorColorMapEntry?;
			return !other.HasValue ? false : IsEqual(other.Value);
		}

		/// <summary>
		/// Default unchecked arithmetic lets overflow wrap. For two ARGB-0 colors, 23 becomes
		/// 23×31+0 = 713, then 713×31+0 = 22103.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 23;
			hash = (hash * 31) + From.ToArgb();
			hash = (hash * 31) + To.ToArgb();
			return hash;
		}

		bool IEquatable<SolmetorColorMapEntry>.Equals(SolmetorColorMapEntry other)
		{
			return IsEqual(other);
		}
	}


	[Serializable]
	[System.Runtime.InteropServices.ComVisible( false )]
	public sealed class SolmetorColorMapArrayTag : ISolmetorTagData, ICloneable
	{
		private const string TagKey = "CLRMAP";

		private const string IndexKey = "IDX";
		private const string ColorMapsKey = "MAPS";

		/// <summary>
		/// The index is untyped. It is written with WriteObject and read back as whatever object
		/// the reader returns.
		/// </summary>
		private object mIndex;
		private List<SolmetorColorMap> mColorMaps = new List<SolmetorColorMap>();

		/// <summary>
		/// A null tag, a missing entry or an unrecognized entry type returns null. Because the
		/// parsed object replaces the reader in the tag, changes made to the returned instance are
		/// seen by later callers.
		/// </summary>
		public static SolmetorColorMapArrayTag FromTag(SolmetorTag tag)
		{
			if (tag == null)
			{
				return null;
			}
			var data = tag[TagKey];
			if (data == null)
			{
				return null;
			}
			var mapTag = data as SolmetorColorMapArrayTag;
			if (mapTag != null)
			{
				return mapTag;
			}
			var reader = data as SolmetorTagReader;
			if (reader != null)
			{
				mapTag = new SolmetorColorMapArrayTag(reader);
				tag[TagKey] = mapTag;
				return mapTag;
			}
			return null;
		}

		public static void ToTag(SolmetorTag tag, SolmetorColorMapArrayTag mapTag)
		{
			tag[TagKey] = mapTag;
		}

		public SolmetorColorMapArrayTag()
		{
		}

		/// <summary>
		/// The list is new but holds the same SolmetorColorMap instances, so editing a map through
		/// the copy also changes it in the original.
		/// </summary>
		public SolmetorColorMapArrayTag(SolmetorColorMapArrayTag other)
		{
			mIndex = other.mIndex;
			mColorMaps = new List<SolmetorColorMap>(other.mColorMaps);
		}

		/// <summary>
		/// The constructor reads name/value pairs until Next returns null. Unknown names are
		/// skipped, and a repeated name overwrites the earlier value. The MAPS value must cast to
		/// IEnumerable&lt;SolmetorColorMap&gt;, or an InvalidCastException is thrown.
		/// </summary>
		public SolmetorColorMapArrayTag(SolmetorTagReader reader)
		{
			string name;
			object value;
			while((name = reader.Next(out value)) != null)
			{
				switch (name)
				{
					case ColorMapsKey:
						mColorMaps = new List<SolmetorColorMap>((IEnumerable<SolmetorColorMap>)value);
						break;
					case IndexKey:
						mIndex = value;
						break;
				}
			}
		}

		bool ISolmetorTagData.ShouldWrite
		{
			get
			{
				// A tag with an index but no maps is not written at all.
				return mColorMaps != null && mColorMaps.Count > 0;
			}
		}

		void ISolmetorTagData.Write(SolmetorTagWriter writer)
		{
            // The index is written first, then a snapshot array of the maps.
            writer.WriteObject(IndexKey, mIndex);
			writer.Write(ColorMapsKey, mColorMaps.ToArray());
		}

		public object Index
		{
			get { return mIndex; }
			set { mIndex = value; }
		}

		/// <summary>
		/// This iterator is lazy. Changing the list during enumeration makes the List enumerator
		/// throw InvalidOperationException.
		/// </summary>
		public IEnumerable<SolmetorColorMap> ColorMaps
		{
			get
			{
				if (mColorMaps == null)
				{
					yield break;
				}
				foreach (var colorMap in mColorMaps)
				{
					yield return colorMap;
				}
			}
		}

		public SolmetorColorMap GetColorMap(int index)
		{
			// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
			return mColorMaps[index];
		}

		public SolmetorColorMap SafeGetColorMap(int index)
		{
			if (mColorMaps.Count == 0)
			{
				return null;
			}
			// The index is clamped into range. With three maps, -5 becomes 0, 7 becomes 2 and 1
			// stays 1.
			index = Math.Max(0, Math.Min(index, mColorMaps.Count-1));
			return GetColorMap(index);
		}

		public void AddColorMap(SolmetorColorMap map)
		{
			mColorMaps.Add(map);
		}

		public void SetColorMaps(IEnumerable<SolmetorColorMap> maps)
		{
			// The sequence is copied into a new list, so later changes to the source collection
			// have no effect here.
			mColorMaps = new List<SolmetorColorMap>(maps);
		}

		public void ClearColorMaps()
		{
			mColorMaps.Clear();
		}

       object ICloneable.Clone()
       {
           // The clone is shallow, through the copy constructor.
           return new SolmetorColorMapArrayTag(this);
       }
   }


    [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SolmetorAdvancedCapabilities
    {
        /// <summary>
        /// These are the dictionary keys that Create reads.
        /// </summary>
        public static string FENVAVEL_Mode = "FENVAVEL Mode";
        public static string Secure_Mode = "Secure Mode";
        public static string FENVAVEL_Primary_Server = "FENVAVEL Primary Server";
        public static string Improved_Password_Encryption = "Improved Password Encryption";

        /// <summary>
        /// These fields are set only by the six-argument constructor. The parameterless one leaves
        /// every flag false and the server null.
        /// </summary>
        private readonly bool _improvedEncryptionSupported;
        private readonly bool _fenvavelSupported;
        private readonly bool _secureModeSupported;
        private readonly bool _fenvavelMode;
        private readonly bool _secureMode;
        private readonly Uri _fenvavelServer;

        public SolmetorAdvancedCapabilities( bool fenvavelMode, bool secureMode, Uri fenvavelServer, bool fenvavelSupported, bool secureModeSupported, bool improvedEncryptionSupported )
        {
            _fenvavelMode = fenvavelMode;
            _secureMode = secureMode;
            _fenvavelServer = fenvavelServer;
            _fenvavelSupported = fenvavelSupported;
            _secureModeSupported = secureModeSupported;
            _improvedEncryptionSupported = improvedEncryptionSupported;
        }

        public SolmetorAdvancedCapabilities()
        {
        }

        public bool ImprovedEncryptionSupported
        {
            get { return _improvedEncryptionSupported; }
        }

        public bool FenvavelSupported
        {
            get { return _fenvavelSupported; }
        }

        public bool SecureModeSupported
        {
            get { return _secureModeSupported; }
        }

        public bool FenvavelMode
        {
            get { return _fenvavelMode; }
        }

        public bool SecureMode
        {
            get { return _secureMode; }
        }

        public Uri FenvavelServer
        {
            get { return _fenvavelServer; }
        }

        /// <summary>
        /// Modes are checked in priority order: first the FENVAVEL mode, then secure mode, then
        /// improved encryption. The first key whose value is a boxed true wins, and a null or
        /// non-bool value counts as false. For example, Secure Mode true plus Improved Password
        /// Encryption true gives the Secure result with all three supported flags set. When none is
        /// true, the result is null.
        /// </summary>
        public static SolmetorAdvancedCapabilities Create( IDictionary attributes )
        {
            if ( ( attributes[ FENVAVEL_Mode ] as bool? ) ?? false )
            {
                return Fenvavel( ( attributes[ FENVAVEL_Mode ] as bool? ) ?? false, new Uri( "ldap://" + ( string )attributes[ FENVAVEL_Primary_Server ] ) );
            }

            if ( ( attributes[ Secure_Mode ] as bool? ) ?? false )
            {
                return Secure( ( attributes[ Secure_Mode ] as bool? ) ?? false, new Uri( "ldap://" + ( string )attributes[ FENVAVEL_Primary_Server ] ) );
            }

            if ( ( attributes[ Improved_Password_Encryption ] as bool? ) ?? false )
            {
                return ImprovedEncryption();
            }

            return null;
        }

        /// <summary>
        /// Only improved encryption is supported, with no mode active and no server.
        /// </summary>
        private static SolmetorAdvancedCapabilities ImprovedEncryption()
        {
            return new SolmetorAdvancedCapabilities( false, false, null, false, false, true );
        }

        /// <summary>
        /// FENVAVEL and improved encryption are supported, but secure mode is not.
        /// </summary>
        private static SolmetorAdvancedCapabilities Fenvavel( bool inFenvavelMode, Uri server )
        {
            return new SolmetorAdvancedCapabilities( inFenvavelMode, false, server, true, false, true );
        }

        /// <summary>
        /// All three features are supported, with only secure mode active.
        /// </summary>
        private static SolmetorAdvancedCapabilities Secure( bool inSecureMode, Uri server )
        {
            return new SolmetorAdvancedCapabilities( false, inSecureMode, server, true, true, true );
        }
    }

    [Serializable]
    [System.Runtime.InteropServices.ComVisible( false )]
    public sealed class SolmetorCellLocationOffsetTag : ISolmetorTagData, ICloneable
    {
        private const string TagKey = "LOCOFF";

        private const string IDKey = "ID";
        private const string OffsetKey = "OFF";

        private string mID;
        private SolmetorCellLocationOffset mOffset;

        /// <summary>
        /// Lookup follows the same rules as the color map tag: null for a null tag, a missing entry
        /// or an unrecognized type, and a reader is parsed once and cached back under the key.
        /// </summary>
        public static SolmetorCellLocationOffsetTag FromTag(SolmetorTag tag)
        {
            if (tag == null)
            {
                return null;
            }
            var data = tag[TagKey];
            if (data == null)
            {
                return null;
            }
            var offsetTag = data as SolmetorCellLocationOffsetTag;
            if (offsetTag != null)
            {
                return offsetTag;
            }
            var reader = data as SolmetorTagReader;
            if (reader != null)
            {
                offsetTag = new SolmetorCellLocationOffsetTag(reader);
                tag[TagKey] = offsetTag;
                return offsetTag;
            }
            return null;
        }

        public static void ToTag(SolmetorTag tag, SolmetorCellLocationOffsetTag offsetTag)
        {
            tag[TagKey] = offsetTag;
        }

        public SolmetorCellLocationOffsetTag()
        {
        }

        public SolmetorCellLocationOffsetTag(SolmetorCellLocationOffsetTag other)
        {
            mID = other.mID;
            mOffset = other.mOffset;
        }

        /// <summary>
        /// ID is read with 'as string', so a non-string value gives null. Offset uses a direct
        /// cast, which throws InvalidCastException on a value of another type.
        /// </summary>
        public SolmetorCellLocationOffsetTag(SolmetorTagReader reader)
        {
            string name;
            object value;
            while ((name = reader.Next(out value)) != null)
            {
                switch (name)
                {
                    case IDKey:
                        this.ID = value as string;
                        break;
                    case OffsetKey:
                        this.Offset = (SolmetorCellLocationOffset)value;
                        break;
                }
            }
        }

        /// <summary>
        /// A null or empty ID suppresses writing even when an offset is set.
        /// </summary>
        bool ISolmetorTagData.ShouldWrite
        {
            get
            {
                return !string.IsNullOrEmpty(mID);
            }
        }

        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            // The guard is repeated so that Write emits nothing even when called without checking
            // ShouldWrite. When it does write, ID and offset are always written together.
            if (!string.IsNullOrEmpty(mID))
            {
                writer.Write(IDKey, mID);
                writer.Write(OffsetKey, mOffset);
            }
        }

        /// <summary>
        /// Setting this to null or an empty string stops the tag from being written.
        /// </summary>
        public string ID
        {
            get
            {
                return mID;
            }
            set
            {
                mID = value;
            }
        }

        public SolmetorCellLocationOffset Offset
        {
            get
            {
                return mOffset;
            }
            set
            {
                mOffset = value;
            }
        }

        object ICloneable.Clone()
        {
            return new SolmetorCellLocationOffsetTag(this);
        }
    }
}
