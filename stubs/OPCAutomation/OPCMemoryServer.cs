// Stands in for the OPC servers that the OPC automation library finds in the COM registry: here a server is a set of
// items held in memory, known by name once it is registered (by a test, or by the names that the environment variable
// OPC_SERVERS lists, separated by ';', each an empty server).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace OPCAutomation
{
    public sealed class OPCMemoryServer
    {
        static readonly Dictionary<string, OPCMemoryServer> Servers = new Dictionary<string, OPCMemoryServer>(StringComparer.OrdinalIgnoreCase);

        static OPCMemoryServer()
        {
            foreach (string name in (Environment.GetEnvironmentVariable("OPC_SERVERS") ?? "").Split(';').Where(n => n.Trim().Length > 0))
            {
                Register(name.Trim());
            }
        }

        internal readonly Dictionary<string, MemoryItem> Items = new Dictionary<string, MemoryItem>(StringComparer.OrdinalIgnoreCase);

        OPCMemoryServer(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Registers an empty server under this name (or returns the one registered).</summary>
        public static OPCMemoryServer Register(string name)
        {
            lock (Servers)
            {
                if (!Servers.TryGetValue(name, out var server))
                {
                    Servers[name] = server = new OPCMemoryServer(name);
                }
                return server;
            }
        }

        /// <summary>Raised with a reason when the server is unregistered: it shuts down for the clients connected to it.</summary>
        internal event Action<string> ShutDown;

        public static void Unregister(string name)
        {
            OPCMemoryServer server;
            lock (Servers)
            {
                if (!Servers.TryGetValue(name, out server))
                {
                    return;
                }
                Servers.Remove(name);
            }
            server.ShutDown?.Invoke("The server '" + name + "' was unregistered");
        }

        internal static string[] Names()
        {
            lock (Servers)
            {
                return Servers.Keys.ToArray();
            }
        }

        internal static OPCMemoryServer Find(string name)
        {
            lock (Servers)
            {
                if (name != null && Servers.TryGetValue(name, out var server))
                {
                    return server;
                }
            }
            throw new COMException("Invalid class string: no OPC server is registered as '" + name + "'", unchecked((int)0x800401F3));
        }

        /// <summary>Adds an item (or sets its value); the dots in the item ID make the branches that a browser walks.</summary>
        public void SetItem(string itemId, object value, OPCAccessRights accessRights = OPCAccessRights.OPCReadable | OPCAccessRights.OPCWritable)
        {
            lock (Items)
            {
                Items[itemId] = new MemoryItem { Value = value, AccessRights = (int)accessRights, TimeStamp = DateTime.UtcNow };
            }
        }

        internal MemoryItem Get(string itemId)
        {
            lock (Items)
            {
                if (itemId != null && Items.TryGetValue(itemId, out var item))
                {
                    return item;
                }
            }
            throw new COMException("The item ID '" + itemId + "' is not defined in the server address space", unchecked((int)0xC0040007));
        }

        internal sealed class MemoryItem
        {
            public object Value;
            public int AccessRights;
            public DateTime TimeStamp;
        }
    }
}
