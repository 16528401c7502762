/*
 * Exposes ClassifyImageResult values as a read-only indexed collection reached through an interop
 * handle; subclasses implement the count, item access, copying and enumeration, and this base only
 * maps them onto the standard collection interfaces.
 */
namespace MivaNix.MiroDor.Implementation
{
	public abstract class CollectionOfClassifyImageResultPtr : Cognex.Rbbt.IReadOnlyCollection<ClassifyImageResult>, System.Collections.Generic.IReadOnlyList<ClassifyImageResult>, System.Collections.Generic.IEnumerable<ClassifyImageResult>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<ClassifyImageResult>
	{
		public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		public abstract int Count
		{
			get;
		}

		public abstract ClassifyImageResult GetItem(int index);

		public abstract void CopyTo(ClassifyImageResult[] array, int arrayIndex);

		public abstract System.Collections.Generic.IEnumerator<ClassifyImageResult> GetEnumerator();

		public abstract ClassifyImageResult this[int index]
		{
			get;
		}

		/// <summary>
		/// Routes non-generic enumeration to the abstract generic enumerator, so foreach over
		/// either interface walks one sequence.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
