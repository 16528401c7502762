/*
 * Wraps a native JPEG image-file object that lives in a separate DLL, and exposes it as a
 * read-mostly sequence of images with open, append, delete and close operations. Every member
 * except the handle getter, the event accessors, equality and the sequence helpers first checks
 * that the handle field is set and throws ObjectDisposedException if not. It then passes the
 * pointer from ToHandle to the matching export in the nested InteropSupport class and calls
 * ThrowIfError on the returned status before it reads any out value. The indexer, the enumerator,
 * CopyTo and the debugger view all build on Count and GetItem. Changed-event subscriptions go
 * through EventManager to the nested ChangedEvent handler, which registers a managed callback with
 * the native side. Equality and hashing compare native handle addresses, not managed references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Cognex.Rbbt;
using MivaNix.Meta;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;

namespace MivaNix.ImageFile
{
	///<include file='docs/ImageFileJPEG.xml' path='doc/Type[@Name="ImageFileJPEG"]'/>
	[Serializable()]
	[DebuggerTypeProxy(typeof(ImageFileJPEG.DebugView))]
	public sealed class ImageFileJPEG : ChangedEventShareableBase, IImageFileProvider
	{
		/// <summary>
		/// Owning handle to the native instance, set by either constructor. Every guarded member
		/// treats null here as disposed and throws ObjectDisposedException, so no native call is
		/// made with a missing handle.
		/// </summary>
		private InteropHandle _interopHandle;
		/// <summary>
		/// The four Sf constants are distinct single-bit values (1, 2, 4, 8), so any OR of them is
		/// unique; for example SfFileName | SfQuality = 2 | 8 = 10.
		/// </summary>
		public const long SfCount = 1L;

		public const long SfFileName = 2L;

		public const long SfOpenMode = 4L;

		public const long SfQuality = 8L;

		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Handle0"]'/>
		public override IInteropHandle Handle {
			// Returns the field as is, even when it is null. Callers such as GetHashCode do their
			// own null check on this value.
			get {
				return _interopHandle;
			}
		}
		

		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Construct"]'/>
		public ImageFileJPEG()
		{
			// The native constructor writes the new instance into this out value, and the call
			// itself returns a separate status value.
			InstanceData interopHandleResult;
			InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Construct_(out interopHandleResult);
			// The status is checked before the handle is wrapped, so a failed native construct
			// throws and no InteropHandle is ever created for it.
			result.ThrowIfError();
			this._interopHandle = new InteropHandle(interopHandleResult);
		}
		

		///<exclude/>
		internal ImageFileJPEG(InteropHandle handle) 
		{
			// Adopts an existing handle directly, without calling the native constructor, so the
			// caller must supply a handle to a live native instance.
			this._interopHandle = handle;
		}
		
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Changed"]'/>
		public override event EventHandler<ChangedEventArgs> Changed {
			add {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The second type argument names the nested handler class whose Subscribe override
				// registers with the native export. The key 0L must match the one passed to
				// Unsubscribe, or removing a handler will not find the subscription that adding it
				// made.
				EventManager.Subscribe < ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// Uses the same handle and key 0L as add, so a handler is removed from the same
				// subscription it was added to.
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}

		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Count"]'/>
		public int Count {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The count is fetched from the native side on every read and is never cached, so
				// it reflects appends and deletes made since the last read.
				InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Get_Count(this.ToHandle(), out Int32 __result);
				result.ThrowIfError();
				return __result;
			}
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Description"]'/>
		public string Description {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The native side returns a string pointer, and GetString converts it into a
				// managed string after the status has been checked.
				InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Get_Description(this.ToHandle(), out IntPtr __result);
				result.ThrowIfError();
				return __result.GetString();
			}
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="FileName"]'/>
		public string FileName {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Get_FileName(this.ToHandle(), out IntPtr __result);
				result.ThrowIfError();
				return __result.GetString();
			}
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="FileTypes"]'/>
		public string FileTypes {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Get_FileTypes(this.ToHandle(), out IntPtr __result);
				result.ThrowIfError();
				return __result.GetString();
			}
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="OpenMode"]'/>
		public ImageFileModeConstants OpenMode {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The mode is marshalled straight into the enum type, with no conversion on the
				// managed side.
				InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Get_OpenMode(this.ToHandle(), out ImageFileModeConstants __result);
				result.ThrowIfError();
				return __result;
			}
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Quality"]'/>
		public int Quality {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Get_Quality(this.ToHandle(), out Int32 __result);
				result.ThrowIfError();
				return __result;
			}
			// The value is passed unchanged to the native setter with no managed range check, so
			// any rejection comes back only through the returned status.
			set {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Set_Quality(this.ToHandle(), value).ThrowIfError();
			}
		}
		/// <summary>
		/// Read from the native side on each access and returned as the raw Int32 it reports. It
		/// pairs with SuspendChangedEvent and ResumeAndRaiseChangedEvent below.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Get_ChangedEventSuspended(this.ToHandle(), out Int32 __result);
				result.ThrowIfError();
				return __result;
			}
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="GetItem"]'/>
		public IImage GetItem(Int32 index)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// The index is not range-checked here, so an out-of-range index reaches the native
			// side and is reported only through the status. The returned InstanceData is turned
			// into an IImage by GetObject.
			InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Item_0_int32_tconst_(this.ToHandle(), index, out InstanceData __result);
			result.ThrowIfError();
			return __result.GetObject<IImage>();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Append"]'/>
		public void Append(IImage newImage)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// Only the native handle of the image crosses the boundary, taken from the argument's
			// ToHandle.
			InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Append_0_const_MivaNix_IImage_ref_(this.ToHandle(), newImage.ToHandle()).ThrowIfError();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Close"]'/>
		public void Close()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// Forwards to the native close with no managed state change, so the handle stays set
			// and later calls are still attempted against the native instance.
			InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Close_(this.ToHandle()).ThrowIfError();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Delete"]'/>
		public void Delete(Int32Collection imageIndices)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// The whole index collection is passed as one native handle in a single call, so the
			// native side receives every index at once.
			InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Delete_0_const_MivaNix_Int32Collection_ref_(this.ToHandle(), imageIndices.ToHandle()).ThrowIfError();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Open"]'/>
		public void Open(String fileName, ImageFileModeConstants mode)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// The parameter-level MarshalAs on the extern overrides the attribute's CharSet.Ansi,
			// so the file name reaches native code as a UTF-8 string.
			InteropSupport.MivaNix_ImageFile_ImageFileJPEG_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(this.ToHandle(), fileName, mode).ThrowIfError();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="ResumeAndRaiseChangedEvent"]'/>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// Counterpart of SuspendChangedEvent, and both are forwarded directly to the native
			// instance.
			InteropSupport.MivaNix_ImageFile_ImageFileJPEG_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="SuspendChangedEvent"]'/>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// No managed bookkeeping is done here; the native side holds the suspension state that
			// ChangedEventSuspended reads.
			InteropSupport.MivaNix_ImageFile_ImageFileJPEG_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="GetTypeMeta"]'/>
		public override TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// The metadata object comes back as InstanceData and is converted with
			// GetObject<TypeMeta>.
			InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_GetTypeMeta_const_(this.ToHandle(), out InstanceData __result);
			result.ThrowIfError();
			return __result.GetObject<TypeMeta>();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="ToString"]'/>
		public override string ToString()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData result = InteropSupport.MivaNix_ImageFile_ImageFileJPEG_ToString_(this.ToHandle(), out IntPtr __result);
			result.ThrowIfError();
			return __result.GetString();
		}
		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="GetHashCode"]'/>
		public override int GetHashCode() {
			// Hashes the native address, so two wrappers around the same native instance give the
			// same hash, which Equals relies on.
			if (this.Handle == null)
				throw new ObjectDisposedException("Handle");
			return this.Handle.Address.GetHashCode();
		}

		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="Equals"]'/>
		public override bool Equals(object obj) {
			// Two wrappers count as equal when their native handle addresses match, so two managed
			// objects wrapping the same native instance compare equal. An object of any other type
			// is unequal.
			if (!(obj is ImageFileJPEG other))
				return false;
			else
				return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="op_Eq"]'/>
		public static bool operator ==(ImageFileJPEG a, ImageFileJPEG b) {
			// Two null references are equal, and a null left side never calls Equals. With a
			// non-null left side and a null right side, Equals returns false because the type
			// pattern fails on null.
			if (a is null)
				return b is null;
			else
				return a.Equals(b);
		}

		///<include file='docs/ImageFileJPEG.xml' path='doc/Member[@Name="op_Neq"]'/>
		public static bool operator !=(ImageFileJPEG a, ImageFileJPEG b) {
			// Defined through ==, so the null handling there applies here as well.
			return !(a == b);
		}

		/// <summary>
		/// Fills the array from arrayIndex onward, one native GetItem call per element.
		/// </summary>
		public void CopyTo(IImage[] array, int arrayIndex)
		{
			if (array == null) 
				throw new System.ArgumentNullException("array");
			// arrayIndex may equal array.Length, which is only valid when there are no items to
			// copy.
			if (arrayIndex < 0 || arrayIndex > array.Length) 
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Ensures the remaining space can hold every item. For example, with array length 5,
			// arrayIndex 2 and Count 4, the space is 5 - 2 = 3, which is less than 4, so the
			// method throws.
			if (array.Length - arrayIndex < Count) 
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			var count = Count;
			for (int i = 0; i < count; ++i) {
				array[arrayIndex + i] = GetItem(i);
			}
		}

		/// <summary>
		/// As an iterator method, its body first runs on the first MoveNext, so Count is read then,
		/// and each image is fetched lazily when it is reached.
		/// </summary>
		public IEnumerator<IImage> GetEnumerator()
		{
			var count = Count;
			for (int i = 0; i < count; ++i) {
				yield return GetItem(i);
			}
		}
		/// <summary>
		/// The non-generic enumerator simply returns the generic one.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		/// <summary>
		/// Read-only, with no setter: it delegates to GetItem and has the same behaviour for
		/// out-of-range indices.
		/// </summary>
		public IImage this[int index] {
			get {
				return GetItem(index);
			}
		}
		/// <summary>
		/// Proxy shown by the debugger in place of the wrapper through the DebuggerTypeProxy
		/// attribute on the class.
		/// </summary>
		internal class DebugView {
			private IEnumerable<IImage> _target;
			public DebugView(IEnumerable<IImage> t) {
				_target = t;
			}
			/// <summary>
			/// RootHidden makes the array elements appear directly as children of the object, with
			/// no intermediate Items node.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public IImage[] Items {
				get {
					// ToArray enumerates the target, so showing the view in a debugger performs
					// one native GetItem call per image.
					if (_target != null)
						return _target.ToArray();
					else
						return new IImage[] { };
				}
			}
		}
		/// <summary>
		/// Holds every native entry point. Each one uses the Winapi calling convention and returns
		/// an InstanceData status that callers check with ThrowIfError; results come back through
		/// out parameters.
		/// </summary>
		private class InteropSupport
		{
			//Construct
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Construct_(out InstanceData _OutResult_);

			//Count
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Get_Count(IntPtr  instance, out Int32 _OutResult_);

			//Description
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Get_Description(IntPtr  instance, out IntPtr _OutResult_);

			//FileName
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Get_FileName(IntPtr  instance, out IntPtr _OutResult_);

			//FileTypes
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Get_FileTypes(IntPtr  instance, out IntPtr _OutResult_);

			//OpenMode
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Get_OpenMode(IntPtr  instance, out ImageFileModeConstants _OutResult_);

			//Quality
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Get_Quality(IntPtr  instance, out Int32 _OutResult_);

			//ChangedEventSuspended
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Get_ChangedEventSuspended(IntPtr  instance, out Int32 _OutResult_);

			
			//Quality
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, BestFitMapping = false, ThrowOnUnmappableChar = true, CharSet = CharSet.Ansi)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Set_Quality(IntPtr  instance, Int32 newVal);
			//GetItem
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Item_0_int32_tconst_(IntPtr  instance, Int32 index, out InstanceData _OutResult_);

			//Append
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, BestFitMapping = false, ThrowOnUnmappableChar = true, CharSet = CharSet.Ansi)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Append_0_const_MivaNix_IImage_ref_(IntPtr  instance, IntPtr  newImage);

			//Close
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Close_(IntPtr  instance);

			//Delete
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, BestFitMapping = false, ThrowOnUnmappableChar = true, CharSet = CharSet.Ansi)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Delete_0_const_MivaNix_Int32Collection_ref_(IntPtr  instance, IntPtr  imageIndices);

			//Open
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, BestFitMapping = false, ThrowOnUnmappableChar = true, CharSet = CharSet.Ansi)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(IntPtr  instance, [MarshalAs(UnmanagedType.LPUTF8Str)]String fileName, ImageFileModeConstants mode);


			//ResumeAndRaiseChangedEvent 
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, BestFitMapping = false, ThrowOnUnmappableChar = true, CharSet = CharSet.Ansi)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_ResumeAndRaiseChangedEvent_(IntPtr  instance);

			//SuspendChangedEvent 
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, BestFitMapping = false, ThrowOnUnmappableChar = true, CharSet = CharSet.Ansi)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_SuspendChangedEvent_(IntPtr  instance);

			//GetTypeMeta 
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_GetTypeMeta_const_(IntPtr  instance, out InstanceData _OutResult_);

			//ToString 
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_ToString_(IntPtr  instance, out IntPtr _OutResult_);

			//SF constants
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Member_Get_SfCount(out long _OutResult_);

			/// <summary>
			/// Same pattern as the SfCount getter: a static export that takes no instance and
			/// writes a long.
			/// </summary>
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Member_Get_SfFileName(out long _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Member_Get_SfOpenMode(out long _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_Member_Get_SfQuality(out long _OutResult_);


			//ChangedEvent 
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ImageFileJPEGChangedEventCallback callback, IntPtr releaseGCHandle);

			/// <summary>
			/// Removes a subscription by its id alone, so the id must be the same one that was
			/// passed when subscribing.
			/// </summary>
			[DllImport("MivaNix.ImageFile.ffi.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
			public static extern InstanceData MivaNix_ImageFile_ImageFileJPEG_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
			/// <summary>
			/// Native code calls back with both the sender and the event argument packed as
			/// InstanceData values.
			/// </summary>
			public delegate void ImageFileJPEGChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs> 
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable for as long as this handler
				/// object lives. A delegate marshalled to native code must stay alive while native
				/// code can still call it.
				/// </summary>
				private ImageFileJPEGChangedEventCallback callback;
				public ChangedEvent() 
				{
					// Converts both native values into managed objects before raising the event,
					// so subscribers never see raw InstanceData.
					callback = (sender, arg0) => {
						Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
					};
				}

				/// <summary>
				/// The release function pointer is passed through unchanged, so the native side
				/// receives it together with the callback and the subscriber id.
				/// </summary>
				protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
				{
					MivaNix_ImageFile_ImageFileJPEG_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				/// <summary>
				/// Forwards the owner and id to the native unsubscribe and throws if the status
				/// reports an error.
				/// </summary>
				protected override void Unsubscribe(nint eventOwner, long subscriberId)
				{
					MivaNix_ImageFile_ImageFileJPEG_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}
	}
}
