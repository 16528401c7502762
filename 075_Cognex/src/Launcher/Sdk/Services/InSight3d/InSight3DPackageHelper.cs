/*
 * Reads the text manifest at the top of a 3D firmware package into a Package. ReadManifest checks
 * that the first line starts with #COGFW, then reads '#'-prefixed key: value lines up to a line
 * that is only '#'. Any exception while reading is logged and turned into a null result.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.InSight3d;
using Cognex.Launcher.Sdk.Services;

namespace Cognex.Launcher.Sdk.Services.InSight3d
{
    public class InSight3DPackageHelper
    {
        public static async Task<Package> ReadManifest(string filePath, Logger logger, CancellationToken cancel)
        {
            try
            {
                logger.Log(null, "Attempting to read " + filePath);

                Package ver = new Package();
                using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (TextReader tr = new StreamReader(fs))
                {
                    string line = await tr.ReadLineAsync();

                    // Without the header the empty Package is still returned, not null.
                    if (line.StartsWith("#COGFW", StringComparison.Ordinal))
                    {
                        line = await tr.ReadLineAsync();
                        // If the file ends before the closing '#' line, ReadLineAsync returns null
                        // and StartsWith throws, which the general catch turns into a null result.
                        while (line != "#")
                        {
                            if (line.StartsWith("#", StringComparison.Ordinal))
                            {
                                var propLine = line.Substring(1).Split(new[] { ':' });
                                // Lines whose value holds a further colon split into more than two
                                // parts and are ignored, as are unknown keys.
                                if (propLine.Length == 2)
                                {
                                    string key = propLine[0];
                                    string val = propLine[1].TrimStart();
                                    switch (key)
                                    {
                                        case "Description":
                                            ver.Description = val;
                                            break;
                                        case "ProductID":
                                            ver.SupportedProducts.Add(new ProductId(val));
                                            break;
                                        case "ProductStr":
                                            // A second ProductStr line makes Add throw on the
                                            // duplicate key, so the whole read fails.
                                            ver.Meta.Add("ProductStr", val);
                                            break;
                                        case "VersionStr":
                                            ver.VersionString = val;
                                            var separators = new[] { '.', ' ', '(', ')' };
                                            var parts = val.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                                            ver.Version = new Version(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), int.Parse(parts[3]));
                                            break;
                                        case "VersionId":
                                            // Whichever of VersionStr and VersionId comes last
                                            // sets Version.
                                            ver.Version = PackageHelper.StringToVersion(val);
                                            break;

                                    }
                                }
                            }

                            line = await tr.ReadLineAsync();
                        }
                    }
                }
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
    }
}
