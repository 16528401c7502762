// Stands in for the OPC Data Access automation library (OPCAutomation): a client's connection to a server by name,
// its groups and items (read and write), and its browser over the server's item IDs, here over an OPCMemoryServer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace OPCAutomation
{
    public enum OPCAccessRights { OPCReadable = 1, OPCWritable = 2 }

    public enum OPCDataSource { OPCCache = 1, OPCDevice = 2 }

    public enum OPCServerState { OPCRunning = 1, OPCFailed = 2, OPCNoconfig = 3, OPCSuspended = 4, OPCTest = 5, OPCDisconnected = 6 }

    public enum OPCQuality { OPCQualityBad = 0, OPCQualityUncertain = 64, OPCQualityGood = 192 }

    public enum OPCQualityStatus
    {
        OPCStatusConfigError = 4, OPCStatusNotConnected = 8, OPCStatusDeviceFailure = 12, OPCStatusSensorFailure = 16, OPCStatusLastKnown = 20,
        OPCStatusCommFailure = 24, OPCStatusOutOfService = 28,
    }

    public delegate void DIOPCServerEvent_ServerShutDownEventHandler(string Reason);

    public class OPCServer
    {
        internal OPCMemoryServer Memory;
        internal int NextServerHandle = 1;

        public string ClientName { get; set; }

        /// <summary>The names of the registered servers (the node is ignored: only this machine's servers are known).</summary>
        public object GetOPCServers(object Node = null)
        {
            return OPCMemoryServer.Names();
        }

        public void Connect(string ProgID, object Node = null)
        {
            if (Memory != null)
            {
                throw new COMException("The server is already connected", unchecked((int)0x80004005));
            }
            Memory = OPCMemoryServer.Find(ProgID);
            Memory.ShutDown += OnShutDown;
            OPCGroups = new OPCGroups(this);
        }

        /// <summary>Raised when the connected server shuts down.</summary>
        public event DIOPCServerEvent_ServerShutDownEventHandler ServerShutDown;

        void OnShutDown(string reason)
        {
            ServerShutDown?.Invoke(reason);
        }

        public void Disconnect()
        {
            if (Memory != null)
            {
                Memory.ShutDown -= OnShutDown;
            }
            Memory = null;
            OPCGroups = null;
        }

        public int ServerState => Memory == null ? (int)OPCServerState.OPCDisconnected : (int)OPCServerState.OPCRunning;

        public OPCGroups OPCGroups { get; private set; }

        public OPCBrowser CreateBrowser()
        {
            return new OPCBrowser(Connected());
        }

        internal OPCMemoryServer Connected()
        {
            return Memory ?? throw new COMException("The server is not connected", unchecked((int)0x80004005));
        }
    }

    public class OPCServerClass : OPCServer
    {
    }

    public class OPCGroups
    {
        readonly OPCServer server;
        readonly List<OPCGroup> groups = new List<OPCGroup>();

        internal OPCGroups(OPCServer server)
        {
            this.server = server;
        }

        public int DefaultGroupUpdateRate { get; set; }

        public float DefaultGroupDeadband { get; set; }

        public bool DefaultGroupIsActive { get; set; }

        public OPCGroup Add(object Name = null)
        {
            string name = Name as string ?? "Group" + (groups.Count + 1);
            if (groups.Any(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new COMException("A group named '" + name + "' exists already", unchecked((int)0xC004000C));
            }
            var group = new OPCGroup(server, name) { UpdateRate = DefaultGroupUpdateRate, DeadBand = DefaultGroupDeadband, IsActive = DefaultGroupIsActive };
            groups.Add(group);
            return group;
        }

        public void RemoveAll()
        {
            groups.Clear();
        }
    }

    public class OPCGroup
    {
        internal OPCGroup(OPCServer server, string name)
        {
            Name = name;
            OPCItems = new OPCItems(server);
        }

        public string Name { get; }

        public int UpdateRate { get; set; }

        public float DeadBand { get; set; }

        public bool IsActive { get; set; }

        public OPCItems OPCItems { get; }
    }

    public class OPCItems
    {
        readonly OPCServer server;
        readonly List<OPCItem> items = new List<OPCItem>();

        internal OPCItems(OPCServer server)
        {
            this.server = server;
        }

        public int Count => items.Count;

        public OPCItem AddItem(string ItemID, int ClientHandle)
        {
            OPCMemoryServer memory = server.Connected();
            memory.Get(ItemID);
            var item = new OPCItem(memory, ItemID, ClientHandle, server.NextServerHandle++);
            items.Add(item);
            return item;
        }

        /// <summary>The item at a place counted from 1.</summary>
        public OPCItem Item(object ItemSpecifier)
        {
            int index = Convert.ToInt32(ItemSpecifier);
            if (index < 1 || index > items.Count)
            {
                throw new COMException("No item at " + index, unchecked((int)0x80070057));
            }
            return items[index - 1];
        }

        public OPCItem GetOPCItem(int ServerHandle)
        {
            return items.FirstOrDefault(i => i.ServerHandle == ServerHandle)
                ?? throw new COMException("No item has the server handle " + ServerHandle, unchecked((int)0xC0040001));
        }
    }

    public class OPCItem
    {
        readonly OPCMemoryServer memory;

        internal OPCItem(OPCMemoryServer memory, string itemId, int clientHandle, int serverHandle)
        {
            this.memory = memory;
            ItemID = itemId;
            ClientHandle = clientHandle;
            ServerHandle = serverHandle;
        }

        public string ItemID { get; }

        public int ClientHandle { get; }

        public int ServerHandle { get; }

        public int AccessRights => memory.Get(ItemID).AccessRights;

        /// <summary>The VARIANT type of the item's value (VT_I4, VT_R4, VT_BSTR, VT_BOOL, ...).</summary>
        public short CanonicalDataType => VarType(memory.Get(ItemID).Value);

        public void Read(short Source, out object Value, out object Quality, out object TimeStamp)
        {
            var item = memory.Get(ItemID);
            lock (item)
            {
                Value = item.Value;
                Quality = (short)OPCQuality.OPCQualityGood;
                TimeStamp = item.TimeStamp;
            }
        }

        /// <summary>Writes the value in the item's own type; the item must be writable and the value convertible.</summary>
        public void Write(object Value)
        {
            var item = memory.Get(ItemID);
            if ((item.AccessRights & (int)OPCAccessRights.OPCWritable) == 0)
            {
                throw new COMException("The item '" + ItemID + "' is not writable", unchecked((int)0xC0040006));
            }
            lock (item)
            {
                try
                {
                    item.Value = item.Value == null ? Value : Convert.ChangeType(Value, item.Value.GetType());
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                    throw new COMException("The value cannot be written as " + item.Value.GetType().Name, unchecked((int)0xC0040004));
                }
                item.TimeStamp = DateTime.UtcNow;
            }
        }

        internal static short VarType(object value)
        {
            switch (Type.GetTypeCode(value?.GetType()))
            {
                case TypeCode.Int16: return (short)VarEnum.VT_I2;
                case TypeCode.Int32: return (short)VarEnum.VT_I4;
                case TypeCode.Single: return (short)VarEnum.VT_R4;
                case TypeCode.Double: return (short)VarEnum.VT_R8;
                case TypeCode.String: return (short)VarEnum.VT_BSTR;
                case TypeCode.Boolean: return (short)VarEnum.VT_BOOL;
                case TypeCode.DateTime: return (short)VarEnum.VT_DATE;
                case TypeCode.Empty: return (short)VarEnum.VT_EMPTY;
                default: return (short)VarEnum.VT_VARIANT;
            }
        }
    }

    /// <summary>Walks the server's item IDs as a tree whose branches are the parts between the dots.</summary>
    public class OPCBrowser : IEnumerable
    {
        readonly OPCMemoryServer memory;
        string position = "";
        List<string> names = new List<string>();

        internal OPCBrowser(OPCMemoryServer memory)
        {
            this.memory = memory;
        }

        /// <summary>Leaves are listed only when their access rights hold these bits (0: any).</summary>
        public int AccessRights { get; set; }

        /// <summary>Leaves are listed only when their value is of this VARIANT type (0: any).</summary>
        public short DataType { get; set; }

        public int Count => names.Count;

        public string CurrentPosition => position;

        public void MoveToRoot()
        {
            position = "";
        }

        public void MoveDown(string Branch)
        {
            string path = Prefix() + Branch;
            if (!ItemIds().Any(id => id.StartsWith(path + ".", StringComparison.OrdinalIgnoreCase)))
            {
                throw new COMException("There is no branch '" + Branch + "' here", unchecked((int)0x80070057));
            }
            position = path;
        }

        /// <summary>Lists the branches just below the current position.</summary>
        public void ShowBranches()
        {
            names = ItemIds().Where(Below).Select(id => id.Substring(Prefix().Length)).Where(rest => rest.Contains('.'))
                .Select(rest => rest.Substring(0, rest.IndexOf('.'))).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>Lists the leaves just below the current position by name, or, flat, every leaf below it by full item ID.</summary>
        public void ShowLeafs(object Flat = null)
        {
            bool flat = Flat != null && Convert.ToBoolean(Flat);
            names = ItemIds().Where(Below).Where(Passes)
                .Select(id => flat ? id : id.Substring(Prefix().Length)).Where(name => flat || !name.Contains('.')).ToList();
        }

        /// <summary>The listed name at a place counted from 1.</summary>
        public string Item(object ItemSpecifier)
        {
            int index = Convert.ToInt32(ItemSpecifier);
            if (index < 1 || index > names.Count)
            {
                throw new COMException("No name at " + index, unchecked((int)0x80070057));
            }
            return names[index - 1];
        }

        public IEnumerator GetEnumerator()
        {
            return names.ToList().GetEnumerator();
        }

        string Prefix()
        {
            return position.Length == 0 ? "" : position + ".";
        }

        bool Below(string itemId)
        {
            return itemId.StartsWith(Prefix(), StringComparison.OrdinalIgnoreCase);
        }

        bool Passes(string itemId)
        {
            var item = memory.Get(itemId);
            return (item.AccessRights & AccessRights) == AccessRights && (DataType == 0 || OPCItem.VarType(item.Value) == DataType);
        }

        IEnumerable<string> ItemIds()
        {
            lock (memory.Items)
            {
                return memory.Items.Keys.OrderBy(k => k, StringComparer.OrdinalIgnoreCase).ToList();
            }
        }
    }
}
