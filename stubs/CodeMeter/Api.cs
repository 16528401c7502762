// Stands in for the licence dongle's .NET API (namespace CodeMeter): the access to a firm's or product's entry and the
// reads of a box's contents and an entry's data. No dongle is present here, so every access throws and the callers'
// licence checks refuse.
using System;

namespace CodeMeter
{
    public enum CmAccessOption
    {
        Local,
    }

    public enum CmGetBoxContentsOption
    {
        AllEntries,
    }

    public enum CmGetInfoOption
    {
        EntryData,
    }

    public class CmAccess
    {
        public enum Option
        {
            NoUserLimit,
        }

        public uint FirmCode { get; set; }

        public uint ProductCode { get; set; }

        public Option Ctrl { get; set; }
    }

    public class CmAccess2
    {
        public uint FirmCode { get; set; }

        public CmAccess.Option Ctrl { get; set; }
    }

    public class CmBoxInfo
    {
    }

    public class CmBoxEntry2
    {
        public uint ProductCode { get; set; }
    }

    public class CmEntryData
    {
        public uint Ctrl { get; set; }

        public uint DataLen { get; set; }

        public byte[] Data { get; set; }
    }

    /// <summary>An open access to an entry of a dongle.</summary>
    public class HCMSysEntry : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class Api
    {
        public HCMSysEntry CmAccess(CmAccessOption option, CmAccess access)
        {
            throw NoDongle();
        }

        public HCMSysEntry CmAccess2(CmAccessOption option, CmAccess2 access)
        {
            throw NoDongle();
        }

        public CmBoxEntry2[] CmGetBoxContents2(HCMSysEntry entry, CmGetBoxContentsOption option, uint firmCode, CmBoxInfo boxInfo)
        {
            throw NoDongle();
        }

        public object CmGetInfo(HCMSysEntry entry, CmGetInfoOption option)
        {
            throw NoDongle();
        }

        private static Exception NoDongle()
        {
            return new InvalidOperationException("No licence dongle is present.");
        }
    }
}
