/*
 * Reads firmware package files that may begin with a text manifest: a seven-byte indicator, then
 * colon-separated property lines, ended by a single 0x1A byte. HasManifest only checks the
 * indicator. ReadManifest decodes the lines into a Package holding versions, description, metadata
 * and product IDs. PrepareForDownload writes everything after the end marker to another file.
 * Version text is accepted either in dotted form or as a packed 32-bit integer through
 * TryStringToVersion, StringToVersion and IntToVersion; each static reader opens the file itself,
 * so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Threading;

using Cognex.InSight.FirmwareUpdate.Properties;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    internal class Package
    {
        /// <summary>
        /// The seven ASCII bytes every manifest starts with; each reader compares them against the
        /// first bytes of the file.
        /// </summary>
        private static readonly byte[] ManifestIndicator = new byte[] { (byte)'#', (byte)'C', (byte)'O', (byte)'G', (byte)'P', (byte)'K', (byte)'G' };
        /// <summary>
        /// Byte that ends the manifest text; the payload starts on the byte right after it.
        /// </summary>
        public const byte ManifestEndMarker = 0x1A;

        //
        // Supports both version formats : "3.1.0.34269" and "2147717378"
        //
        public Version Version { get; set; }
        public Version BaseVersion { get; set; }
        public string VersionString { get; set; }
        public string Description { get; set; }
        public Dictionary<string, string> Meta { get; set; }
        public List<ProductId> SupportedProducts { get; set; }
        public Version FailSafeVersion { get; set; }
        public Version AppLoadVersion { get; set; }
        /// <summary>
        /// Left null by ReadManifest when the manifest has no PatchVersionID line, unlike the other
        /// versions, which keep their defaults.
        /// </summary>
        public Version PatchVersion { get; set; }

        /// <summary>
        /// Every version starts as new Version(), which is 0.0; ReadManifest treats that value as
        /// "not set" when choosing where Version comes from.
        /// </summary>
        public Package()
        {
            Version = new Version();
            VersionString = string.Empty;
            Description = string.Empty;
            BaseVersion = new Version();
            FailSafeVersion = new Version();
            AppLoadVersion = new Version();
            PatchVersion = new Version();
            SupportedProducts = new List<ProductId>();
            Meta = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns false for null or empty text and for text that neither Version.TryParse nor
        /// uint.TryParse accepts; any text containing a dot goes only to Version.TryParse, which
        /// leaves ver null when it fails.
        /// </summary>
        public static bool TryStringToVersion(string verStr, out Version ver)
        {
            ver = new Version(0, 0, 0, 0);
            if (string.IsNullOrEmpty(verStr))
            {
                return false;
            }
            if (verStr.Any(c => c == '.'))
            {
                return Version.TryParse(verStr, out ver);
            }
            uint number;
            if (uint.TryParse(verStr, out number))
            {
                ver = IntToVersion(number);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same dispatch as TryStringToVersion, but malformed text throws from Version.Parse or
        /// uint.Parse instead of returning false; null or empty text gives 0.0.0.0.
        /// </summary>
        public static Version StringToVersion(string verStr)
        {
            if (string.IsNullOrEmpty(verStr))
            {
                return new Version(0, 0, 0, 0);
            }
            if (verStr.Any(c => c == '.'))
            {
                return Version.Parse(verStr);
            }
            return IntToVersion(uint.Parse(verStr));
        }

        /// <summary>
        /// Takes one byte per component from the highest byte down, but the low byte becomes the
        /// third Version field and bits 8 to 15 the fourth; for example 0x03010205 gives major 3,
        /// minor 1, build 5 and revision 2.
        /// </summary>
        public static Version IntToVersion(uint ver)
        {
            var major = (ver >> (sizeof(int) * 8 - 8)) & 0xff;
            var minor = (ver >> (sizeof(int) * 8 - 16)) & 0xff;
            var build = (ver >> (sizeof(int) * 8 - 24)) & 0xff;
            var rev = ver & 0xff;
            return new Version((int)major, (int)minor, (int)rev, (int)build);
        }

        /// <summary>
        /// Reports whether the file starts with the manifest indicator; open or read failures are
        /// logged and give false rather than an exception, and the awaits only wrap an already
        /// computed result.
        /// </summary>
        public static async Task<bool> HasManifest(string filePath, Logger logger)
        {
            try
            {
                logger.Log(null, $"Attempting to read {filePath}");
                using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
                using (var br = new BinaryReader(fs))
                {
                    var header = new byte[Package.ManifestIndicator.Length];
                    // A file shorter than the indicator leaves the trailing header bytes zero, so
                    // SequenceEqual returns false.
                    br.Read(header, 0, ManifestIndicator.Length);
                    return await Task.FromResult(header.SequenceEqual(ManifestIndicator));
                }

            }
            catch (IOException e)
            {
                logger.Log(null, $"IO Error reading file: \n{e}");
            }
            catch (Exception e)
            {
                logger.Log(null, $"General Error reading file: \n{e}");
            }

            return await Task.FromResult(false);
        }

        /// <summary>
        /// Parses the manifest into a new Package, or logs and returns null when opening, reading
        /// or parsing throws, which includes duplicate Meta keys and malformed version text.
        /// </summary>
        public static async Task<Package> ReadManifest(string filePath, Logger logger)
        {
            try
            {
                logger.Log(null, $"Attempting to read {filePath}");
                // After the scan, offset is the index of the end marker, because it starts at the
                // position left by the header read and grows once per non-marker byte; without the
                // indicator it stays 7, and without a marker it reaches the file length.
                int offset = ManifestIndicator.Length;

                using (var fs = File.Open(filePath, FileMode.Open, FileAccess.Read))
                using (var br = new BinaryReader(fs))
                {
                    var header = new byte[Package.ManifestIndicator.Length];
                    br.Read(header, 0, ManifestIndicator.Length);
                    if (header.SequenceEqual(ManifestIndicator))
                    {
                        logger.Log(null, $"Manifest header found looking for the end marker");
                        while (offset < fs.Length)
                        {
                            var value = br.ReadByte();
                            if (value == ManifestEndMarker)
                            {
                                logger.Log(null, $"Found the end of the manifest at {offset}");
                                break;
                            }
                            ++offset;
                        }
                    }
                    else
                    {
                        logger.Log(null, $"There is no manifest in this package");
                    }
                }

                var mf = new Package();
                // The file is reopened as text and the first offset characters are read from its
                // start, so the text includes the indicator and stops before the marker; the extra
                // buffer slot stays '\0' and ends up in the last line.
                using (var reader = new StreamReader(filePath))
                {
                    var buffer = new char[offset + 1];
                    await reader.ReadAsync(buffer, 0, offset);
                    var str = new string(buffer);
                    var propItems = str.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

                    // Only lines containing a colon count; each is cut at every colon into key =
                    // first part and value = second part, joined with " : " to a third part if
                    // present, with further parts dropped, so "Meta: version: 3.1.0" gives key
                    // "Meta" and value "version : 3.1.0".
                    var properties = propItems.Where(props => props.Contains(":"))
                                              .Select(props => new { prop = props.Split(':') });
                    // items is a deferred query, so each lookup below re-splits the lines;
                    // FirstOrDefault on a missing key yields a null Value, which StringToVersion
                    // maps to 0.0.0.0.
                    var items = properties.Select(b => new KeyValuePair<string, string>(b.prop[0].Trim(), b.prop[1].Trim() + (b.prop.Length > 2 ? " : " + b.prop[2].Trim() : string.Empty)));
                    mf.BaseVersion = StringToVersion(items.FirstOrDefault(item => item.Key == "BaseVersion").Value);
                    if (items.Any(kv => kv.Key == "PatchVersionID"))
                    {
                        mf.PatchVersion = StringToVersion(items.FirstOrDefault(item => item.Key == "PatchVersionID").Value);
                    }
                    else
                    {
                        mf.PatchVersion = null;
                    }
                    if (items.Any(kv => kv.Key == "Meta"))
                    {
                        // Each Meta value is split again the same way, so "version : 3.1.0"
                        // becomes the entry version = 3.1.0; two Meta lines with the same inner
                        // key make ToDictionary throw, and the whole read returns null.
                        mf.Meta = items.Where(metaItem => metaItem.Key == "Meta")
                            .Select(metaItem => new { metaProp = metaItem.Value.Split(':') })
                            .Select(t => new KeyValuePair<string, string>(t.metaProp[0].Trim(), t.metaProp[1].Trim() + (t.metaProp.Length > 2 ? " : " + t.metaProp[2].Trim() : string.Empty)))
                           .ToDictionary(kv => kv.Key, kv => kv.Value);
                        if (mf.Meta.ContainsKey("version"))
                        {
                            Version ver;
                            // Only dotted text is accepted here; a packed integer or bad text
                            // leaves Version at its default, so the VersionID fallback below
                            // applies.
                            if (Version.TryParse(mf.Meta["version"], out ver))
                            {
                                mf.Version = ver;
                            }
                        }
                    }
                    // new Version() is the constructor default, so this falls back to VersionID
                    // whenever Meta gave no usable version; a missing VersionID then yields
                    // 0.0.0.0.
                    if (mf.Version == null || mf.Version.Equals(new Version()))
                    {
                        mf.Version = StringToVersion(items.FirstOrDefault(item => item.Key == "VersionID").Value);
                    }
                    // Unlike the constructor defaults, Description and VersionString become null
                    // when their lines are absent.
                    mf.Description = items.FirstOrDefault(item => item.Key == "Description").Value;
                    mf.VersionString = items.FirstOrDefault(item => item.Key == "VersionStr").Value;
                    // AppLoader and Failsafe keep their 0.0 defaults when their lines are absent.
                    if (items.Any(kv => kv.Key == "AppLoader"))
                    {
                        mf.AppLoadVersion = StringToVersion(items.FirstOrDefault(item => item.Key == "AppLoader").Value);
                    }
                    if (items.Any(kv => kv.Key == "Failsafe"))
                    {
                        mf.FailSafeVersion = StringToVersion(items.FirstOrDefault(item => item.Key == "Failsafe").Value);
                    }
                    // Every ProductID line adds one entry, in file order and with duplicates kept.
                    mf.SupportedProducts = items.Where(item => item.Key == "ProductID")
                                                .Select(kv => new ProductId(kv.Value))
                                                .ToList();
                }
                logger.Log(null, $"Package File read {mf.ToString()}");
                return mf;
            }
            catch (IOException e)
            {
               logger.Log(null, $"IO Error reading file: \n{e}");
            }
            catch (Exception e)
            {
               logger.Log(null, $"General Error reading file: \n{e}");
            }

            return null;
        }

        /// <summary>
        /// Remove the manifest from the binary and create a temp file out of the rest of the data, return false to indicate there is nothing to do
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="destinationPath"></param>
        /// <param name="logger"></param>
        /// <param name="cts"></param>
        /// <returns></returns>
        /// <exception cref="FirmwareUpdateException"> </exception>
        public static async Task<bool> PrepareForDownload(string filePath, string destinationPath, Logger logger, CancellationToken cts)
        {
            try
            {
                // Here offset counts the bytes read after the indicator before the marker, not an
                // absolute index; it stays 0 when the indicator is missing, which makes the method
                // write nothing and return false.
                int offset = 0;

                using (var fs = File.OpenRead(filePath))
                using (var br = new BinaryReader(fs))
                {
                    var header = new byte[Package.ManifestIndicator.Length];
                    br.Read(header, 0, ManifestIndicator.Length);
                    //
                    //  Must find a manifest indicator, files that are on the products don't need this step
                    //
                    if (header.SequenceEqual(ManifestIndicator))
                    {
                        logger.Log(null, $"Manifest header found looking for the end marker");
                        while (offset < fs.Length)
                        {
                            var value = br.ReadByte();
                            if (value == ManifestEndMarker)
                            {
                                break;
                            }
                            // The check runs before the increment, so the throw comes when the
                            // 10,002nd byte after the indicator is still not the marker.
                            if(offset > 10000)
                            {
                                //
                                //  10K into a file and we still haven't found the end of the manifest indicator
                                //   something has gone wrong and the file has been corrupted
                                //
                                throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.FirmwareFileIsCorrupted);
                            }
                            ++offset;
                        }
                    }
                    if (offset > 0)
                    {
                        //
                        //  Copy the file from the source to the destination skipping out the header
                        //
                        byte[] buffer = new byte[8192];
                        // The copy reads from fs, whose position is just past the marker because
                        // the header and marker were read through it, so only the payload reaches
                        // the destination; File.Create replaces any existing file.
                        using (var destFs = File.Create(destinationPath))
                        {
                            // On cancellation the loop exits with a partial destination file, which
                            // is reported as an error rather than as a prepared package.
                            while (!cts.IsCancellationRequested)
                            {
                                int count = await fs.ReadAsync(buffer, 0, buffer.Length);
                                if (count == 0)
                                {
                                    break;
                                }
                                await destFs.WriteAsync(buffer, 0, count);

                            }
                        }
                        // Cancellation raises OperationCanceledException here, which the catch
                        // below wraps like any other failure.
                        cts.ThrowIfCancellationRequested();
                        return true;
                    }
                }
            }
            catch(Exception e)
            {
                // A FirmwareUpdateException, such as the corrupt-file error, passes through
                // unchanged; anything else, including IO errors and cancellation, is wrapped with
                // the UnableToCreateDownloadPackage message and the original as inner exception.
                if(e is FirmwareUpdateException)
                {
                    throw;
                }
                throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.UnableToCreateDownloadPackage, e);
            }
            return false;
        }

        /// <summary>
        /// Lists description, metadata, version string, version, fail-safe version and supported
        /// products one per line; BaseVersion, AppLoadVersion and PatchVersion are not shown.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Desc:" + Description);
            sb.AppendLine("Meta:");
            Meta.Select(x => x.Key + ": " + x.Value).ToList().ForEach(s => { sb.AppendLine(s); });
            sb.AppendLine("VerStr:" + VersionString);
            sb.AppendLine($"Ver:{Version}");
            sb.AppendLine($"FailSafeVer:{FailSafeVersion}");
            sb.AppendLine($"Supported Types:");
            // Each product is rebuilt from its All value before being printed.
            foreach (uint Id in SupportedProducts.Select(t => t.All))
            {
                sb.AppendLine($"   {new ProductId(Id)}");
            }
            return sb.ToString();
        }
    }
}
