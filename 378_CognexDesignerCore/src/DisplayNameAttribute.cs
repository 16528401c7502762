using System;

namespace Cognex.Designer.Core
{
  public class DisplayNameAttribute : Attribute
  {
    private readonly string mDisplayName;
    private readonly string mShortDisplayName;

    /// <summary>
    /// With one argument, the short name defaults to the full display name.
    /// </summary>
    public DisplayNameAttribute(string text)
      : this(text, text)
    {
    }

    public DisplayNameAttribute(string text, string shorttext)
    {
      this.mDisplayName = text;
      this.mShortDisplayName = shorttext;
    }

    public string DisplayName => this.mDisplayName;

    public string ShortDisplayName => this.mShortDisplayName;
  }
}
