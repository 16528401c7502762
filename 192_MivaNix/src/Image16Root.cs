/*
 * Wraps a native image object in a managed class: most members forward to a matching native entry
 * point in InteropSupport and pass this instance's handle. Each native call returns an
 * InstanceData status, which ThrowIfError checks before any out value is read; object results are
 * turned back into managed objects through Conversion. The only state is _interopHandle, which is
 * assigned only in the constructors. Members that reach native code throw ObjectDisposedException
 * while it is null. Hashing and equality follow the native address, so separate wrappers over one
 * native object count as equal.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix
{
    public sealed class Image16Root : ShareableBase, IImage16RootBuffer, IImage16Root, IObject
    {
        /// <summary>
        /// The only link to the native object. It is assigned only in the constructors, and every
        /// native-backed member checks it for null before use.
        /// </summary>
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Each entry point returns an InstanceData status and hands back its real result through
        /// an out parameter, so callers must check the status before they trust that out value.
        /// </summary>
        private static class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_Construct_" )]
            public static extern InstanceData MivaNix_Image16Root_Construct_(out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_Construct_0_int32_t_1_int32_t" )]
            public static extern InstanceData MivaNix_Image16Root_Construct_0_int32_t_1_int32_t(int width, int height, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_Get_Height" )]
            public static extern InstanceData MivaNix_Image16Root_Get_Height(System.IntPtr instance, out int _OutResult_);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_Get_Width" )]
            public static extern InstanceData MivaNix_Image16Root_Get_Width(System.IntPtr instance, out int _OutResult_);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_GetRawPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage16PixelMemory__ref_const_" )]
            public static extern InstanceData MivaNix_Image16Root_GetRawPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage16PixelMemory__ref_const_(System.IntPtr instance, ImageDataModeConstants dataMode, int x, int y, int width, int height, out InstanceData pixelMemory);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_Initialize_0_int32_t_1_int32_t_2_uint16_t_ptr__3_int32_t_4_std_shared_ptr_void_" )]
            public static extern InstanceData MivaNix_Image16Root_Initialize_0_int32_t_1_int32_t_2_uint16_t_ptr__3_int32_t_4_std_shared_ptr_void_(System.IntPtr instance, int width, int height, System.IntPtr scan0, int stride, System.IntPtr disposable);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_GetTypeMeta_const_" )]
            public static extern InstanceData MivaNix_Image16Root_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_ToString_" )]
            public static extern InstanceData MivaNix_Image16Root_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            [System.Runtime.InteropServices.DllImport( "MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Image16Root_Copy_" )]
            public static extern InstanceData MivaNix_Image16Root_Copy_(System.IntPtr instance, out InstanceData _OutResult_);
        }

        public Image16Root()
        {
            InstanceData _interopResult_, _interopHandle_;
            // The handle is wrapped only after ThrowIfError passes, so a failed native construct
            // throws from the constructor and leaves no object holding a bad handle.
            _interopResult_ = InteropSupport.MivaNix_Image16Root_Construct_(out _interopHandle_);
            _interopResult_.ThrowIfError();
            this._interopHandle = new InteropHandle(_interopHandle_);
        }

        public Image16Root(int width, int height)
        {
            InstanceData _interopResult_, _interopHandle_;
            // Width and height go to native code as given, and no range check is made here; any
            // rejection shows up only as an error status from the native call.
            _interopResult_ = InteropSupport.MivaNix_Image16Root_Construct_0_int32_t_1_int32_t(width, height, out _interopHandle_);
            _interopResult_.ThrowIfError();
            this._interopHandle = new InteropHandle(_interopHandle_);
        }

        /// <summary>
        /// Adopts a handle that already exists without calling native code. If the handle passed in
        /// is null, every native-backed member of the new instance throws ObjectDisposedException.
        /// </summary>
        internal Image16Root(InteropHandle handle)
        {
            this._interopHandle = handle;
        }

        /// <summary>
        /// Read from the native object on each access rather than cached, so it reflects any later
        /// Initialize call.
        /// </summary>
        public Int32 Height { 
            get
            {
                if (this._interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _interopResult_; Int32 _outResult_;
                _interopResult_ = InteropSupport.MivaNix_Image16Root_Get_Height(Conversion.ToHandle((IObject)this), out _outResult_);
                _interopResult_.ThrowIfError();
                return _outResult_;
            }
        }
        public Int32 Width { 
            get
            {
                if (this._interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData _interopResult_; Int32 _outResult_;
                _interopResult_ = InteropSupport.MivaNix_Image16Root_Get_Width(Conversion.ToHandle((IObject)this), out _outResult_);
                _interopResult_.ThrowIfError();
                return _outResult_;
            }
        }

        /// <summary>
        /// Returns the requested region (x, y, width, height) in the given data mode through the
        /// out parameter. The region is not checked here, and the managed object is built from the
        /// native result by Conversion.GetObject.
        /// </summary>
        public void GetRawPixelMemory(ImageDataModeConstants dataMode, int x, int y, int width, int height, out IImage16PixelMemory pixelMemory)
        {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _interopResult_, pixelMemory_;
            _interopResult_ = InteropSupport.MivaNix_Image16Root_GetRawPixelMemory_0_MivaNix_ImageDataModeConstants_1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_std_shared_ptr_MivaNix_IImage16PixelMemory__ref_const_(Conversion.ToHandle((IObject)this), dataMode, x, y, width, height, out pixelMemory_);
            _interopResult_.ThrowIfError();
            // Runs only after the status check, so pixelMemory is never filled from a failed call.
            // If ThrowIfError throws, the out parameter is never assigned.
            pixelMemory = Conversion.GetObject<IImage16PixelMemory>(pixelMemory_);
        }

        /// <summary>
        /// Points the native image at a buffer supplied by the caller. The buffer pointer, stride
        /// and sizes reach native code unchanged, and nothing here ties width, height or stride to
        /// the buffer's actual length.
        /// </summary>
        public void Initialize(int width, int height, IntPtr scan0, int stride, IObject disposable)
        {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            // The disposable object's handle is passed along with the buffer, so the native side
            // receives both in one call.
            InteropSupport.MivaNix_Image16Root_Initialize_0_int32_t_1_int32_t_2_uint16_t_ptr__3_int32_t_4_std_shared_ptr_void_(Conversion.ToHandle((IObject)this), width, height, scan0, stride, Conversion.ToHandle(disposable)).ThrowIfError();
        }

        /// <summary>
        /// Overrides the base type's metadata lookup with the native one for this instance.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _interopResult_, _outResult_;
            _interopResult_ = InteropSupport.MivaNix_Image16Root_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out _outResult_);
            _interopResult_.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_outResult_);
        }

        /// <summary>
        /// Unlike the base object.ToString, this throws ObjectDisposedException when the handle is
        /// null, so avoid calling it on an instance that may be empty, such as in debugger or
        /// logging paths.
        /// </summary>
        public override String ToString()
        {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _interopResult_; IntPtr _outResult_;
            _interopResult_ = InteropSupport.MivaNix_Image16Root_ToString_(Conversion.ToHandle((IObject)this), out _outResult_);
            _interopResult_.ThrowIfError();
            // The native call returns a raw string pointer, and Conversion.GetString turns it into
            // the managed string.
            return Conversion.GetString(_outResult_);
        }

        /// <summary>
        /// The result is built from the out handle by Conversion.GetObject rather than by the
        /// internal constructor, and it is typed as the interface.
        /// </summary>
        public IImage16Root Copy()
        {
            if (this._interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData _interopResult_, _interopHandle_;
            _interopResult_ = InteropSupport.MivaNix_Image16Root_Copy_(Conversion.ToHandle((IObject)this), out _interopHandle_);
            _interopResult_.ThrowIfError();
            return Conversion.GetObject<IImage16Root>(_interopHandle_);
        }


		// Methods for interfaces that must be implemented by a class that extends ShareableBase

		public override Int32 GetHashCode()
		{
			// Handle is null when class is disposed
			if (this.Handle == null) {
				// Because Equals calls this method, a null handle also makes equality checks
				// throw.
				throw new ObjectDisposedException("Handle");
			}
			// Hash code is unique associated with the input pointer.
			// See Object.GetHashCode at https://docs.microsoft.com/en-us/dotnet/api/system.object.gethashcode
			return this.Handle.Address.GetHashCode();
		}

        // This override is for collection classes that want to return true if this is the identical object in memory as the other object
        // defined on the base class as: return (object)obj == (object)this;
		public override bool Equals(Object obj)
		{
            // See object.Equals at https://docs.microsoft.com/en-us/dotnet/api/system.object.equals
            if (obj == null) {
                // Returning false for null follows the object.Equals contract and avoids the
                // handle lookups below.
                return false;
            }
			// The as cast yields null for any other type, so a wrapper of a different class never
			// equals this one.
			Image16Root other = obj as Image16Root;
			// The cast to object makes this a reference check, so it does not call the overloaded
			// == operator and recurse.
			if (((object)other) == null) {
				return false;
			}
			// Equality is decided by comparing native handle addresses, so two wrappers around
			// the same native object compare equal. Calling this
			// on a disposed instance throws rather than returning false.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}

		/// <summary>
		/// Two null references compare equal, and a null on the left with a non-null on the right
		/// compares unequal. Otherwise Equals decides, and it returns false for a null right side.
		/// </summary>
		public static bool operator ==(Image16Root a, Image16Root b)
		{
			// Casting to object keeps this null test from re-entering this operator.
			if (((object)a) == null) {
				return ((object)b) == null;
			}
			return a.Equals(((object)b));
		}

		public static bool operator !=(Image16Root a, Image16Root b)
		{
			// Defined through == so the two operators cannot disagree.
			return !(a == b);
		}
    }
}
