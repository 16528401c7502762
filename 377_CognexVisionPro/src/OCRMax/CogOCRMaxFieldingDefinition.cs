/*
 * Holds one fielding definition: an enabled flag, a single alias character, the set of characters
 * that alias stands for, a wildcard flag, and an editable flag that is fixed at construction. Each
 * property setter first checks the disposed flag. It then stores the value only if it differs from
 * the current one and raises OnChanged with that property's flag, so listeners get one notice per
 * real change. The editable flag blocks writes to the character set and the wildcard, but not to
 * the enabled flag or the alias. Dispose drops the character set, and from then on every property
 * getter and setter throws ObjectDisposedException.
 */
using Cognex.VisionPro.Implementation;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.OCRMax
{
	[Serializable]
	public class CogOCRMaxFieldingDefinition : CogSerializableChangedEventBase, IDisposable
	{
		/// <summary>
		/// Not serialized, so the serialization constructor resets it to make a deserialized
		/// definition usable.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		private bool mEnabled;

		private char mAlias;

		private string mCharacterSet;

		private bool mWildcard;

		private bool mEditable;

		private const long Sf0 = 1L;

		/// <summary>
		/// These are the change flags passed to OnChanged. Each setter passes the matching number
		/// as a literal, so editing a constant here does not change what that setter reports.
		/// </summary>
		public const long SfEnabled = 1L;

		public const long SfAlias = 2L;

		public const long SfCharacterSet = 4L;

		public const long SfWildcard = 8L;

		/// <summary>
		/// This is the first bit above the four property flags, available to derived classes.
		/// Editable has no flag because no setter can change it.
		/// </summary>
		protected const long SfNextSf = 16L;

		protected CogOCRMaxFieldingDefinition(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
			mIsDisposed = false;
		}

		/// <summary>
		/// Reads Other's fields directly, so no disposed checks run. A disposed Other has a null
		/// character set, and string.Copy throws on null.
		/// </summary>
		public CogOCRMaxFieldingDefinition(CogOCRMaxFieldingDefinition Other)
		{
			mIsDisposed = false;
			if (Other == null)
			{
				throw new ArgumentNullException("Other");
			}
			mEnabled = Other.mEnabled;
			mAlias = Other.mAlias;
			mCharacterSet = string.Copy(Other.mCharacterSet);
			mWildcard = Other.mWildcard;
			mEditable = Other.mEditable;
		}

		/// <summary>
		/// The editable value chosen here holds for the object's whole life, since no member can
		/// change it afterwards.
		/// </summary>
		public CogOCRMaxFieldingDefinition([MarshalAs(UnmanagedType.U1)] bool enabled, [MarshalAs(UnmanagedType.U2)] char alias, string characterSet, [MarshalAs(UnmanagedType.U1)] bool wildcard, [MarshalAs(UnmanagedType.U1)] bool editable)
		{
			mIsDisposed = false;
			if (characterSet == null)
			{
				throw new ArgumentNullException("Other");
			}
			mEnabled = enabled;
			mAlias = alias;
			mCharacterSet = string.Copy(characterSet);
			mWildcard = wildcard;
			mEditable = editable;
		}

		/// <summary>
		/// The default definition is disabled, uses alias X, has an empty character set and no
		/// wildcard, and is editable, so its character set and wildcard can still be set later.
		/// </summary>
		public CogOCRMaxFieldingDefinition()
		{
			mIsDisposed = false;
			mEnabled = false;
			mAlias = 'X';
			mCharacterSet = "";
			mWildcard = false;
			mEditable = true;
		}

		private void DisposeManaged()
		{
			ReleaseResources();
		}

		/// <summary>
		/// Clears the character set only on the first call; later calls just keep the flag set.
		/// </summary>
		private void ReleaseResources()
		{
			if (!mIsDisposed)
			{
				mCharacterSet = null;
			}
			mIsDisposed = true;
		}

		public bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Enabled");
				}
				return mEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Enabled");
				}
				if (value != mEnabled)
				{
					mEnabled = value;
					OnChanged(1L);
				}
			}
		}

		public char Alias
		{
			[return: MarshalAs(UnmanagedType.U2)]
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Alias");
				}
				return mAlias;
			}
			[param: MarshalAs(UnmanagedType.U2)]
			set
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Alias");
				}
				if (value != mAlias)
				{
					mAlias = value;
					OnChanged(2L);
				}
			}
		}

		public string CharacterSet
		{
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("CharacterSet");
				}
				return mCharacterSet;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("CharacterSet");
				}
				// Null is rejected before the editable check. A non-editable definition rejects
				// every value, even one equal to the current set.
				if (value == null)
				{
					throw new ArgumentNullException("CharacterSet");
				}
				if (!mEditable)
				{
					throw new ArgumentException("CharacterSet");
				}
				// The comparison is ordinal, so identical text raises no change notice.
				if (!string.Equals(value, mCharacterSet))
				{
					mCharacterSet = value;
					OnChanged(4L);
				}
			}
		}

		public bool Wildcard
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Wildcard");
				}
				return mWildcard;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Wildcard");
				}
				// Unlike Enabled and Alias, this setter refuses any assignment on a non-editable
				// definition, even one that would not change the value.
				if (!mEditable)
				{
					throw new ArgumentException("Wildcard");
				}
				if (value != mWildcard)
				{
					mWildcard = value;
					OnChanged(8L);
				}
			}
		}

		public bool Editable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Editable");
				}
				return mEditable;
			}
		}

		/// <summary>
		/// Both branches end in ReleaseResources, so the result is the same whether disposing is
		/// true or false.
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
