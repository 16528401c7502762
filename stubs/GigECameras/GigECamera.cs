// Stands in for the GigE Vision cameras on the network and the transport driver that finds them (devices; no
// registry serves them). A plain stand-in: the cameras are the ones named by the setting GIGE_CAMERAS, e.g.
// "Cam1:Mono8;Cam2:RGB8:320x240" (name:pixel format[:width x height], 640 x 480 when no size is given). Each camera
// has a table of features (GenICam names: trigger, exposure and gain modes, link throughput ...) and gives frames of
// its pixel format (Mono8: one byte a pixel; RGB8: three bytes a pixel, red, green, blue) holding a pattern that
// moves one step each frame. Free-running, a camera sends a frame each frame period; triggered, on each pulse of
// its trigger source: the stand-in's input lines get a pulse every LinePulsePeriodMs, Software on TriggerSoftware.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace GigECameras
{
    /// <summary>One frame a camera sent: Width x Height pixels, row after row, BytesPerPixel bytes a pixel.</summary>
    public sealed class GigEFrame
    {
        internal GigEFrame(int width, int height, string pixelFormat, byte[] data, long frameId, long timestamp)
        {
            Width = width;
            Height = height;
            PixelFormat = pixelFormat;
            Data = data;
            FrameId = frameId;
            Timestamp = timestamp;
        }

        public int Width { get; }
        public int Height { get; }
        public string PixelFormat { get; }
        public int BytesPerPixel { get { return PixelFormat == "RGB8" ? 3 : 1; } }
        public byte[] Data { get; }

        /// <summary>The camera's count of frames sent, from 1.</summary>
        public long FrameId { get; }

        /// <summary>The camera's timestamp counter when the frame was taken (ticks of TimestampFrequency).</summary>
        public long Timestamp { get; }
    }

    /// <summary>A GigE Vision camera of the stand-in (see the file header).</summary>
    public sealed class GigECamera
    {
        /// <summary>The setting (environment variable) that names the cameras.</summary>
        public const string Setting = "GIGE_CAMERAS";

        /// <summary>The period of the pulses on the stand-in's input lines (a value of the stand-in).</summary>
        public const int LinePulsePeriodMs = 20;

        public const long TimestampFrequency = 1000000000;

        private static readonly string[] sPixelFormats = { "Mono8", "RGB8" };
        private static readonly string[] sOnOff = { "Off", "On" };
        private static readonly string[] sAuto = { "Off", "Once", "Continuous" };
        private static readonly string[] sEdges = { "RisingEdge", "FallingEdge" };
        private static readonly string[] sTriggerSources = { "Line0", "Line1", "Line2", "Software" };

        private readonly object mLock = new object();
        private readonly Dictionary<string, Feature> mFeatures = new Dictionary<string, Feature>();
        private readonly Stopwatch mClock = Stopwatch.StartNew();
        private readonly SemaphoreSlim mSoftwareTriggers = new SemaphoreSlim(0);
        private long mClockOffset;
        private long mFrameCount;

        private GigECamera(int index, string name, string pixelFormat, int width, int height)
        {
            Name = name;
            string serial = (index + 1).ToString("D8", CultureInfo.InvariantCulture);
            Add("DeviceModelName", "GigE camera stand-in", null, false, "string");
            Add("DeviceUserID", name, null, true, "string");
            Add("DeviceID", serial, null, false, "string");
            Add("Width", Int(width), null, false, "int");
            Add("Height", Int(height), null, false, "int");
            Add("PixelFormat", pixelFormat, null, false, "enum", sPixelFormats);
            Add("TriggerMode", "Off", "Whether frames wait for a pulse of TriggerSource.", true, "enum", sOnOff);
            Add("TriggerSource", "Line0", "The signal whose pulses trigger a frame.", true, "enum", sTriggerSources);
            Add("TriggerActivation", "RisingEdge", "The edge of a line's pulse that triggers.", true, "enum", sEdges);
            Add("TriggerSoftware", null, "Sends a pulse on the Software trigger source.", true, "command");
            Add("ExposureAuto", "Continuous", null, true, "enum", sAuto);
            Add("ExposureTimeAbs", "10000", "Exposure time in microseconds.", true, "float");
            Add("GainAuto", "Continuous", null, true, "enum", sAuto);
            Add("GainRaw", "0", null, true, "int");
            Add("AcquisitionFrameRateAbs", "50", "Frames a second while free-running.", true, "float");
            // One gigabit a second, in bytes: the link's most; the limit shares it among the cameras of a link.
            Add("DeviceMaxThroughput", "125000000", "The most bytes a second the link carries.", false, "int");
            Add("DeviceLinkThroughputLimit", "125000000", "The most bytes a second the camera sends.", true, "int");
            // Addresses of a link-local network, one a camera: the driver's view of where the camera is.
            Add("GevCurrentIPAddress", "169.254.1." + (index + 10), null, false, "string");
            Add("GevCurrentSubnetMask", "255.255.0.0", null, false, "string");
            Add("GevPersistentIPAddress", "169.254.1." + (index + 10), null, false, "string");
            Add("GevPersistentSubnetMask", "255.255.0.0", null, false, "string");
            Add("GevCurrentIPConfigurationDHCP", "0", null, false, "bool");
            Add("GevMACAddress", "02-00-00-00-00-" + (index + 1).ToString("X2", CultureInfo.InvariantCulture), null, false, "string");
            Add("GevTimestampControlReset", null, "Sets the timestamp counter to 0.", true, "command");
            Add("GevTimestampTickFrequency", TimestampFrequency.ToString(CultureInfo.InvariantCulture), null, false, "int");
        }

        /// <summary>The cameras that the setting names, in its order (none when it is not set).</summary>
        public static IList<GigECamera> Discover()
        {
            var cameras = new List<GigECamera>();
            string setting = Environment.GetEnvironmentVariable(Setting);
            if (string.IsNullOrWhiteSpace(setting)) return cameras;
            foreach (string entry in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Trim().Split(':');
                if (parts.Length < 2 || parts.Length > 3 || parts[0].Length == 0 || Array.IndexOf(sPixelFormats, parts[1]) < 0)
                    throw new FormatException(Setting + ": '" + entry + "' is not name:Mono8|RGB8[:WIDTHxHEIGHT].");
                int width = 640, height = 480;
                if (parts.Length == 3)
                {
                    string[] size = parts[2].Split('x');
                    if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height) || width <= 0 || height <= 0)
                        throw new FormatException(Setting + ": '" + parts[2] + "' is not a size WIDTHxHEIGHT.");
                }
                cameras.Add(new GigECamera(cameras.Count, parts[0], parts[1], width, height));
            }
            return cameras;
        }

        public string Name { get; }
        public string SerialNumber { get { return GetFeature("DeviceID"); } }
        public string PixelFormat { get { return GetFeature("PixelFormat"); } }
        public int Width { get { return int.Parse(GetFeature("Width"), CultureInfo.InvariantCulture); } }
        public int Height { get { return int.Parse(GetFeature("Height"), CultureInfo.InvariantCulture); } }

        /// <summary>The camera's timestamp counter now (ticks of TimestampFrequency).</summary>
        public long Timestamp
        {
            get { lock (mLock) return (long)(mClock.Elapsed.TotalSeconds * TimestampFrequency) - mClockOffset; }
        }

        /// <summary>The address and mask of the host's network adapter that the camera is on (the driver's view).</summary>
        public string HostIPAddress { get { return "169.254.1.1"; } }
        public string HostSubnetMask { get { return "255.255.0.0"; } }

        /// <summary>Gives the camera a new address and mask: for now (current) or for its next starts (persistent).</summary>
        public void SetNetworkConfiguration(bool persistent, string ipAddress, string subnetMask)
        {
            System.Net.IPAddress address, mask;
            if (!System.Net.IPAddress.TryParse(ipAddress ?? "", out address) || !System.Net.IPAddress.TryParse(subnetMask ?? "", out mask))
                throw new ArgumentException("'" + ipAddress + "' / '" + subnetMask + "' is not an IP address and subnet mask.");
            string kind = persistent ? "Persistent" : "Current";
            lock (mLock)
            {
                Find("Gev" + kind + "IPAddress").Value = address.ToString();
                Find("Gev" + kind + "SubnetMask").Value = mask.ToString();
            }
        }

        public IEnumerable<string> FeatureNames { get { return mFeatures.Keys; } }

        public string GetFeature(string name)
        {
            Feature f = Find(name);
            if (f.Type == "command") throw new InvalidOperationException("The feature " + name + " is a command.");
            lock (mLock) return f.Value;
        }

        public void SetFeature(string name, string value)
        {
            Feature f = Find(name);
            if (!f.Writeable) throw new InvalidOperationException("The feature " + name + " is not writeable.");
            if (f.Type == "command") throw new InvalidOperationException("The feature " + name + " is a command.");
            if (f.EnumValues != null && Array.IndexOf(f.EnumValues, value) < 0)
                throw new ArgumentException("'" + value + "' is not a value of " + name + ": " + string.Join(", ", f.EnumValues) + ".");
            if ((f.Type == "int" && !long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
                || (f.Type == "float" && !double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
                throw new ArgumentException("'" + value + "' is not a number for " + name + ".");
            lock (mLock) f.Value = value;
        }

        public void ExecuteCommand(string name)
        {
            Feature f = Find(name);
            if (f.Type != "command") throw new InvalidOperationException("The feature " + name + " is not a command.");
            if (name == "TriggerSoftware") mSoftwareTriggers.Release();
            else if (name == "GevTimestampControlReset") lock (mLock) mClockOffset = (long)(mClock.Elapsed.TotalSeconds * TimestampFrequency);
        }

        /// <summary>The feature's type: string, int, float, bool, enum or command.</summary>
        public string GetFeatureType(string name) { return Find(name).Type; }
        public string[] GetEnumValues(string name) { return (string[])(Find(name).EnumValues ?? new string[0]).Clone(); }
        public string GetComment(string name) { return Find(name).Comment ?? ""; }
        public bool IsWriteable(string name) { return Find(name).Writeable; }
        public bool IsReadable(string name) { return Find(name).Type != "command"; }
        public bool HasFeature(string name) { return name != null && mFeatures.ContainsKey(name); }

        /// <summary>Takes a frame now (as a software trigger does, whatever the trigger set-up).</summary>
        public GigEFrame Grab()
        {
            return TakeFrame();
        }

        /// <summary>
        /// Waits for the next frame the camera sends in its trigger set-up: one frame period (free-running, TriggerMode
        /// Off; the frame rate or, if slower, the throughput limit decides it), the next line pulse, or the next
        /// TriggerSoftware; null when none comes within timeoutMs (-1: no limit).
        /// </summary>
        public GigEFrame WaitFrame(int timeoutMs)
        {
            if (GetFeature("TriggerMode") == "On" && GetFeature("TriggerSource") == "Software")
                return mSoftwareTriggers.Wait(timeoutMs) ? TakeFrame() : null;
            int wait = GetFeature("TriggerMode") == "On" ? LinePulsePeriodMs : FramePeriodMs();
            if (timeoutMs >= 0 && wait > timeoutMs)
            {
                Thread.Sleep(timeoutMs);
                return null;
            }
            Thread.Sleep(wait);
            return TakeFrame();
        }

        private int FramePeriodMs()
        {
            double rate = double.Parse(GetFeature("AcquisitionFrameRateAbs"), CultureInfo.InvariantCulture);
            double limit = double.Parse(GetFeature("DeviceLinkThroughputLimit"), CultureInfo.InvariantCulture);
            double bytes = (double)Width * Height * (PixelFormat == "RGB8" ? 3 : 1);
            double period = Math.Max(rate > 0 ? 1000.0 / rate : 0, limit > 0 ? 1000.0 * bytes / limit : 0);
            return (int)Math.Ceiling(period);
        }

        private GigEFrame TakeFrame()
        {
            int width = Width, height = Height;
            string format = PixelFormat;
            long id = Interlocked.Increment(ref mFrameCount);
            int step = (int)(id * 8);
            bool colour = format == "RGB8";
            var data = new byte[width * height * (colour ? 3 : 1)];
            int i = 0;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // A diagonal ramp moving right by 8 grey levels a frame; in colour, red and green ramp along x
                    // and y and blue holds the moving ramp.
                    if (colour)
                    {
                        data[i++] = (byte)(x * 255 / Math.Max(1, width - 1));
                        data[i++] = (byte)(y * 255 / Math.Max(1, height - 1));
                        data[i++] = (byte)(x + y - step);
                    }
                    else
                    {
                        data[i++] = (byte)(x + y - step);
                    }
                }
            }
            return new GigEFrame(width, height, format, data, id, Timestamp);
        }

        private Feature Find(string name)
        {
            Feature f;
            if (name == null || !mFeatures.TryGetValue(name, out f))
                throw new ArgumentException("The camera " + Name + " has no feature " + (name ?? "(null)") + ".");
            return f;
        }

        private void Add(string name, string value, string comment, bool writeable, string type, string[] enumValues = null)
        {
            mFeatures.Add(name, new Feature { Value = value, Comment = comment, Writeable = writeable, Type = type, EnumValues = enumValues });
        }

        private static string Int(int value) { return value.ToString(CultureInfo.InvariantCulture); }

        private sealed class Feature
        {
            public string Value;
            public string Comment;
            public bool Writeable;
            public string Type;
            public string[] EnumValues;
        }
    }
}
