/*
 * Declares a read-only, indexed collection of CompositeColorMatchResult values exposing a native
 * interop handle; there is no base class and no way to change items, and each member except the
 * non-generic enumerator is abstract.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Collections;
using System.Collections.Generic;

namespace MivaNix.Color.Implementation
{
  public abstract class ReadOnlyCollectionOfCompositeColorMatchResultPtr : Cognex.Rbbt.IReadOnlyCollection<CompositeColorMatchResult>, IReadOnlyList<CompositeColorMatchResult>, IEnumerable<CompositeColorMatchResult>, IEnumerable, System.Collections.Generic.IReadOnlyCollection<CompositeColorMatchResult>
  {
    public abstract IInteropHandle Handle { get; }

    public abstract CompositeColorMatchResult this[int index] { get; }

    public abstract int Count { get; }

    public abstract CompositeColorMatchResult GetItem(int index);

    public abstract void CopyTo(CompositeColorMatchResult[] array, int arrayIndex);

    public abstract IEnumerator<CompositeColorMatchResult> GetEnumerator();

    /// <summary>
    /// Non-generic enumeration forwards to the abstract generic enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
