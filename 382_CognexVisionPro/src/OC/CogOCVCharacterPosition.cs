/*
 * Wraps a single native OCV character-position object in a managed class. The native pointer is
 * attached lazily: _com throws once __disposed is set and otherwise asks the shared factory for a
 * new instance the first time one is needed. The constructors, serialization, GetImpl and property
 * discovery shown here all reach the native object through _com. Changes are announced through the
 * Changed event, whose bits are the Sf constants below, and one StateFlagsCollection built on
 * first request serves every instance. Explicit disposal and the finalizer both end in the same rc
 * call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using System.ComponentModel;
using System.Collections;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.OC {
/// <summary>
/// Default interface of this class provides access to the character position parameters.  User can specify which character models to verify, their expected position and positional uncertainties, as well as their accept and confidence thresholds.
/// </summary>
/// <remarks>
/// <include file='CognexOC.merged.xml' path='//interface[@name="ICogOCVCharacterPosition"]/CONTENT' />
/// </remarks>
[Serializable()]
unsafe public partial class CogOCVCharacterPosition : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, System.ICloneable, ISerializable, Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent {
  /// <summary>
  /// Shared by every instance; _com uses it to create a native object for any wrapper that does not
  /// have one yet.
  /// </summary>
  [CogDocNone]
  protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
  /// <summary>
  /// A raw pointer cannot be serialized, so it is excluded here and the native state travels
  /// through GetObjectData and the serialization constructor instead.
  /// </summary>
  [CogDocNone]
  [NonSerialized()]
  protected global::ICogOCVCharacterPosition_Disp* __com;
  /// <summary>
  /// Once true, _com throws ObjectDisposedException instead of creating a replacement native
  /// object.
  /// </summary>
  [CogDocNone]
  protected bool __disposed;
  [CogDocNone]
  protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
  [CogDocNone]
  internal virtual global::ICogOCVCharacterPosition_Disp* _com() {
    if (__disposed) {
      throw new System.ObjectDisposedException("CogOCVCharacterPosition");
    }
    if (__com == null) {
      attachCom((global::ICogOCVCharacterPosition_Disp*) __factory.CreateInstance());
    }
    return __com;
  }
  private static StateFlagsCollection _stateFlags;
  private const long Sf0 =  0x0000000000000001;
  /// <summary>
  /// Each public Sf constant is a distinct power of two, so several can be ORed into one value; for
  /// example TranslationX and Rotation together give 0x8 | 0x20 = 0x28, and a listener tests one
  /// with (flags &amp; SfRotation) != 0.
  /// </summary>
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by FontModelCount may have changed.")]
  public const long SfFontModelCount =  0x0000000000000001;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by GetFontModelName may have changed.")]
  public const long SfGetFontModelName =  0x0000000000000002;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by GetFontModelInstance may have changed.")]
  public const long SfGetFontModelInstance =  0x0000000000000004;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by TranslationX may have changed.")]
  public const long SfTranslationX =  0x0000000000000008;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by TranslationY may have changed.")]
  public const long SfTranslationY =  0x0000000000000010;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by Rotation may have changed.")]
  public const long SfRotation =  0x0000000000000020;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by Scaling may have changed.")]
  public const long SfScaling =  0x0000000000000040;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by TranslationUncertainty may have changed.")]
  public const long SfTranslationUncertainty =  0x0000000000000080;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by RotationUncertainty may have changed.")]
  public const long SfRotationUncertainty =  0x0000000000000100;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by ScalingUncertainty may have changed.")]
  public const long SfScalingUncertainty =  0x0000000000000200;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by UsePatternCharacterUncertainties may have changed.")]
  public const long SfUsePatternCharacterUncertainties =  0x0000000000000400;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by RunTimeAcceptThreshold may have changed.")]
  public const long SfRunTimeAcceptThreshold =  0x0000000000000800;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by RunTimeConfidenceThreshold may have changed.")]
  public const long SfRunTimeConfidenceThreshold =  0x0000000000001000;
  [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned" +
    " by UsePatternRunTimeCharacterThresholds may have changed.")]
  public const long SfUsePatternRunTimeCharacterThresholds =  0x0000000000002000;
  private static long forceInit;
  /// <summary>
  /// Constructs a new instance of this class.
  /// </summary>
  public  CogOCVCharacterPosition() {
  }
  /// <summary>
  /// Constructs a new instance of this class using com pointer.
  /// </summary>
  public  CogOCVCharacterPosition(IntPtr impl)
  {
    // CreatorClass calls this to wrap a native pointer that already exists.
    SetImpl(impl);
  }
  [CogDocNone]
  IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
    // Because this goes through _com, asking an unused wrapper for its pointer creates the native
    // object first.
    return new IntPtr(this._com());
  }
  /// <summary>
  /// _com creates the native object if none is attached, and the saved info is handed to Module1.je
  /// with it; KeepAlive keeps the finalizer from running while that native call still uses the
  /// pointer.
  /// </summary>
  private  CogOCVCharacterPosition(SerializationInfo info, StreamingContext context) {
    global::Module1.je((global::IUnknown*) this._com(), info, context);
    System.GC.KeepAlive(this);
  }
  /// <summary>
  /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
  /// </summary>
  private void ReleaseAll() {
    this.rc();
  }
  /// <summary>
  /// Hands the native object and the serialization info to Module1.jd; derived classes can override
  /// this, and the ISerializable entry point below forwards to it.
  /// </summary>
  protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
    global::Module1.jd((global::IUnknown*) this._com(), info, context);
    // Only a persistence save marks the object as unchanged; any other streaming context leaves
    // HasChanged as it was.
    if ((context.State & StreamingContextStates.Persistence) != 0) {
      ((Cognex.VisionPro.Implementation.ICogHasChanged) this).HasChanged = false;
    }
    System.GC.KeepAlive(this);
  }
  void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
    GetObjectData(info, context);
  }
  /// <summary>
  /// Forwards to the virtual Clone, so a derived class that overrides Clone also changes what
  /// ICloneable callers receive.
  /// </summary>
  object ICloneable.Clone() {
    return Clone();
  }
  /// <summary>
  /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject
  /// </summary>
  protected virtual object Clone() {
    return new CogOCVCharacterPosition(this);
  }
  /// <summary>
  /// Synchronized on a static method locks on the type, so two threads asking at once cannot build
  /// two collections; the first call creates it and later calls return the same one.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
  private static StateFlagsCollection getStateFlags() {
    if (_stateFlags == null) {
      _stateFlags = new StateFlagsCollection(typeof(CogOCVCharacterPosition));
    }
    return _stateFlags;
  }
  StateFlagsCollection ICogChangedEvent.StateFlags {
    get {
      return getStateFlags();
    }
  }
  [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
  public virtual event CogChangedEventHandler Changed;
  /// <summary>
  /// Copying the delegate to a local first means a handler removed on another thread between the
  /// null test and the call cannot cause a NullReferenceException; with no subscribers nothing
  /// happens.
  /// </summary>
  protected virtual void raise_Changed(global::System.Object sender, Cognex.VisionPro.CogChangedEventArgs e)
  {
    Cognex.VisionPro.CogChangedEventHandler __ev = Changed;
    if (__ev != null) {
      __ev(sender, e);
    }
  }
  /// <summary>
  /// Adds one getter/setter descriptor pair per font model index to the base property list, because
  /// indexed properties cannot be exposed as ordinary C# properties.
  /// </summary>
  protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
    System.Collections.ArrayList infos = new ArrayList(base.GetProperties(attributes));
    Type type = typeof( CogOCVCharacterPosition ); 
    {
      // The guarded do-while acts as a loop from 0 to FontModelCount - 1, rereading FontModelCount
      // each pass; with a count of 3 it adds FontModelName and FontModelInstance for indexes 0, 1
      // and 2, six entries in all, and with 0 it adds none.
      int _indexer_0 = 0;
      // class property indexers are not supported by the C-sharp language.
      // to get or set a property, call methods get_<property name> and set_<property name>.
      if (0 < FontModelCount) do {
        // The same one-element argument array, holding the current index, serves as the getter and
        // setter arguments of both descriptors.
        object[] _params_0 = new object[1];
        _params_0[0] = _indexer_0;
        infos.Add(new CogMethodDescriptor("FontModelName", type.GetMethod("GetFontModelName"), _params_0, type.GetMethod("SetFontModelName"), _params_0, type));
        infos.Add(new CogMethodDescriptor("FontModelInstance", type.GetMethod("GetFontModelInstance"), _params_0, type.GetMethod("SetFontModelInstance"), _params_0, type));
        _indexer_0 = _indexer_0 + 1; 
      } while (_indexer_0 < FontModelCount);
    } // for indexer
    return new PropertyDescriptorCollection(infos.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
  }
  ~CogOCVCharacterPosition() {
    Dispose(false);
  }
  /// <summary>
  /// Both branches end in rc: the explicit path (true) goes by way of ReleaseAll, and the finalizer
  /// path (false) calls it directly.
  /// </summary>
  [HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([MarshalAs (UnmanagedType.U1)] bool A_0) {
    if (A_0) {
      this.ReleaseAll();
    }
    else {
      this.rc();
    }
  }
  /// <summary>
  /// Sealed, so derived classes extend cleanup through Dispose(bool) instead; SuppressFinalize
  /// after the release keeps the finalizer from running it a second time.
  /// </summary>
  sealed override public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize (this);
  }
  /// <summary>
  /// Wraps an existing native pointer in a new managed object and returns a GCHandle to it as an
  /// IntPtr; the handle keeps the wrapper reachable until whoever receives it frees the handle.
  /// </summary>
  [CogDocNone]
  protected class CreatorClass : ICogComanagedCreator {
    public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
      return (IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(new CogOCVCharacterPosition(impl));
    }
  }
} // class CogOCVCharacterPosition
} // namespace Cognex.VisionPro.OC
