/*
 * Converts GUIDs to and from the packed form kept under the Installer registry keys, decodes
 * packed version integers, and finds the upgrade code that lists a given product code. The lookup
 * packs the product code, scans each UpgradeCodes subkey for a value name containing it, and
 * unpacks the matching subkey name. Both directions share ReverseSlices and one pattern, because
 * reversing the same slices twice restores the input.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;

namespace Cognex.Designer.Plugin
{
  internal abstract class RegistryHelper
  {
    /// <summary>
    /// Slice widths that sum to 32 hex digits: the first three GUID groups are reversed whole and
    /// the rest pair by pair, e.g. 01234567-89ab-cdef-0123-... becomes 76543210ba98fedc1032....
    /// </summary>
    private static readonly int[] patterns = { 8, 4, 4, 2, 2, 2, 2, 2, 2, 2, 2 };

    public static Guid ConvertGuidFromRegistryFormat(string guid)
    {
      // Only exactly 32 characters are accepted, which is the length ReverseSlices consumes.
      if (guid == null || guid.Length != 32)
        throw new FormatException("Cannot convert null guid to registry format.");

      guid = ReverseSlices(guid, patterns);

      return Guid.Parse(guid);
    }


    public static string ConvertToRegistryFormat(Guid guid)
    {
      return ReverseSlices(guid, patterns);
    }


    public static Version ConvertVersionFromRegistryFormat(int regVersionInt)
    {
      // Major is the top byte, minor the next byte and build the low 16 bits, e.g. 0x0A020003
      // gives 10.2.3.
      var major = (uint)regVersionInt >> 24;
      var minor = ((uint)regVersionInt << 8) >> 24;
      var build = ((uint)regVersionInt << 16) >> 16;

      return new Version((int)major, (int)minor, (int)build);
    }

    public static Guid? GetUpgradeCodeFromProductCode(string productCode)
    {
      if (productCode == null)
        throw new ArgumentNullException("productCode");

      Guid productCodeGuid;
      if (!Guid.TryParse(productCode, out productCodeGuid))
      {
        throw new ArgumentException($"Cannot convert '{productCode}' to a product code.", "productCode");
      }

      return GetUpgradeCodeFromProductCode(productCodeGuid);
    }


    public static Guid? GetUpgradeCodeFromProductCode(Guid productCode)
    {
      var registryProductCode = ConvertToRegistryFormat(productCode);

      using (var uninstallerKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Installer\UpgradeCodes"))
      {
      if (uninstallerKey == null) return null;

      foreach (var subKeyName in uninstallerKey.GetSubKeyNames())
      {
        using (var registryKey = uninstallerKey.OpenSubKey(subKeyName))
        if (registryKey != null)
        {
          // Value names are matched by case-insensitive substring, and the first matching subkey
          // wins.
          if (registryKey.GetValueNames().Any(s => s.IndexOf(registryProductCode, StringComparison.OrdinalIgnoreCase) >= 0))
          {
            // The subkey name itself is the upgrade code in registry form.
            return ConvertGuidFromRegistryFormat(registryKey.Name.Split('\\').LastOrDefault());
          }
        }
      }
      }

      return null;
    }


    /// <summary>
    /// Removes opening braces and dashes, then reverses each slice of chars given by the pattern.
    /// </summary>
    private static string ReverseSlices(object value, params int[] pattern)
    {
      var input = value.ToString().Replace("{", "").Replace("-", "");
      var sb = new StringBuilder();
      var index = 0;
      foreach (var p in pattern)
      {
        sb.Append(input.Substring(index, p).Reverse().ToArray());
        index += p;
      }

      return sb.ToString();
    }
  }
}
