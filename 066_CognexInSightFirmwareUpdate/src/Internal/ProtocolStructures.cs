/*
 * Holds the binary reading side of the ISP protocol and an IPsec rule collection. `IspReader`
 * extends `BinaryReader` with the language-specific text encoding. It adds zero-terminated and
 * fixed-width string reads, 4-byte alignment skipping and helpers that fill caller-supplied
 * arrays. `SolmetorIPsecRuleCollection` keeps rules sorted by ascending precedence as they are
 * added. It compares collections element by element and deep-copies them by cloning each rule. Its
 * `ReadBinary` clears the list and walks a length-prefixed table of fixed-size rule records taken
 * from an `IspReader`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Launcher.Sdk;
using SolmetorIPsecRule = Cognex.Launcher.Sdk.InSight.Internal.SolmetorIPsecRule;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    [Serializable]
    [ComVisible(false)]
    public sealed class IspReader : BinaryReader, IDisposable
    {
        /// <summary>
        /// The same language-derived encoding is handed to the base reader and kept in `mEncoding`
        /// for the string helpers.
        /// </summary>
        public IspReader(Stream ms, CognexLanguage lang)
            : base(ms, InSightEncoding.GetEncoding(lang))
        {
            // Null unless the stream is a `TelvarenMemoryStream`; that decides which path
            // `ReadLabel` takes.
            mTelvarenMemoryStream = ms as Cognex.Telvaren.Serialization.Implementation.TelvarenMemoryStream;

            mLanguage = lang;
            mEncoding = InSightEncoding.GetEncoding(mLanguage);
        }

        /// <summary>
        /// Gets the Language that the reader is using to read the stream
        /// </summary>
        /// <value>The Language that the reader is using to read the stream.</value>
        public CognexLanguage Language { get { return mLanguage; } }

        /// <summary>
        /// With a Telvaren stream the read is delegated to it. Otherwise bytes are read up to and
        /// including a zero byte, and the zero is consumed but not decoded. Running out of stream
        /// before a zero throws `EndOfStreamException` from `ReadByte`.
        /// </summary>
        public string ReadLabel()
        {
            if (mTelvarenMemoryStream != null)
                return mTelvarenMemoryStream.ReadString(mEncoding);

            var list = new List<byte>();
            while (true)
            {
                var data = ReadByte();
                if (data == 0) break;
                list.Add(data);
            }
            return mEncoding.GetString(list.ToArray(), 0, list.Count);
        }

        /// <summary>
        /// Advances to the next multiple of 4. At position 13, 13 &amp; 3 = 1, so 3 bytes are
        /// skipped to reach 16. At position 16 nothing moves.
        /// </summary>
        public void ReadPadding()
        {
            var mod32 = ((int)BaseStream.Position) & 3;
            if (mod32 != 0)
            {
                BaseStream.Position += 4 - mod32;
            }
        }

        /// <summary>
        /// A null array returns false and reads nothing. Otherwise one element is read per array
        /// slot, as a single byte (0–255) when `readBytes` is true, else as an Int32.
        /// </summary>
        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null) return false;
            if (readBytes)
            {
                for (int i = 0; i < intBuffer.Length; i++)
                    intBuffer[i] = ReadByte();
            }
            else
            {
                for (int i = 0; i < intBuffer.Length; i++)
                    intBuffer[i] = ReadInt32();
            }

            return true;
        }

        /// <summary>
        /// Each element takes 4 bytes. Only the value 1 yields true; 0, 2 or -1 all yield false.
        /// </summary>
        public bool FillBoolBuff(Boolean[] array)
        {
            if (array == null) return false;
            for (int i = 0; i < array.Length; i++)
                array[i] = (ReadInt32() == 1) ? true : false;

            return true;
        }

        /// <summary>
        /// Consumes exactly `len` bytes per element through `ReadString(int)`.
        /// </summary>
        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null) return false;
            for (int i = 0; i < array.Length; i++)
                array[i] = ReadString(len);
            return true;
        }

        /// <summary>
        /// Always consumes `len` bytes, or fewer at end of stream, and decodes only up to the first
        /// zero byte. With len 64 and a field holding "abc" followed by zeros, the result is "abc"
        /// and the stream moves 64 bytes.
        /// </summary>
        public string ReadString(int len)
        {
            byte[] strBuf = ReadBytes(len);
            int strLen = 0;
            while (strLen < strBuf.Length)
            {
                if (strBuf[strLen] == 0) break;
                ++strLen;
            }
            return mEncoding.GetString(strBuf, 0, strLen);
        }
        private readonly CognexLanguage mLanguage;
        private readonly Encoding mEncoding;
        private readonly Cognex.Telvaren.Serialization.Implementation.TelvarenMemoryStream mTelvarenMemoryStream;
    }


    #region SolmetorIPsecRuleCollection
    [Serializable]
    [Guid("2E7EC06B-286B-4f4c-8F44-85283B5B67AE")]
    [SuppressMessage("Microsoft.Compatibility", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "COM should marshal this collection to the vision software.")]
    internal sealed class SolmetorIPsecRuleCollection : IEnumerable
    {
        private const string SerializationName = "ipsecRuleList";

        /// <summary>
        /// Upper bound on the rule count `ReadBinary` accepts. It is also used there as the
        /// per-rule PKI ID byte count.
        /// </summary>
        public const int MAX_IPSEC_RULE_LIST_LENGTH = 32;

        private readonly List<SolmetorIPsecRule> mIPsecRuleList;

        public SolmetorIPsecRuleCollection()
        {
            mIPsecRuleList = new List<SolmetorIPsecRule>();
        }

        /// <summary>
        /// Deep copy: each rule is cloned, so changes to rules in the copy do not reach the source.
        /// A null source throws when enumerated.
        /// </summary>
        public SolmetorIPsecRuleCollection(SolmetorIPsecRuleCollection obj)
        {
            mIPsecRuleList = new List<SolmetorIPsecRule>();
            foreach (SolmetorIPsecRule item in obj)
            {
                mIPsecRuleList.Add((SolmetorIPsecRule)item.Clone());
            }
        }

        public SolmetorIPsecRule this[int index]
        {
            get
            {
                return mIPsecRuleList[index];
            }
        }

        /// <summary>
        /// This function resorts the list IPsec rules every time a rule is added. The new rule is
        /// added to the position that have the next smaller rule's precedence.
        /// </summary>
        /// <param name="rule">the new rule which will be added to the IPsec rule list.</param>
        public void Add(SolmetorIPsecRule rule)
        {
            // With precedences [1, 3, 5], adding a rule of precedence 3 inserts it at index 2,
            // before 5, because the test is strict. Rules of equal precedence therefore keep their
            // insertion order. A rule of precedence 0 goes to index 0, and one of 9 is appended.
            if (mIPsecRuleList.Count == 0)
            {
                mIPsecRuleList.Add(rule);
            }
            else
            {
                int iNumRules = mIPsecRuleList.Count;
                bool ruleAdded = false;

                for (int i = 0; i < iNumRules; i++)
                {
                    if (rule.Precedence < mIPsecRuleList[i].Precedence)
                    {
                        mIPsecRuleList.Insert(i, rule);
                        ruleAdded = true;
                        break;
                    }
                }

                if (!ruleAdded) mIPsecRuleList.Add(rule);
            }
        }

        /// <summary>
        /// Removes the element at the specified positioin of the IPsec rule list.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            mIPsecRuleList.RemoveAt(index);
        }

        /// <summary>
        /// Clears all the IPsec rules from IPsec rule list.
        /// </summary>
        public void Clear()
        {
            mIPsecRuleList.Clear();
        }

        /// <summary>
        /// Gets the count of the IPsec rules present in the Ipsec list.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return mIPsecRuleList.Count; }
        }

        /// <summary>
        /// Returns the position of the given Ipsec rule in the list.
        /// </summary>
        /// <param name="rule">The Ipsec rule to look for.</param>
        /// <returns>
        /// the index of the rule, or -1 if it is not in the list.
        /// </returns>
        public int IndexOf(SolmetorIPsecRule rule)
        {
            return mIPsecRuleList.IndexOf(rule);
        }

        /// <summary>
        /// Order-sensitive: rules are compared pairwise by position with the rule's own `IsEqual`,
        /// so the same rules in another order are unequal.
        /// </summary>
        internal bool IsEqual(SolmetorIPsecRuleCollection ipsecRules)
        {
            if (ipsecRules == null || ipsecRules.Count != this.mIPsecRuleList.Count)
                return false;

            for (int n = 0; n < this.mIPsecRuleList.Count; n++)
            {
                if (!this.mIPsecRuleList[n].IsEqual(ipsecRules[n]))
                    return false;
            }

            return true;
        }

        internal void WriteBinary(IspWriter bw)
        {
        }

        /// <summary>
        /// Layout: one Int16, an Int32 rule count, then that many fixed records. Each record is a
        /// float, a 64-byte string, two UInt32s, four UInt16s, three Int32s, 32 PKI ID bytes, three
        /// flag bytes and one padding byte. That makes 4+64+8+8+12+32+4 = 132 bytes per rule.
        /// </summary>
        internal void ReadBinary(IspReader br)
        {
            // Cleared first, so a read never merges with earlier contents.
            this.mIPsecRuleList.Clear();

            //read the size of IPsec rules
            try
            {
                br.ReadInt16(); //The fourth character out of the first 4 characters in the struct (a single short 16 bit value) is the only one wating to be parsed here.
                int cRuleListMax = MAX_IPSEC_RULE_LIST_LENGTH;
                int cRuleListLen = br.ReadInt32();
                // Checked before any array is allocated, so the allocations stay at most 32
                // entries each.
                if (cRuleListLen < 0 || cRuleListLen > MAX_IPSEC_RULE_LIST_LENGTH)
                    throw new InvalidDataException("IPsec rule list length out of range.");

                float[] rgPsecRulePrecendences = new float[cRuleListLen];
                string[] rgPszPsecRuleFilterNames = new string[cRuleListLen];
                uint[] rgOlPsecRuleLocalIPs = new uint[cRuleListLen];
                uint[] rgOlPsecRuleRemoteIPs = new uint[cRuleListLen];
                ushort[] rgPsecRuleLocalPortMins = new ushort[cRuleListLen];
                ushort[] rgPsecRuleLocalPortMaxes = new ushort[cRuleListLen];
                ushort[] rgPsecRuleRemotePortMins = new ushort[cRuleListLen];
                ushort[] rgPsecRuleRemotePortMaxes = new ushort[cRuleListLen];
                int[] rgPsecRuleProtocols = new int[cRuleListLen];
                int[] rgPsecRuleActions = new int[cRuleListLen];
                int[] rgPsecRuleHeuristics = new int[cRuleListLen];
                byte[][] rgPbPsecRulePKIIDs = new byte[cRuleListLen][];
                byte[] rgbPsecRuleEnabled = new byte[cRuleListLen];
                byte[] rgbPsecRuleIsBlock = new byte[cRuleListLen];
                byte[] rgbPsecRuleLoopback = new byte[cRuleListLen];

                for (int i = 0; i < cRuleListLen; i++)
                {
                    rgPsecRulePrecendences[i] = br.ReadSingle();
                    rgPszPsecRuleFilterNames[i] = br.ReadString(64);
                    rgOlPsecRuleLocalIPs[i] = br.ReadUInt32();
                    rgOlPsecRuleRemoteIPs[i] = br.ReadUInt32();
                    rgPsecRuleLocalPortMins[i] = br.ReadUInt16();
                    rgPsecRuleLocalPortMaxes[i] = br.ReadUInt16();
                    rgPsecRuleRemotePortMins[i] = br.ReadUInt16();
                    rgPsecRuleRemotePortMaxes[i] = br.ReadUInt16();

                    rgPsecRuleProtocols[i] = br.ReadInt32();
                    rgPsecRuleActions[i] = br.ReadInt32();
                    rgPsecRuleHeuristics[i] = br.ReadInt32();

                    rgPbPsecRulePKIIDs[i] = br.ReadBytes(cRuleListMax);

                    rgbPsecRuleEnabled[i] = br.ReadByte();
                    rgbPsecRuleIsBlock[i] = br.ReadByte();
                    rgbPsecRuleLoopback[i] = br.ReadByte();
                    // Padding byte that ends each 132-byte record.
                    br.ReadByte();
                }

                for (int i = 0; i < cRuleListLen; i++)
                {
                    #region parseIP
                    // The UInt32 is split with `BitConverter`, which follows the machine's byte
                    // order, and then reversed. On a little-endian machine, 0x01020304 gives bytes
                    // 04 03 02 01, reversed to 01 02 03 04. The most significant byte becomes the
                    // first address byte.
                    byte[] localBytes = BitConverter.GetBytes(rgOlPsecRuleLocalIPs[i]);
                    byte[] remoteBytes = BitConverter.GetBytes(rgOlPsecRuleRemoteIPs[i]);
                    byte[] localChgBytes = new byte[localBytes.Length];
                    byte[] remoteChgBytes = new byte[remoteBytes.Length];
                    int j = 0;
                    for (j = 0; j < localBytes.Length; j++)
                    {
                        localChgBytes[j] = localBytes[localBytes.Length - j - 1];
                        remoteChgBytes[j] = remoteBytes[remoteBytes.Length - j - 1];
                    }

                    IPAddress localAddress = new IPAddress(localChgBytes);
                    IPAddress remoteAddress = new IPAddress(remoteChgBytes);

                    // An all-zero remote address is replaced by `IPAddress.None`.
                    if (remoteAddress.Equals(IPAddress.Any))
                        remoteAddress = IPAddress.None;
                    #endregion

                }
            }
            catch (Exception)
            {
                // On any failure the list is emptied before rethrowing, so no partially read state
                // is left behind.
                this.mIPsecRuleList.Clear();
                throw;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates in list order, which is ascending precedence as maintained by `Add`.
            return mIPsecRuleList.GetEnumerator();
        }

        /// <summary>
        /// Returns a copy of itself.
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            return new SolmetorIPsecRuleCollection(this);
        }

    }
    #endregion
}
