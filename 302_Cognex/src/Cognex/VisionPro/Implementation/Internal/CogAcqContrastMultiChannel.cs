using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions.Internal;
using Cognex.VisionPro.Display;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
/// <include file='Doc/en/AcqContrastMultiChannel.xml' path='CogDoc/Members/Member[@name="CogAcqContrastMultiChannel"]/*' />
[Serializable()]
public partial class CogAcqContrastMultiChannel : CogSerializableObjectBase, ICogAcqContrastMultiChannel, IDeserializationCallback, System.IDisposable
{
  /// <summary>
  /// Not serialized; no native interface exists after deserialization until one is attached.
  /// </summary>
  [NonSerialized]
  [CogDocNone]
  private unsafe global::ICogAcqContrastMultiChannel* __ifc;
  /// <summary>
  /// When true, native access and serialization throw ObjectDisposedException.
  /// </summary>
  [CogDocNone]
  private bool __disposed;
  /// <summary>
  /// Owner reference; cleared only on an explicit Dispose.
  /// </summary>
  [CogDocNone]
  private Object __owner;


  /// <summary>Do not use this constructor.  Its purpose is to support the serialization mechanism.  Use the constructor declared in the defining interface.  </summary>
  /// <param name="info">The serialization information that is passed in by the CLR.</param>
  /// <param name="ctxt">The streaming context that is passed in by the CLR.</param>
  protected CogAcqContrastMultiChannel(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
  {
  }


  /// <summary>
  /// The owner is dropped before the native side is released.
  /// </summary>
  private void ReleaseOwnerAndNative()
  {
    __owner = null;
    ckj();
  }


  /// <param name="attributes">The attributes to retrieve</param>
  protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
  {
    // Start with the base class properties for this object
    System.Collections.ArrayList al = new System.Collections.ArrayList(base.GetProperties(attributes));

    // Descriptors bind to methods on this exact type, so a subclass still uses these getter and
    // setter lookups.
    Type thisType = typeof(CogAcqContrastMultiChannel);
    
    // One synthetic indexed entry per channel lets property grids show each channel; with zero
    // channels only the base properties appear. For example, 3 channels add entries for indexes 0,
    // 1 and 2.
    for (int i = 0; i < NumContrastChannels; ++i)
    {
        // Each index gets its own argument array, shared by the getter and the setter for that
        // entry.
        object[] ai = new object[1];
        ai[0] = i;
        // Add the fake property for this index
        al.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor(
            @"ContrastMultiChannel",
            thisType.GetMethod("GetContrastMultiChannel"),
            ai,
            thisType.GetMethod("SetContrastMultiChannel"),
            ai,
            thisType));
    }
    
    // Build the array that has everything in it
    PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(al.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
    // Base properties come first and the per-channel entries follow in index order.
    return pdc;
  }

  /// <summary>Use this method to populate the input SerializationInfo object with the data needed to serialize the target object.</summary>
  /// <param name="info">The target SerializationInfo object which must be populated with the serialized data.</param>
  /// <param name="ctxt">The streaming context for this serialization. For more information, see the MSDN Help topic System.Runtime.Streaming.StreamingContexts.StreamingContext.</param>
  protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
  {
    // Refused after disposal because the native state is already released.
    if (__disposed)
    {
      throw new ObjectDisposedException("AcqContrastMultiChannel");
    }

    base.GetObjectData(info, ctxt);
  }


  /// <summary>
  /// All native calls pass through this disposal check.
  /// </summary>
  [CogDocNone]
  private unsafe global::ICogAcqContrastMultiChannel* _com()
  {
    if (__disposed)
    {
      throw new ObjectDisposedException("AcqContrastMultiChannel");
    }

    return __ifc;
  }


  /// <summary>See <see cref="System.IDisposable">System.IDisposable</see> and <see cref="Cognex.VisionPro.CogDisposer"/> for additional information on disposing of objects.</summary>
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
  {
    // Only an explicit Dispose clears managed references; the finalizer releases native state
    // only.
    if(disposing)
    {
      ReleaseOwnerAndNative();
    }
    else
    {
      ckj();
    }
  }


  /// <!--*** IMPLEMENTS: System.IDisposable.Dispose ***-->
  /// <summary>See <see cref="System.IDisposable">System.IDisposable</see> and <see cref="Cognex.VisionPro.CogDisposer"/> for additional information on disposing of objects.</summary>
  public sealed override void Dispose()
  {
    // Release first, then suppress finalization.
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }
}
}
