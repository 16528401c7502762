/*
 * Adds bulk insertion by feeding each item through Add, and a debugger view that shows the items
 * as a flat array.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MivaNix
{
  public sealed partial class RectangleAffineCollection
  {
    /// <inheritdoc cref="List{T}.AddRange(IEnumerable{T})" />
    public void AddRange(IEnumerable<RectangleAffine> items)
    {
      if (null == items) throw new System.ArgumentNullException(nameof(items));
      // Each item is a separate Add call, so a failure midway leaves earlier items added.
      foreach (var item in items) Add(item);
    }

    internal class DebugView
    {
      public DebugView(IEnumerable<RectangleAffine> t) => _target = t;

      [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
      public RectangleAffine[] Items => _target?.ToArray() ?? new RectangleAffine[0];

      private IEnumerable<RectangleAffine> _target;
    }
  }
}
