/*
 * Wraps a communication card as a managed object that raises a CardStatus event from a native
 * status callback and disposes its FFP, discrete I/O and Ethernet accessors, while CogCommCards
 * exposes the cards as a read-only collection. A status report travels from fCallback through
 * OnCardStatus to raise_CardStatus and then to subscribers. The card list is static: it is filled
 * once, on the first CogCommCards construction, and shared by every later instance.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Cognex.VisionPro.Comm {
  /// <summary>
  /// CogCommCard - Communication card wrapper class
  /// </summary>
  public unsafe partial class CogCommCard : CogObjectBase, IDisposable {
    private int _cardError;
    bool _isDisposed;
    unsafe ccCommCard *_pBoard_norbelor;
    CogFfpAccess _ffpAccess;
    CogDiscreteIOAccess _prioAccess;
    CogEthernetPortAccess _ethAccess;
    CogCardStatusUnmanagedCallbackDelegate _unmanagedCallbackDelegate;
    private CogCardStatusEventHandler _cardStatus;
    public virtual event CogCardStatusEventHandler CardStatus {
      // Add and remove are synchronized on the instance, so concurrent subscriptions cannot drop
      // each other's handlers.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        _cardStatus = (CogCardStatusEventHandler)Delegate.Combine(_cardStatus, value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        _cardStatus = (CogCardStatusEventHandler)Delegate.Remove(_cardStatus, value);
      }
    }
    
    [SpecialName]
    protected virtual void raise_CardStatus(object value0, CogCardStatusEventArgs value1) {
      // Reading the field into a local first keeps a handler removed on another thread after the
      // null check from causing a null invocation.
      CogCardStatusEventHandler CardStatusEv = _cardStatus;
      if (!(object.ReferenceEquals(CardStatusEv, null))) {
        CardStatusEv(value0, value1);
      }
    }
    
    internal virtual void OnCardStatus(object sender, CogCardStatusEventArgs e)
    {
      this.raise_CardStatus(sender, e);
    }
    internal unsafe int fCallback(void *userData, void *sender, csBoardErrorCallbackData_ *data) {
      // The status code is the first int at data, and this card, not the native sender pointer, is
      // passed as sender; the callback always returns 0.
      OnCardStatus(this, new CogCardStatusEventArgs(*((int*)data)));
      return 0;
    }
    void DisposeManaged() {
      // The flag makes repeated calls skip accessor disposal, though DisposeUnmanaged still runs
      // on every call.
      if (!_isDisposed) {
        _isDisposed = true;
        //{ Dispose accessors
        if (!(_prioAccess == null)) {
          _prioAccess.Dispose(); _prioAccess = null;
        }
        if (!(_ffpAccess == null)) {
          _ffpAccess.Dispose(); _ffpAccess = null;
        }
        if (!(_ethAccess == null)) {
          _ethAccess.Dispose(); _ethAccess = null;
        }
      }
      DisposeUnmanaged();
    }
    void DisposeUnmanaged() {
    }
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        DisposeManaged();
      } else {
        DisposeUnmanaged();
      }
    }
    public void Dispose() {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
  } // End of Class CogCommCard
  /// <summary>
  /// CogCommCards - Collection Class referencing cCommCards.
  /// </summary>
  [System.Reflection.DefaultMember("Item")]
  public unsafe class CogCommCards : CogReadOnlyCollectionNonSerializable<CogCommCard> {
    public static List<CogCommCard> _boardList = null;
    
    public CogCommCards() {
      int mybCnt = Module1.axn();
      int ii;
      // Only the first construction queries the card count; later instances reuse the same cards
      // without enumerating them again.
      if (_boardList == null) {
        _boardList = new List<CogCommCard>(mybCnt);
        for (ii = 0; ii < mybCnt; ii += 1) {
          CogCommCard boardAccess = new CogCommCard(Module1.axo(ii));
          _boardList.Add(boardAccess);
        }
      }
      // Each instance gets its own read-only view over the shared static list.
      mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogCommCard>(_boardList);
    }
  } // End of Class CogCommCards
  
} // End of namespace Cognex.VisionPro.Comm
