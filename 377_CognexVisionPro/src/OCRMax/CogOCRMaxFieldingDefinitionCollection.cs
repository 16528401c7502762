/*
 * Keeps an ordered list of fielding definitions on top of CogSerializableCollectionBase, reachable
 * by position or by alias character. A new collection starts with three disabled, non-editable
 * definitions: a wildcard alias with an empty set, a digits alias and a letters alias. Every alias
 * lookup goes through IndexOf(char), a linear scan that stops at the first match. As a result, the
 * alias indexer, Contains and Remove all act on the earliest entry when an alias repeats. Nothing
 * here prevents duplicate aliases from being added or assigned; LocateDuplicateAlias reports them
 * instead. Every lookup and edit member throws ObjectDisposedException once Dispose has run.
 */
using Cognex.VisionPro.Implementation;
using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.OCRMax
{
	[Serializable]
	public class CogOCRMaxFieldingDefinitionCollection : CogSerializableCollectionBase, IDisposable
	{
		/// <summary>
		/// Not serialized; the serialization constructor leaves it at its default of false.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		private const long Sf0 = 4L;

		protected const long SfNextSf = 4L;

		protected CogOCRMaxFieldingDefinitionCollection(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
		}

		/// <summary>
		/// Whatever is taken from Other comes from the base constructor; this body only resets the
		/// disposed flag.
		/// </summary>
		public CogOCRMaxFieldingDefinitionCollection(CogOCRMaxFieldingDefinitionCollection Other) : base(Other)
		{
			mIsDisposed = false;
			if (Other == null)
			{
				throw new ArgumentNullException("Other");
			}
		}

		public CogOCRMaxFieldingDefinitionCollection()
		{
			mIsDisposed = false;
			// These entries are added through IList.Add rather than the typed Add. Because they
			// are non-editable, their character sets and wildcard flags are fixed, but their
			// enabled flags and aliases can still change.
			CogOCRMaxFieldingDefinition cogOCRMaxFieldingDefinition = new CogOCRMaxFieldingDefinition(false, '*', "", true, false);
			CogOCRMaxFieldingDefinition cogOCRMaxFieldingDefinition1 = new CogOCRMaxFieldingDefinition(false, 'N', "0123456789", false, false);
			CogOCRMaxFieldingDefinition cogOCRMaxFieldingDefinition2 = new CogOCRMaxFieldingDefinition(false, 'A', "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", false, false);
			((IList)this).Add(cogOCRMaxFieldingDefinition);
			((IList)this).Add(cogOCRMaxFieldingDefinition1);
			((IList)this).Add(cogOCRMaxFieldingDefinition2);
		}

		private void DisposeManaged()
		{
			ReleaseResources();
		}

		private void ReleaseResources()
		{
			mIsDisposed = true;
		}

		/// <summary>
		/// Cloning goes through the copy constructor, so it copies exactly what the base
		/// constructor copies.
		/// </summary>
		protected override object Clone()
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("Clone");
			}
			return new CogOCRMaxFieldingDefinitionCollection(this);
		}

		/// <summary>
		/// Returns the first definition with this alias. An unknown alias throws
		/// IndexOutOfRangeException instead of returning null.
		/// </summary>
		public CogOCRMaxFieldingDefinition this[[MarshalAs(UnmanagedType.U2)] char alias]
		{
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Item");
				}
				int num = IndexOf(alias);
				if (num < 0)
				{
					throw new IndexOutOfRangeException("alias");
				}
				return base.List[num] as CogOCRMaxFieldingDefinition;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Item");
				}
				if (value == null)
				{
					throw new ArgumentNullException("newValue");
				}
				// Replaces the entry found by the alias without checking the new value's own
				// alias. Assigning a definition with a different alias therefore renames that slot
				// or can create a duplicate.
				int num = IndexOf(alias);
				if (num < 0)
				{
					throw new IndexOutOfRangeException("alias");
				}
				base.List[num] = value;
			}
		}

		public CogOCRMaxFieldingDefinition this[int index]
		{
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Item");
				}
				// An out-of-range index fails inside base.List. The as-cast yields null for an
				// entry of another type.
				return base.List[index] as CogOCRMaxFieldingDefinition;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Item");
				}
				if (value == null)
				{
					throw new ArgumentNullException("newValue");
				}
				base.List[index] = value;
			}
		}

		public int Add(CogOCRMaxFieldingDefinition value)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("Add");
			}
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			return ((IList)this).Add(value);
		}

		public void Insert(int index, CogOCRMaxFieldingDefinition value)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("Insert");
			}
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			((IList)this).Insert(index, value);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Contains([MarshalAs(UnmanagedType.U2)] char alias)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("Contains");
			}
			return IndexOf(alias) >= 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Contains(CogOCRMaxFieldingDefinition value)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("Contains");
			}
			return ((IList)this).Contains(value);
		}

		/// <summary>
		/// Scans through the int indexer and stops at the first match. Returns -1 when the alias is
		/// absent, including on an empty collection.
		/// </summary>
		public int IndexOf([MarshalAs(UnmanagedType.U2)] char alias)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("IndexOf");
			}
			int num = -1;
			int count = Count;
			for (int num1 = 0; num1 < count; num1++)
			{
				if (alias == this[num1].Alias)
				{
					num = num1;
					break;
				}
			}
			return num;
		}

		public int IndexOf(CogOCRMaxFieldingDefinition value)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("IndexOf");
			}
			return ((IList)this).IndexOf(value);
		}

		/// <summary>
		/// An unknown alias is ignored, and only the first entry with that alias is removed.
		/// </summary>
		public void Remove([MarshalAs(UnmanagedType.U2)] char alias)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("Remove");
			}
			int num = IndexOf(alias);
			if (num >= 0)
			{
				RemoveAt(num);
			}
		}

		public void Remove(CogOCRMaxFieldingDefinition value)
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("Remove");
			}
			((IList)this).Remove(value);
		}

		/// <summary>
		/// Compares each pair (i, j) with j after i and returns j for the first pair found in
		/// outer-loop order, which is not always the smallest duplicate index. Example: with
		/// aliases A, N, N, A, i=0 (A) matches j=3 before i=1 (N) is tried, so the result is 3 even
		/// though index 2 repeats index 1. Returns -1 when all aliases differ or there are fewer
		/// than two entries.
		/// </summary>
		public int LocateDuplicateAlias()
		{
			if (mIsDisposed)
			{
				throw new global::System.ObjectDisposedException("LocateDuplicateAlias");
			}
			int count = Count;
			for (int num = 0; num < count; num++)
			{
				char alias = this[num].Alias;
				for (int num2 = num + 1; num2 < count; num2++)
				{
					if (this[num2].Alias == alias)
					{
						return num2;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Either branch only sets the disposed flag; the contained definitions are not disposed.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
