/*
 * Exposes an integer device setting to a property host through ICustomProperty, reporting its type
 * as int and naming a fixed editor type. The constructor sets the metadata and the starting value.
 * After that, the Value and ReadOnly setters change state, and each raises its change event only
 * when the stored value actually differs. Event subscriptions are swapped in lock-free with
 * compare-and-exchange, so handlers can be added and removed from several threads.
 */
using Cognex.Designer.Core;
using Cognex.InSight;
using System;
using System.Threading;
namespace Cognex.Designer.InSight.Multicam.Device
{
  public class AutofocusProperty : ICustomProperty
  {
    /// <summary>
    /// Metadata set once by the constructor and returned unchanged by the matching ICustomProperty
    /// members.
    /// </summary>
    private object k_Owner;
    private string k_Category;
    private string k_Name;
    private string k_DisplayName;
    private string k_Description;
    private InSightDevice k_InSightDevice;
    private bool k_ReadOnly;
    private int k_Order;
    private int k_Index;
    /// <summary>
    /// The current setting, boxed on each read of Value and compared unboxed on each write.
    /// </summary>
    private int k_Value;
    /// <summary>
    /// Backing delegates for the custom event accessors below; each is null while nothing is
    /// subscribed.
    /// </summary>
    private EventHandler valueChanged;
    private EventHandler displayNameChanged;
    private EventHandler readOnlyChanged;
    /// <summary>
    /// The starting value is stored directly, so no ValueChanged event is raised for it.
    /// </summary>
    public AutofocusProperty(
      object owner,
      string category,
      string name,
      string displayName,
      string description,
      int order,
      InSightDevice inSightDevice,
      int val)
    {
      this.k_Owner = owner;
      this.k_Category = category;
      this.k_Name = name;
      this.k_DisplayName = displayName;
      this.k_Description = description;
      this.k_InSightDevice = inSightDevice;
      this.k_Order = order;
      this.k_Value = val;
    }

    public bool ReadOnly
    {
      get => this.k_ReadOnly;
      set
      {
        // Setting the same flag again returns early, so listeners hear only real changes.
        if (this.k_ReadOnly == value)
          return;
        this.k_ReadOnly = value;
        // The delegate is copied to a local first, so a handler removed on another thread between
        // the null check and the call cannot turn the call into a null invocation.
        EventHandler eventHandler = this.readOnlyChanged;
        if (eventHandler == null)
          return;
        eventHandler(this, EventArgs.Empty);
      }
    }

    public int Index
    {
      get => this.k_Index;
      private set => this.k_Index = value;
    }

    /// <summary>
    /// The category string is converted to CategoryInfo through the interface's Category member, so
    /// both members report the same category.
    /// </summary>
    CategoryInfo ICustomProperty.CategoryInfo => ((ICustomProperty)this).Category;
    public event EventHandler EditorOptionsChanged;

    string ICustomProperty.Category => this.k_Category;

    ICustomProperty[] ICustomProperty.ChildProperties => null;

    public event EventHandler ChildPropertiesChanged
    {
      add
      {
      }
      remove
      {
      }
    }

    ICustomProperty ICustomProperty.ChildProperty(string name)
    {
      throw new NotImplementedException();
    }

    string ICustomProperty.Description => this.k_Description;

    object ICustomProperty.DevelopmentModeValue => true;

    string ICustomProperty.DisplayName => this.k_DisplayName;

    object[] ICustomProperty.EditorOptions => null;

    string ICustomProperty.EditorType => "Cognex.Designer.InSight.Multicam.Editor.AutofocusEditor";

    bool ICustomProperty.IsBindable => false;

    bool ICustomProperty.IsEditable => true;

    bool ICustomProperty.IsExpandable => false;

    bool ICustomProperty.IsReadOnly => this.k_ReadOnly;

    string ICustomProperty.Name => this.k_Name;

    int ICustomProperty.Order => this.k_Order;

    object ICustomProperty.Owner => this.k_Owner;

    ICustomProperty ICustomProperty.Parent
    {
      get => throw new NotImplementedException();
      set => throw new NotImplementedException();
    }

    string ICustomProperty.Path => throw new NotImplementedException();

    /// <summary>
    /// Callers that assign Value must pass a boxed int to match this type.
    /// </summary>
    Type ICustomProperty.Type => typeof (int);

    object ICustomProperty.Value
    {
      get => this.k_Value;
      set
      {
        // Unboxing with (int) throws for a null or any other boxed type, such as a long, before
        // anything changes. For example, with 5 stored, assigning 5 returns early, while assigning
        // 7 stores 7 and raises ValueChanged.
        if (this.k_Value == (int) value)
          return;
        this.k_Value = (int) value;
        EventHandler eventHandler = this.valueChanged;
        if (eventHandler == null)
          return;
        eventHandler(this, EventArgs.Empty);
      }
    }

    public event EventHandler ValueChanged
    {
      add
      {
        // Reads the current list, builds a new combined delegate, and publishes it only if the
        // field still holds what was read. If another thread swapped the field in the meantime,
        // CompareExchange returns the newer list and the loop retries with it.
        EventHandler comparand;
        EventHandler eventHandler = this.valueChanged;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.valueChanged, comparand + value, comparand);
        }
        while (eventHandler != comparand);
      }
      remove
      {
        // Same retry loop as add, but removes the handler from the list.
        EventHandler comparand;
        EventHandler eventHandler = this.valueChanged;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.valueChanged, comparand - value, comparand);
        }
        while (eventHandler != comparand);
      }
    }

    public event EventHandler DisplayNameChanged
    {
      add
      {
        // Same lock-free pattern as ValueChanged, applied to the display-name delegate.
        EventHandler comparand;
        EventHandler eventHandler = this.displayNameChanged;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.displayNameChanged, comparand + value, comparand);
        }
        while (eventHandler != comparand);
      }
      remove
      {
        EventHandler comparand;
        EventHandler eventHandler = this.displayNameChanged;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.displayNameChanged, comparand - value, comparand);
        }
        while (eventHandler != comparand);
      }
    }

    public event EventHandler ReadOnlyChanged
    {
      add
      {
        // Same lock-free pattern; these subscribers are invoked by the ReadOnly setter.
        EventHandler comparand;
        EventHandler eventHandler = this.readOnlyChanged;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.readOnlyChanged, comparand + value, comparand);
        }
        while (eventHandler != comparand);
      }
      remove
      {
        EventHandler comparand;
        EventHandler eventHandler = this.readOnlyChanged;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.readOnlyChanged, comparand - value, comparand);
        }
        while (eventHandler != comparand);
      }
    }
  }
}
