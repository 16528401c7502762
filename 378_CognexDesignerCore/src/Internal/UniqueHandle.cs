using System;
using System.Collections.Generic;

namespace Cognex.Designer.Core.Internal {
	/// <summary>
	/// Handle that gets a generated unique pointer value.
	/// </summary>
	public sealed class UniqueHandle : Handle {
		/// <summary>
		/// Creates an instance of the UniqueHandle class with a generated unique pointer
		/// and a default name built from it.
		/// </summary>
		/// <param name="register">
		/// <see cref="IRegister" /> where the handle is to be stored.
		/// </param>
		public UniqueHandle(IRegister register = null) : base(register) {
			_ptr = GenerateUniquePtr();
			// The default name embeds the pointer in decimal, e.g. 0x1CD gives "Unavailable_461".
			_name = string.Format("Unavailable_{0}", _ptr);
		}

		/// <summary>
		/// Creates an instance of the UniqueHandle class with a generated unique pointer
		/// and the given name.
		/// </summary>
		/// <param name="name">Name of the object to save.</param>
		/// <param name="register">
		/// <see cref="IRegister" /> where the handle is to be stored.
		/// </param>
		public UniqueHandle(string name, IRegister register = null) : base(register) {
			_ptr = GenerateUniquePtr();
			_name = name;
		}

		/// <summary>
		/// Gets pointer value, associated with the object. Returns a non-negative value whose
		/// last 8 bits are always 0xCD.
		/// </summary>
		public override int Ptr {
			get { return _ptr; }
		}

		/// <summary>
		/// Gets/sets the handle name this object used in handle tree.
		/// </summary>
		public override string ShortName {
			get { return _name; }
			set {
				if (_name != value) {
					// The old full name must be read before assignment, because Name is derived
					// from ShortName.
					string oldName = Name;
					_name = value;
					OnNameChanged(oldName, Name);
				}
			}
		}

		/// <summary>
		/// Gets full handle name, built from the handle's parent and its short name.
		/// </summary>
		public override string Name {
			get { return GetFullName(Parent, ShortName); }
		}

		private static int GenerateUniquePtr() {
			int uniquer;

			// NOTE: avoid thread safety issues when generating the pointer
			lock (PtrLock) {
				// Retries until an unused value comes up. Masking keeps the sign bit clear, so the
				// result stays non-negative.
				do {
					// the last byte is always 0xCD (205)
					uniquer = Random.Next() & ~0xFF | 0xCD;
				} while (PtrCounter.Contains(uniquer));

				// Values are never removed, so a pointer is not reused for the life of the
				// process.
				PtrCounter.Add(uniquer);
			}

			return uniquer;
		}

		static UniqueHandle() {
			Random = new Random();
			PtrCounter = new HashSet<int>();
			PtrLock = new object();
			// Reserving 0xCD means a draw whose upper bits are all zero, e.g. Next() = 0x42, is
			// always rejected.
			PtrCounter.Add(0xCD);
		}

		private readonly int _ptr;
		private string _name;

		private static readonly Random Random;
		private static readonly HashSet<int> PtrCounter;
		private static readonly object PtrLock;
	}
}
