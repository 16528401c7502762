/*
 * Exposes a collection on one input pin as separate output pins, one for each visible index below
 * CollectionSize. CollectionSize and ElementType have no storage of their own and read and write
 * the VisiblePins settings object. Replacing that object, or any change it reports, rebuilds the
 * pins through UpdatePins. UpdatePins first retypes the input pin to IList of ElementType, then
 * either rebuilds every output or prunes and adds outputs in place. At run time ExecuteSequence
 * reads the input by index when it is an IList, otherwise by walking it as an IEnumerable, and
 * throws when fewer than CollectionSize elements are present.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Sequences.Internal.Blocks.Collection
{
  [TypeName("DecomposeCollectionBlock")]
  [Category("Data Manipulation.Collection")]
  [FixedPinConfiguration]
  [Description("Splits an IList into separate elements.")]
  [DisplayName("Decompose Collection")]
  public class DecomposeCollectionBlock : ConfigurableBlock, ICollectionHandlerBlock
  {
    /// <summary>
    /// The setter moves the PropertyChanged subscription from the old settings object to the new
    /// one, so only the current object's changes rebuild pins.
    /// </summary>
    private PinCollectionVisibilitySettings m_cVisiblePins;

    [DisplayName("Collection Size")]
    [Category("Common")]
    [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
    [TypeEditor("int", new object[] { 0, 100000 })]
    public int CollectionSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.VisiblePins.CollectionSize;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.VisiblePins.CollectionSize = value;
      }
    }

    [TypeEditor("Type", new object[] {})]
    [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
    [DisplayName("Element Type")]
    [Category("Common")]
    public Type ElementType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.VisiblePins.ElementType;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.VisiblePins.ElementType = value;
      }
    }

    [BlockProperty(ConfigurationOption.Editable, ConfigurationOption.Editable)]
    [DisplayName("Visible Pins")]
    [Saved]
    [Category("Common")]
    public PinCollectionVisibilitySettings VisiblePins
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.m_cVisiblePins;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Assigning the object already held returns early, so the handler is not subscribed a
        // second time and the pins are not rebuilt for nothing.
        if (this.m_cVisiblePins == value)
          return;
        // The previous object is kept so its handler can be detached after the field changes.
        PinCollectionVisibilitySettings visibilitySettings = this.m_cVisiblePins;
        this.m_cVisiblePins = value;
        this.ReplaceVisibilitySettings(visibilitySettings, this.m_cVisiblePins);
        this.OnPropertyChanged((Expression<Func<object>>) (() => this.VisiblePins));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ExecuteSequence()
    {
      object obj = this.Inputs[Strings.DecomposeCollectionBlock_InputPinName].Value;
      IList collection = obj as IList;
      // Both casts are taken up front; since every IList is also an IEnumerable, the enumerable
      // branch only handles sequences that are not lists.
      IEnumerable enumerable = obj as IEnumerable;
      IDictionary<int, object> dictionary;
      if (collection != null)
      {
        // Checking Count up front means a list shorter than CollectionSize fails before any output
        // pin is written, so no output keeps a value from a partial run. Output pins exist only
        // for indexes below CollectionSize, so every pin index is below Count.
        if (collection.Count < this.CollectionSize)
          throw new InvalidOperationException(Strings.DecomposeCollectionBlock_NotEnoughValues);
        foreach (Pin pin in this.Outputs.Values)
          pin.Value = collection[pin.Index];
      }
      else
      {
        if (enumerable == null)
          throw new InvalidOperationException(Strings.DecomposeCollectionBlock_WrongInputType);
        // Keyed by pin index with null start values, so only elements that some output pin needs
        // are kept while walking the sequence.
        dictionary = new Dictionary<int, object>();
        foreach (Pin pin in this.Outputs.Values)
          dictionary.Add(pin.Index, (object) null);
        int num = 0;
        // Example: CollectionSize 3, pins at indexes 0 and 2, sequence a, b, c, d; the loop stops
        // after c with num at 3 and stores 0 as a and 2 as c. A two-element sequence ends with num
        // at 2, which throws before any pin is written.
        foreach (object obj1 in enumerable)
        {
          if (dictionary.ContainsKey(num))
            dictionary[num] = obj1;
          ++num;
          if (num >= this.CollectionSize)
            break;
        }
        if (num < this.CollectionSize)
          throw new InvalidOperationException(Strings.DecomposeCollectionBlock_NotEnoughValues);
        foreach (Pin pin in this.Outputs.Values)
          pin.Value = dictionary[pin.Index];
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdatePins()
    {
      this.UpdateInputPin();
      // The first output's type stands for all of them, because both building paths give every
      // output ElementType; an empty output set or a changed type forces a full rebuild.
      if (!this.Outputs.Any<KeyValuePair<string, Pin>>() || this.Outputs.First<KeyValuePair<string, Pin>>().Value.Type != this.ElementType)
        this.RecreateOutputPins(Strings.DecomposeCollectionBlock_PinNameTemplate);
      else
        this.UpdateOutputPins(Strings.DecomposeCollectionBlock_PinNameTemplate);
      this.Inputs.NotifyPinOrderChanged();
      this.Outputs.NotifyPinOrderChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateOutputPins(string a_sPinNameTemplate)
    {
      // The pins to drop are copied to a list first so Outputs is not changed while it is being
      // enumerated; a pin goes when its index is no longer visible or is at or beyond
      // CollectionSize.
      foreach (Pin pin in Enumerable.ToList<Pin>(Enumerable.Where<Pin>(this.Outputs.Values, (Func<Pin, bool>) (e => !this.VisiblePins.VisibleIndexes.Contains(e.Index) || e.Index >= this.CollectionSize))))
        this.Outputs.Remove(pin.Name);
      foreach (int visibleIndex in this.VisiblePins.VisibleIndexes)
      {
        // Only missing indexes are added. Example: CollectionSize 4, visible indexes 1, 3 and 5,
        // an existing pin at 1; a pin is added for 3, none for 5, and pin 1 stays.
        if (visibleIndex < this.CollectionSize && this.Outputs.Values.All<Pin>((Func<Pin, bool>) (e => e.Index != visibleIndex)))
        {
          string format = string.Format(a_sPinNameTemplate, (object) visibleIndex);
          Pin a_pin = new Pin();
          a_pin.Name = string.Format(a_sPinNameTemplate, (object) visibleIndex);
          a_pin.Index = visibleIndex;
          a_pin.IsInput = false;
          a_pin.Parent = (IBlock) this;
          a_pin.Type = this.ElementType;
          this.Outputs.Add(format, a_pin);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecreateOutputPins(string a_sPinNameTemplate)
    {
      // Walking indexes upward adds the rebuilt pins in index order.
      this.Outputs.Clear();
      for (int index = 0; index < this.CollectionSize; ++index)
      {
        if (this.VisiblePins.VisibleIndexes.Contains(index))
          this.Outputs.Add(string.Format(a_sPinNameTemplate, (object) index), new Pin()
          {
            Name = string.Format(a_sPinNameTemplate, (object) index),
            Index = index,
            IsInput = false,
            Parent = (IBlock) this,
            Type = this.ElementType
          });
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateInputPin()
    {
      Type type = typeof (IList<>).MakeGenericType(this.ElementType);
      if (this.Inputs.ContainsKey(Strings.DecomposeCollectionBlock_InputPinName))
      {
        // An input pin whose type already matches is left in place instead of being replaced.
        if (this.Inputs[Strings.DecomposeCollectionBlock_InputPinName].Type == type)
          return;
        this.Inputs.Remove(Strings.DecomposeCollectionBlock_InputPinName);
      }
      this.Inputs.Add(Strings.DecomposeCollectionBlock_InputPinName, new Pin()
      {
        Name = Strings.DecomposeCollectionBlock_InputPinName,
        Index = 0,
        IsInput = true,
        Parent = (IBlock) this,
        Type = type
      });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReplaceVisibilitySettings(
      PinCollectionVisibilitySettings a_cOldVisibilitySettings,
      PinCollectionVisibilitySettings a_cNewVisibilitySettings)
    {
      if (a_cOldVisibilitySettings != null)
        a_cOldVisibilitySettings.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnVisibilitySettingsPropertyChanged);
      if (a_cNewVisibilitySettings != null)
      {
        a_cNewVisibilitySettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnVisibilitySettingsPropertyChanged);
        // The forwarded properties are announced because their values now come from the new
        // settings object.
        this.OnPropertyChanged((Expression<Func<object>>) (() => (object) this.CollectionSize));
        this.OnPropertyChanged((Expression<Func<object>>) (() => this.ElementType));
      }
      this.UpdatePins();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnVisibilitySettingsPropertyChanged(object a_oSender, System.ComponentModel.PropertyChangedEventArgs a_tArgs)
    {
      // VisibleIndexes and CollectionType changes are not passed on under their own names, while
      // other names are raised on the block, where CollectionSize and ElementType have matching
      // properties. Every reported change still rebuilds the pins and raises VisiblePins.
      if (!a_tArgs.PropertyNameEquals((Expression<Func<object>>) (() => this.VisiblePins.VisibleIndexes)) && !a_tArgs.PropertyNameEquals((Expression<Func<object>>) (() => (object) this.VisiblePins.CollectionType)))
        this.OnPropertyChanged(a_tArgs.PropertyName);
      this.UpdatePins();
      this.OnPropertyChanged((Expression<Func<object>>) (() => this.VisiblePins));
    }
  }
}
