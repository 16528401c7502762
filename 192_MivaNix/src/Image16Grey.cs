/*
 * Wraps one native 16-bit greyscale image, held through an interop handle, as a managed object.
 * Every public member follows the same path: it rejects a null handle with
 * ObjectDisposedException, passes the native instance pointer to an entry point in the nested
 * InteropSupport class, checks the returned status with ThrowIfError, and only then converts any
 * out value back into a managed object or string. The class keeps no image state of its own.
 * Pixels, size, encoding, coordinate-space data and the changed-event suspension all live in the
 * native instance, so wrappers that share a handle see the same image.
 */
using System;
using System.Runtime.InteropServices;
using MivaNix.Meta;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
	/// <summary>
	/// Equality, hashing and the Changed event all key on the native handle address, not on managed
	/// object identity.
	/// </summary>
	public sealed class Image16Grey : ChangedEventShareableBase, MivaNix.IImage, MivaNix.IChangedEvent, Cognex.Rbbt.IObject, MivaNix.IImage16GreyData
	{
		/// <summary>
		/// The handle to the native instance that every call forwards to. Members treat a null
		/// value as a disposed object.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		// This constructor is reserved for internal use.
		internal Image16Grey(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			// Wraps a handle that already exists and makes no native construct call, so this
			// wrapper shares that native instance.
			this._interopHandle = handle;
		}

		// Methods
		public Image16Grey()
		{
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			// The native call returns a status value and hands the new instance back through the
			// out parameter. The handle is built from that result only after ThrowIfError, so a
			// failed construction never produces a wrapper.
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Construct_(out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(result);
		}

		public Image16Grey(int width, int height)
		{
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			// Passes the requested size to native construction. Width and height are not checked
			// here, so any range rule is enforced, if at all, by the native side and reported
			// through ThrowIfError.
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Construct_0_int32_t_1_int32_t(width, height, out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(result);
		}

		/// <summary>
		/// Gives the native image new dimensions. Width, Height and Allocated are read back from
		/// native on every access, so they reflect this call without any cached managed state.
		/// </summary>
		public void Allocate(int width, int height)
		{
			// This guard is repeated in every member because the handle is the only link to the
			// image. With a null handle, Conversion.ToHandle(this) would have nothing to pass to
			// native code.
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Allocate_0_int32_t_1_int32_t(Conversion.ToHandle(this), width, height);
			cxxExceptionNativeReturnValue.ThrowIfError();
		}

		public Image16Grey Copy()
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			// Copy without a mode calls its own native entry point, not the mode overload with
			// some default, so the result follows whatever copy rule the native side uses for that
			// overload.
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Copy_const_(Conversion.ToHandle(this), out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			// GetObject maps the returned native instance to an Image16Grey wrapper. The copy is a
			// separate native object from this one.
			return Conversion.GetObject<Image16Grey>(result);
		}

		/// <summary>
		/// Same as Copy() but forwards the copy mode enum by value to native.
		/// </summary>
		public Image16Grey Copy(ImageCopyModeConstants copyMode)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Copy_0_MivaNix_ImageCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			return Conversion.GetObject<Image16Grey>(result);
		}

		/// <summary>
		/// Does the same copy as the mode overload through a separate native entry point, but
		/// returns the result typed as the IImage interface, so callers working with images in
		/// general get a copy without knowing the pixel type.
		/// </summary>
		public IImage CopyBase(ImageCopyModeConstants copyMode)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			return Conversion.GetObject<IImage>(result);
		}

		/// <summary>
		/// Requests pixel memory for the rectangle at (x, y) of size width by height in the given
		/// data mode. The region is passed unchecked, and the returned object is whatever native
		/// returns, mapped to IImage16PixelMemory.
		/// </summary>
		public MivaNix.IImage16PixelMemory Get16GreyPixelMemory(ImageDataModeConstants dataMode, int x, int y, int width, int height)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get16GreyPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_tconst_(Conversion.ToHandle(this), dataMode, x, y, width, height, out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			return Conversion.GetObject<IImage16PixelMemory>(result);
		}

		/// <summary>
		/// Returns one 16-bit grey value, from 0 to 65535. Coordinates are forwarded as they are,
		/// so out-of-range handling comes from the native status checked by ThrowIfError.
		/// </summary>
		public ushort GetPixel(int x, int y)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			ushort result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_GetPixel_0_int32_t_1_int32_tconst_(Conversion.ToHandle(this), x, y, out result);
			
			cxxExceptionNativeReturnValue.ThrowIfError();
			return result;
		}

		/// <summary>
		/// Hands the root back through an out parameter to match the native signature, which also
		/// fills an out value. The root is assigned only after the status check passes.
		/// </summary>
		public void GetRoot(out IImage16Root root)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_GetRoot_0_std_shared_ptr_MivaNix_IImage16Root__ref_const_(Conversion.ToHandle(this), out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			root = Conversion.GetObject<IImage16Root>(result);
		}

		/// <summary>
		/// Both space names are marshalled as UTF-8. The native call takes the target space first
		/// and the source space second, so swapping the arguments asks for the transform in the
		/// other direction.
		/// </summary>
		public ITransform2D GetTransform(string toSpaceName, string fromSpaceName)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_(Conversion.ToHandle(this), toSpaceName, fromSpaceName, out result);
			cxxExceptionNativeReturnValue.ThrowIfError();
			return Conversion.GetObject<ITransform2D>(result);
		}

		/// <summary>
		/// Writes one 16-bit value at (x, y). Like GetPixel, bounds are left to the native side.
		/// </summary>
		public void SetPixel(int x, int y, ushort value)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InstanceData cxxExceptionNativeReturnValue;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_SetPixel_0_int32_t_1_int32_t_2_uint16_t(Conversion.ToHandle(this), x, y, value);
			
			cxxExceptionNativeReturnValue.ThrowIfError();
		}

		/// <summary>
		/// The cast to Cognex.Rbbt.IObject picks the Conversion.ToHandle overload that extracts the
		/// root's native pointer.
		/// </summary>
		public void SetRoot(MivaNix.IImage16Root root)
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_SetRoot_0_std_shared_ptr_MivaNix_IImage16Root_(Conversion.ToHandle(this), Conversion.ToHandle((Cognex.Rbbt.IObject)root));
			cxxExceptionNativeReturnValue.ThrowIfError();
		}

		/// <summary>
		/// Forwards straight to native, which holds the suspension state. ChangedEventSuspended
		/// reads that state back as an int.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
			cxxExceptionNativeReturnValue.ThrowIfError();
		}

		/// <summary>
		/// Like ResumeAndRaiseChangedEvent, this holds no managed flag. Suspension is recorded only
		/// in the native instance.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_SuspendChangedEvent_(Conversion.ToHandle(this));
			cxxExceptionNativeReturnValue.ThrowIfError();
		}


		// ReadOnlyProperties
		public bool Allocated
		{
			// Read on each access from native. The out bool is marshalled as a single byte, as the
			// I1 attribute on the import declares.
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				bool result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_Allocated(Conversion.ToHandle(this), out result);
				cxxExceptionNativeReturnValue.ThrowIfError();
				return result;
			}
		}

		// ReadWriteProperties
		public MivaNix.CoordinateSpaceTree CoordinateSpaceTree
		{
			// Returns a wrapper for the tree object native reports, mapped through GetObject.
			// Nothing is cached between reads.
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				InstanceData result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_CoordinateSpaceTree(Conversion.ToHandle(this), out result);
				cxxExceptionNativeReturnValue.ThrowIfError();
				return Conversion.GetObject<MivaNix.CoordinateSpaceTree>(result);
			}
			// The value is cast to IObject so its native pointer can be passed. The wrapper keeps
			// no copy of the tree.
			set
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Set_CoordinateSpaceTree(Conversion.ToHandle(this), Conversion.ToHandle((Cognex.Rbbt.IObject)value));
				cxxExceptionNativeReturnValue.ThrowIfError();
			}
		}

		/// <summary>
		/// The encoding enum crosses the native boundary by value in both directions, so its
		/// numeric values must match the native definition.
		/// </summary>
		public MivaNix.Image16EncodingConstants Encoding
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				MivaNix.Image16EncodingConstants result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_Encoding(Conversion.ToHandle(this), out result);
				cxxExceptionNativeReturnValue.ThrowIfError();
				return result;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Set_Encoding(Conversion.ToHandle(this), value);
				cxxExceptionNativeReturnValue.ThrowIfError();
			}
		}

		/// <summary>
		/// Height and Width come from native on every read, so they change after Allocate without
		/// any managed update.
		/// </summary>
		public int Height
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				int result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_Height(Conversion.ToHandle(this), out result);
			
				cxxExceptionNativeReturnValue.ThrowIfError();
				return result;
			}
		}

		/// <summary>
		/// Gets the transform object stored on the native image. The setter below replaces it by
		/// passing the new object's native pointer.
		/// </summary>
		public MivaNix.ITransform2D PixelFromRootTransform
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				InstanceData result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_PixelFromRootTransform(Conversion.ToHandle(this), out result);
				
				cxxExceptionNativeReturnValue.ThrowIfError();
				return Conversion.GetObject<MivaNix.ITransform2D>(result);
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Set_PixelFromRootTransform(Conversion.ToHandle(this), Conversion.ToHandle((Cognex.Rbbt.IObject)value));
				cxxExceptionNativeReturnValue.ThrowIfError();
			}
		}

		public string SelectedSpaceName
		{
			// Native returns a pointer to a string, and Conversion.GetString turns it into a
			// managed string after the status check.
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				System.IntPtr result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_SelectedSpaceName(Conversion.ToHandle(this), out result);
				cxxExceptionNativeReturnValue.ThrowIfError();
				return Conversion.GetString(result);
			}
			// The name is marshalled to native as a UTF-8 string, matching the LPUTF8Str attribute
			// on the import.
			set
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Set_SelectedSpaceName(Conversion.ToHandle(this), value);
				
				cxxExceptionNativeReturnValue.ThrowIfError();
			}
		}

		public int Width
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				int result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_Width(Conversion.ToHandle(this), out result);
				
				cxxExceptionNativeReturnValue.ThrowIfError();
				return result;
			}
		}

		/// <summary>
		/// Reports the native suspension value as an int. The getter has no setter, so suspension
		/// changes only through SuspendChangedEvent and ResumeAndRaiseChangedEvent.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData cxxExceptionNativeReturnValue;
				int result;
				cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_Get_ChangedEventSuspended(Conversion.ToHandle(this), out result);
				cxxExceptionNativeReturnValue.ThrowIfError();
				return result;
			}
		}

		// Fields
		public const long SfSelectedSpaceName = 1;
		/// <summary>
		/// The four Sf constants are distinct powers of two (1, 2, 4, 8), so they can be OR-ed into
		/// one mask without overlap. For example, SfSelectedSpaceName with SfEncoding gives 9, and
		/// no other pair gives that value.
		/// </summary>
		public const long SfCoordinateSpaceTree = 2;
		public const long SfPixelFromRootTransform = 4;
		public const long SfEncoding = 8;

		// Overrides
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			// Unlike every other member, this getter has no null check. A disposed wrapper returns
			// null here rather than throwing.
			get
			{
				return this._interopHandle;
			}
		}

		public override event System.EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Subscription goes through EventManager, keyed by this handle and event index 0.
				// InteropSupport.ChangedEvent is the type that does the native subscribe and
				// unsubscribe.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
			}
			remove
			{
				if (this._interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Removal uses the same handle and index 0 as add, so the handler must be removed
				// from a wrapper with the same native handle to match.
				EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
			}
		}

		/// <summary>
		/// The text is built by native code and returned as a pointer that Conversion.GetString
		/// converts.
		/// </summary>
		public override string ToString()
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			System.IntPtr result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_ToString_(Conversion.ToHandle(this), out result);
			
			cxxExceptionNativeReturnValue.ThrowIfError();
			return Conversion.GetString(result);
		}

		/// <summary>
		/// Type metadata comes from the native instance and is wrapped through GetObject.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (this._interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData cxxExceptionNativeReturnValue;
			InstanceData result;
			cxxExceptionNativeReturnValue = InteropSupport.MivaNix_Image16Grey_GetTypeMeta_const_(Conversion.ToHandle(this), out result);
			
			cxxExceptionNativeReturnValue.ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
		}

		/// <summary>
		/// The hash is the native address's hash, so all wrappers around one native instance hash
		/// alike. A null handle throws rather than giving a hash.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.Handle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			return this.Handle.Address.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// A null argument returns false before any handle is touched, so x.Equals(null) never
			// throws for a live x.
			if (obj == null)
			{
				return false;
			}

			// Equality compares the native handle addresses, so two wrappers around the same native
			// instance compare equal. Objects of other types never compare equal.
			Image16Grey other = obj as Image16Grey;
			if ((object)other == null)
			{
				return false;
			}
			// The hash comparison is a quick reject before the address comparison. It calls
			// GetHashCode on both sides, so comparing against a wrapper whose handle is null
			// throws ObjectDisposedException rather than returning false.
			return (other.GetHashCode() == this.GetHashCode()) && other.Handle.Address.Equals(this.Handle.Address);
		}

		/// <summary>
		/// The casts to object compare references and do not call this operator again. Two nulls
		/// are equal, one null is unequal, and two non-null values defer to Equals and so compare
		/// native addresses.
		/// </summary>
		public static bool operator ==(Image16Grey a, Image16Grey b)
		{
			if ((object)a == null)
			{
				return ((object)b == null);
			}
			return (a.Equals(b));
		}

		public static bool operator !=(Image16Grey a, Image16Grey b)
		{
			// Defined through == so the two operators always agree, including on null operands.
			return !(a == b);
		}

		/// <summary>
		/// Holds the native entry points of MivaNix.Core.ffi.dll. Each import returns InstanceData
		/// as the call status, and any result comes back through an out parameter, which lets every
		/// wrapper check the status before reading the value.
		/// </summary>
		private class InteropSupport
		{
			// Constructor
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Construct_")]
			internal static extern InstanceData MivaNix_Image16Grey_Construct_(out InstanceData result);

			/// <summary>
			/// The entry point name encodes the C++ signature. The name passed to the EntryPoint
			/// attribute must match the exported symbol exactly, or the call fails at run time.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Construct_0_int32_t_1_int32_t")]
			internal static extern InstanceData MivaNix_Image16Grey_Construct_0_int32_t_1_int32_t(int width, int height, out InstanceData result);

	// ReadOnlyProperties
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_Allocated")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_Allocated([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool result);

	// ReadWriteProperties
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_CoordinateSpaceTree")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_CoordinateSpaceTree([In] System.IntPtr instance, out InstanceData result);
			/// <summary>
			/// Enum and int results are marshalled by value. Object results in the neighbouring
			/// imports come back as InstanceData and string results as IntPtr.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_Encoding")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_Encoding([In] System.IntPtr instance, out MivaNix.Image16EncodingConstants result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_Height")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_Height([In] System.IntPtr instance, out int result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_PixelFromRootTransform")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_PixelFromRootTransform([In] System.IntPtr instance, out InstanceData result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_SelectedSpaceName")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_SelectedSpaceName([In] System.IntPtr instance, out System.IntPtr result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_Width")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_Width([In] System.IntPtr instance, out int result);

	// Overrides
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get_ChangedEventSuspended")]
			internal static extern InstanceData MivaNix_Image16Grey_Get_ChangedEventSuspended([In] System.IntPtr instance, out int result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Set_CoordinateSpaceTree")]
			internal static extern InstanceData MivaNix_Image16Grey_Set_CoordinateSpaceTree([In] System.IntPtr instance, [In] System.IntPtr newVal);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Set_Encoding")]
			internal static extern InstanceData MivaNix_Image16Grey_Set_Encoding([In] System.IntPtr instance, [In] MivaNix.Image16EncodingConstants newVal);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Set_PixelFromRootTransform")]
			internal static extern InstanceData MivaNix_Image16Grey_Set_PixelFromRootTransform([In] System.IntPtr instance, [In] System.IntPtr newVal);
			/// <summary>
			/// Input strings use LPUTF8Str so non-ASCII space names reach native code as UTF-8
			/// bytes. Output strings come back as raw pointers and are converted by
			/// Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Set_SelectedSpaceName")]
			internal static extern InstanceData MivaNix_Image16Grey_Set_SelectedSpaceName([In] System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)][In] string newVal);

			//Methods
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Allocate_0_int32_t_1_int32_t")]
			internal static extern InstanceData MivaNix_Image16Grey_Allocate_0_int32_t_1_int32_t([In] System.IntPtr instance, [In] int width, [In] int height);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Copy_const_")]
			internal static extern InstanceData MivaNix_Image16Grey_Copy_const_([In] System.IntPtr instance, out InstanceData result);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Copy_0_MivaNix_ImageCopyModeConstantsconst_")]
			internal static extern InstanceData MivaNix_Image16Grey_Copy_0_MivaNix_ImageCopyModeConstantsconst_([In] System.IntPtr instance, [In] MivaNix.ImageCopyModeConstants copyMode, out InstanceData result);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_")]
			internal static extern InstanceData MivaNix_Image16Grey_CopyBase_0_MivaNix_ImageCopyModeConstantsconst_([In] System.IntPtr instance, [In] MivaNix.ImageCopyModeConstants copyMode, out InstanceData result);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Get16GreyPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_tconst_")]
			internal static extern InstanceData MivaNix_Image16Grey_Get16GreyPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_tconst_([In] System.IntPtr instance, [In] MivaNix.ImageDataModeConstants dataMode, [In] int x, [In] int y, [In] int width, [In] int height, out InstanceData result);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_GetPixel_0_int32_t_1_int32_tconst_")]
			internal static extern InstanceData MivaNix_Image16Grey_GetPixel_0_int32_t_1_int32_tconst_([In] System.IntPtr instance, [In] int x, [In] int y, out ushort result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_GetRoot_0_std_shared_ptr_MivaNix_IImage16Root__ref_const_")]
			internal static extern InstanceData MivaNix_Image16Grey_GetRoot_0_std_shared_ptr_MivaNix_IImage16Root__ref_const_([In] System.IntPtr instance, out InstanceData root);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_")]
			internal static extern InstanceData MivaNix_Image16Grey_GetTransform_0_const_std_string_ref__1_const_std_string_ref_const_([In] System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)][In] string toSpaceName, [MarshalAs(UnmanagedType.LPUTF8Str)][In] string fromSpaceName, out InstanceData result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_SetPixel_0_int32_t_1_int32_t_2_uint16_t")]
			internal static extern InstanceData MivaNix_Image16Grey_SetPixel_0_int32_t_1_int32_t_2_uint16_t([In] System.IntPtr instance, [In] int x, [In] int y, [In] ushort value);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_SetRoot_0_std_shared_ptr_MivaNix_IImage16Root_")]
			internal static extern InstanceData MivaNix_Image16Grey_SetRoot_0_std_shared_ptr_MivaNix_IImage16Root_([In] System.IntPtr instance, [In] System.IntPtr root);

	// Overrides
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_ResumeAndRaiseChangedEvent_")]
			internal static extern InstanceData MivaNix_Image16Grey_ResumeAndRaiseChangedEvent_([In] System.IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_SuspendChangedEvent_")]
			internal static extern InstanceData MivaNix_Image16Grey_SuspendChangedEvent_([In] System.IntPtr instance);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_GetTypeMeta_const_")]
			internal static extern InstanceData MivaNix_Image16Grey_GetTypeMeta_const_([In] System.IntPtr instance, out InstanceData result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_ToString_")]
			internal static extern InstanceData MivaNix_Image16Grey_ToString_([In] System.IntPtr instance, out System.IntPtr result);
			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Member_Get_SfSelectedSpaceName")]
			internal static extern InstanceData MivaNix_Image16Grey_Member_Get_SfSelectedSpaceName(out long result);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Member_Get_SfCoordinateSpaceTree")]
			internal static extern InstanceData MivaNix_Image16Grey_Member_Get_SfCoordinateSpaceTree(out long result);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Member_Get_SfPixelFromRootTransform")]
			internal static extern InstanceData MivaNix_Image16Grey_Member_Get_SfPixelFromRootTransform(out long result);

			[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_Member_Get_SfEncoding")]
			internal static extern InstanceData MivaNix_Image16Grey_Member_Get_SfEncoding(out long result);

			// Overrides
			public delegate void Image16GreyChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			/// <summary>
			/// Bridges native Changed callbacks to the managed handlers that InteropEventHandler
			/// keeps. EventManager uses it by type when a handler is added.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// The delegate is kept in a field so it stays reachable as long as this handler
				/// object does. A delegate passed to native code only as a temporary may be
				/// collected by the garbage collector while native code still holds its function
				/// pointer.
				/// </summary>
				private Image16GreyChangedEventCallback callback;

				[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_ChangedEvent_Subscribe")]
				internal static extern InstanceData MivaNix_Image16Grey_ChangedEvent_Subscribe([In] System.IntPtr instance, [In] long subscriberId, [In] Image16GreyChangedEventCallback callback, [In] System.IntPtr releaseGCHandleFP);

				[DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Image16Grey_ChangedEvent_Unsubscribe")]
				internal static extern InstanceData MivaNix_Image16Grey_ChangedEvent_Unsubscribe([In] System.IntPtr instance, [In] long subscriberId);

				public ChangedEvent()
					: base()
				{
					// Each native callback maps the sender and the argument instances to managed
					// objects through GetObject, then hands them to Raise, which calls the
					// subscribed handlers.
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// Registers the stored callback with the native event under the given subscriber
				/// id. The release function pointer is passed through unchanged, and a native
				/// failure surfaces through ThrowIfError.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					MivaNix_Image16Grey_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				/// <summary>
				/// Removes the native registration for this subscriber id. The id must be the one
				/// used in Subscribe for the native side to find it.
				/// </summary>
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					MivaNix_Image16Grey_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}
	}
}
