/*
 * Exposes ClassifyTrainItem values as a read-only indexed collection reached through an interop
 * handle; subclasses implement the count, item access, copying and enumeration, and this base only
 * maps them onto the standard collection interfaces.
 */
namespace MivaNix.MiroDor.Implementation
{
	public abstract class CollectionOfClassifyTrainItemPtr : Cognex.Rbbt.IReadOnlyCollection<ClassifyTrainItem>, System.Collections.Generic.IReadOnlyList<ClassifyTrainItem>, System.Collections.Generic.IEnumerable<ClassifyTrainItem>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<ClassifyTrainItem>
	{
		public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		public abstract int Count
		{
			get;
		}

		public abstract ClassifyTrainItem GetItem(int index);

		public abstract void CopyTo(ClassifyTrainItem[] array, int arrayIndex);

		public abstract System.Collections.Generic.IEnumerator<ClassifyTrainItem> GetEnumerator();

		public abstract ClassifyTrainItem this[int index]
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
