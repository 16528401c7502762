/*
 * Two managed wrappers that hold a native transform object behind an interface pointer: a linear
 * 2D transform and a perspective-plus-radial transform, built on the same pattern. Each keeps the
 * pointer in __com, and GetComInstance creates it on first use through a static factory and
 * refuses it once the wrapper is marked disposed. Serialization, GetImpl and the serialization
 * constructor all reach the native object through GetComInstance and then call GC.KeepAlive, so
 * the wrapper outlives the native call. Changed notifications describe what changed with the Sf
 * bit constants, and handlers are attached and detached under a lock and invoked from a snapshot.
 * The linear wrapper also composes two transforms with operator *.
 */
namespace Cognex.VisionPro
{
  // CogTransform2DLinear
  
  [System.ComponentModel.Editor("Cognex.VisionPro.CogTransform2DLinearEditV2, Cognex.VisionPro.Controls " + "" + ", Version=" + "91.0.0.0" + " " + ", Culture=neutral, PublicKeyToken=" + "ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
  [System.Serializable]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Linear 2D coordinate transform.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogTransform2DLinear""]/CONTENT' />")]
    public partial class CogTransform2DLinear : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, Cognex.VisionPro.ICogTransform2D, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
    {
      /// <summary>
      /// Raw pointer to the native object, so it is excluded from serialization; the object's state
      /// travels through GetObjectData and the serialization constructor instead. Code should read
      /// it through GetComInstance, which creates it on demand.
      /// </summary>
      [System.NonSerialized]
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected unsafe global::ICogTransform2DLinear_Disp* __com;
      /// <summary>
      /// Single gate to the native object: it fails after disposal, creates the object lazily when
      /// nothing is held, then returns __com, so callers never see a fresh wrapper's empty pointer.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      internal virtual unsafe global::ICogTransform2DLinear_Disp* GetComInstance()
      {
        // Once __disposed is true, every path through this method throws, which stops a released
        // native object from being used again.
        if (__disposed)
        {
          throw new System.ObjectDisposedException("CogTransform2DLinear");
        }

        // A wrapper built by the parameterless constructor reaches this branch on its first use;
        // the factory's result is handed to attachCom before __com is returned.
        if (__com == null)
        {
          attachCom(((global::ICogTransform2DLinear_Disp*)(__factory.CreateInstance())));
        }

        return __com;
      } // GetComInstance

      /// <summary>
      /// Static and marked new, so this class uses its own factory rather than the base class
      /// member of the same name; GetComInstance depends on it being set before first use.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected new static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
      /// <summary>
      /// Constructor that .NET serialization calls for an ISerializable type; it obtains the native
      /// object through GetComInstance and passes it with info and context to Module1.bdq.
      /// </summary>
      private unsafe CogTransform2DLinear(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        global::Module1.bdq(((global::IUnknown*)(GetComInstance())), info, context);
        // Keeps this wrapper reachable until the native call above returns, so a finalizer cannot
        // release the native object in the middle of that call.
        global::System.GC.KeepAlive(this);
      }
      /// <summary>
      /// The body does nothing; the native object is created later, on the first call that goes
      /// through GetComInstance.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogTransform2DLinear() { // ctor
      } // CogTransform2DLinear

      /// <summary>
      /// Wraps an existing native pointer, given as an IntPtr, by passing it to SetImpl rather than
      /// creating a new native object.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
      public CogTransform2DLinear(System.IntPtr impl) {
        SetImpl(impl);
      }
      /// <summary>
      /// Exposes the native pointer as an IntPtr; calling it creates the native object if none
      /// exists yet, and it throws ObjectDisposedException after disposal.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
        System.IntPtr __ref = (System.IntPtr)(GetComInstance());
        return __ref;
      }      

      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void __Dispose1() {
        __Dispose();
      }
      /// <summary>
      /// On the finalizer path, __Dispose is called directly.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(bool disposing) {
        if (disposing) {
          __Dispose1();
        }
        else {
          __Dispose();
        }
      }

      /// <summary>
      /// Runs the disposing path, then suppresses finalization so the finalizer does not run the
      /// release a second time.
      /// </summary>
      public override sealed void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
      }
      /// <summary>
      /// Read by GetComInstance; after it becomes true, no further native access is allowed through
      /// that method.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected bool __disposed;
      /// <summary>
      /// Static and marked new, hiding the base class member of the same name so this type supplies
      /// its own creator.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected new static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

      /// <summary>
      /// Lets other code turn a bare native pointer into a managed wrapper of this class without
      /// knowing the type.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
        public virtual System.IntPtr CreateInstance(System.IntPtr impl)
        {
          // Returns a GCHandle to the new wrapper cast to IntPtr; the handle keeps the wrapper
          // alive until someone frees it, so whoever receives it owns that release.
          return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.CogTransform2DLinear(impl))));
        } // CreateInstance
      } // CreatorClass
      
      /// <summary>
      /// Each Sf value is a distinct power of two so several can be OR-ed into one mask; for
      /// example, SfRotation | SfScaling gives 2 | 8 = 10, and a test with mask &amp; SfScaling
      /// non-zero detects the scaling change. The public flags run from 1 to 4096, thirteen bits.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Linear may have changed.")]
      public const long SfLinear = 1;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Rotation may have changed.")]
      public const long SfRotation = 2;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Skew may have changed.")]
      public const long SfSkew = 4;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Scaling may have changed.")]
      public const long SfScaling = 8;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Aspect may have changed.")]
      public const long SfAspect = 16;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetMatrixElement may have changed.")]
      public const long SfGetMatrixElement = 32;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by MatrixDeterminant may have changed.")]
      public const long SfMatrixDeterminant = 64;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RotationX may have changed.")]
      public const long SfRotationX = 128;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RotationY may have changed.")]
      public const long SfRotationY = 256;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ScalingX may have changed.")]
      public const long SfScalingX = 512;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ScalingY may have changed.")]
      public const long SfScalingY = 1024;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TranslationX may have changed.")]
      public const long SfTranslationX = 2048;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TranslationY may have changed.")]
      public const long SfTranslationY = 4096;
      private const long Sf0 = 2;
      /// <summary>
      /// Created once per type by getStateFlags and shared by every instance; null until first
      /// requested.
      /// </summary>
      private static StateFlagsCollection _stateFlags;
      private static long forceInit;

      /// <summary>
      /// Explicit interface entry point that forwards to the protected virtual overload, so derived
      /// classes can extend serialization by overriding that overload.
      /// </summary>
      void System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        GetObjectData(info, context);
      }

      /// <summary>
      /// Hands the native object, info and context to Module1.bdp, then marks the object as
      /// unchanged when the target is persistent storage.
      /// </summary>
      protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        global::Module1.bdp(((global::IUnknown*)(GetComInstance())), info, context);
        // Only the Persistence bit matters: a context whose state is All includes that bit and
        // clears HasChanged, while a context such as Clone or CrossProcess alone leaves HasChanged
        // as it was.
        if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0) {
          ((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
        }

        // Keeps the wrapper alive until after the native call and the flag update, so the native
        // object is not finalized while bdp uses it.
        global::System.GC.KeepAlive(this);
      } // GetObjectData

      /// <summary>
      /// Explicit ICloneable entry point; it forwards to the protected virtual Clone so a derived
      /// override is the one that runs.
      /// </summary>
      object System.ICloneable.Clone() {
        return Clone();
      }
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
        // Passes this instance to a constructor of the same type to build the copy.
        return new CogTransform2DLinear(this);
      } // Clone

      /// <summary>
      /// Synchronized on a static method locks on the type, so two threads cannot both see null and
      /// build two collections; every caller gets the same instance.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
        if (_stateFlags == null) {
          _stateFlags = new StateFlagsCollection(typeof(global::Cognex.VisionPro.CogTransform2DLinear));
        }

        return (_stateFlags);
      } // getStateFlags

      // Interface ICogChangedEvent
      ///<exclude/>
      StateFlagsCollection ICogChangedEvent.StateFlags {
        get { return getStateFlags(); }
      } // ICogChangedEvent.StateFlags

      /// <summary>
      /// Backing delegate for Changed; null when no handler is attached, including after the last
      /// one is removed.
      /// </summary>
      CogChangedEventHandler changedHandlers;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event CogChangedEventHandler Changed { // event
        // Synchronized add and remove take a lock on this instance, so concurrent subscriptions do
        // not lose each other's handlers when the delegate is rebuilt.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
          changedHandlers = (CogChangedEventHandler)(global::System.Delegate.Combine(changedHandlers, value));
        } // add

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
          // Delegate.Remove returns null once the last handler is gone, and removing a handler
          // that was never added leaves the list unchanged.
          changedHandlers = (CogChangedEventHandler)(global::System.Delegate.Remove(changedHandlers, value));
        } // remove
      } // Changed

      [System.Runtime.CompilerServices.SpecialName]
      protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) { // event
        // Copying into a local first means a handler removed on another thread between the null
        // test and the call cannot make the call go to null.
        CogChangedEventHandler handlers = changedHandlers;
        if (handlers != null) {
          handlers(value0, value1);
        }
      } // raise_Changed

      /// <summary>
      /// Composition is leftSide.Compose(rightSide), so a * b composes with a on the left; the
      /// operands are not reordered.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Operator for composing one linear transform and another linear transform. Note that the composing order is leftSide * rightSide.")]
      [Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("leftSide", "One linear transform. May not be NULL.")]
      [Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("rightSide", "Another linear transform to compose with. May not be NULL.")]
      [Cognex.VisionPro.Implementation.Internal.CogDocReturnsAttribute("The composed linear transform.")]
      [Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.ArgumentNullException", "If <paramref name=\"leftSide\"/> or <paramref name=\"rightSide\"/> is NULL.")]
      // Operator * (Cognex.VisionPro.CogTransform2DLinear, Cognex.VisionPro.CogTransform2DLinear)
      public static Cognex.VisionPro.CogTransform2DLinear operator *(Cognex.VisionPro.CogTransform2DLinear leftSide, Cognex.VisionPro.CogTransform2DLinear rightSide) {
        // The cast to object forces a reference comparison, so no user-defined equality can affect
        // the null test; if both operands are null, the exception names leftSide because it is
        // tested first.
        if (((object)(leftSide)) == null) {
          throw new global::System.ArgumentNullException("leftSide");
        }
        else if (((object)(rightSide)) == null) {
          throw new global::System.ArgumentNullException("rightSide");
        }

        return leftSide.Compose(rightSide);
      } // Operator *
    } // CogTransform2DLinear
}
namespace Cognex.VisionPro
{
  // CogTransform2DPerspectiveAndRadial
  
  [System.Serializable]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("A CogTransform2DPerspectiveAndRadial transform is a planar perspective transform, followed by a radial transform, followed by a linear transform without rotation. This can be used to correct for common non-linear effects in a camera setup.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogTransform2DPerspectiveAndRadial""]/CONTENT' />")]
    public partial class CogTransform2DPerspectiveAndRadial : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, Cognex.VisionPro.ICogTransform2D, System.ICloneable, System.Runtime.Serialization.ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, Cognex.VisionPro.ICogChangedEvent
    {
      /// <summary>
      /// Raw native pointer of the perspective-and-radial wrapper; it is never serialized directly
      /// and is filled on demand by GetComInstance.
      /// </summary>
      [System.NonSerialized]
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected unsafe global::ICogTransform2DPerspectiveAndRadial_Disp* __com;
      /// <summary>
      /// Same gate as in the linear wrapper: it throws after disposal, creates the native object
      /// through __factory when none is held, and returns __com.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      internal virtual unsafe global::ICogTransform2DPerspectiveAndRadial_Disp* GetComInstance()
      {
        if (__disposed)
        {
          throw new System.ObjectDisposedException("CogTransform2DPerspectiveAndRadial");
        }

        if (__com == null)
        {
          // Only a wrapper with no native object yet takes this branch, such as one built by the
          // parameterless constructor.
          attachCom(((global::ICogTransform2DPerspectiveAndRadial_Disp*)(__factory.CreateInstance())));
        }

        return __com;
      } // GetComInstance

      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected new static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
      /// <summary>
      /// Serialization constructor; the native object comes from GetComInstance and is passed with
      /// the stored data to Module1.bdq, and KeepAlive holds the wrapper until that call ends.
      /// </summary>
      private unsafe CogTransform2DPerspectiveAndRadial(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        global::Module1.bdq(((global::IUnknown*)(GetComInstance())), info, context);
        global::System.GC.KeepAlive(this);
      }
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
      public CogTransform2DPerspectiveAndRadial() { // ctor
      } // CogTransform2DPerspectiveAndRadial

      /// <summary>
      /// Adopts a native object created elsewhere through SetImpl, as CreatorClass does for this
      /// type.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
      public CogTransform2DPerspectiveAndRadial(System.IntPtr impl) {
        SetImpl(impl);
      }
      /// <summary>
      /// Returns the native pointer as an IntPtr, creating the native object first if needed; it is
      /// not available after disposal.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
        System.IntPtr __ref = (System.IntPtr)(GetComInstance());
        return __ref;
      }      

      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
      private void __Dispose1() {
        __Dispose();
      }
      /// <summary>
      /// The finalizer path calls __Dispose directly.
      /// </summary>
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(bool disposing) {
        if (disposing) {
          __Dispose1();
        }
        else {
          __Dispose();
        }
      }

      /// <summary>
      /// Releases through Dispose(true) and then stops the finalizer from running the release
      /// again.
      /// </summary>
      public override sealed void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
      }
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected bool __disposed;
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected new static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

      /// <summary>
      /// Wraps a native pointer in a new managed instance and returns a GCHandle to it as an
      /// IntPtr; the receiver must free that handle, or the wrapper stays reachable.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
      protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
        public virtual System.IntPtr CreateInstance(System.IntPtr impl)
        {
          return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.CogTransform2DPerspectiveAndRadial(impl))));
        } // CreateInstance
      } // CreatorClass
      
      /// <summary>
      /// Sixteen bit flags from 1 to 32768, one per property; for example, SfRadialK |
      /// SfLinearAspect is 1024 | 8192 = 9216, which tells handlers both values may have changed.
      /// </summary>
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Linear may have changed.")]
      public const long SfLinear = 1;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Inverted may have changed.")]
      public const long SfInverted = 2;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveXX may have changed.")]
      public const long SfPerspectiveXX = 4;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveXY may have changed.")]
      public const long SfPerspectiveXY = 8;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveXC may have changed.")]
      public const long SfPerspectiveXC = 16;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveDX may have changed.")]
      public const long SfPerspectiveDX = 32;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveYX may have changed.")]
      public const long SfPerspectiveYX = 64;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveYY may have changed.")]
      public const long SfPerspectiveYY = 128;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveYC may have changed.")]
      public const long SfPerspectiveYC = 256;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveDY may have changed.")]
      public const long SfPerspectiveDY = 512;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RadialK may have changed.")]
      public const long SfRadialK = 1024;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LinearSkew may have changed.")]
      public const long SfLinearSkew = 2048;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LinearScaling may have changed.")]
      public const long SfLinearScaling = 4096;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LinearAspect may have changed.")]
      public const long SfLinearAspect = 8192;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LinearTranslationX may have changed.")]
      public const long SfLinearTranslationX = 16384;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LinearTranslationY may have changed.")]
      public const long SfLinearTranslationY = 32768;
      private const long Sf0 = 2;
      private static StateFlagsCollection _stateFlags;
      private static long forceInit;

      void System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        GetObjectData(info, context);
      }

      /// <summary>
      /// As in the linear wrapper, the native state goes to Module1.bdp, and only a context
      /// carrying the Persistence bit clears HasChanged.
      /// </summary>
      protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
        global::Module1.bdp(((global::IUnknown*)(GetComInstance())), info, context);
        if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0) {
          ((Cognex.VisionPro.Implementation.ICogHasChanged)(this)).HasChanged = false;
        }

        global::System.GC.KeepAlive(this);
      } // GetObjectData

      object System.ICloneable.Clone() {
        return Clone();
      }
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
      protected virtual object Clone() {
        // The copy is built by a constructor of this type that takes the current instance.
        return new CogTransform2DPerspectiveAndRadial(this);
      } // Clone

      /// <summary>
      /// Builds the shared flag collection for this type once, under a lock on the type, and
      /// returns the same instance on every later call.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      private static StateFlagsCollection getStateFlags() {
        if (_stateFlags == null) {
          _stateFlags = new StateFlagsCollection(typeof(global::Cognex.VisionPro.CogTransform2DPerspectiveAndRadial));
        }

        return (_stateFlags);
      } // getStateFlags

      // Interface ICogChangedEvent
      ///<exclude/>
      StateFlagsCollection ICogChangedEvent.StateFlags {
        get { return getStateFlags(); }
      } // ICogChangedEvent.StateFlags

      /// <summary>
      /// Null while nobody is subscribed; rebuilt by the synchronized add and remove accessors.
      /// </summary>
      CogChangedEventHandler changedHandlers;
      [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
      public virtual event CogChangedEventHandler Changed { // event
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
          changedHandlers = (CogChangedEventHandler)(global::System.Delegate.Combine(changedHandlers, value));
        } // add

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
          // Removal runs under the same instance lock as add, so an add and a remove on different
          // threads cannot overwrite each other.
          changedHandlers = (CogChangedEventHandler)(global::System.Delegate.Remove(changedHandlers, value));
        } // remove
      } // Changed

      [System.Runtime.CompilerServices.SpecialName]
      protected virtual void raise_Changed(object value0, Cognex.VisionPro.CogChangedEventArgs value1) { // event
        // Reading the field once into a local means a concurrent unsubscribe cannot turn the
        // checked delegate into null before it is invoked.
        CogChangedEventHandler handlers = changedHandlers;
        if (handlers != null) {
          handlers(value0, value1);
        }
      } // raise_Changed
    } // CogTransform2DPerspectiveAndRadial
}
