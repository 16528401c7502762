/*
 * Exposes ClassifyImageItem values as a read-only indexed collection reached through an interop
 * handle; subclasses implement the count, item access, copying and enumeration, and this base only
 * maps them onto the standard collection interfaces.
 */
namespace MivaNix.MiroDor.Implementation
{
	public abstract class CollectionOfClassifyImageItemPtr : Cognex.Rbbt.IReadOnlyCollection<ClassifyImageItem>, System.Collections.Generic.IReadOnlyList<ClassifyImageItem>, System.Collections.Generic.IEnumerable<ClassifyImageItem>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<ClassifyImageItem>
	{
		public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		public abstract int Count
		{
			get;
		}

		public abstract ClassifyImageItem GetItem(int index);

		public abstract void CopyTo(ClassifyImageItem[] array, int arrayIndex);

		public abstract System.Collections.Generic.IEnumerator<ClassifyImageItem> GetEnumerator();

		public abstract ClassifyImageItem this[int index]
		{
			get;
		}

		/// <summary>
		/// Routes non-generic enumeration to the abstract generic enumerator, so both interfaces
		/// walk one sequence.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
