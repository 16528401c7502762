/*
 * Wraps a native image-file object through P/Invoke and exposes it as a read-only indexed list of
 * IImage, with open, append, delete, comment and close operations and a Changed event. Most
 * members first check that the handle is set, pass the native instance to an InteropSupport entry
 * point, throw on a reported error with ThrowIfError, and then turn out-pointers into strings or
 * objects with Conversion. The images, file name, mode and suspend state are all kept by the
 * native instance; the managed object holds only its InteropHandle. Enumeration, CopyTo and the
 * indexer all read Count and then fetch items one index at a time through GetItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix.Meta;
#pragma warning disable 108
namespace MivaNix.ImageFile
{
	public sealed class ImageFileCDB : ChangedEventShareableBase, IImageFileProvider, IChangedEvent, IObject, Cognex.Rbbt.IReadOnlyCollection<IImage>, System.Collections.Generic.IReadOnlyList<IImage>, System.Collections.Generic.IEnumerable<IImage>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<IImage>
	{
		private class InteropSupport
		{
			/// <summary>
			/// This is the native side's callback signature for a change; both arguments arrive as
			/// native instance data and are converted to managed objects only inside the handler.
			/// </summary>
			public delegate void ImageFileCDBChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable while this handler exists;
				/// the function pointer that is marshalled to native code does not keep the
				/// delegate alive by itself.
				/// </summary>
				private ImageFileCDBChangedEventCallback callback;

				public ChangedEvent()
				{
					// The sender is converted as a plain object and arg0 as ChangedEventArgs
					// before Raise hands them to the managed subscribers.
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// The callback is registered under subscriberId, so Unsubscribe must later pass
				/// the same id; releaseGCHandleFP is passed through to native code unchanged.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_ImageFile_ImageFileCDB_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_ImageFile_ImageFileCDB_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Every entry point returns InstanceData that carries the error status, and any result
			/// comes back through an out parameter, so callers check the return value before they
			/// read the out value.
			/// </summary>
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Construct_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Construct_([Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Get_Count")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Get_Count(IntPtr instance, out int _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Get_Description")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Get_Description(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Get_FileName")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Get_FileName(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Get_FileTypes")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Get_FileTypes(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Get_OpenMode")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Get_OpenMode(IntPtr instance, out ImageFileModeConstants _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Get_ChangedEventSuspended")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Item_0_int32_tconst_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Append_0_const_MivaNix_IImage_ref_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Append_0_const_MivaNix_IImage_ref_(IntPtr instance, IntPtr newImage);

			/// <summary>
			/// The comment string is marshalled as UTF-8 to match a native std::string parameter;
			/// Open marshals its file name the same way.
			/// </summary>
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_AppendImageAndComment_0_const_MivaNix_IImage_ref__1_const_std_string_ref_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_AppendImageAndComment_0_const_MivaNix_IImage_ref__1_const_std_string_ref_(IntPtr instance, IntPtr newImage, [MarshalAs(UnmanagedType.LPUTF8Str)] string comment);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Close_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Close_(IntPtr instance);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Delete_0_const_MivaNix_Int32Collection_ref_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Delete_0_const_MivaNix_Int32Collection_ref_(IntPtr instance, IntPtr imageIndices);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string fileName, ImageFileModeConstants mode);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_ReadComment_0_int32_t")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_ReadComment_0_int32_t(IntPtr instance, int imageIndex, out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_ResumeAndRaiseChangedEvent_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_SuspendChangedEvent_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_GetTypeMeta_const_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_ToString_")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_ToString_(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// These three getters take no instance argument, so they are static and belong to the
			/// type, not to one object.
			/// </summary>
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Member_Get_SfCount")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Member_Get_SfCount(out long _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Member_Get_SfFileName")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Member_Get_SfFileName(out long _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_Member_Get_SfOpenMode")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_Member_Get_SfOpenMode(out long _OutResult_);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_ChangedEvent_Subscribe")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ImageFileCDBChangedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileCDB_ChangedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_ImageFile_ImageFileCDB_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
		}

		/// <summary>
		/// Gives a debugger an array view of the items; building that view enumerates the
		/// collection, which costs one native call for Count plus one for each image.
		/// </summary>
		internal class DebugView
		{
			private IEnumerable<IImage> _target;

			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public IImage[] Items
			{
				get
				{
					// A null target gives an empty array instead of throwing, so the view can
					// still be shown.
					if (_target != null)
					{
						return _target.ToArray();
					}
					return new IImage[0];
				}
			}

			public DebugView(IEnumerable<IImage> t)
			{
				_target = t;
			}
		}

		/// <summary>
		/// This handle is the only managed state. Every member that calls into native code treats a
		/// null value as disposed and throws ObjectDisposedException before any native call.
		/// </summary>
		private InteropHandle _interopHandle;

		/// <summary>
		/// SfCount, SfFileName and SfOpenMode are distinct powers of two (1, 2, 4), so they can be
		/// combined as bits without overlapping.
		/// </summary>
		public const long SfCount = 1L;

		public const long SfFileName = 2L;

		public const long SfOpenMode = 4L;

		public override IInteropHandle Handle => _interopHandle;

		/// <summary>
		/// Subscriptions go through EventManager, keyed by this handle and event id 0. The
		/// InteropSupport.ChangedEvent type argument selects the handler class that hooks up the
		/// native callback.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}

		/// <summary>
		/// Each read asks the native instance again and nothing is cached, so two reads can differ
		/// if the file changes between them.
		/// </summary>
		public int Count
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageFile_ImageFileCDB_Get_Count(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}

		public string Description
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				IntPtr _OutResult_;
				InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_Get_Description(Conversion.ToHandle(this), out _OutResult_);
				instanceData.ThrowIfError();
				// The native pointer is turned into a managed string by Conversion.GetString;
				// FileName, FileTypes, ReadComment and ToString follow the same pattern.
				return Conversion.GetString(_OutResult_);
			}
		}

		public string FileName
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				IntPtr _OutResult_;
				InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_Get_FileName(Conversion.ToHandle(this), out _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetString(_OutResult_);
			}
		}

		public string FileTypes
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				IntPtr _OutResult_;
				InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_Get_FileTypes(Conversion.ToHandle(this), out _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetString(_OutResult_);
			}
		}

		public ImageFileModeConstants OpenMode
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageFile_ImageFileCDB_Get_OpenMode(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// The suspend state is reported by native code as an int, not a bool.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_ImageFile_ImageFileCDB_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Creates a new native instance. If native construction reports an error, ThrowIfError
		/// throws before the handle field is assigned.
		/// </summary>
		public ImageFileCDB()
		{
			InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_Construct_(out var _OutResult_);
			instanceData.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Adopts a handle that already exists and makes no native call, so no second native
		/// instance is created.
		/// </summary>
		internal ImageFileCDB(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// The wrapper does not check the index against Count; an invalid index is left to the
		/// native side, and any error it reports surfaces here through ThrowIfError.
		/// </summary>
		public IImage GetItem(int index)
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<IImage>(_OutResult_);
		}

		/// <summary>
		/// Both this object and newImage are passed as native handles obtained with
		/// Conversion.ToHandle.
		/// </summary>
		public void Append(IImage newImage)
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageFile_ImageFileCDB_Append_0_const_MivaNix_IImage_ref_(Conversion.ToHandle(this), Conversion.ToHandle(newImage)).ThrowIfError();
		}

		public void AppendImageAndComment(IImage newImage, string comment)
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageFile_ImageFileCDB_AppendImageAndComment_0_const_MivaNix_IImage_ref__1_const_std_string_ref_(Conversion.ToHandle(this), Conversion.ToHandle(newImage), comment).ThrowIfError();
		}

		public void Close()
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageFile_ImageFileCDB_Close_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// All indices are handed over as one Int32Collection handle, so the whole deletion is a
		/// single native call rather than one call per index.
		/// </summary>
		public void Delete(Int32Collection imageIndices)
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageFile_ImageFileCDB_Delete_0_const_MivaNix_Int32Collection_ref_(Conversion.ToHandle(this), Conversion.ToHandle(imageIndices)).ThrowIfError();
		}

		/// <summary>
		/// The mode is passed as the raw enum value, and OpenMode later reads it back from the
		/// native instance.
		/// </summary>
		public void Open(string fileName, ImageFileModeConstants mode)
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageFile_ImageFileCDB_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(Conversion.ToHandle(this), fileName, mode).ThrowIfError();
		}

		public string ReadComment(int imageIndex)
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			IntPtr _OutResult_;
			InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_ReadComment_0_int32_t(Conversion.ToHandle(this), imageIndex, out _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// This is meant to pair with SuspendChangedEvent around a batch of changes. The wrapper
		/// does no counting of its own; both calls go straight to native code.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageFile_ImageFileCDB_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}

		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_ImageFile_ImageFileCDB_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}

		public override TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<TypeMeta>(_OutResult_);
		}

		public override string ToString()
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			IntPtr _OutResult_;
			InstanceData instanceData = InteropSupport.MivaNix_ImageFile_ImageFileCDB_ToString_(Conversion.ToHandle(this), out _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// The hash comes from the native address, so two wrappers around the same native instance
		/// hash alike; Equals relies on this.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			return Handle.Address.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ImageFileCDB other))
			{
				return false;
			}
			// Equality compares native handle addresses, so
			// two wrappers around the same native instance are equal; a disposed object throws
			// here rather than returning false.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Casting to object avoids calling this operator again. Two nulls are equal, and a null
		/// left side with a non-null right side is not; otherwise Equals decides.
		/// </summary>
		public static bool operator ==(ImageFileCDB a, ImageFileCDB b)
		{
			if ((object)a == null)
			{
				return (object)b == null;
			}
			return a.Equals(b);
		}

		public static bool operator !=(ImageFileCDB a, ImageFileCDB b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Checks run in the same order as ICollection.CopyTo. For example, an array of length 5
		/// with arrayIndex 2 leaves 3 slots, so a Count of 4 throws. arrayIndex equal to
		/// array.Length passes only when Count is 0.
		/// </summary>
		public void CopyTo(IImage[] array, int arrayIndex)
		{
			if (array == null)
			{
				throw new System.ArgumentNullException("array");
			}
			if (arrayIndex < 0 || arrayIndex > array.Length)
			{
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			}
			if (array.Length - arrayIndex < Count)
			{
				throw new System.ArgumentOutOfRangeException("arrayIndex");
			}
			// Count is read again here, in a second native call; each element is fetched
			// individually through GetItem.
			int count = Count;
			for (int i = 0; i < count; i++)
			{
				array[arrayIndex + i] = GetItem(i);
			}
		}

		/// <summary>
		/// As an iterator, this runs nothing until the first MoveNext, so the disposed check inside
		/// Count happens then, not here. Count is read only once, so images appended during
		/// enumeration are not visited.
		/// </summary>
		public IEnumerator<IImage> GetEnumerator()
		{
			int c = Count;
			for (int i = 0; i < c; i++)
			{
				yield return GetItem(i);
			}
		}

		/// <summary>
		/// The non-generic enumerator uses the generic iterator, so both see the same items.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// The indexer is a direct alias for GetItem and has the same checks and errors.
		/// </summary>
		public IImage this[int index] => GetItem(index);
	}
}
