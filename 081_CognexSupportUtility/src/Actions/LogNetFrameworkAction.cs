/*
 * Reads the installed .NET Framework versions from the 32-bit view of the HKEY_LOCAL_MACHINE
 * registry and writes them to installed_dotnetframeworks.json as one object. Its "Post 4.5" entry
 * comes from the Release value under the v4\Full key, mapped to a version label by fixed
 * thresholds. Its "Pre 4.5" entry is an array built by walking the version subkeys of the NDP key.
 */
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace Cognex.SupportUtility.Actions
{
    public class LogNetFrameworkAction : ActionToPerformBase
    {
        public override async Task<ActionResults> PerformAction(ActionsResponder responder) {
            JObject info = new JObject{
                { "Post 4.5", Get45PlusFromRegistry() },
                { "Pre 4.5", GetPre45Info() }
            };
            await responder.WriteToJsonString("installed_dotnetframeworks.json", info);
            return ActionResults.Empty;
        }

        private static JObject Get45PlusFromRegistry() {
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\")) {
                // A missing v4\Full key yields a single "Not Installed" display name with no
                // ReleaseKey property.
                if (ndpKey == null) return new JObject { { "DisplayName", "Not Installed" } };

                // A missing Release value becomes 0, which falls through every threshold to the
                // "No 4.5 or later" label.
                int releaseKey = (int?) ndpKey.GetValue("Release") ?? 0;
                string displayName = Get45PlusVersionDisplayName(releaseKey);

                return new JObject {
                    { "ReleaseKey", releaseKey },
                    { "DisplayName", displayName }
                };
            }
        }

        private static string Get45PlusVersionDisplayName(int releaseKey) {
            // Thresholds are checked from highest to lowest, so the first match gives the newest
            // label the key reaches. For example, 394806 fails the first two checks and returns
            // "4.6.2".
            if (releaseKey >= 461308) return "4.7.1 or later";
            if (releaseKey >= 460798) return "4.7";
            if (releaseKey >= 394802) return "4.6.2";
            if (releaseKey >= 394254) return "4.6.1";
            if (releaseKey >= 393295) return "4.6";
            if (releaseKey >= 379893) return "4.5.2";
            if (releaseKey >= 378675) return "4.5.1";
            if (releaseKey >= 378389) return "4.5";

            return "No 4.5 or later version detected";
        }

        private static JArray GetPre45Info() {
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\")) {
                JArray dotNetEntries = new JArray();

                if (ndpKey == null) return dotNetEntries;
                // Only subkeys whose names start with "v" are read; any other subkey leaves target
                // empty, and the HasValues check then keeps it out of the array.
                foreach (string versionKeyName in ndpKey.GetSubKeyNames()) {
                    JObject target = new JObject();
                    if (versionKeyName.StartsWith("v")) {

                        RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName);
                        // A version subkey that cannot be opened is skipped entirely and adds
                        // nothing.
                        if (versionKey == null) continue;          
                        string name = (string) versionKey.GetValue("Version", "");
                        string spLevel = versionKey.GetValue("SP")?.ToString();                       
                        string install = versionKey.GetValue("Install")?.ToString();
                  
                        target["VersionKey"] = versionKeyName;
                        target["ServicePack"] = spLevel;
                        target["Version"] = name;
                        target["Install"] = install;

                        // An empty Version means the details sit one level down, so each child key
                        // is listed under SubEntries with its own Version, SP and Install values.
                        if (name == "") {
                            JArray subEntries = new JArray();
                            target["SubEntries"] = subEntries;
                            {
                                foreach (string subKeyName in versionKey.GetSubKeyNames()) {
                                    JObject subKeyEntry = new JObject();

                                    RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                                    if (subKey != null) {
                                        name = (string) subKey.GetValue("Version", "");
                                        if (name != "") spLevel = subKey.GetValue("SP")?.ToString();                                        
                                        install = subKey.GetValue("Install")?.ToString();
                                        
                                        subKeyEntry["SubKeyName"] = subKeyName;
                                        subKeyEntry["Name"] = name;
                                        subKeyEntry["ServicePack"] = spLevel;
                                        subKeyEntry["Install"] = install;
                                        subEntries.Add(subKeyEntry);
                                        subKey.Dispose();
                                    }
                                }
                            }
                        }
                        versionKey.Dispose();
                    }

                    // Every opened "v" key assigns four properties, even null ones, so it always
                    // has values and is added.
                    if (target.HasValues) dotNetEntries.Add(target);
                }

                return dotNetEntries;
            }
        }

        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Log .NET Frameworks",
            Description = "Log all of the currently installed .NET frameworks"
        };
    }
}
