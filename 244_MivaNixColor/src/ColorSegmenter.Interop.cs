using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Color
{
   /// <summary> 
   /// ColorSegmenter
   /// Contained under <see cref="MivaNix.Color"/>
   /// typeAlias cont::compact::ColorSegmenter 
   /// 
   /// </summary>
   public sealed partial class ColorSegmenter
   {
      private class InteropSupport
      {
         /// <summary>
         /// Signature must match what the native library invokes for change notifications; arg0
         /// carries the event arguments.
         /// </summary>
         public delegate void ColorSegmenterChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_Construct_([Out] out InstanceData _OutResult_);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_Get_ColorRangeCollection(IntPtr instance, [Out] out InstanceData _OutResult_);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_Set_ColorRangeCollection(IntPtr instance, IntPtr newVal);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_Execute_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, IntPtr region, [Out] out InstanceData _OutResult_);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_ResumeAndRaiseChangedEvent_(IntPtr instance);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_SuspendChangedEvent_(IntPtr instance);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_Member_Get_SfColorRangeCollection([Out] out long _OutResult_);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ColorSegmenterChangedEventCallback callback, IntPtr releaseGCHandle);
         [DllImport("MivaNix.Color.ffi.dll")]
         public static extern InstanceData MivaNix_Color_ColorSegmenter_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
      }

      #region properties

      /// <summary>
      /// Gets and sets a ColorRangeCollection.
      /// </summary>

      public ColorRangeCollection ColorRangeCollection
      {
         get
         {
            // Guard against access after dispose of object
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData thrownException;
            InstanceData __OutResult_;
            thrownException = InteropSupport.MivaNix_Color_ColorSegmenter_Get_ColorRangeCollection(
               Conversion.ToHandle(this),
               out __OutResult_);
            // Checked before conversion so a native failure surfaces as an exception instead of a
            // conversion of an unset result.
            thrownException.ThrowIfError();
            return Conversion.GetObject<ColorRangeCollection>(__OutResult_);
         }
         set
         {
            // Guard against access after dispose of object
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // The setter passes the new collection as a handle; a failure status from native code
            // is raised here as an exception.
            InteropSupport.MivaNix_Color_ColorSegmenter_Set_ColorRangeCollection(
                Conversion.ToHandle(this),
                Conversion.ToHandle(value)).ThrowIfError();
         }
      }
      /// <summary>
      /// Gets a value indicating if this object is currently not raising change events.
      /// </summary>
      /// <value>
      /// Non-zero if currently not raising change events; zero if changed events are raised normally.
      /// </value>

      public override int ChangedEventSuspended
      {
         get
         {
            // Guard against access after dispose of object
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData thrownException;
            int __OutResult_;
            // The native side reports suspension as an int, so the property value is a count-like
            // flag, not a bool.
            thrownException = InteropSupport.MivaNix_Color_ColorSegmenter_Get_ChangedEventSuspended(
               Conversion.ToHandle(this),
               out __OutResult_);
            thrownException.ThrowIfError();
            return __OutResult_;
         }
      }
      #endregion properties
      #region methods

      /// <summary>
      /// Runs the segmenter on the input image within the given region.
      /// </summary>
      /// <param name="inputImage"></param>
      /// <param name="region"></param>
      /// <returns>
      /// Image8Grey</returns>

      public Image8Grey Execute(Image24PlanarColor inputImage, IRegion region)
      {
         // Guard against access after dispose of object
         if (_interopHandle == null) throw new ObjectDisposedException("Handle");
         InstanceData thrownException;
         InstanceData __OutResult_;
         // The region handle goes to native code unchanged, so callers may pass a region to limit
         // segmentation to it.
         thrownException = InteropSupport.MivaNix_Color_ColorSegmenter_Execute_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr_(
               Conversion.ToHandle(this),
               Conversion.ToHandle(inputImage),
               Conversion.ToHandle(region),
               out __OutResult_);
         // On failure the out result is never converted, so no Image8Grey wrapper is built from an
         // invalid result.
         thrownException.ThrowIfError();
         return Conversion.GetObject<Image8Grey>(__OutResult_);
      }
      /// <summary>
      /// Resumes raising of this object's change event, and raises it if suspensionCount == 0.
      /// </summary>
      public override void ResumeAndRaiseChangedEvent()
      {
         // Guard against access after dispose of object
         if (_interopHandle == null) throw new ObjectDisposedException("Handle");
         // Each call pairs with one earlier SuspendChangedEvent; the event is raised only once the
         // suspension count returns to zero.
         InteropSupport.MivaNix_Color_ColorSegmenter_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
      }
      /// <summary>
      /// Suspends raising of this object's change event.
      /// </summary>
      public override void SuspendChangedEvent()
      {
         // Guard against access after dispose of object
         if (_interopHandle == null) throw new ObjectDisposedException("Handle");
         // Suspensions nest, so every call needs a matching ResumeAndRaiseChangedEvent before
         // events are raised again.
         InteropSupport.MivaNix_Color_ColorSegmenter_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
      }
      /// <summary>
      /// Get Type metadata (class or namespace)
      /// </summary>
      /// <returns>
      /// <see cref="MivaNix.Meta.TypeMeta"/></returns>

      public override TypeMeta GetTypeMeta()
      {
         // Guard against access after dispose of object
         if (_interopHandle == null) throw new ObjectDisposedException("Handle");
         InstanceData thrownException;
         InstanceData __OutResult_;
         thrownException = InteropSupport.MivaNix_Color_ColorSegmenter_GetTypeMeta_const_(
               Conversion.ToHandle(this),
               out __OutResult_);
         thrownException.ThrowIfError();
         return Conversion.GetObject<TypeMeta>(__OutResult_);
      }
      /// <summary>
      /// To convert Object to human readable string.
      /// </summary>
      /// <returns>String representation of data</returns>

      public override string ToString()
      {
         // Guard against access after dispose of object
         if (_interopHandle == null) throw new ObjectDisposedException("Handle");
         InstanceData thrownException;
         IntPtr __OutResult_;
         thrownException = InteropSupport.MivaNix_Color_ColorSegmenter_ToString_(
               Conversion.ToHandle(this),
               out __OutResult_);
         thrownException.ThrowIfError();
         // The native string pointer is converted to a managed string here; the raw pointer is not
         // exposed to callers.
         return Conversion.GetString(__OutResult_);
      }
      #endregion methods
      #region events

      public override event EventHandler<ChangedEventArgs> Changed
      {
         add
         {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Subscription goes through the shared event manager keyed by this handle and event id
            // 0; the ChangedEvent type supplies the native subscribe and unsubscribe calls.
            EventManager.Subscribe<ChangedEventArgs, ChangedEvent>(Handle, 0, value);
         }
         remove
         {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Must use the same handle and event id as add, or the subscriber is not found.
            EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
         }
      }
      #endregion // ChangedEvent

      #region interop handles
      /// <summary>
      /// Returns null after disposal, which GetHashCode relies on to detect a disposed object.
      /// </summary>
      public override IInteropHandle Handle { get { return _interopHandle; } }
      /// <summary>
      /// Hash code based on the wrapped handle address.
      /// </summary>
      /// <returns>Hash code of the wrapped handle address</returns>
      public override int GetHashCode()
      {
         if (Handle == null)
         {
            throw new ObjectDisposedException("Handle");
         }

         // Two wrappers around the same native address hash alike, consistent with Equals.
         return Handle.Address.GetHashCode();
      }
      /// <summary>
      /// .NET equality comparison by address of the wrapped handles.
      /// </summary>
      /// <param name="obj">Other object to compare</param>
      /// <returns>True if same</returns>
      public override bool Equals(object obj)
      {
         ColorSegmenter other = obj as ColorSegmenter;
         if (((object)other) == null)
         {
            return false;
         }
         // Equality compares the wrapped handle addresses, and a disposed operand throws.
         if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
         return Handle.Address.Equals(other.Handle.Address);
      }
      /// <summary>
      /// Operator equals implementation.
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      public static bool operator ==(ColorSegmenter a, ColorSegmenter b)
      {
         // Cast to object so the null test does not call this operator again recursively.
         if (((object)a) == null)
         {
            return ((object)b) == null;
         }
         return a.Equals(b);
      }
      /// <summary>
      /// Not equals operator
      /// </summary>
      /// <param name="a"></param>
      /// <param name="b"></param>
      /// <returns></returns>
      public static bool operator !=(ColorSegmenter a, ColorSegmenter b)
      {
         // Defined through == so the two operators always give opposite results.
         return !(a == b);
      }
      #endregion
   }
}
