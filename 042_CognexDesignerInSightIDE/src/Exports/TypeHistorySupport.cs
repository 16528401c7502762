using Cognex.Designer.Core.Internal.TypeLoader;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System;
namespace Cognex.Designer.InSight.IDE.Exports
{
  [Export(typeof (ITypeHistorySupport))]
  public class TypeHistorySupport : ITypeHistorySupport
  {
    private readonly object syncRoot = new object();
    private readonly List<Type> history = new List<Type>();

    /// <summary>
    /// Moves the type to the front of the history; a null item is ignored.
    /// </summary>
    public void HistoryEnque(Type item)
    {
      if (item == (Type) null)
        return;
      lock (this.syncRoot)
      {
        // Removing an existing entry before inserting keeps each type once, so re-adding [A, B]
        // with B gives [B, A].
        Type type = this.history.FirstOrDefault<Type>(t => t == item);
        if (type != (Type) null)
          this.history.Remove(type);
        this.history.Insert(0, item);
      }
    }

    /// <summary>
    /// Returns a copy of the list taken under the lock, so readers do not see later changes made by
    /// HistoryEnque.
    /// </summary>
    public IEnumerable<Type> History { get { lock (this.syncRoot) return (IEnumerable<Type>) this.history.ToList<Type>(); } }
  }
}
