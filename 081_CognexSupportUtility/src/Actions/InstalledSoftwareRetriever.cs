/*
 * Builds a list of installed programs from the Uninstall key of the local machine registry,
 * reading both the 32-bit and the 64-bit registry views. Each subkey becomes one Info holding its
 * key name and five optional string values. Entries from the 32-bit view come first and then those
 * from the 64-bit view. A subkey name found in both views is listed twice, because nothing removes
 * duplicates.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace Cognex.SupportUtility.Actions
{
  public class InstalledSoftwareRetriever
  {
    public static List<Info> GetListOfInstalledSoftware()
    {
      List<Info> entries = new List<Info>();
      string registryPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";

      // Both views are opened explicitly, so the result does not depend on whether the process
      // itself runs as 32-bit or 64-bit.
      using (RegistryKey baseKey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
      using (RegistryKey baseKey32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
      using (RegistryKey machineDB64 = baseKey64.OpenSubKey(registryPath))
      using (RegistryKey machineDB32 = baseKey32.OpenSubKey(registryPath))
      {
        AddSoftwareEntries(entries, machineDB32);
        AddSoftwareEntries(entries, machineDB64);
      }

      return entries;
    }

    private static void AddSoftwareEntries(List<Info> infos, RegistryKey key)
    {
      foreach (string keyName in key.GetSubKeyNames())
      {
        // Each subkey is opened read-only. A subkey that no longer exists by the time it is opened
        // yields null and is skipped.
        using (RegistryKey subkey = key.OpenSubKey(keyName, false))
        {

        if (subkey == null)
          continue;

        // Through the ?. operator, registry values that are missing stay null rather than becoming
        // empty strings.
        infos.Add(new Info
        {
          Id = keyName,
          DisplayName = subkey.GetValue("DisplayName")?.ToString(),
          DisplayVersion = subkey.GetValue("DisplayVersion")?.ToString(),
          Publisher = subkey.GetValue("Publisher")?.ToString(),
          InstallLocation = subkey.GetValue("InstallLocation")?.ToString(),
          InstallSource = subkey.GetValue("InstallSource")?.ToString(),
        });
        }
      }
    }

    /// <summary>
    /// Info is a value type, so reading an entry from the list gives a copy, and changing that copy
    /// leaves the list entry unchanged.
    /// </summary>
    public struct Info
    {
      public string Id { get; set; }
      public string DisplayName { get; set; }
      public string DisplayVersion { get; set; }
      public string Publisher { get; set; }
      public string InstallLocation { get; set; }
      public string InstallSource { get; set; }
    }
  }
}
