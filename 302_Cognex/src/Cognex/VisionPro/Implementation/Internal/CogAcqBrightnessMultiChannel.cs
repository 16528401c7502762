/*
 * Holds a native ICogAcqBrightnessMultiChannel interface pointer in a serializable, disposable
 * managed object, and exposes each brightness channel as a separate property descriptor.
 * Serialization defers to CogSerializableObjectBase, GetObjectData throws ObjectDisposedException
 * after disposal, and _com returns the stored pointer after the same check. Explicit disposal
 * clears __owner before __Dispose__, and the finalizer calls __Dispose__ alone.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.Implementation.Internal {
using Runtime = System.Runtime;
  [Serializable()]
  public partial class CogAcqBrightnessMultiChannel : CogSerializableObjectBase, ICogAcqBrightnessMultiChannel, Runtime.Serialization.IDeserializationCallback, IDisposable {
    [CogDocNoneAttribute()]
    [NonSerialized()]
    unsafe private global::ICogAcqBrightnessMultiChannel* __ifc;
    [CogDocNoneAttribute()]
    bool __disposed;
    [CogDocNoneAttribute()]
    object __owner;
    protected CogAcqBrightnessMultiChannel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
    private void __CogAcqBrightnessMultiChannel__() {
      this.__owner = null;
      this.__Dispose__();
    }
    /// <summary>
    /// Starts from the base property list and appends one CogMethodDescriptor per channel, each
    /// bound by reflection to GetBrightnessMultiChannel and SetBrightnessMultiChannel with the
    /// channel index as its single call argument, so a property browser lists every channel as its
    /// own entry.
    /// </summary>
    protected override System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
      ArrayList list_comp = new ArrayList(base.GetProperties(attributes));
      Type t_comp = typeof(CogAcqBrightnessMultiChannel);
      {
        int i_comp = 0;
        // With NumBrightnessChannels 3 the loop adds descriptors for indexes 0, 1 and 2, all named
        // BrightnessMultiChannel; with 0 this guard skips the do-while and only base properties
        // are returned. The count is read again on each pass.
        if ((0 < this.NumBrightnessChannels)) {
          do {
            // A new one-element array is made for each channel so every descriptor keeps its own
            // index; the getter and setter of one descriptor share it.
            object[] p_comp = new object[1];
            p_comp[0] = i_comp;
            list_comp.Add(new CogMethodDescriptor("BrightnessMultiChannel", t_comp.GetMethod("GetBrightnessMultiChannel"),
                    p_comp, t_comp.GetMethod("SetBrightnessMultiChannel"), p_comp, t_comp));
            i_comp = (i_comp + 1);
          } while ((i_comp < this.NumBrightnessChannels));
        }
      }
      return new System.ComponentModel.PropertyDescriptorCollection(((System.ComponentModel.PropertyDescriptor[]) ((System.ComponentModel.PropertyDescriptor[]) (list_comp.ToArray(typeof(System.ComponentModel.PropertyDescriptor)))))) ;
    }
    protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) {
      if (this.__disposed) throw new ObjectDisposedException("AcqBrightnessMultiChannel");
      base.GetObjectData(info, ctxt);
    }
    [CogDocNoneAttribute()]
    unsafe private global::ICogAcqBrightnessMultiChannel* _com() {
      if (this.__disposed) throw new ObjectDisposedException("AcqBrightnessMultiChannel");
      return this.__ifc;
    }
    [Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute( Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        this.__CogAcqBrightnessMultiChannel__();
      } else {
        this.__Dispose__();
      }
    }
    /// <summary>
    /// SuppressFinalize stops the finalizer from disposing again after an explicit call.
    /// </summary>
    public sealed override void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    ~CogAcqBrightnessMultiChannel() {
      this.Dispose(false);
    }
  }
}


#pragma warning restore 1591
