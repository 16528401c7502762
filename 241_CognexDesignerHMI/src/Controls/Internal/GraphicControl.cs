/*
 * GraphicControl is an abstract base for HMI graphic elements whose visual tree comes from
 * subclasses through GetContent. It stores geometry, passes bindings to a BindingCollection and
 * scripts to a ScriptObjectCollection, and re-raises that collection's ScriptsModified as its own
 * event. Geometry setters ask IsModificationAllowed, and a refused set still raises
 * PropertyChanged so listeners read back the unchanged value. The constructor hooks a one-shot
 * PropertyChanged handler that, once Content exists, waits for its Loaded event to mark the
 * content loaded and refresh the lock adorner; the runtime's Started event also refreshes it once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Documents;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Bindings;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Vpro.Utils;
using Cognex.ServiceLocator;
using IBindableObject = Cognex.Designer.Core.Bindings.IBindableObject;
using IRectangle = Cognex.Designer.Core.IRectangle;

#nullable disable
namespace Cognex.Designer.HMI.Controls.Internal;

public abstract class GraphicControl : ApplicationComponent, IElement, IRectangle, IApplicationComponent, IProjectComponent, IScriptableObject, IBindableObject, IDisposable, IExportable
{
  private readonly BindingCollection m_BindingCollection;
  /// <summary>
  /// Serializes UpdateLockAdorner, which can be reached from the IsLocked setter, the content's
  /// Loaded handler and the runtime's Started handler.
  /// </summary>
  private readonly object m_LockObject = new object();
  private readonly IRuntime m_Runtime;
  private readonly IStartupInfo m_Startup;
  private readonly ScriptObjectCollection m_ScriptObjects;
  private bool m_Disposed;
  private double m_Height;
  /// <summary>
  /// Set to true once in OnContentLoaded; while it is false, IsModificationAllowed permits changes
  /// even on a locked control.
  /// </summary>
  private bool m_IsContentLoaded;
  private bool m_IsGrouped;
  /// <summary>
  /// The adorner from the latest UpdateLockAdorner call; it is removed from the layer before a new
  /// one replaces it.
  /// </summary>
  private LockAdorner m_LockAdorner;
  private bool m_IsLocked;
  private string m_Name;
  private double m_Rotation;
  private double m_X;
  private double m_Y;
  private double m_Width;
  private int m_ZOrder;

  public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;

  public GraphicControl(IRuntime runtime = null)
  {
    // An injected runtime wins; only when none is passed is it resolved from the service locator,
    // while startup info always comes from the locator.
    this.m_Runtime = runtime ?? Locator.Current.GetInstance<IRuntime>();
    this.m_Startup = Locator.Current.GetInstance<IStartupInfo>();
    this.m_BindingCollection = new BindingCollection();
    this.m_ScriptObjects = new ScriptObjectCollection();
    // ScriptHandler returns m_ScriptObjects, so this subscription relies on that collection having
    // been created on the line above.
    ScriptHandler.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(this.OnScriptHandlerScriptsModified);
    // Hooking Loaded is deferred to the first property change at which Content is non-null, rather
    // than done here.
    this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnFirstPropertyChanged);
    this.m_Runtime.Started += new EventHandler<EventArgs>(this.OnRuntimeStarted);
  }

  protected abstract FrameworkElement GetContent();

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize((object) this);
  }

  /// <summary>
  /// Guarded by m_Disposed so repeated calls do nothing; the disposing flag is not consulted, and
  /// scripts are cleared and Started detached either way.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
    if (this.m_Disposed)
      return;
    ScriptHandler.Clear();
    this.m_Runtime.Started -= new EventHandler<EventArgs>(this.OnRuntimeStarted);
    this.m_Disposed = true;
  }

  public bool BindingEnabled
  {
    get => this.m_BindingCollection.Enabled;
    set => this.m_BindingCollection.Enabled = value;
  }

  public BindingDescriptor[] Bindings => this.m_BindingCollection.ToDescriptorArray();

  /// <summary>
  /// GetContent is called on every access; this class keeps no reference to the result.
  /// </summary>
  public FrameworkElement Content => (FrameworkElement) this.GetContent();

  public virtual double Height
  {
    get => this.m_Height;
    set
    {
      // An equal value returns with no notification; a refused change notifies without storing, so
      // the old height is reported again.
      if (this.m_Height == value)
        return;
      if (!this.IsModificationAllowed())
      {
        this.OnPropertyChanged(nameof (Height));
      }
      else
      {
        this.m_Height = value;
        this.OnPropertyChanged(nameof (Height));
      }
    }
  }

  public bool IsArranged { get; }

  public bool IsContainer => false;

  public bool IsGrouped
  {
    get => this.m_IsGrouped;
    set => this.m_IsGrouped = value;
  }

  [Saved]
  public bool IsLocked
  {
    get => this.m_IsLocked;
    set
    {
      this.m_IsLocked = value;
      this.UpdateLockAdorner();
    }
  }

  public string Name
  {
    // Once a Handle exists its ShortName is returned and m_Name is no longer read by the getter.
    get => this.Handle != null ? (string) this.Handle.ShortName : this.m_Name;
    set => this.m_Name = value;
  }

  public IElement Parent { get; set; }

  public string Path { get; }

  public double Rotation
  {
    get => this.m_Rotation;
    set
    {
      if (this.m_Rotation == value)
        return;
      if (this.IsModificationAllowed())
        this.m_Rotation = value;
      this.OnPropertyChanged("Rotation");
    }
  }

  /// <summary>
  /// The rotation centre is the midpoint of the bounds: X = 10 and Width = 40 give 30.
  /// </summary>
  public double RotationCenterX => this.X + this.Width / 2.0;

  public double RotationCenterY => this.Y + this.Height / 2.0;

  public bool RotationSupported => true;

  public bool RunEnabled { get; }

  public ScriptObjectCollection ScriptHandler => this.m_ScriptObjects;

  public ScriptablePoint[] ScriptPoints => this.GetScriptPoints();

  public virtual double Width
  {
    get => this.m_Width;
    set
    {
      if (this.m_Width == value)
        return;
      if (this.IsModificationAllowed())
        this.m_Width = value;
      this.OnPropertyChanged(nameof (Width));
    }
  }

  public virtual double X
  {
    get => this.m_X;
    set
    {
      if (this.m_X == value)
        return;
      if (this.IsModificationAllowed())
      {
        this.m_X = value;
        this.OnPropertyChanged(nameof (X));
      }
      else
        this.OnPropertyChanged(nameof (X));
    }
  }

  public virtual double Y
  {
    get => this.m_Y;
    set
    {
      if (this.m_Y != value)
      {
        if (this.IsModificationAllowed())
        {
          this.m_Y = value;
          this.OnPropertyChanged(nameof (Y));
        }
        else
          this.OnPropertyChanged(nameof (Y));
      }
    }
  }

  [Saved]
  public int ZOrder
  {
    get => this.m_ZOrder;
    set
    {
      // Continues only when SetBackingField does not return false; otherwise the z-index is left
      // alone.
      if (!this.SetBackingField<int>(ref this.m_ZOrder, value, nameof (ZOrder)))
        return;
      // The z-index is applied asynchronously on the content's dispatcher, using the value
      // captured by the lambda.
      this.Content.Dispatcher.BeginInvoke(new Action(() => System.Windows.Controls.Panel.SetZIndex(this.GetContent(), value)), Array.Empty<object>());
    }
  }

  public void AddBinding(string propertyName, ExpressionData expression)
  {
    // The binding targets this control and the named property; the descriptor keeps the name, the
    // expression and the binding together in the collection.
    ControlBinding controlBinding = new ControlBinding((object) this, propertyName, expression);
    BindingDescriptor bindingDescriptor = new BindingDescriptor()
    {
      BoundPropertyName = propertyName,
      Expression = expression,
      Binding = (IBinding) controlBinding
    };
    this.m_BindingCollection.Add(bindingDescriptor);
  }

  public void AttachScript(
    string scriptName,
    IScriptObject script,
    IScriptDefinition scriptDefinition)
  {
    this.ScriptHandler.AttachScript(scriptName, script, scriptDefinition);
  }

  public virtual bool ContainsPoint(Point point) => false;

  public void DetachScript(string scriptName)
  {
    this.ScriptHandler.DetachScript(scriptName);
  }

  /// <summary>
  /// designMode is ignored; bindings and scripts are switched off together, as Enable switches them
  /// on together.
  /// </summary>
  public void Disable(bool designMode)
  {
    this.BindingEnabled = false;
    this.ScriptHandler.ScriptsEnabled = false;
  }

  public void Enable(bool designMode)
  {
    this.BindingEnabled = true;
    this.ScriptHandler.ScriptsEnabled = true;
  }

  public void Focus() => this.SetFocus();

  public BindingDescriptor GetBinding(string propertyName)
  {
    return this.m_BindingCollection.GetBinding(propertyName);
  }

  public Rect GetBounds() => this.InternalGetBounds();

  public IScriptDefinition GetDefinition(string scriptName)
  {
    return this.ScriptHandler.GetDefinition(scriptName);
  }

  public IScriptObject GetScript(string scriptName) => this.ScriptHandler.GetScript(scriptName);

  /// <summary>
  /// All four geometry properties are notified because an InternalMove override may change size as
  /// well as position.
  /// </summary>
  public void Move(double xOffset, double yOffset)
  {
    this.InternalMove(xOffset, yOffset);
    this.OnPropertyChanged((Expression<Func<object>>) (() => (object) this.X));
    this.OnPropertyChanged((Expression<Func<object>>) (() => (object) this.Y));
    this.OnPropertyChanged((Expression<Func<object>>) (() => (object) this.Width));
    this.OnPropertyChanged((Expression<Func<object>>) (() => (object) this.Height));
  }

  public void Prepare()
  {
  }

  public void RemoveBinding(string propertyName) => this.m_BindingCollection.Remove(propertyName);

  public object RunScript(string scriptName, params object[] args)
  {
    return (object) this.ScriptHandler.RunScript(scriptName, args);
  }

  public virtual bool CanExport() => true;

  public virtual ProjectContent Export(ExportContext context)
  {
    // Serializes the component with no large-object table.
    return ProjectContentFactories.ToContent((IProjectComponent) this, (ILargeObjectTable) null, true);
  }

  protected virtual ScriptablePoint[] GetScriptPoints() => new ScriptablePoint[0];

  protected virtual Rect InternalGetBounds()
  {
    return new Rect(this.X, this.Y, this.Width, this.Height);
  }

  protected virtual void InternalMove(double xOffset, double yOffset)
  {
    // These go through the X and Y setters, so a locked control at runtime with loaded content is
    // not moved.
    this.X += xOffset;
    this.Y += yOffset;
  }

  protected bool IsModificationAllowed()
  {
    // Only the combination of a non-design mode, IsLocked and loaded content refuses a change; any
    // one false condition allows it.
    return this.m_Runtime.Mode == RuntimeMode.Design || !this.IsLocked || !this.m_IsContentLoaded;
  }

  protected override void OnRegisterComplete()
  {
    base.OnRegisterComplete();
    this.ScriptHandler.ScriptOwnerHandle = this.Handle;
  }

  protected virtual void SetFocus() => this.Content.Focus();

  private void OnContentLoaded(object sender, RoutedEventArgs e)
  {
    this.m_IsContentLoaded = true;
    // When startup reports runtime mode the content is still marked loaded, but the adorner is not
    // refreshed here.
    if (this.m_Startup.IsRuntimeMode())
      return;
    this.UpdateLockAdorner();
  }

  private void OnFirstPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
  {
    // While Content is null the handler stays subscribed and retries on the next property change.
    if (this.Content == null)
      return;
    // Detaching first makes the Loaded hookup happen at most once.
    this.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.OnFirstPropertyChanged);
    // The Loaded handler is attached only while the content is not yet loaded; loaded content is
    // handled at once.
    if (!this.Content.IsLoaded)
      this.Content.Loaded += new RoutedEventHandler(this.OnContentLoaded);
    else
      this.OnContentLoaded((object) this.Content, new RoutedEventArgs());
  }

  private void OnRuntimeStarted(object sender, EventArgs e)
  {
    this.UpdateLockAdorner();
    // Detaches itself so the refresh runs only on the first start.
    this.m_Runtime.Started -= new EventHandler<EventArgs>(this.OnRuntimeStarted);
  }

  private void OnScriptHandlerScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
  {
    // Copying the delegate to a local means an unsubscribe between the null check and the call
    // cannot leave a null to invoke.
    EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified = this.ScriptsModified;
    if (scriptsModified == null)
      return;
    scriptsModified((object) this, e);
  }

  private void UpdateLockAdorner()
  {
    lock (this.m_LockObject)
    {
      AdornerLayer adornerLayer = LockAdorner.GetAdornerLayer(this);
      // Without an adorner layer, such as before the content is in a visual tree, the previous
      // adorner is left as it is.
      if (adornerLayer == null)
        return;
      if (this.m_LockAdorner != null)
        adornerLayer.Remove((Adorner) this.m_LockAdorner);
      // A new adorner is built on every call but added only when changes are refused, so in design
      // mode it is never shown.
      this.m_LockAdorner = LockAdorner.CreateAdorner((IElement) this);
      if (!this.IsModificationAllowed())
        adornerLayer.Add((Adorner) this.m_LockAdorner);
    }
  }

  /// <summary>
  /// Both IElement.BindingsEnabled and IBindableObject.Enabled map to the same BindingEnabled flag.
  /// </summary>
  bool IElement.BindingsEnabled
  {
    get => this.BindingEnabled;
    set => this.BindingEnabled = value;
  }

  /// <summary>
  /// Reports RunEnabled, which is independent of the binding and script switches.
  /// </summary>
  bool IElement.Enabled => this.RunEnabled;

  bool IBindableObject.Enabled
  {
    get => this.BindingEnabled;
    set => this.BindingEnabled = value;
  }

  /// <summary>
  /// Backs IProjectComponent.Parent separately from the public IElement Parent property.
  /// </summary>
  IProjectComponentContainer IProjectComponent.Parent { get; set; }
}
