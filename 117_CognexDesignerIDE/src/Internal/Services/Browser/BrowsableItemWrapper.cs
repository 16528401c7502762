/*
 * Abstract base for browser items: it holds a path that orders the items and a factory that
 * creates each item's node under a parent.
 */
namespace Cognex.Designer.IDE.Internal.Services.Browser
{
  using System;
  using JetBrains.Annotations;

  internal abstract class BrowsableItemWrapper : IComparable<BrowsableItemWrapper>
  {
    protected BrowsableItemWrapper([NotNull] string fullPath)
    {
      FullPath = fullPath;
    }

    [NotNull]
    internal string FullPath { get; private set; }

    int IComparable<BrowsableItemWrapper>.CompareTo(BrowsableItemWrapper other)
    {
      // Ordinal comparison is case-sensitive and culture-independent, so "B" (66) sorts before "a"
      // (97).
      return string.Compare(FullPath, other.FullPath, StringComparison.Ordinal);
    }

    [NotNull]
    internal abstract BrowserBaseNode CreateNode([NotNull] BrowserBaseNode parent);
  }
}
