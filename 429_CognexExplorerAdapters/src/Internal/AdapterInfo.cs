/*
 * Holds the metadata for one adapter and lets it be written and read through data contract
 * serialization. The version numbers are stored as Version objects but serialized as strings, and
 * text that does not parse becomes null. Directory is not serialized, so after reading it must be
 * set before GetEntryPointPath is called, because that method joins Directory with EntryPoint.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Explorer.Adapters.Internal;
using Cognex.Dependency;

namespace Cognex.Explorer.Adapters.Internal
{
    [DataContract]
    public class AdapterInfo : IAdapter
    {
        /// <summary>
        /// Backs AdapterGroup. The field name differs from the property, and no other member reads
        /// it.
        /// </summary>
        private string m_name;
        private Version m_version;
        private Version m_hostVersion;
        private bool m_discovery;
        private string m_entryPoint;
        private string m_uniqueId;
        private bool m_is32bit;
        private DateTime m_releaseDate;
        private string m_location;
        /// <summary>
        /// Created once in the constructor and never replaced. Callers change the languages by
        /// editing the list returned by SupportedLanguages.
        /// </summary>
        private readonly List<string> m_langList;
        private string m_helpFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdapterInfo()
        {
            m_langList = new List<string>();
        }

        [DataMember]
        public string AdapterGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_name = value; }
        }

        [DataMember(Name = "Version")]
        public string VersionStr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Version?.ToString(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { System.Version v; Version = Version.TryParse(value, out v) ? v : null; }
        }

        public Version Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { m_version = value; }
        }

        [DataMember(Name = "HostVersion")]
        public string HostVersionStr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HostVersion?.ToString(); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { System.Version v; HostVersion = Version.TryParse(value, out v) ? v : null; }
        }

        public Version HostVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_hostVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { m_hostVersion = value; }
        }

        [DataMember]
        public bool SupportsDiscovery
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_discovery; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_discovery = value; }
        }

        [DataMember]
        public string EntryPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_entryPoint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_entryPoint = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetEntryPointPath()
        {
            // If Directory is "C:\Adapters\A" and EntryPoint is "run.dll", the result is
            // "C:\Adapters\A\run.dll". If EntryPoint is a rooted path, it is returned unchanged.
            // Path.Combine throws if either value is null.
            return System.IO.Path.Combine(Directory, EntryPoint);
        }

        [DataMember]
        public string UniqueId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_uniqueId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_uniqueId = value; }
        }

        [DataMember]
        public bool Is32Bit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_is32bit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_is32bit = value; }
        }

        [DataMember]
        public DateTime ReleaseDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_releaseDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_releaseDate = value; }
        }

        /// <summary>
        /// Has no DataMember attribute, so it is not part of the serialized form and has to be set
        /// from wherever the adapter was found.
        /// </summary>
        public string Directory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_location; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_location = value; }
        }

        [DataMember]
        public List<string> SupportedLanguages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_langList; }
        }

        [DataMember]
        public string HelpFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_helpFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_helpFile = value; }
        }
    }
}
