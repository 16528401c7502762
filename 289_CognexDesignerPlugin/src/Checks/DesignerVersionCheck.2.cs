using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Cognex.Designer.Plugin.Properties;

namespace Cognex.Designer.Plugin.Checks
{
  using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  /// <summary>
  /// Enables plugins to perform a check on the currently running version of Cognex Designer to see if it is compatible with a plugin.
  /// </summary>
 
  public class DesignerVersionCheck : IPluginCompatibilityCheck
  {
    /// <summary>
    /// These element names are the XML contract for saved limits; renaming either one stops
    /// previously saved files from loading their bounds.
    /// </summary>
    private const string MinVersionElementName = "MinVersion";
    private const string MaxVersionElementName = "MaxVersion";

    /// <summary>
    ///  Initializes a new instance of the <see cref="DesignerVersionCheck"/> class.
    /// </summary>
    /// <param name="assemblyVersion">The current assembly version to check against.</param>
    public DesignerVersionCheck(string assemblyVersion)
    {
      Name = Resources.DisplayVersion;
      // Name and Condition are fixed when the check is built, so a later change to
      // Resources.Culture does not relabel this instance.
      Condition = Resources.Version;
      // Only kept as text here; it is parsed on every RunCheck, so a malformed host version fails
      // there rather than at construction.
      _currentVersion = assemblyVersion;
    }

    /// <inheritdoc />
    public string Condition { get; }

    /// <inheritdoc />
    public string LastMessage { get; private set; }

    /// <summary>
    /// Gets or sets max version.
    /// </summary>
    public string MaxVersion { get; set; }

    /// <summary>
    /// Gets or sets min version.
    /// </summary>
    public string MinVersion { get; set; }

    /// <inheritdoc />
    public string Name { get; }

    /// <inheritdoc />
    public IPluginCompatibilityCheck DeepCopy()
    {
      // LastMessage is not carried over, so a copy starts with no message until its own RunCheck
      // runs.
      return new DesignerVersionCheck(_currentVersion) {MinVersion = MinVersion, MaxVersion = MaxVersion};
    }

    /// <inheritdoc />
    public void DeserializeData(XElement rootElement)
    {
      // Whatever these calls return is stored unchecked; a missing or malformed value only
      // surfaces when RunCheck parses it.
      MinVersion = rootElement.GetSubElementValue(MinVersionElementName, false);
      MaxVersion = rootElement.GetSubElementValue(MaxVersionElementName, false);
    }

    /// <inheritdoc />
    public IEnumerable<XElement> GetSerializedData()
    {
      // A null MinVersion or MaxVersion is written as an empty element rather than omitted.
      return new XElement[]
               {
                 new XElement(MinVersionElementName, MinVersion),
                 new XElement(MaxVersionElementName, MaxVersion)
               };
    }

    /// <inheritdoc />
    public bool RunCheck()
    {
      // Version.Parse throws on null, empty or malformed bounds, so RunCheck fails with an
      // exception instead of returning false.
      var minVersion = Version.Parse(MinVersion);
      var maxVersion = Version.Parse(MaxVersion);
      var currentVersion = Version.Parse(Version.Parse(_currentVersion).ToString(3));
      // Default wording names the full range, e.g. " (4.1.0 - 4.2.65535)".
      var message = string.Format(" ({0} - {1})", minVersion, maxVersion);

      //Check for Minor & Build Anomalies.

      if (minVersion.Major == maxVersion.Major && minVersion.Minor == maxVersion.Minor &&
          (minVersion.Build == 0 || minVersion.Build == -1) &&
          (maxVersion.Build == -1 || maxVersion.Build == ushort.MaxValue))
      {
        // When both bounds span one whole major.minor, e.g. 4.2.0 to 4.2.65535 or 4.2 to 4.2, only
        // " (4.2)" is shown.
        message = string.Format(" ({0}.{1})", minVersion.Major, minVersion.Minor);
      }

      // Being below the minimum is reported as unsupported, a harder wording than the over-maximum
      // case further down.
      if (!minVersion.FlexyEquals(currentVersion) && currentVersion < minVersion)
      {
        // The stored text is joined with the range suffix by plain concatenation, so it must not
        // expect format arguments of its own.
        LastMessage = Resources.ThePluginIsNotSupportedInThisVersion + message;
        return false;
      }

      // A maximum with no build part becomes build 65535, so "4.2" admits every 4.2.x host.
      // Without this, 4.2.1 would compare above 4.2, because an undefined build ranks lower than
      // any defined one.
      maxVersion = new Version(maxVersion.Major, maxVersion.Minor,
                               maxVersion.Build >= 0 ? maxVersion.Build : ushort.MaxValue);

      if (maxVersion.FlexyEquals(currentVersion) || !(currentVersion > maxVersion))
      {
        return true;
      }

      // A host newer than the maximum gets the "may not be compatible" message, unlike the minimum
      // failure above.
      LastMessage = Resources.PluginMayNotBeCompatible + message;
      return false;
    }

    private readonly string _currentVersion;
  }
}
