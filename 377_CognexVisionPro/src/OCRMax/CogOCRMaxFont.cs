/*
 * Holds an ordered collection of OCRMax characters together with a name and a two-element leading
 * array, and can rebuild itself from native structures. Insert, replace, remove and clear pass
 * through the overridden hooks, which attach or detach characters through StartTracking and
 * StopTracking. A character may sit in at most one font; on attach it gets a key made unique to
 * this font and has its change events forwarded. Changes to characters, their metrics, the
 * collection or the name are reported on the internal PropsChanged event with a
 * CogChangedEventArgs of -1. After deserialization, OnDeserialization restores the font links and
 * subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
namespace Cognex.VisionPro.OCRMax;

[Serializable]
public partial class CogOCRMaxFont : CogSerializableCollectionBase<CogOCRMaxChar>, IDeserializationCallback
{
 private const long Sf0 = 4L;
 public const long SfName = 4L;
 /// <summary>
 /// The next unused state-flag bit after SfName (4), for derived classes to start from.
 /// </summary>
 protected const long SfNextSf = 8L;
 private CogChangedEventHandler chc;
 private double[] leading_;
 private string name_;
 [NonSerialized]
 private bool deserialized_;
 /// <summary>
 /// Add and remove use a compare-exchange loop: if another thread changed chc between the read and
 /// the exchange, the loop retries with the new value, so no subscription is lost without a lock.
 /// </summary>
 internal event CogChangedEventHandler PropsChanged { add { CogChangedEventHandler cogChangedEventHandler = chc; CogChangedEventHandler cogChangedEventHandler2; do { cogChangedEventHandler2 = cogChangedEventHandler; cogChangedEventHandler = Interlocked.CompareExchange(ref chc, (CogChangedEventHandler)Delegate.Combine(cogChangedEventHandler2, value), cogChangedEventHandler); } while (cogChangedEventHandler != cogChangedEventHandler2); } remove { CogChangedEventHandler cogChangedEventHandler = chc; CogChangedEventHandler cogChangedEventHandler2; do { cogChangedEventHandler2 = cogChangedEventHandler; cogChangedEventHandler = Interlocked.CompareExchange(ref chc, (CogChangedEventHandler)Delegate.Remove(cogChangedEventHandler2, value), cogChangedEventHandler); } while (cogChangedEventHandler != cogChangedEventHandler2); } }
 private protected void raise_PropsChanged(object value0, CogChangedEventArgs value1) { chc?.Invoke(value0, value1); }
 /// <summary>
 /// Clear runs OnClearing, which detaches the current characters, and each Add then runs
 /// OnInsertingItem. Element i is wrapped from Module1.cnk for each index below the value returned
 /// by Module1.bqj.
 /// </summary>
 unsafe private void cfMapThisCollectiontoVPRO(global::NorbelorCharList* norbelorValue)
 {
  Clear();
  for (int i = 0; i < (int)global::Module1.bqj(norbelorValue); i++)
  {
   CogOCRMaxChar value = new CogOCRMaxChar(global::Module1.cnk(norbelorValue, (ulong)i));
   Add(value);
  }
 }

 /// <summary>
 /// Only the first two entries of vproValue are written, so it needs at least two elements or an
 /// IndexOutOfRangeException is thrown. The buffer passed in is the one returned.
 /// </summary>
 unsafe static private global::NorbelorLeadingBuffer* cfMapLeadingtoNORBELOR(global::NorbelorLeadingBuffer* e, double[] vproValue)
 {
  global::Module1.bbz(e);
  *global::Module1.bej(e, 0) = vproValue[0];
  *global::Module1.bej(e, 1) = vproValue[1];
  return e;
 }

 unsafe static private double[] cfMapLeadingtoVPRO(global::NorbelorLeadingBuffer* norbelorValue)
 {
  return new double[2]
  {
   global::Module1.cnc(norbelorValue, 0),
   global::Module1.cnc(norbelorValue, 1)
  };
 }

 unsafe static private string cfMapNametoVPRO(global::NorbelorNameString* norbelorValue)
 {
  return global::Module1.ToManagedString(norbelorValue);
 }

 /// <summary>
 /// Rejects a null character and one already owned by a font. The character is then rekeyed for
 /// this font and linked to it, and its Changed and Metrics.PropsChanged events are forwarded to
 /// OnCharSetChanged.
 /// </summary>
 private void StartTracking(CogOCRMaxChar character)
 {
  if (character == null)
  {
   throw new ArgumentNullException();
  }
  if (character.Font != null)
  {
   throw new CogOCRMaxFontIllegalCharacterException(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkSingleCharSingleFont));
  }
  character.SetKey(CogOCRMaxChar.MakeUniqueInstanceKey(character.Key, this));
  character.SetFont(this);
  character.Changed += OnCharSetChanged;
  character.Metrics.PropsChanged += OnCharSetChanged;
 }

 /// <summary>
 /// Reverses StartTracking. The new key keeps CharacterCode, Variant and FontID but puts -1 in the
 /// second slot.
 /// </summary>
 private void StopTracking(CogOCRMaxChar character)
 {
  if (character == null)
  {
   throw new ArgumentNullException();
  }
  character.Changed -= OnCharSetChanged;
  character.Metrics.PropsChanged -= OnCharSetChanged;
  character.SetFont(null);
  character.SetKey(new CogOCRMaxCharKey(character.CharacterCode, -1, character.Key.Variant, character.Key.FontID));
 }

 private void OnCharSetChanged(object sender, CogChangedEventArgs e)
 {
  raise_PropsChanged(this, new CogChangedEventArgs(-1L));
 }

 internal unsafe CogOCRMaxFont(global::ccOCFont* norbelorObject)
 {
  SetFromccOCFont(norbelorObject);
 }

 protected CogOCRMaxFont(SerializationInfo info, StreamingContext ctxt)
  : base(info, ctxt)
 {
 }

 /// <summary>
 /// Each copied character goes through Add and so through StartTracking, which gives it a key for
 /// this font. The leading array is cloned so the two fonts do not share it.
 /// </summary>
 public CogOCRMaxFont(CogOCRMaxFont other)
 {
  if (other == null)
  {
   throw new ArgumentNullException("other");
  }
  for (int i = 0; i < other.Count; i++)
  {
   CogOCRMaxChar value = new CogOCRMaxChar(other[i]);
   Add(value);
  }
  double[] array = other.leading_;
  if (array != null)
  {
   leading_ = (double[])array.Clone();
  }
  if (other.name_ != null)
  {
   name_ = other.name_;
  }
  deserialized_ = other.deserialized_;
 }

 [CogFilterThreshold(CogFilterThresholdConstants.AppLocal)]
 [DefaultValue("")]
 public string Name
 {
  get
  {
   return name_;
  }
  set
  {
   if (!(value == name_))
   {
    name_ = value;
    OnChanged(4L);
    raise_PropsChanged(this, new CogChangedEventArgs(-1L));
   }
  }
 }

 [CogFilterThreshold(CogFilterThresholdConstants.AppLocal)]
 public virtual CogOCRMaxChar this[CogOCRMaxCharKey key]
 {
  get
  {
   for (int i = 0; i < Count; i++)
   {
    if (this[i].Key.EqualTo(key))
    {
     return this[i];
    }
   }
   throw new IndexOutOfRangeException();
  }
 }

 /// <summary>
 /// The deserialized_ guard stops a second call from subscribing the handlers twice. Keys are not
 /// remade here, because they already carry this font's values from before serialization.
 /// </summary>
 public virtual void OnDeserialization(object sender)
 {
  if (!deserialized_)
  {
   deserialized_ = true;
   for (int i = 0; i < Count; i++)
   {
    this[i].SetFont(this);
    this[i].Changed += OnCharSetChanged;
    this[i].Metrics.PropsChanged += OnCharSetChanged;
   }
  }
 }

 protected override void OnInsertingItem(int index, object value)
 {
  if (value == null)
  {
   throw new ArgumentNullException();
  }
  base.OnInsertingItem(index, value);
  StartTracking((CogOCRMaxChar)value);
  raise_PropsChanged(this, new CogChangedEventArgs(-1L));
 }

 protected override void OnReplacingItem(int index, object oldValue, object newValue)
 {
  if (newValue == null)
  {
   throw new ArgumentNullException();
  }
  base.OnReplacingItem(index, oldValue, newValue);
  // The new character is checked before the old one is detached, so a rejected replacement leaves
  // the old one tracked.
  if (newValue != oldValue && ((CogOCRMaxChar)newValue).Font != null)
  {
   throw new CogOCRMaxFontIllegalCharacterException(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkSingleCharSingleFont));
  }
  // When the same character replaces itself, StopTracking clears its Font first, so
  // StartTracking's owner check passes. For example, font[0] = font[0] detaches and reattaches the
  // one character.
  StopTracking((CogOCRMaxChar)oldValue);
  StartTracking((CogOCRMaxChar)newValue);
  raise_PropsChanged(this, new CogChangedEventArgs(-1L));
 }

 protected override void OnRemovedItem(int index, object value)
 {
  base.OnRemovedItem(index, value);
  StopTracking((CogOCRMaxChar)value);
  raise_PropsChanged(this, new CogChangedEventArgs(-1L));
 }

 protected override void OnClearing()
 {
  base.OnClearing();
  // Characters are detached before the base clear empties the list, while this[num] still returns
  // them.
  for (int num = 0; num < Count; num++)
  {
   StopTracking(this[num]);
  }
  raise_PropsChanged(this, new CogChangedEventArgs(-1L));
 }
}
