/*
 * Inspects and unpacks firmware packages that begin with a fixed seven-byte header and a text
 * manifest ending at byte 0x1A. HasManifest checks only the header. ReadManifest finds where the
 * manifest ends, reads that many characters as text and parses key: value lines into a Package.
 * PrepareForDownload copies the package to a new file and skips the header and manifest when a
 * manifest is required. The version helpers turn dotted strings or packed 32-bit integers into
 * Version for the parser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Properties;

namespace Cognex.Launcher.Sdk.Services
{
    public class PackageHelper
    {
        /// <summary>
        /// Compared byte for byte against the start of a file; its length also sets how many bytes
        /// are read.
        /// </summary>
        private static readonly byte[] ManifestIndicator = new byte[]{0x23, 0x43, 0x4f, 0x47, 0x50, 0x4b, 0x47};

        /// <summary>
        /// Reads only the first header-length bytes; any exception, including a missing file, is
        /// logged and gives false.
        /// </summary>
        public static async Task<bool> HasManifest(string filePath, Logger logger)
        {
            try
            {
               logger.Log(null, "Attempting to read " + filePath);

               using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using(var br = new BinaryReader(fs))
                {
                    byte[] manifestStart = new byte[ManifestIndicator.Length];
                    br.Read(manifestStart, 0, ManifestIndicator.Length);
                    return await Task.FromResult(manifestStart.SequenceEqual(ManifestIndicator));
                }
            }
            catch (IOException ioe)
            {
                logger.Log(null, "IO Error reading file: \n" + ioe);
            }
            catch (Exception e)
            {
                logger.Log(null, "General Error reading file: \n" + e);
            }

            return await Task.FromResult(false);
        }

        public static bool TryStringToVersion(string verStr, out Version ver)
        {
            ver = new Version(0, 0, 0, 0);
            if (String.IsNullOrEmpty(verStr))
            {
                return false;
            }
            if (verStr.Any(c => c == '.'))
            {
                return Version.TryParse(verStr, out ver);
            }

            uint verInt;
            if (uint.TryParse(verStr, out verInt))
            {
                ver = IntToVersion(verInt);
                return true;
            }

            return false;
        }

        public static Version StringToVersion(string verStr)
        {
            if (String.IsNullOrEmpty(verStr))
            {
                return new Version(0,0,0,0);
            }
            if (verStr.Any(c => c == '.'))
            {
                return Version.Parse(verStr);
            }

            return IntToVersion(UInt32.Parse(verStr));
        }
        /// <summary>
        /// Each byte of the integer becomes one component, high byte first, but the lowest byte
        /// goes to Build and the second lowest to Revision, so 0x05020103 gives 5.2.3.1.
        /// </summary>
        public static Version IntToVersion(uint ver)
        {
            uint major = (ver >> 24) & 0xff;
            uint minor = (ver >> 16) & 0xff;
            uint patch = (ver >> 8) & 0xff;
            uint part = (ver) & 0xff;

            return new Version((int)major, (int)minor, (int)part, (int)patch);
        }

        public static async Task<Package> ReadManifest(string filePath, Logger logger, CancellationToken cancel)
        {
            try
            {
                logger.Log(null, "Attempting to read " + filePath);
                // Stays at the header length if no header is found, so only that many characters
                // are parsed below.
                int i = ManifestIndicator.Length;

                using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (var br = new BinaryReader(fs))
                {
                    byte[] manifestStart = new byte[ManifestIndicator.Length];
                    br.Read(manifestStart, 0, ManifestIndicator.Length);
                    if (manifestStart.SequenceEqual(ManifestIndicator))
                    {
                        logger.Log(null, "Manifest header found looking for the end marker");
                        // With a header, i ends at the offset of the 0x1A byte, or at the file
                        // length if there is none, and that is how many characters the text pass
                        // reads.
                        for (; i < fs.Length; i++)
                        {
                            int c = br.ReadByte();
                            if (c == 0x1a)
                            {
                                logger.Log(null, "Found the end of the manifest at " + i);
                                break;
                            }
                        }
                    }
                    else
                    {
                        logger.Log(null, "There is no manifest in this package");
                    }
                }

                Package ver = new Package();
                // The file is opened again from the start, so the header itself is part of the
                // text read.
                using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (TextReader tr = new StreamReader(fs))
                {
                    // The array is one slot longer than the read, so its last character stays
                    // '\0'.
                    char[] manifest = new char[i + 1];
                    await tr.ReadAsync(manifest, 0, i);

                    string rawProps = new string(manifest);
                    // Only lines with a colon count: the key is the text before the first colon,
                    // and the value joins the next two parts with " : ", dropping anything after a
                    // third colon. Trim also strips the '\r' of CRLF lines. The query is lazy and
                    // runs again for each lookup below.
                    IEnumerable<KeyValuePair<String, string>> props = rawProps.Split('\n')
                         .Where(line => line.Contains(":"))
                         .Select(line => new { prop = line.Split(':') })
                         .Select(b => new KeyValuePair<string, string>(b.prop[0].Trim(), b.prop[1].Trim() + (b.prop.Length > 2 ? " : " + b.prop[2].Trim() : String.Empty)));

                    ver.BaseVersion = StringToVersion(props.FirstOrDefault(item => item.Key == "BaseVersion").Value);
                    if(props.Any(kv => kv.Key == "PatchVersionID"))
                    {
                        ver.PatchVersion = StringToVersion(props.FirstOrDefault(item => item.Key == "PatchVersionID").Value);
                    }

                    if(props.Any(kv => kv.Key == "Meta"))
                    {
                        // Meta lines are split a second time, so "Meta: version: 1.2.3" first
                        // becomes the value "version : 1.2.3" and then the entry version = 1.2.3;
                        // two Meta lines with the same inner key make ToDictionary throw.
                        ver.Meta = props
                        .Where(metaItem => metaItem.Key == "Meta")
                        .Select(metaItem => new { metaProp = metaItem.Value.Split(':') })
                        .Select(t => new KeyValuePair<string, string>(t.metaProp[0].Trim(), t.metaProp[1].Trim() + (t.metaProp.Length > 2 ? " : " + t.metaProp[2].Trim() : String.Empty)))
                        .ToDictionary(kv => kv.Key, kv => kv.Value);

                        Version metaVer;
                        if(ver.Meta.ContainsKey("version") && Version.TryParse(ver.Meta["version"], out metaVer))
                        {
                            ver.Version = metaVer;
                        }
                    }

                    // VersionID is used only when no parseable meta version has set Version.
                    if(ver.Version == null)
                    {
                        ver.Version = StringToVersion(props.FirstOrDefault(item => item.Key == "VersionID").Value);
                    }
                    ver.Description = props.FirstOrDefault(item => item.Key == "Description").Value;
                    ver.VersionString = props.FirstOrDefault(item => item.Key == "VersionStr").Value;
                    if (props.Any(kv => kv.Key == "AppLoader"))
                    {
                        ver.AppLoadVersion = StringToVersion(props.FirstOrDefault(item => item.Key == "AppLoader").Value);
                    }
                    if (props.Any(kv => kv.Key == "Failsafe"))
                    {
                        ver.FailSafeVersion = StringToVersion(props.FirstOrDefault(item => item.Key == "Failsafe").Value);
                    }
                    // Every ProductID line adds one supported product, in file order.
                    ver.SupportedProducts = props.Where(item => item.Key == "ProductID").Select(kv => new ProductId(kv.Value)).ToList();
                }

                logger.Log(null, "Package File read " + ver.ToString());
                return ver;
            }
            catch (IOException ioe)
            {
                logger.Log(null, "IO Error reading file: \n" + ioe);
            }
            catch (Exception e)
            {
                logger.Log(null, "General Error reading file: \n" + e);
            }

            return null;
        }

        /// <summary>
        /// Returns true once the copy completes and false when a manifest is required but the
        /// header does not match; every error, including cancellation, leaves as an SdkException.
        /// </summary>
        public static async Task<bool> PrepareForDownload(string filePath, string destinationPath, Logger logger, bool requireManifest, CancellationToken cts)
        {
            int i = 0;
            try
            {
               using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using(var br = new BinaryReader(fs))
                {
                    if (requireManifest)
                    {
                        byte[] manifestStart = new byte[ManifestIndicator.Length];
                        br.Read(manifestStart, 0, ManifestIndicator.Length);
                        // Without a match i stays 0 and nothing is written.
                        if (manifestStart.SequenceEqual(ManifestIndicator))
                        {
                            logger.Log(null, "Manifest header found looking for the end marker");
                            // Here i counts the bytes read after the header; more than 10000 of
                            // them without the end marker is treated as a corrupted file.
                            for (; i < fs.Length; i++)
                            {
                                int c = br.ReadByte();
                                if (c == 0x1a)
                                {
                                    break;
                                }
                                else if (i > 10000)
                                {
                                    // Huh, we searched the first 10 k and didn't find the marker? This should be corrupted
                                    if(requireManifest)
                                    {
                                        throw new SdkException(0, Resources.FirmwareFileIsCorrupted__2);
                                    }
                                }
                            }
                        }
                    }

                    // The copy continues from wherever these reads left fs, since BinaryReader
                    // reads it directly, so with a manifest the output starts just after the 0x1A
                    // marker; without one the whole file is copied.
                    if (i > 0 || !requireManifest)
                    {
                        int buffSize = 8 * 1024;
                        byte[] buf = new byte[buffSize];
                        // File.Create replaces any existing file at destinationPath.
                        using(FileStream outFs = File.Create(destinationPath))
                        {
                            // Cancellation ends the loop, leaving a partial file, and is reported
                            // as a cancelled update rather than returning true.
                            while(!cts.IsCancellationRequested)
                            {
                                int bytesRead= await fs.ReadAsync(buf, 0, buffSize, cts);
                                if(bytesRead == 0)
                                {
                                    break;
                                }
                                await outFs.WriteAsync(buf, 0, bytesRead, cts);
                            }
                        }
                        cts.ThrowIfCancellationRequested();
                        return true;
                    }
                    return false;
                }
            }
            catch (SdkException)
            {
                // Passes the corrupted-file error on as thrown instead of wrapping it again.
                throw;
            }
            catch(OperationCanceledException)
            {
                // Covers both the check after the loop and a cancelled ReadAsync or WriteAsync.
                throw new SdkException(0, Resources.FirmwareUpdateWasCancelled);
            }
            catch (IOException e)
            {
                throw new SdkException(0, String.Format($"{Resources.UnableToCreateDownloadPackage} {e.Message}"), e);
            }
            catch (Exception e)
            {
                throw new SdkException(0, Resources.UnableToCreateDownloadPackage, e);
            }
        }

    }
}
