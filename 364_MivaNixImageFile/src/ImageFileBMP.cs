/*
 * Wraps a native BMP image file object in a managed class that holds only an interop handle, while
 * the native side keeps the open file, its images, resolution values and event suspension state.
 * Most members check that handle, call one P/Invoke entry point in the native FFI library with it,
 * and turn the returned status into an exception through ThrowIfError before converting any out
 * value. The read-only list members (Count, the indexer, enumeration, CopyTo) are built on Count
 * plus GetItem, so each item read is its own native call. Changed subscriptions go through
 * EventManager to a nested handler that registers a native callback, and equality compares native
 * addresses.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MivaNix.Meta;

namespace MivaNix.ImageFile
{
   #region Class
   /// <summary>
   /// A null _interopHandle is treated as the disposed state: every public member that touches
   /// native code first tests it and throws ObjectDisposedException instead of passing a null
   /// handle across the interop boundary.
   /// </summary>
   public sealed class ImageFileBMP : ChangedEventShareableBase, IImageFileProvider, IReadOnlyList<IImage>
   {
      #region Constructor
      /// <summary>
      /// The native Construct call returns a status and writes the new instance data into ptr;
      /// ThrowIfError runs before the handle is wrapped, so a failed construction throws and no
      /// half-built handle is stored.
      /// </summary>
      public ImageFileBMP()
      {
         InstanceData ptr;
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Construct_(out ptr);
         instData.ThrowIfError();
         _interopHandle = new InteropHandle(ptr);
      }
      #endregion

      #region Public Properties
      /// <summary>
      /// Returns the field directly, so it is null once the object is in the disposed state;
      /// GetHashCode relies on that null to detect disposal.
      /// </summary>
      public override IInteropHandle Handle
      {
         get { return _interopHandle; }
      }
      #endregion

      #region public methods
      /// <inheritdoc/>
      public override event EventHandler<ChangedEventArgs> Changed
      {
         // The generic ChangedEvent argument selects the nested interop handler that does the
         // native registration; add and remove both pass the same handle and the same 0 argument.
         add
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }

            EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
         }
         remove
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            
            EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
         }
      }
      
      /// <summary>
      /// Not cached: each read is a native call, so the value follows changes made by Append,
      /// Delete, Open or Close.
      /// </summary>
      public int Count
      {
         get
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_Count(Conversion.ToHandle(this), out int retVal);
            instData.ThrowIfError();
            return retVal;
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
            // The native side returns a pointer rather than a managed string; Conversion.GetString
            // turns it into the returned string, and the FileName and FileTypes getters below use
            // the same pattern.
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_Description(Conversion.ToHandle(this), out var retVal);
            instData.ThrowIfError();
            return Conversion.GetString(retVal);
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
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_FileName(Conversion.ToHandle(this), out var retVal);
            instData.ThrowIfError();
            return Conversion.GetString(retVal);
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
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_FileTypes(Conversion.ToHandle(this), out var retVal);
            instData.ThrowIfError();
            return Conversion.GetString(retVal);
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
            // The enum is marshalled by value straight from the out parameter, so no conversion
            // step is needed.
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_OpenMode(Conversion.ToHandle(this), out var retVal);
            instData.ThrowIfError();
            return retVal;
         }
      }
      
      public int XPelsPerMeter
      {
         get
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_XPelsPerMeter(Conversion.ToHandle(this), out int retVal);
            instData.ThrowIfError();
            return retVal;
         }
         // The value is forwarded without any managed range check; a failing native status comes
         // back as an exception from ThrowIfError. The YPelsPerMeter setter works the same way.
         set
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Set_XPelsPerMeter(Conversion.ToHandle(this), value);
            result.ThrowIfError();
         }
      }
      
      public int YPelsPerMeter
      {
         get
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_YPelsPerMeter(Conversion.ToHandle(this), out int retVal);
            instData.ThrowIfError();
            return retVal;
         }
         set
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Set_YPelsPerMeter(Conversion.ToHandle(this), value);
            result.ThrowIfError();
         }
      }
      
      /// <summary>
      /// Only a getter is exposed; the value is changed through SuspendChangedEvent and
      /// ResumeAndRaiseChangedEvent further down.
      /// </summary>
      public override int ChangedEventSuspended
      {
         get
         {
            if (_interopHandle == null)
            {
               throw new ObjectDisposedException("Handle");
            }
            var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int retVal);
            instData.ThrowIfError();
            return retVal;
         }
      }

      /// <summary>
      /// The index is passed to native code unchecked, so bounds handling for the indexer, CopyTo
      /// and enumeration all happens there; the returned instance data is wrapped as an IImage by
      /// Conversion.GetObject.
      /// </summary>
      public IImage GetItem(Int32 index)
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var retVal);
         instData.ThrowIfError();
         return Conversion.GetObject<IImage>(retVal);
      }
      
      public void Append(IImage newImage)
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         // The cast to IObject is needed to obtain a native handle; an IImage that does not
         // implement IObject throws InvalidCastException before any native call is made.
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Append_0_const_MivaNix_IImage_ref_(Conversion.ToHandle(this), Conversion.ToHandle((IObject)newImage));
         instData.ThrowIfError();
      }
      
      public void Close()
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Close_(Conversion.ToHandle(this));
         instData.ThrowIfError();
      }
      
      public void Delete(Int32Collection imageIndices)
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         // All indices go to native code in a single call as one collection handle rather than one
         // call per index.
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Delete_0_const_MivaNix_Int32Collection_ref_(Conversion.ToHandle(this), Conversion.ToHandle((IObject)imageIndices));
         instData.ThrowIfError();
      }
      
      public void Open(string fileName, ImageFileModeConstants mode)
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         // The file name is marshalled as a UTF-8 string (see the LPUTF8Str attribute on the
         // import), so non-ASCII paths reach native code as UTF-8 bytes.
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(Conversion.ToHandle(this), fileName, mode);
         instData.ThrowIfError();
      }

      public override void ResumeAndRaiseChangedEvent()
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         // Counterpart of SuspendChangedEvent; the suspension count itself lives natively and is
         // readable through ChangedEventSuspended.
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
         instData.ThrowIfError();
      }
      
      public override void SuspendChangedEvent()
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_SuspendChangedEvent_(Conversion.ToHandle(this));
         instData.ThrowIfError();
      }

      public override TypeMeta GetTypeMeta()
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_GetTypeMeta_const_(Conversion.ToHandle(this), out var retVal);
         instData.ThrowIfError();
         // Type metadata comes from the native object and is wrapped by Conversion.GetObject, not
         // built from reflection.
         return Conversion.GetObject<TypeMeta>(retVal);
      }

      public override string ToString()
      {
         if (_interopHandle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         // The text comes from the native object, not from the managed type name that
         // object.ToString would give.
         var instData = InteropSupport.MivaNix_ImageFile_ImageFileBMP_ToString_(Conversion.ToHandle(this), out var retVal);
         instData.ThrowIfError();
         return Conversion.GetString(retVal);
      }
      #endregion
      
      #region DebugView
      /// <summary>
      /// Debugger display helper: Items turns the wrapped sequence into an array, which for this
      /// class runs GetEnumerator and therefore one native Count call plus one GetItem call per
      /// image.
      /// </summary>
      internal class DebugView
      {
         private IEnumerable<IImage> _target;

         public DebugView(IEnumerable<IImage> t)
         {
            _target = t;
         }

         [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
         public IImage[] Items
         {
            get
            {
               if (_target == null)
               {
                  // A null target shows as an empty list rather than making the debugger view
                  // throw.
                  return new IImage[0];
               }

               return _target.ToArray();
            }
         }
      }

      /// <summary>
      /// Hashes the native address, so two wrappers around the same native object hash alike; a
      /// disposed object throws here instead of returning a value.
      /// </summary>
      public override int GetHashCode()
      {
         if (Handle == null)
         {
            throw new ObjectDisposedException("Handle");
         }
         return Handle.Address.GetHashCode();
      }

      /// <summary>
      /// Anything that is not an ImageFileBMP, including null, gives false. Otherwise the cheaper
      /// hash comparison runs first and the address comparison decides; since GetHashCode throws on
      /// a null handle, a disposed operand on either side makes this throw instead of returning
      /// false.
      /// </summary>
      public override bool Equals(object obj)
      {
         if (!(obj is ImageFileBMP other))
         {
            return false;
         }
         return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
      }

      /// <summary>
      /// Casting to Object makes these null tests reference checks and avoids calling this operator
      /// again. Two nulls are equal; with a null a and a non-null b the result is false, and with a
      /// non-null a the decision goes to Equals, which returns false for a null b.
      /// </summary>
      public static bool operator ==(ImageFileBMP a, ImageFileBMP b)
      {
         if (((Object)a) == null)
         {
            return ((Object)b) == null;
         }
         return a.Equals(b);
      }

      /// <summary>
      /// Defined through == so both operators always agree, including the null cases.
      /// </summary>
      public static bool operator !=(ImageFileBMP a, ImageFileBMP b)
      {
         return !(a == b);
      }
      #endregion

      #region IReadOnlyCollection<IImage>
      /// <summary>
      /// Count is read natively in both the space check and the loop bound. Example: array length
      /// 10, arrayIndex 7, Count 3 gives 10 - 7 = 3, which is not less than 3, so images 0, 1 and 2
      /// land in slots 7, 8 and 9; with Count 4 it throws ArgumentOutOfRangeException.
      /// </summary>
      public void CopyTo(IImage[] array, int arrayIndex)
      {
         if (array == null)
         {
            throw new System.ArgumentNullException("array");
         }
         // arrayIndex equal to array.Length passes this test so that an empty file can be copied
         // into a full array; the next check then rejects it whenever Count is above zero.
         if (arrayIndex < 0 || arrayIndex > array.Length)
         {
            throw new System.ArgumentOutOfRangeException("arrayIndex");
         }
         if ((array.Length - arrayIndex) < this.Count)
         {
            throw new System.ArgumentOutOfRangeException("arrayIndex");
         }

         int n = Count;
         for (int i = 0; i < n; i++)
         {
            array[arrayIndex + i] = GetItem(i);
         }
      }

      /// <summary>
      /// As an iterator this runs only on the first MoveNext, so a disposed object throws then and
      /// not when GetEnumerator is called. Count is captured once, so images appended during
      /// enumeration are not visited.
      /// </summary>
      public IEnumerator<IImage> GetEnumerator()
      {
         int count = Count;
         for (int i = 0; i < count; i++)
         {
            yield return GetItem(i);
         }
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }

      /// <summary>
      /// No managed bounds check: the index goes straight to GetItem and on to native code.
      /// </summary>
      public IImage this[int index]
      {
         get
         {
            return GetItem(index);
         }
      }
      #endregion
      
      #region ImageFileBMP.InteropSupport
      #region Native methods
      /// <summary>
      /// Every import returns an InstanceData status that callers pass to ThrowIfError; actual
      /// results come back through out parameters, with strings returned as native pointers (nint)
      /// and objects as InstanceData.
      /// </summary>
      private class InteropSupport
      {
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Construct_(out InstanceData _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_Count(nint instance, out int _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_Description(nint instance, out nint _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_FileName(nint instance, out nint _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_FileTypes(nint instance, out nint _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_OpenMode(nint instance, out ImageFileModeConstants _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_XPelsPerMeter(nint instance, out int _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_YPelsPerMeter(nint instance, out int _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Get_ChangedEventSuspended(nint instance, out int _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Set_XPelsPerMeter(nint instance, int newVal);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Set_YPelsPerMeter(nint instance, int newVal);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Item_0_int32_tconst_(nint instance, int index, out InstanceData _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Append_0_const_MivaNix_IImage_ref_(nint instance, nint newImage);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Close_(nint instance);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Delete_0_const_MivaNix_Int32Collection_ref_(nint instance, nint imageIndices);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Open_0_const_std_string_ref__1_MivaNix_ImageFile_ImageFileModeConstants(nint instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string fileName, ImageFileModeConstants mode);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_ResumeAndRaiseChangedEvent_(nint instance);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_SuspendChangedEvent_(nint instance);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_ToString_(nint instance, out nint _OutResult_);
         
         /// <summary>
         /// These Member_Get_Sf imports take no instance argument and only return an Int64 through
         /// their out parameter.
         /// </summary>
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Member_Get_SfCount(out Int64 _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Member_Get_SfFileName(out Int64 _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Member_Get_SfOpenMode(out Int64 _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Member_Get_SfXPelsPerMeter(out Int64 _OutResult_);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_Member_Get_SfYPelsPerMeter(out Int64 _OutResult_);
         
         /// <summary>
         /// Besides the instance and subscriber id, native code receives the managed callback
         /// delegate and a function pointer named releaseGCHandle, both supplied by
         /// ChangedEvent.Subscribe.
         /// </summary>
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_ChangedEvent_Subscribe(nint instance, Int64 subscriberId, ImageFileBMPChangedEventCallback callback, nint releaseGCHandle);
         
         [DllImport(@"MivaNix.ImageFile.ffi.dll") ]
         public extern static InstanceData MivaNix_ImageFile_ImageFileBMP_ChangedEvent_Unsubscribe(nint instance, Int64 subscriberId);

         /// <summary>
         /// Signature native code uses to call back on a change: the sender and the event argument
         /// both arrive as raw InstanceData and are converted on the managed side.
         /// </summary>
         public delegate void ImageFileBMPChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

         /// <summary>
         /// Interop handler for Changed: the constructor builds one callback that converts the
         /// native sender and argument to managed objects and hands them to Raise.
         /// </summary>
         public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
         {
            public ChangedEvent()
            {
               callback = (sender, arg0) =>
               {
                  Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
               };
            }

            protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
            {
               InteropSupport.MivaNix_ImageFile_ImageFileBMP_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(nint eventOwner, long subscriberId)
            {
               InteropSupport.MivaNix_ImageFile_ImageFileBMP_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }

            /// <summary>
            /// Holding the delegate in a field keeps it reachable for as long as this handler
            /// instance is, which matters because native code keeps calling it after Subscribe
            /// returns.
            /// </summary>
            private ImageFileBMPChangedEventCallback callback;
         }
      }
      #endregion
      #endregion
      
      #region Fields
      /// <summary>
      /// Sole managed state of the wrapper; null marks the disposed state checked throughout the
      /// class.
      /// </summary>
      private InteropHandle _interopHandle;
      #endregion
      
      /// <summary>
      /// Wraps a handle that already exists instead of constructing a new native object, and does
      /// no null check of its own, so a null handle here yields an object that reports itself as
      /// disposed.
      /// </summary>
      internal ImageFileBMP(InteropHandle handle)
      {
         _interopHandle = handle;
      }

      #region Constants
      /// <summary>
      /// The values are distinct powers of two, so they can be combined as bit flags; for example
      /// SfCount | SfOpenMode is 1 + 4 = 5.
      /// </summary>
      public const Int64 SfCount = 1;
      public const Int64 SfFileName = 2;
      public const Int64 SfOpenMode = 4;
      public const Int64 SfXPelsPerMeter = 8;
      public const Int64 SfYPelsPerMeter = 16;
      #endregion
   }
   #endregion
}
