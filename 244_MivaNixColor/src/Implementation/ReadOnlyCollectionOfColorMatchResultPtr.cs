/*
 * Declares a read-only, indexed collection of ColorMatchResult values tied to a native interop
 * handle; it has no base class and no mutating members, and each member except the non-generic
 * enumerator is abstract.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Collections;
using System.Collections.Generic;

namespace MivaNix.Color.Implementation
{
  public abstract class ReadOnlyCollectionOfColorMatchResultPtr : Cognex.Rbbt.IReadOnlyCollection<ColorMatchResult>, IReadOnlyList<ColorMatchResult>, IEnumerable<ColorMatchResult>, IEnumerable, System.Collections.Generic.IReadOnlyCollection<ColorMatchResult>
  {
    public abstract IInteropHandle Handle { get; }

    public abstract ColorMatchResult this[int index] { get; }

    public abstract int Count { get; }

    public abstract ColorMatchResult GetItem(int index);

    public abstract void CopyTo(ColorMatchResult[] array, int arrayIndex);

    public abstract IEnumerator<ColorMatchResult> GetEnumerator();

    /// <summary>
    /// Non-generic enumeration reuses the abstract generic enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
