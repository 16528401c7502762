/*
 * Exposes ClassifyClassItem values as a read-only indexed collection reached through an interop
 * handle; subclasses implement the count, item access, copying and enumeration, and this base only
 * maps them onto the standard collection interfaces.
 */
namespace MivaNix.MiroDor.Implementation
{
	public abstract class CollectionOfClassifyClassItemPtr : Cognex.Rbbt.IReadOnlyCollection<ClassifyClassItem>, System.Collections.Generic.IReadOnlyList<ClassifyClassItem>, System.Collections.Generic.IEnumerable<ClassifyClassItem>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<ClassifyClassItem>
	{
		public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		public abstract int Count
		{
			get;
		}

		public abstract ClassifyClassItem GetItem(int index);

		public abstract void CopyTo(ClassifyClassItem[] array, int arrayIndex);

		public abstract System.Collections.Generic.IEnumerator<ClassifyClassItem> GetEnumerator();

		public abstract ClassifyClassItem this[int index]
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
