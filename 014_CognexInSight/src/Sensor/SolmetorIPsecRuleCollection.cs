/*
 * Keeps IPsec rules in a list ordered by ascending precedence and fills it from a sensor's binary
 * reply. ReadBinary reads every rule's fields into parallel arrays, then for each rule converts
 * the addresses, decrypts the preshared key with the sensor's MAC address through
 * SolmetorIPsecRule.Decrypt, and inserts the rule via Add, which places it by precedence. Copying
 * clones each rule, and IsEqual compares two collections rule by rule in list order.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

#endregion

namespace Cognex.InSight.Sensor
{   
    [Serializable]
    [Guid("2E7EC06B-286B-4f4c-8F44-85283B5B67AE")]
    internal sealed class SolmetorIPsecRuleCollection : IEnumerable
    {
        private const string SerializationName = "ipsecRuleList";
        /// <summary>
        /// ReadBinary uses this value as the byte count of each rule's encrypted key field.
        /// </summary>
        public const int MAX_IPSEC_RULE_LIST_LENGTH = 32;

        private readonly List<SolmetorIPsecRule> mIPsecRuleList;

        public SolmetorIPsecRuleCollection()
        {
            this.mIPsecRuleList = new List<SolmetorIPsecRule>();
        }

        /// <summary>
        /// Clones every rule, so setting a property on a rule in one collection leaves the other
        /// collection unchanged; obj must not be null.
        /// </summary>
        public SolmetorIPsecRuleCollection( SolmetorIPsecRuleCollection obj )
        {
            this.mIPsecRuleList = new List<SolmetorIPsecRule>();
            foreach (SolmetorIPsecRule rule in obj)
            {
                this.mIPsecRuleList.Add((SolmetorIPsecRule)rule.Clone());
            }
        }

        /// <summary>
        /// Read-only; index is the position after precedence sorting, which need not match the
        /// rule's Id.
        /// </summary>
        public SolmetorIPsecRule this[int index]
        {
            get
            {
                return this.mIPsecRuleList[ index ];
            }
        }

        /// <summary>
        /// Keeps the list sorted ascending by Precedence: the rule goes before the first rule with
        /// a strictly higher precedence, so ties keep insertion order. Adding 2 to [1, 2, 5] gives
        /// [1, 2, new 2, 5], and adding 7 appends at the end.
        /// </summary>
        public void Add( SolmetorIPsecRule rule )
        {
            // The empty case gives the same result as the general path, where an empty scan would
            // fall through to the append.
            if ( this.mIPsecRuleList.Count == 0 )
            {
                this.mIPsecRuleList.Add( rule );
            }
            else
            {
                int count = this.mIPsecRuleList.Count;
                bool inserted = false;
                for (int i = 0; i < count; i++)
                {
                    if (rule.Precedence < this.mIPsecRuleList[i].Precedence)
                    {
                        this.mIPsecRuleList.Insert( i, rule );
                        inserted = true;
                        break;
                    }
                }
                if (inserted == false)
                {
                    this.mIPsecRuleList.Add( rule );
                }
            }
        }

        public void RemoveAt( int index )
        {
            this.mIPsecRuleList.RemoveAt( index );
        }

        public void Clear()
        {
            this.mIPsecRuleList.Clear();
        }

        public int Count
        {
            get { return this.mIPsecRuleList.Count; }
        }

        public int IndexOf(SolmetorIPsecRule rule)
        {
            // List.IndexOf uses the rule's overridden Equals, so this finds the first rule whose
            // fields all match, not only the same instance; it returns -1 when none matches.
            return this.mIPsecRuleList.IndexOf( rule );
        }

        internal bool IsEqual(SolmetorIPsecRuleCollection ipsecRules)
        {
            // Returns false for null or a different count; otherwise rules are compared at the
            // same positions, so the same rules in a different order are unequal. Since Add sorts
            // both lists, order can differ only among rules with equal precedence.
            if (ipsecRules == null || ipsecRules.Count != this.mIPsecRuleList.Count)   // no ipsec rules from sensor
            {
                return false;
            }
            for (int i = 0; i < this.mIPsecRuleList.Count; i++)
            {
                if (!this.mIPsecRuleList[i].IsEqual(ipsecRules[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal void WriteBinary(IspWriter bw)
        {
        }

        /// <summary>
        /// Replaces the contents with rules decoded from br. inSight supplies the MAC address used
        /// for key decryption and rule names, and the address used as every rule's source IP. Any
        /// exception clears the list, so callers get either all rules or none.
        /// </summary>
        internal void ReadBinary(IspReader br, SolmetorInSight inSight)
        {
            mIPsecRuleList.Clear();

            try
            {
                br.ReadInt16();         // skip the first two bytes of the message length

                int maxRuleLength = SolmetorIPsecRuleCollection.MAX_IPSEC_RULE_LIST_LENGTH;

                // IPsec common rule variables
                int ruleCount = br.ReadInt32();

                // ruleCount is taken from the stream as is; a negative value makes these
                // allocations throw, and the catch then leaves the list empty.
                float[] precedences = new float[ruleCount];

                string[] hostNames = new string[ruleCount];
                uint[] remoteIpAddrs = new uint[ruleCount];
                uint[] remoteIpAddrLasts = new uint[ruleCount];
                ushort[] localPorts = new ushort[ruleCount];
                ushort[] localPortLasts = new ushort[ruleCount];
                ushort[] remotePorts = new ushort[ruleCount];
                ushort[] remotePortLasts = new ushort[ruleCount];

                // IPsec encryption variables
                int[] authenAlgorithms = new int[ruleCount];
                int[] encryptAlgorithms = new int[ruleCount];
                int[] protocols = new int[ruleCount];
                byte[][] encryptedKeys = new byte[ruleCount][];
                byte[] keyLengths = new byte[ruleCount];

                // Traffic Control
                byte[] enableds = new byte[ruleCount];
                byte[] outbounds = new byte[ruleCount];
                byte[] groupEnableds = new byte[ruleCount];
                byte dummy;
                
                // Per-rule wire order is precedence, host name, remote IP, last remote IP, four
                // ports, protocol, authentication and encryption ids, encrypted key, key length,
                // then the enabled, outbound and group-enabled bytes and one trailing byte.
                // Protocol comes before the algorithms here, unlike in the rule constructor.
                for (int i = 0; i < ruleCount; i++)
                {
                    precedences[i] = br.ReadSingle();
                    // The length passed is twice MAX_KEY_LENGTH, which is 64.
                    hostNames[i] = br.ReadString(SolmetorIPsecRule.MAX_KEY_LENGTH*2);
                    remoteIpAddrs[i] = br.ReadUInt32();
                    remoteIpAddrLasts[i] = br.ReadUInt32();
                    localPorts[i] = br.ReadUInt16();
                    localPortLasts[i] = br.ReadUInt16();
                    remotePorts[i] = br.ReadUInt16();
                    remotePortLasts[i] = br.ReadUInt16();
                    protocols[i] = br.ReadInt32();
                    authenAlgorithms[i] = br.ReadInt32();
                    encryptAlgorithms[i] = br.ReadInt32();
                    
                    // Each encrypted key takes MAX_IPSEC_RULE_LIST_LENGTH (32) bytes whatever the
                    // actual key length is.
                    encryptedKeys[i] = br.ReadBytes(maxRuleLength);
                    keyLengths[i] = br.ReadByte();
                    
                    enableds[i] = br.ReadByte();
                    outbounds[i] = br.ReadByte();
                    // Read to keep the stream aligned; the rule built below gets groupEnabled true
                    // whatever this byte holds, and dummy is not used.
                    groupEnableds[i] = br.ReadByte();
                    dummy = br.ReadByte();
                }


                // convert device format to IPAddress format and setting
                for (int i = 0; i < ruleCount; i++)
                {
                    // Reversing the BitConverter bytes puts the uint's most significant byte
                    // first, and IPAddress(byte[]) takes that byte as the first octet; this holds
                    // on a little-endian host, where GetBytes yields the least significant byte
                    // first.
                    Byte[] reverseBytes = System.BitConverter.GetBytes(remoteIpAddrs[i]);
                    Byte[] reverseBytes2 = System.BitConverter.GetBytes(remoteIpAddrLasts[i]);

                    Byte[] bytes = new Byte[reverseBytes.Length];
                    Byte[] bytes2 = new Byte[reverseBytes2.Length];
                    for (int n = 0; n < reverseBytes.Length; n++)
                    {
                        bytes[n] = reverseBytes[reverseBytes.Length - n - 1];
                        bytes2[n] = reverseBytes2[reverseBytes2.Length - n - 1];
                    }

                    IPAddress remoteIpAddr = new IPAddress(bytes);
                    IPAddress remoteIpAddrLast = new IPAddress(bytes2);

                    // A zero last address (IPAddress.Any) is stored as IPAddress.None, the same
                    // default a new rule has.
                    if (remoteIpAddrLast.Equals(IPAddress.Any))
                    {
                        remoteIpAddrLast = IPAddress.None;
                    }

                    // Decrypt keeps only the first keyLengths[i] characters; when it returns null
                    // after a CryptographicException, that null becomes the rule's key.
                    string key = SolmetorIPsecRule.Decrypt(encryptedKeys[i], keyLengths[i], inSight.Sensor.MacAddress);

                    // Id is the index in device order, and the name is the MAC address followed by
                    // "-" and that index, such as a "-3" suffix for the fourth rule. Add then
                    // sorts by precedence, so list position may differ from Id. Enabled and
                    // outbound are true only when their byte is exactly 1.
                    this.Add(new SolmetorIPsecRule(i,
                                               inSight.Sensor.MacAddress + "-" + i.ToString(),
                                               string.Empty,
                                               precedences[i],
                                               inSight.RemoteIPAddress,
                                               hostNames[i],
                                               remoteIpAddr,
                                               remoteIpAddrLast,
                                               (int)localPorts[i],
                                               (int)localPortLasts[i],
                                               (int)remotePorts[i],
                                               (int)remotePortLasts[i],
                                               (SolmetorAuthenticationAlgorithms)authenAlgorithms[i],
                                               (SolmetorEncryptionAlgorithms)encryptAlgorithms[i],
                                               (SolmetorProtocols)protocols[i],
                                               key,
                                               (int)keyLengths[i],
                                               (enableds[i] == 1)? true : false,
                                               (outbounds[i] == 1)? true : false,
                                               true));
                }
            }
            catch (Exception)
            {
                // Drops any rules already added, so a partial read leaves the collection empty.
                mIPsecRuleList.Clear();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return mIPsecRuleList.GetEnumerator();
        }

        public object Clone()
        {
            return new SolmetorIPsecRuleCollection( this );
        }
    }
}
