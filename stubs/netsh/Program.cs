// Stands in for the Windows network shell (netsh.exe) as a host tool: it takes the requests that the callers make
// (an adapter's addresses, a certificate's binding to an https port), prints each one as its record and changes nothing
// on this machine. Any other command is refused the way netsh refuses one it does not know.
using System;
using System.Linq;

namespace Netsh
{
    internal static class Program
    {
        static readonly string[][] Commands =
        {
            new[] { "interface", "ip", "set", "address" },
            new[] { "http", "add", "sslcert" },
            new[] { "http", "delete", "sslcert" },
        };

        static int Main(string[] args)
        {
            string line = string.Join(" ", args);
            foreach (string[] command in Commands)
            {
                if (args.Length > command.Length && args.Take(command.Length).SequenceEqual(command, StringComparer.OrdinalIgnoreCase))
                {
                    Console.WriteLine("netsh: " + line);
                    return 0;
                }
            }
            Console.WriteLine("The following command was not found: " + line + ".");
            return 1;
        }
    }
}
