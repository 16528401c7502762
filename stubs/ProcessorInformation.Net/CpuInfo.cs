// Stands in for CpuInfo and PhysicalCoreInfo of the processor information library that part 200's processor-locked
// schedulers use: the machine's physical cores, each with the indexes of its logical processors. Read from
// /proc/cpuinfo where the system has it (the "processor", "physical id" and "core id" of each logical processor);
// elsewhere every logical processor counts as a core of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ProcessorInformation.Net
{
    /// <summary>
    /// One physical core and the logical processors (hardware threads) it runs.
    /// </summary>
    public class PhysicalCoreInfo
    {
        public PhysicalCoreInfo(int[] logicalCoreIndexes)
        {
            LogicalCoreIndexes = logicalCoreIndexes;
        }

        /// <summary>The indexes of the core's logical processors, in ascending order.</summary>
        public int[] LogicalCoreIndexes { get; }
    }

    /// <summary>
    /// The processor of this machine, read once.
    /// </summary>
    public static class CpuInfo
    {
        private static readonly Lazy<PhysicalCoreInfo[]> coreInfos = new Lazy<PhysicalCoreInfo[]>(ReadCores);

        /// <summary>The physical cores, ordered by their first logical processor.</summary>
        public static PhysicalCoreInfo[] CoreInfos => coreInfos.Value;

        public static int PhysicalCoreCount => CoreInfos.Length;

        /// <summary>True when a physical core runs more than one logical processor.</summary>
        public static bool IsHyperThreadingEnabled => CoreInfos.Any(c => c.LogicalCoreIndexes.Length > 1);

        private static PhysicalCoreInfo[] ReadCores()
        {
            const string cpuInfoPath = "/proc/cpuinfo";
            if (File.Exists(cpuInfoPath))
            {
                var cores = ParseCpuInfo(File.ReadAllLines(cpuInfoPath));
                if (cores.Length > 0)
                {
                    return cores;
                }
            }

            return Enumerable.Range(0, Environment.ProcessorCount).Select(i => new PhysicalCoreInfo(new[] { i })).ToArray();
        }

        /// <summary>
        /// Groups the logical processors of a /proc/cpuinfo listing by their (physical id, core id).
        /// A processor without a core id is a core of its own.
        /// </summary>
        internal static PhysicalCoreInfo[] ParseCpuInfo(IEnumerable<string> lines)
        {
            var cores = new Dictionary<string, List<int>>();
            int processor = -1;
            string physicalId = "0";
            string coreId = null;

            void Flush()
            {
                if (processor < 0)
                {
                    return;
                }

                var key = coreId == null ? "p" + processor : physicalId + ":" + coreId;
                if (!cores.TryGetValue(key, out var list))
                {
                    cores[key] = list = new List<int>();
                }

                list.Add(processor);
                processor = -1;
                physicalId = "0";
                coreId = null;
            }

            foreach (var line in lines.Concat(new[] { string.Empty }))
            {
                var colon = line.IndexOf(':');
                if (colon < 0)
                {
                    if (line.Trim().Length == 0)
                    {
                        Flush();
                    }

                    continue;
                }

                var name = line.Substring(0, colon).Trim();
                var value = line.Substring(colon + 1).Trim();
                switch (name)
                {
                    case "processor":
                        Flush();
                        int.TryParse(value, out processor);
                        break;
                    case "physical id":
                        physicalId = value;
                        break;
                    case "core id":
                        coreId = value;
                        break;
                }
            }

            return cores.Values
                .Select(l => l.OrderBy(i => i).ToArray())
                .OrderBy(a => a[0])
                .Select(a => new PhysicalCoreInfo(a))
                .ToArray();
        }
    }
}
