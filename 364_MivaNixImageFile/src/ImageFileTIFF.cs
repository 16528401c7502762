using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Meta;

namespace MivaNix.ImageFile
{
	/// <summary>
	/// Provides access to TIFF image files.
	/// </summary>
	public sealed class ImageFileTIFF :
		ChangedEventShareableBase,
		IImageFileProvider,
		Cognex.Rbbt.IReadOnlyCollection<IImage>,
		IReadOnlyList<IImage>
	{
		#region Native Interop Declarations

		#region DLL Imports

		private class InteropSupport
		{
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Construct_(
				out InstanceData _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Get_Count(IntPtr instance, out Int32 _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Get_Description(IntPtr instance, out IntPtr _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Get_FileName(IntPtr instance, out IntPtr _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Get_FileTypes(IntPtr instance, out IntPtr _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Get_OpenMode(IntPtr instance, out ImageFileModeConstants _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Item_0_int32_tconst_(IntPtr instance,
				Int32 index, out InstanceData _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Append_0_const_MivaNix_IImage_ref_(IntPtr instance, IntPtr newImage);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Close_(IntPtr instance);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Delete_0_const_MivaNix_Int32Collection_ref_(IntPtr instance, IntPtr imageIndices);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String fileName, ImageFileModeConstants mode);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_ResumeAndRaiseChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_SuspendChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_ToString_(IntPtr instance, out IntPtr _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Member_Get_SfCount(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Member_Get_SfFileName(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_Member_Get_SfOpenMode(out Int64 _OutResult_);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId,
				ImageFileTIFFChangedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.ImageFile.ffi.dll")]
			public static extern InstanceData
			MivaNix_ImageFile_ImageFileTIFF_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			/// <summary>
			/// The native side calls this delegate to raise Changed. It must stay reachable for as
			/// long as a subscription exists, which is why ChangedEvent keeps it in a field.
			/// </summary>
			public delegate void ImageFileTIFFChangedEventCallback(InstanceData sender,
				[Out] InstanceData arg0);

			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				public ChangedEvent()
				{
					// Native instance data for the sender and the arguments is converted back to
					// managed objects before the managed handlers are invoked.
					callback = (sender, arg0) => base.Raise(
						Conversion.GetObject<Object>(sender),
						Conversion.GetObject<ChangedEventArgs>(arg0));
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId,
					IntPtr releaseGCHandleFP)
				{
					// The release pointer is passed through so native code can free the managed GC
					// handle when it drops the subscription.
					ImageFileTIFF.InteropSupport.
						MivaNix_ImageFile_ImageFileTIFF_ChangedEvent_Subscribe(
							eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					ImageFileTIFF.InteropSupport.
						MivaNix_ImageFile_ImageFileTIFF_ChangedEvent_Unsubscribe(
							eventOwner, subscriberId).ThrowIfError();
				}
				/// <summary>
				/// Holding the delegate in a field keeps it from being garbage collected while
				/// native code still holds the function pointer passed to Subscribe.
				/// </summary>
				ImageFileTIFFChangedEventCallback callback;
			}
		}

		#endregion
		#endregion
		#region Fields

		private InteropHandle _interopHandle;

		/// <summary>
		/// These are single-bit flags (1, 2 and 4), so they can be ORed into one mask. The same
		/// values are also exposed by the Member_Get_Sf natives.
		/// </summary>
		public const long SfCount = 1L;
		public const long SfFileName = 2L;
		public const long SfOpenMode = 4L;

		/// <inheritdoc/>
		public override IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Constructs a <b>ImageFileTIFF</b>
		/// </summary>
		/// <runtime_platform/>
		public ImageFileTIFF() :
			base()
		{
			// rr carries the native error status and r carries the constructed instance. The
			// status is checked before r is wrapped, so a failed construction never produces a
			// handle.
			InstanceData rr, r;
			rr = ImageFileTIFF.InteropSupport.
				MivaNix_ImageFile_ImageFileTIFF_Construct_(out r);
			// Every native call returns an error status, and ThrowIfError turns it into a managed
			// exception before any output value is used.
			rr.ThrowIfError();
			_interopHandle = new InteropHandle(r);
		}
		/// <summary>
		/// Wraps an existing native handle without constructing a new native object. The caller
		/// keeps the handle non-null.
		/// </summary>
		internal ImageFileTIFF(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		#endregion
		#region Events

		/// <summary>
		/// This event is raised whenever properties of this ImageFileTIFF instance change.
		/// <br/><br/>
		/// &lt;append&gt;
		/// <appendList runtime="native" include="all"/>
		/// &lt;/append&gt;
		/// &lt;append&gt;
		/// <seeAlsoClasses include="MivaNix.ImageFile"/>
		/// &lt;/append&gt;
		/// &lt;prepend&gt;
		/// For more information and examples using the Changed event, see <link_modifier href="/Vision/Foundation/Meta/EventHandling.xml" index="Changed%20Event" altText="Changed Event" type="inline">Changed Event</link_modifier>
		/// &lt;/prepend&gt;
		/// </summary>
		/// <runtime_platform/>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				// Every member first checks that the native handle still exists. A null handle
				// means the instance is disposed.
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The subscriber id is always 0, so subscriptions are keyed only by the handle and
				// the handler delegate.
				Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}

		#endregion
		#region Properties
		/// <summary>
		/// Specifies the number of images in this ImageFileTIFF.
		/// </summary>
		/// <runtime_platform/>
		/// <since_version>9.21.1.0</since_version>
		public int Count
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData rr;
				Int32 r;
				rr = InteropSupport.
					MivaNix_ImageFile_ImageFileTIFF_Get_Count(
						Conversion.ToHandle(this), out r);
				rr.ThrowIfError();
				return r;
			}
		}
		/// <summary>
		/// Contains the image description.
		/// </summary>
		/// <runtime_platform/>
		public string Description
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData rr;
				IntPtr r;
				rr = InteropSupport.
					MivaNix_ImageFile_ImageFileTIFF_Get_Description(
						Conversion.ToHandle(this), out r);
				rr.ThrowIfError();
				// The native string pointer is converted to a managed string. The result reflects
				// the file state at the time of the call.
				return Conversion.GetString(r);
			}
		}
		/// <summary>
		/// Contains the name of the file.
		/// </summary>
		/// <runtime_platform/>
		public string FileName
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData rr;
				IntPtr r;
				rr = InteropSupport.
					MivaNix_ImageFile_ImageFileTIFF_Get_FileName(
						Conversion.ToHandle(this), out r);
				rr.ThrowIfError();
				return Conversion.GetString(r);
			}
		}
		/// <summary>
		/// Contains the file types for this ImageFileTIFF.
		/// </summary>
		/// <runtime_platform/>
		public string FileTypes
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData rr;
				IntPtr r;
				rr = InteropSupport.
					MivaNix_ImageFile_ImageFileTIFF_Get_FileTypes(
						Conversion.ToHandle(this), out r);
				rr.ThrowIfError();
				return Conversion.GetString(r);
			}
		}
		/// <summary>
		/// Returns the current open mode.
		/// </summary>
		/// <runtime_platform/>
		public ImageFileModeConstants OpenMode
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData rr;
				ImageFileModeConstants r;
				rr = InteropSupport.
					MivaNix_ImageFile_ImageFileTIFF_Get_OpenMode(
						Conversion.ToHandle(this), out r);
				rr.ThrowIfError();
				return r;
			}
		}
		/// <summary>
		/// Specifies whether or not to suppress raising the Changed event.
		/// </summary>
		/// <runtime_platform/>
		/// <since_version>9.22.0.0</since_version>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData rr;
				Int32 r;
				rr = InteropSupport.
					MivaNix_ImageFile_ImageFileTIFF_Get_ChangedEventSuspended(
						Conversion.ToHandle(this), out r);
				rr.ThrowIfError();
				return r;
			}
		}
		#endregion
		#region Generic Accessors

		internal class DebugView
		{
			/// <summary>
			/// _target may be null. In that case Items shows an empty array in the debugger.
			/// </summary>
			public DebugView(IEnumerable<IImage> t)
			{
				_target = t;
			}

			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public IImage[] Items
			{
				get
				{
					if (_target == null)
						return (new IImage[0]);
					else
						return _target.ToArray();
				}
			}

			private IEnumerable<IImage> _target;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Returns an IImage from the ImageFileProvider.
		/// </summary>
		/// <returns></returns>
		/// <param name="index">The index of the requested image.</param>
		/// <since_version>9.21.1.0</since_version>
		/// <runtime_platform/>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			MessageId = "1",
			Justification = "OPTIONAL Tool Generated Code-ManualSuppressMessage")]
		public IImage GetItem(int index)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData rr, r;
			rr = InteropSupport.
				MivaNix_ImageFile_ImageFileTIFF_Item_0_int32_tconst_(
					Conversion.ToHandle(this), index, out r);
			rr.ThrowIfError();
			// The index is passed to native code unchecked. Range errors surface through
			// ThrowIfError.
			return Conversion.GetObject<IImage>(r);
		}
		/// <summary>
		/// Appends an IImageFileImage to the end of a multipage TIFF image file.
		/// </summary>
		/// <param name="newImage">The image to append.</param>
		/// <exception cref="System.InvalidOperationException">
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// </exception>
		/// <exception cref="MivaNix.ImageFile.ImagingException">
		/// </exception>
		/// <runtime_platform/>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			MessageId = "1",
			Justification = "OPTIONAL Tool Generated Code-ManualSuppressMessage")]
		public void Append(IImage newImage)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// A null newImage is passed as whatever Conversion.ToHandle produces for it, and the
			// native side reports the error.
			InteropSupport.MivaNix_ImageFile_ImageFileTIFF_Append_0_const_MivaNix_IImage_ref_(
				Conversion.ToHandle(this), Conversion.ToHandle(newImage)).ThrowIfError();
		}
		/// <summary>
		/// Closes the currently open TIFF image file.
		/// </summary>
		/// <runtime_platform/>
		public void Close()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageFile_ImageFileTIFF_Close_(
				Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// Deletes the images with the specified Image Indices from the current TIFF image
		/// file.
		/// </summary>
		/// <param name="imageIndices">The collection of Image Indices to delete.</param>
		/// <exception cref="System.InvalidOperationException">
		/// Any of the following conditions are met:
		/// <ul>
		///   <li>currently, there is no file open</li>
		///   <li>the currently open file is open read-only, and hence cannot be written
		///   to</li>
		/// </ul>
		/// </exception>
		/// <exception cref="System.ArgumentNullException">
		/// </exception>
		/// <exception cref="MivaNix.ImageFile.ImagingException">
		/// </exception>
		/// <runtime_platform/>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
			MessageId = "1",
			Justification = "OPTIONAL Tool Generated Code-ManualSuppressMessage")]
		public void Delete(Int32Collection imageIndices)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// Indices are passed to native code as a collection in one call.
			InteropSupport.MivaNix_ImageFile_ImageFileTIFF_Delete_0_const_MivaNix_Int32Collection_ref_(
				Conversion.ToHandle(this), Conversion.ToHandle(imageIndices)).ThrowIfError();
		}
		/// <summary>
		/// Opens the TIFF image file with the specified file name and open mode.
		/// </summary>
		/// <param name="fileName">Name of the file to open.</param>
		/// <param name="mode">The file open mode to use.</param>
		/// <exception cref="System.InvalidOperationException">
		/// </exception>
		/// <exception cref="MivaNix.ImageFile.ImagingException">
		/// </exception>
		/// <runtime_platform/>
		public void Open(String fileName, ImageFileModeConstants mode)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// The file name is marshalled as a UTF-8 string, so non-ASCII paths reach native code
			// unchanged.
			InteropSupport.
				MivaNix_ImageFile_ImageFileTIFF_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(
					Conversion.ToHandle(this), fileName, mode).ThrowIfError();
		}
		/// <summary>
		/// Resume this instance's Changed event.
		/// </summary>
		/// <runtime_platform/>
		/// <since_version>9.22.0.0</since_version>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			// Pairs with SuspendChangedEvent. ChangedEventSuspended exposes the native suspension
			// state as an int rather than a bool.
			InteropSupport.
				MivaNix_ImageFile_ImageFileTIFF_ResumeAndRaiseChangedEvent_(
					Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// Suspend this instance's Changed event.
		/// </summary>
		/// <runtime_platform/>
		/// <since_version>9.22.0.0</since_version>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InteropSupport.
				MivaNix_ImageFile_ImageFileTIFF_SuspendChangedEvent_(
					Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// Returns meta information about this class. See also
		/// MivaNix.IMetaProvider.GetTypeMeta
		/// </summary>
		/// <returns>The TypeMeta object that describes various aspects of this class.</returns>
		/// <runtime_platform/>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData rr, r;
			rr = InteropSupport.
				MivaNix_ImageFile_ImageFileTIFF_GetTypeMeta_const_(
					Conversion.ToHandle(this), out r);
			rr.ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(r);
		}
		/// <summary>
		/// Overrides Object.ToString. See also System.Object.ToString.
		/// </summary>
		/// <returns>A human-readable string that summarizes this ImageFileTIFF instance.</returns>
		/// <runtime_platform/>
		public override String ToString()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData rr;
			IntPtr r;
			rr = InteropSupport.
				MivaNix_ImageFile_ImageFileTIFF_ToString_(
					Conversion.ToHandle(this), out r);
			rr.ThrowIfError();
			return Conversion.GetString(r);
		}
		#endregion
		#region Overrides

		/// <inheritdoc/>
		/// <runtime_platform/>
		public override Int32 GetHashCode()
		{
			if (Handle == null)
				throw new ObjectDisposedException("Handle");
			// The hash is taken from the native handle address, so it stays stable only while the
			// handle is held. A disposed instance throws instead of hashing.
			return Handle.Address.GetHashCode();
		}
		/// <inheritdoc/>
		/// <runtime_platform/>
		public override Boolean Equals(Object obj)
		{
			if( !(obj is ImageFileTIFF other) )
			{
				return false;
			}

			// Equality compares native handle addresses, so two
			// wrappers over the same native object are equal. This calls GetHashCode on obj, so a
			// disposed argument throws ObjectDisposedException rather than returning false.
			return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}

		/// <inheritdoc />
		public static bool operator ==(ImageFileTIFF a, ImageFileTIFF b)
		{
			// The casts to object force reference comparison; calling == on the typed operands
			// here would recurse into this operator.
			if( (object)a == null )
				return (object) b == null;

			return a.Equals( b );
		}

		/// <inheritdoc />
		public static bool operator !=(ImageFileTIFF a, ImageFileTIFF b)
		{
			return !( a == b );
		}

		#endregion
		#region IReadOnlyCollection<IImage>
		/// <summary>
		/// Requests that the elements of the collection be copied to array, starting at the specified arrayIndex.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="arrayIndex">The starting index of the destination array.</param>
		/// <runtime_platform />
		/// <exception cref="ArgumentNullException">
		/// <paramref name="array"/> is null
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="arrayIndex"/> is less than 0 or greater than <paramref name="array"/>.Length.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="array"/> does not contain enough space from <paramref name="arrayIndex"/> to the end of the array
		/// to accommodate all the items in the collection.
		/// </exception>
		public void CopyTo(IImage[] array, int arrayIndex)
		{
			if (array == null)
			{
				throw new System.ArgumentNullException(nameof(array));
			}

			// arrayIndex equal to array.Length is allowed, so an empty file can be copied to the
			// end of a full array.
			if (arrayIndex < 0 || arrayIndex > array.Length)
			{
				throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
			}

			// Count is a native call and may change between this check and the loop below, because
			// the loop reads Count again. Example: array length 10, arrayIndex 7 and 4 pages gives
			// 3 free slots, which is fewer than 4, so this throws.
			if (array.Length - arrayIndex < Count)
			{
				throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
			}

			// The page count is read once so the loop makes a single native Count call and always
			// has a fixed bound.
			var count = Count;
			for (var i = 0; i < count; i++)
			{
				array[arrayIndex + i] = GetItem(i);
			}
		}
		/// <summary>
		/// Retrieves an enumerator that iterates throught the items in the Collection.
		/// </summary>
		/// <returns>an enumerator for the collection.</returns>
		/// <runtime_platform />
		public IEnumerator<IImage> GetEnumerator()
		{
			// The count is captured when enumeration starts. Pages appended or deleted during
			// enumeration are not reflected, and a deletion can make a later GetItem fail in
			// native code.
			var count = Count;
			for (var i = 0; i < count; i++)
			{
				yield return GetItem(i);
			}
		}
		/// <inheritdoc/>
		/// <runtime_platform/>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = ".NET 4.* Requirement - 'IEnumerable<T>.GetEnumerator does not have a non-generic implementation")]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		/// <inheritdoc/>
		/// <runtime_platform />
		public IImage this[int index]
		{
			// Behaves exactly like GetItem, with no bounds check on the managed side.
			get { return GetItem(index); }
		}
		#endregion
	}

}
