/*
 * Reports machine and job telemetry as OpenTelemetry metrics exported to Azure Monitor. Initialize
 * builds one meter provider, tags its resource with a per-machine identifier, takes the exporter
 * connection string from a non-public static CogMisc method found by reflection, and then sends
 * hardware and installation details once. SendJobInfo later counts the tool types in a job's
 * top-level tool group under a load or save instrument. Both sending methods do nothing until
 * initialization has succeeded, and exceptions inside them are caught and discarded.
 */
using Azure.Monitor.OpenTelemetry.Exporter;
using OpenTelemetry;
using OpenTelemetry.Metrics;
using OpenTelemetry.Resources;
using System;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using Win32 = Microsoft.Win32;

namespace Cognex.VisionPro.QuickBuild
{
    public static class CogTelemetry
    {
        /// <summary>
        /// Becomes true only after the meter provider is built, and both sending methods return
        /// early while it is false.
        /// </summary>
        public static bool Initialized { get; private set; } = false;

        static object mInitLock = new object();

        const string METER_NAME = "Cognex.VisionPro.QuickBuild";
        /// <summary>
        /// Instruments created on this meter are exported because the provider subscribes to
        /// METER_NAME.
        /// </summary>
        static readonly Meter mMeter = new Meter(METER_NAME);
        static MeterProvider mMetricsProvider = null;
        static ResourceBuilder mResourceBuilder = null;

        static string mMachineID = null;
        static object mMachineIDLock = new object();
        static string mProcessorName = null;
        static object mProcessorLock = new object();
        /// <summary>
        /// Null means the domain check has not run yet.
        /// </summary>
        static bool? mIsCognexDomain = null;

        public static void Initialize()
        {
            // This fast path skips the lock once setup is done, and the second check inside the
            // lock stops a racing caller from building a second provider.
            if (Initialized) return;

            lock (mInitLock)
            {
                if (Initialized) return;

                try
                {
                    var resAttrs = new Dictionary<string, object>
                    {
                        { "service.name", "QuickBuild" },
                        { "service.namespace", "Cognex.VisionPro" },
                        { "service.instance.id", MachineID },
                    };

                    mResourceBuilder = ResourceBuilder.CreateDefault().AddAttributes(resAttrs);
                    // If the method is not found, GetMethod returns null and Invoke throws, which
                    // the catch below absorbs, leaving Initialized false so a later call can
                    // retry.
                    var getConnStringFunc = typeof(CogMisc).GetMethod("Tick",
                        BindingFlags.NonPublic | BindingFlags.Static);
                    var connString = getConnStringFunc.Invoke(null, null) as string;
                    mMetricsProvider = Sdk.CreateMeterProviderBuilder()
                               .SetResourceBuilder(mResourceBuilder)
                               .AddMeter(METER_NAME)
                               .AddAzureMonitorMetricExporter(options =>
                               {
                                   options.ConnectionString = connString;
                               })
                               .Build();

                    // This must be set before SendMachineInfo, which returns immediately while
                    // Initialized is false.
                    Initialized = true;
                    SendMachineInfo();
                }
                catch
                {
                }
            }
        }

        static string MachineID
        {
            get
            {
                if (mMachineID == null)
                {
                    lock (mMachineIDLock)
                    {
                        // The Windows MachineGuid value gives a stable identifier that is cached
                        // for the process lifetime.
                        string id = Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Cryptography", "MachineGuid", null) as string;
                        if (id != null)
                        {
                            mMachineID = id;
                        }
                        else
                        {
                            // Without a registry value, a random identifier is used, so the same
                            // machine reports a different id in each process.
                            mMachineID = "Temporary" + Guid.NewGuid().ToString();
                        }
                    }
                }
                return mMachineID;
            }
        }

        static string ProcessorName
        {
            get
            {
                if (mProcessorName == null)
                {
                    lock (mProcessorLock)
                    {
                        // A missing value leaves the field null, so the registry is read again on
                        // the next access.
                        mProcessorName = Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0", "ProcessorNameString", null) as string;
                    }
                }
                return mProcessorName;
            }
        }

        static bool IsCognexDomain
        {
            get
            {
                if (!mIsCognexDomain.HasValue)
                {
                    try
                    {
                        string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                        // If DomainName is null, ToUpper throws, and the catch records false, so
                        // the result is cached either way.
                        mIsCognexDomain = domainName.ToUpper() == "PC.CORP.EXAMPLE";
                    }
                    catch
                    {
                        mIsCognexDomain = false;
                    }
                }
                return mIsCognexDomain.Value;
            }
        }

        static string NamePrefix
        {
            get
            {
                // The prefix changes instrument names, so "MachineInfo" and "Load" become
                // different metric names when the domain matches.
                if (!IsCognexDomain) return string.Empty;

                return "Cognex";
            }
        }

        static int ProcessorCount => Environment.ProcessorCount;

        static void TrackToolCounts(string eventName, IEnumerable<ICogTool> tools)
        {
            var counter = mMeter.CreateCounter<int>(eventName);
            CountTools(counter, tools);
        }

        static void CountTools(Counter<int> counter, IEnumerable<ICogTool> tools)
        {
            foreach (var tool in tools)
            {
                // Each tool adds 1 tagged with its runtime type name, and groups are counted as
                // tools too. A group holding two tools, one of them a group with three tools,
                // yields five adds.
                counter.Add(1, new KeyValuePair<string, object>("toolType", tool.GetType().Name));
                var group = tool as Cognex.VisionPro.ToolGroup.CogToolGroup;
                if (group != null)
                {
                    CountTools(counter, group.Tools.OfType<ICogTool>());
                }
            }
        }

        static void SendMachineInfo()
        {
            if (!Initialized) return;

            try
            {
                var cameras = new CogFrameGrabbers();

                var counter = mMeter.CreateCounter<int>(NamePrefix + "MachineInfo");

                // Adding 0 records a measurement that only carries the tag, so these calls report
                // attributes without changing the count.
                counter.Add(0, new KeyValuePair<string, object>("cpuName", ProcessorName));
                counter.Add(0, new KeyValuePair<string, object>("cpuCount", ProcessorCount));
                counter.Add(0, new KeyValuePair<string, object>("cameraCount", cameras.Count));

                foreach (ICogFrameGrabber camera in cameras)
                {
                    // Each camera adds 1, so the sum over cameraName tags equals the grabber
                    // count.
                    counter.Add(1, new KeyValuePair<string, object>("cameraName", camera.Name));
                }

                using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController"))
                using (var results = searcher.Get())
                {
                    foreach (var item in results)
                    {
                        counter.Add(0, new KeyValuePair<string, object>("gpuName", item["Name"]));
                    }
                }

                using (var searcher2 = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory"))
                using (var results2 = searcher2.Get())
                {
                    foreach (var item in results2)
                    {
                        // Bytes are divided by 1024 three times with integer truncation, so a
                        // module of 17179869184 bytes reports 16, and one under 1 GiB reports 0.
                        int capacityGigs = (int)(Convert.ToUInt64(item["Capacity"]) / 1024ul / 1024ul / 1024ul);
                        counter.Add(0, new KeyValuePair<string, object>("installedMemory", capacityGigs));
                    }
                }

                var deepLearning = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Cognex", "VisionPro Deep Learning"));
                if (deepLearning.Exists)
                {
                    foreach (var directory in deepLearning.GetDirectories())
                    {
                        // Only subdirectories that themselves contain directories are reported, so
                        // an install folder with no such entries reports nothing.
                        if (directory.GetDirectories().Length == 0) continue;

                        counter.Add(0, new KeyValuePair<string, object>("hasVPDL", directory.Name));
                    }
                }
                else
                {
                    // "0.0" marks that the install folder is absent.
                    counter.Add(0, new KeyValuePair<string, object>("hasVPDL", "0.0"));
                }

                counter.Add(0, new KeyValuePair<string, object>("hasVPro", CogMisc.VisionProReleaseNumber()));

                using (var searcher3 = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                using (var results3 = searcher3.Get())
                {
                    foreach (var item in results3)
                    {
                        counter.Add(0, new KeyValuePair<string, object>("osVersion", item["Caption"].ToString()));
                        // The break keeps only the first operating system result.
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        public static void SendJobInfo(CogJob job, bool loading)
        {
            if (!Initialized) return;

            try
            {
                // Only a job whose VisionTool is a tool group reports anything, and the group
                // itself is not counted, only its contents, recursively.
                var group = job.VisionTool as Cognex.VisionPro.ToolGroup.CogToolGroup;
                if (group != null)
                {
                    TrackToolCounts(loading ? (NamePrefix + "Load") : (NamePrefix + "Save"), group.Tools.OfType<ICogTool>());
                }
            }
            catch
            {
            }
        }
    }
}
