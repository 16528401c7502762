/*
 * Exposes ClassifyClassResult values as a read-only indexed collection reached through an interop
 * handle; subclasses implement the count, item access, copying and enumeration, and this base only
 * maps them onto the standard collection interfaces.
 */
namespace MivaNix.MiroDor.Implementation
{
	public abstract class CollectionOfClassifyClassResultPtr : Cognex.Rbbt.IReadOnlyCollection<ClassifyClassResult>, System.Collections.Generic.IReadOnlyList<ClassifyClassResult>, System.Collections.Generic.IEnumerable<ClassifyClassResult>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<ClassifyClassResult>
	{
		public abstract Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		public abstract int Count
		{
			get;
		}

		public abstract ClassifyClassResult GetItem(int index);

		public abstract void CopyTo(ClassifyClassResult[] array, int arrayIndex);

		public abstract System.Collections.Generic.IEnumerator<ClassifyClassResult> GetEnumerator();

		public abstract ClassifyClassResult this[int index]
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
