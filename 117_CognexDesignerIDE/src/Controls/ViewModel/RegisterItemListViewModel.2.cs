using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;


namespace Cognex.Designer.IDE.Controls.ViewModel
{
  /// <summary>
  /// ViewModel to handle registered application components of a particular type.
  /// </summary>
  internal class RegisterItemListViewModel<T> where T : IApplicationComponent
  {
    #region Constructor

    /// <summary>
    /// Initializes the RegisterItemListViewModel
    /// </summary>
    /// <param name="register">The register to use to populate the items.</param>
    public RegisterItemListViewModel(IRegister register)
    {
      this.register = register;

      // get the application components and add then to the list.
      T[] applicationComponents = register.FindComponents<T>();
      // The list is filled before the subscription is made, so changes raised between this lookup
      // and the subscription are not seen.
      foreach (T applicationComponent in applicationComponents)
        Items.Add(applicationComponent.Handle.Name);

      // subscribe to register component changed events (batch add/remove/move).
      this.ribbonItemChangedSubscription =
        this.RegisterComponentChanged()
        .Buffer(TimeSpan.FromMilliseconds(500))
        .Where(x => x.Any())
        .ObserveOnDispatcher(DispatcherPriority.DataBind)
        .Subscribe(this.OnRegisterComponentChanged);
    }

    #endregion Constructor

    #region Events

    /// <summary>
    /// Notification that all the changes have happened to the register.
    /// </summary>
    public event EventHandler UpdateItemsComplete;

    #endregion Events

    #region Properties

    /// <summary>
    /// Collection of items of type T in the register.
    /// </summary>
    public List<string> Items => items;

    #endregion Properties

    #region Implementation

    private bool Add(Handle handle)
    {
      // A null handle is skipped and reported as not added.
      if (handle == null)
        return false;

      // Duplicate names are allowed; Remove deletes only the first match, so a name added twice
      // needs two removals.
      this.Items.Add(handle.Name);
      return true;
    }

    private bool Remove(Handle handle)
    {
      return this.Items.Remove(handle.Name);
    }

    private void AddComponent(Handle handle)
    {
      // A move only re-appends a name already in the list, so it goes to the end; a handle whose
      // name is absent is not added by a move.
      if (this.Remove(handle))
        this.Add(handle);
    }

    private void ComponentAdded(object sender, ComponentEventArgs args)
    {
      this.Add(args.Handle);
    }

    private void ComponentMoved(object sender, ComponentEventArgs args)
    {
      this.AddComponent(args.Handle);
    }

    private void ComponentRemoved(object sender, ComponentEventArgs args)
    {
      this.Items.Remove(args.Handle.Name);
    }

    private void OnRegisterComponentChanged(IList<EventPattern<NotifyCollectionChangedEventArgs>> list)
    {
      // list indicates batch changes to the register.
      foreach (var item in list.Select(p => p.EventArgs))
      {
        // Replace and Reset actions fall through this switch and change nothing.
        switch (item.Action)
        {
          case NotifyCollectionChangedAction.Add:
            var componentsAdded = item.NewItems.Cast<Handle>();
            foreach (var th in componentsAdded)
            {
              // Adds are kept only if the component still exists and is of type T; one removed
              // again within the same half-second batch is skipped here.
              if (this.register.Exists(th.Ptr) && this.register.GetComponent(th.Ptr) is T)
                ComponentAdded(null, new ComponentEventArgs(th));
            }
            break;

          case NotifyCollectionChangedAction.Move:
            var addedComponents = item.NewItems.Cast<Handle>();
            foreach (var th in addedComponents)
            {
              if (this.register.Exists(th.Ptr) && this.register.GetComponent(th.Ptr) is T)
                ComponentMoved(null, new ComponentEventArgs(th));
            }
            break;

          case NotifyCollectionChangedAction.Remove:
            var removedComponents = item.OldItems.Cast<Handle>();
            foreach (var th in removedComponents)
            {
              // Removals are not filtered by type, since the component may no longer be in the
              // register; a name that was never listed is simply not found.
              ComponentRemoved(null, new ComponentEventArgs(th));
            }
            break;
        }
      }

      // notify that changes are complete
      this.UpdateItemsComplete?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// IRegister stores the register of components and allows us to subscribe to component changes in the register.
    /// </summary>
    private IObservable<EventPattern<NotifyCollectionChangedEventArgs>> RegisterComponentChanged()
    {
      // The handler is attached when the subscription is made and detached when the subscription
      // is disposed.
      return Observable
               .FromEventPattern<NotifyCollectionChangedEventArgs>(
                handler => this.register.ComponentChanged += handler,
                handler => this.register.ComponentChanged -= handler);
    }

    #endregion Implementation

    #region Data Members

    /// <summary>
    /// The register of application components used to populate the items.
    /// </summary>
    private readonly IRegister register;

    /// <summary>
    /// Observable subscription for the register's add/remove/move events.
    /// </summary>
    private IDisposable ribbonItemChangedSubscription;

    /// <summary>
    /// List of items of type T in the register, exposed by the Items property.
    /// </summary>
    private readonly List<string> items = new List<string>();

    #endregion Data Members
  }
}
